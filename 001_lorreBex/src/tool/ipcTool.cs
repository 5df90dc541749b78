using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using lorreBex.dataStruct;

namespace lorreBex.tool
{
    class ipcTool
    {
        /// <summary>
        /// Returns the service's reply with trailing NUL characters removed. It returns an empty
        /// string when serialization yields null or any exception occurs.
        /// </summary>
        public string sendMessage(ipcStruct cmdData)
        {
            string returnStr = string.Empty;

            try
            {
                TcpClient tcpCli = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = tcpCli.GetStream())
                {
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][sendMessage] cmdData : " + cmdData.cmd);
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("[lorreBex][sendMessage] IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return returnStr;
                    }
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    // Only one Read is made, so at most 1024 bytes of reply are taken. The whole
                    // buffer is decoded, not just the bytes read, which leaves zero bytes at the
                    // end. Trim('\0') at the log and at the return removes them.
                    byte[] readMsg = new byte[1024];
                    stream.Read(readMsg, 0, readMsg.Length);
                    returnStr = Encoding.UTF8.GetString(readMsg, 0, readMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][sendMessage] returnStr : " + returnStr.Trim('\0'));
                }

                if (tcpCli != null)
                {
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][sendMessage] Service 통신 종료");
                    tcpCli.Close();
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBex][sendMessage] sendMessage 전송 실패 : " + e.Message);
            }

            return returnStr.Trim('\0');
        }

        /// <summary>
        /// Returns the key/value pairs the service streams back. The result is empty if the
        /// connection, the serialization or the first read fails, and partly filled if a later
        /// chunk read fails.
        /// </summary>
        public Dictionary<string, string> getRegKeysValues (ipcStruct cmdData)
        {
            string returnStr = string.Empty;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            Dictionary<string, string> emptyDictionary = new Dictionary<string, string>();
            
            try
            {
                TcpClient tcpCli = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = tcpCli.GetStream())
                {
                    // Each Read waits at most 2000 ms and then throws. A timeout on the first read
                    // reaches the outer catch with an empty dictionary; a timeout inside the chunk
                    // loop only ends the loop.
                    stream.ReadTimeout = 2000;
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] cmdData : " + cmdData.cmd);
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] sendMsg : " + sendMsg);

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return emptyDictionary;
                    }
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] sendMsg Not Null ");
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] Write Success ");
                    byte[] readMsg = new byte[1024];

                    int bytesRead = 0;
                    string tmp = "";

                    // The first reply must be the chunk count as decimal text, such as "3", and
                    // "go" tells the service to start sending. Text that is not a number makes
                    // int.Parse throw, and the outer catch returns the still-empty dictionary.
                    bytesRead = stream.Read(readMsg, 0, readMsg.Length); // 데이터를 읽음
                    sendMsg = Encoding.UTF8.GetBytes("go");
                    stream.Write(sendMsg, 0, sendMsg.Length);

                    int readCount = int.Parse(Encoding.UTF8.GetString(readMsg, 0, bytesRead));

                    try
                    {
                        for (int i = 0; i < readCount; i++)
                        {
                            // The loop counts Read calls, not lines, so it relies on each Read
                            // returning one service chunk.
                            bytesRead = stream.Read(readMsg, 0, readMsg.Length); // 데이터를 읽음
                            // tmp keeps all text received so far and is fully re-parsed on each
                            // pass, so a line split across reads is corrected later. Example:
                            // chunk 1 "a\t1\nb\t" sets a=1 and b=""; chunk 2 "2\n" makes tmp
                            // "a\t1\nb\t2\n", and the reparse sets b="2".
                            tmp += Encoding.UTF8.GetString(readMsg, 0, bytesRead);
                            dictionary = UpdateDictionaryFromReceivedData(dictionary, tmp);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // "end" is sent even after a failure in the loop, and the service's final
                    // reply is only logged; the method returns the dictionary, not this text.
                    sendMsg = Encoding.UTF8.GetBytes("end");
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    
                    bytesRead = stream.Read(readMsg, 0, readMsg.Length); // 데이터를 읽음
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] tmp_bytesReads : " + bytesRead);

                    returnStr = Encoding.UTF8.GetString(readMsg, 0, readMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] returnStr : " + returnStr.Trim('\0'));

                }

                if (tcpCli != null)
                {
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] Service 통신 종료");
                    tcpCli.Close();
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBex][getRegKeysValues] sendMessage 실패 : " + e.Message);
            }

            return dictionary;
        }

        /// <summary>
        /// Parses text into the given dictionary and returns that same instance. Lines split on
        /// '\n', fields on '\t'. Lines with fewer than two fields are skipped, and fields after the
        /// second are ignored, so "k\tv\tx" stores k="v". A repeated key keeps the last value, and
        /// a '\r' before '\n' stays in the value.
        /// </summary>
        public Dictionary<string, string> UpdateDictionaryFromReceivedData(Dictionary<string, string> dictionary, string data)
        {
            foreach (string line in data.Split('\n'))
            {
                string[] keyValue = line.Split('\t');

                if (keyValue.Length >= 2)
                {
                    string key = keyValue[0];
                    string value = keyValue[1];

                    dictionary[key] = value;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Sends the command name, certUrl and password as separate writes, reading one reply after
        /// each so the service can take them in order. Nothing is returned. The logged text is the
        /// buffer after the read that follows the password, since no read follows "end".
        /// </summary>
        public void addCertInstall(string certUrl, string password)
        {
            string returnStr = string.Empty;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            Dictionary<string, string> emptyDictionary = new Dictionary<string, string>();

            try
            {
                TcpClient tcpCli = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = tcpCli.GetStream())
                {
                    stream.ReadTimeout = 2000;
                    byte[] sendMsg = Encoding.UTF8.GetBytes("addCertInstall");
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    byte[] readMsg = new byte[1024];

                    stream.Read(readMsg, 0, readMsg.Length); // 데이터를 읽음

                    sendMsg = Encoding.UTF8.GetBytes(certUrl);
                    stream.Write(sendMsg, 0, sendMsg.Length);

                    stream.Read(readMsg, 0, readMsg.Length); // 데이터를 읽음

                    sendMsg = Encoding.UTF8.GetBytes(password);
                    stream.Write(sendMsg, 0, sendMsg.Length);

                    stream.Read(readMsg, 0, readMsg.Length); // 데이터를 읽음

                    sendMsg = Encoding.UTF8.GetBytes("end");
                    stream.Write(sendMsg, 0, sendMsg.Length);

                    returnStr = Encoding.UTF8.GetString(readMsg, 0, readMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][addCertInstall] returnStr : " + returnStr.Trim('\0'));

                }

                if (tcpCli != null)
                {
                    Program.g_lorreBexLogger.WriteLine("[lorreBex][addCertInstall] Service 통신 종료");
                    tcpCli.Close();
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBex][addCertInstall] sendMessage 실패 : " + e.Message);
            }
        }
    }
}
