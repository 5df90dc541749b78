using lorreBex.dataStruct;
using quadaLio.dataStruct;
using evleLor.dataStruct;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace evleLor.tool
{
    /// <summary>
    /// Holds no fields, so any instance can serve any call, and each method owns its connection
    /// only for the length of that call.
    /// </summary>
    class quadaLioControllTool
    {
        /// <summary>
        /// Reads until the buffer is full or the connection ends; returns the bytes read.
        /// </summary>
        private static int readFull(NetworkStream stream, byte[] buffer)
        {
            int total = 0;
            // read starts at 1 only so the condition passes before the first Read, and total grows
            // by each Read's count. For example, a 5000-byte buffer filled by reads of 1460, 1460
            // and 2080 ends with total 5000, while a peer that closes after 3000 bytes makes Read
            // return 0 and the method returns 3000.
            for (int read = 1; total < buffer.Length && read > 0; total += read)
            {
                // The requested count shrinks as data comes in, so a Read never writes past the
                // end of the buffer.
                read = stream.Read(buffer, total, buffer.Length - total);
            }
            return total;
        }

        /// <summary>
        /// Fetches the raw block history text for a file name code through the blockhistory command
        /// and returns it unparsed. The exchange is command, ready, file code, size as text, ready,
        /// then exactly that many history bytes. Any failed step returns an empty string.
        /// </summary>
        public string getBlockHistory_noParse(string _FI_FILENAMECODE)
        {
            string resultRaiString = string.Empty;

            try
            {
                // The using blocks dispose the stream and then the client, closing the connection
                // on every path, including the early returns.
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    // The first message carries only the command name and app property data; the
                    // file code follows in a second ipcStruct once the service has answered ready.
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "blockhistory";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes = 0;
                    // Control replies are taken from one Read of at most 1024 bytes, so each must
                    // arrive whole in that Read to compare equal to the expected word.
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    // Any reply other than the exact text ready, including ready with trailing
                    // bytes, ends the exchange with an empty result.
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[getBlockHistory_noParse] 연결 확인 실패 " + responseData);
                        return "";
                    }

                    ipcStruct cmd2 = new ipcStruct();
                    // The code is placed in FI_FILENAME here, whereas
                    // getBlockHistoryCheckAprvResult sends the same command with FI_FILENAMECODE
                    // set.
                    cmd2.FI_FILENAME = _FI_FILENAMECODE;
                    var b_sender2 = structConvertTool.StructToByte(cmd2);
                    stream.Write(b_sender2, 0, b_sender2.Length);

                    bytes = 0;
                    var data2 = new Byte[1024];
                    bytes = stream.Read(data2, 0, data2.Length);

                    // The size arrives as decimal text. Convert.ToInt32 throws on non-numeric
                    // text, and the outer catch logs that and returns an empty string. A size of 0
                    // means no history follows.
                    int blockHistorySize = Convert.ToInt32(System.Text.Encoding.UTF8.GetString(data2, 0, bytes));

                    if (blockHistorySize == 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("[getBlockHistory_noParse] 사이즈 획득 실패 " + blockHistorySize);
                        return "";
                    }
                    var b_sender3 = new Byte[1024];
                    // ready tells the service to start streaming the history. GetBytes returns a
                    // new array, so the 1024-byte array allocated on the previous line is
                    // replaced.
                    b_sender3 = Encoding.UTF8.GetBytes("ready");
                    stream.Write(b_sender3, 0, b_sender3.Length);

                    bytes = 0;
                    // The buffer is sized to the announced byte count, read until all of it has come.
                    data2 = new Byte[blockHistorySize];
                    bytes = readFull(stream, data2);
                    resultRaiString = System.Text.Encoding.UTF8.GetString(data2, 0, bytes);
                    // The service reports errors in-band, as text starting with error, in place of
                    // the history.
                    if (resultRaiString.StartsWith("error"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[getBlockHistory_noParse] json 수신 실패 " + resultRaiString);
                        return "";
                    }
                    // Only whole Environment.NewLine sequences (CR LF on Windows) are removed, so
                    // lone line feeds remain in the result.
                    resultRaiString = resultRaiString.Replace(Environment.NewLine, string.Empty);
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[getBlockHistory_noParse] 오류 " + e.Message + e.StackTrace);
                return "";
            }

            return resultRaiString;
        }
        /// <summary>
        /// Asks the service to upload the file record with the given index and then sends the
        /// recipient id. The service's JSON reply comes back through m_lastTransData. The out value
        /// is set to an empty JObject on entry, so callers get an object even when the exchange
        /// stops early or throws.
        /// </summary>
        public void uploadFileFromFI_IDX(string _FI_IDX, string _RCP_AU_ID, out JObject m_lastTransData)
        {
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "upload";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    // cmdDataSend is filled only later, after the index has been acknowledged.
                    cmdData cmdDataSend = new cmdData();

                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 1");
                        return;
                    }

                    tbSqlStruct tbSql = new tbSqlStruct();
                    // If _FI_IDX is not a valid long, TryParse leaves FI_IDX at 0, and that zero
                    // is still sent.
                    long.TryParse(_FI_IDX, out tbSql.FI_IDX);
                    b_sender = structConvertTool.StructToByte(tbSql);
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes = 0;
                    data = new Byte[1024];
                    // This reply is read only to keep step with the service; its content is
                    // overwritten without being checked.
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    // The recipient id travels in the cmd field of a cmdData struct rather than as
                    // raw text.
                    cmdDataSend.cmd = _RCP_AU_ID;
                    b_sender = structConvertTool.StructToByte(cmdDataSend);
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes = 0;
                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    // JObject.Parse throws if the reply is not a JSON object. The catch then logs
                    // it, and m_lastTransData keeps the empty object assigned at entry because the
                    // assignment never happens.
                    m_lastTransData = JObject.Parse(System.Text.Encoding.UTF8.GetString(data, 0, bytes));
                    if (m_lastTransData.ToString().Equals("Error"))
                    {
                        Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 2");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("uploadFileFromFI_IDX 실패 : " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Asks the service to decrypt the target at targetHeaderPath, with isFile 1 selecting file
        /// mode and 2 header mode. The exchange is command, ready, path, isFile, mode word, Finish.
        /// Exceptions are caught without logging, and the method returns nothing in either case.
        /// </summary>
        public void decryptFile(string targetHeaderPath, int isFile)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "decrpytFile";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[decryptFile]파일 복호화 실패 1 ");
                        return;
                    }

                    // The path is sent as bare UTF-8 text, not inside a struct, so its length is
                    // whatever GetBytes produces.
                    b_sender = System.Text.Encoding.UTF8.GetBytes(targetHeaderPath);
                    stream.Write(b_sender, 0, b_sender.Length);

                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    // isFile is the service's prompt to choose between file and header mode.
                    if (!responseData.Equals("isFile"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[decryptFile]파일 복호화 실패 2 ");
                        return;
                    }

                    // isFile values other than 1 and 2 send no mode word before the final Read.
                    if (isFile == 1)
                    {
                        b_sender = Encoding.UTF8.GetBytes("file");
                        stream.Write(b_sender, 0, b_sender.Length);
                    }
                    else if (isFile == 2)
                    {
                        b_sender = Encoding.UTF8.GetBytes("header");
                        stream.Write(b_sender, 0, b_sender.Length);
                    }
                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    // Finish confirms completion; anything else is logged as the third failure
                    // point.
                    if (!responseData.Equals("Finish"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[decryptFile]파일 복호화 실패 3 ");
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs the same exchange as the two-argument overload, except in file mode. There it waits
        /// for one reply after the word file, then sends filenamecod before reading Finish. Header
        /// mode is unchanged.
        /// </summary>
        public void decryptFile(string targetHeaderPath, string filenamecod, int isFile)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "decrpytFile";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[decryptFile]파일 복호화 실패 1 ");
                        return;
                    }

                    b_sender = System.Text.Encoding.UTF8.GetBytes(targetHeaderPath);
                    stream.Write(b_sender, 0, b_sender.Length);

                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    if (!responseData.Equals("isFile"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[decryptFile]파일 복호화 실패 2 ");
                        return;
                    }

                    if (isFile == 1)
                    {
                        b_sender = Encoding.UTF8.GetBytes("file");
                        stream.Write(b_sender, 0, b_sender.Length);

                        data = new Byte[1024];
                        bytes = stream.Read(data, 0, data.Length);
                        // This reply is only awaited, not checked, so the service has answered
                        // before the file name code is written.
                        responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                        b_sender = Encoding.UTF8.GetBytes(filenamecod);
                        stream.Write(b_sender, 0, b_sender.Length);
                    }
                    else if (isFile == 2)
                    {
                        b_sender = Encoding.UTF8.GetBytes("header");
                        stream.Write(b_sender, 0, b_sender.Length);
                    }

                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    if (!responseData.Equals("Finish"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[decryptFile]파일 복호화 실패 3 ");
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors the two-argument decryptFile with the encryptFile command: ready, path, isFile
        /// prompt, mode word, then Finish. Exceptions are caught without logging.
        /// </summary>
        public void encryptFile(string targetHeaderPath, int isFile)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "encryptFile";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[encryptFile]파일 암호화 실패 1 ");
                        return;
                    }

                    // The path has to follow ready directly, because the service sends its isFile
                    // prompt only after receiving it.
                    b_sender = System.Text.Encoding.UTF8.GetBytes(targetHeaderPath);
                    stream.Write(b_sender, 0, b_sender.Length);

                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    if (!responseData.Equals("isFile"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[encryptFile]파일 암호화 실패 2 ");
                        return;
                    }

                    // 1 maps to the word file and 2 to the word header, the same mapping the
                    // decryptFile overloads use.
                    if (isFile == 1)
                    {
                        b_sender = Encoding.UTF8.GetBytes("file");
                        stream.Write(b_sender, 0, b_sender.Length);
                    }
                    else if (isFile == 2)
                    {
                        b_sender = Encoding.UTF8.GetBytes("header");
                        stream.Write(b_sender, 0, b_sender.Length);
                    }
                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    if (!responseData.Equals("Finish"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[encryptFile]파일 암호화 실패 3 ");
                        return;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Mirrors the three-argument decryptFile with the encryptFile command. filenamecod is sent
        /// only in file mode, after the service has acknowledged the word file.
        /// </summary>
        public void encryptFile(string targetHeaderPath, string filenamecod, int isFile)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "encryptFile";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[encryptFile]파일 암호화 실패 1 ");
                        return;
                    }

                    b_sender = System.Text.Encoding.UTF8.GetBytes(targetHeaderPath);
                    stream.Write(b_sender, 0, b_sender.Length);

                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    if (!responseData.Equals("isFile"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[encryptFile]파일 암호화 실패 2 ");
                        return;
                    }

                    if (isFile == 1)
                    {
                        b_sender = Encoding.UTF8.GetBytes("file");
                        stream.Write(b_sender, 0, b_sender.Length);

                        data = new Byte[1024];
                        bytes = stream.Read(data, 0, data.Length);
                        responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                        // The file name code goes out as bare UTF-8 text once the acknowledgment
                        // read above has returned.
                        b_sender = Encoding.UTF8.GetBytes(filenamecod);
                        stream.Write(b_sender, 0, b_sender.Length);
                    }
                    else if (isFile == 2)
                    {
                        b_sender = Encoding.UTF8.GetBytes("header");
                        stream.Write(b_sender, 0, b_sender.Length);
                    }

                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    if (!responseData.Equals("Finish"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[encryptFile]파일 암호화 실패 3 ");
                        return;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Asks the service to run the file with the given index and returns its JSON reply through
        /// m_lastTransData. That value starts as an empty JObject, so it is set even on early
        /// return or exception. Unlike the upload exchange, no recipient step follows the index.
        /// </summary>
        public void runFileFromFI_IDX(string _FI_IDX, out JObject m_lastTransData)
        {
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "run";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);
                    if (!responseData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("파일 실행 실패 1");
                        return;
                    }

                    tbSqlStruct tbSql = new tbSqlStruct();
                    // A non-numeric _FI_IDX leaves FI_IDX at 0, which is sent as is.
                    long.TryParse(_FI_IDX, out tbSql.FI_IDX);
                    b_sender = structConvertTool.StructToByte(tbSql);
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes = 0;
                    data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    // A reply that is not a JSON object makes Parse throw; the catch logs it, and
                    // the empty JObject from entry stays in place.
                    m_lastTransData = JObject.Parse(System.Text.Encoding.UTF8.GetString(data, 0, bytes));
                    if (m_lastTransData.ToString().Equals("Error"))
                    {
                        Program.g_lorreBexLogger.WriteLine("파일 실행 실패 2");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("runFileFromFI_IDX 실패 : " + e.Message + e.StackTrace);
            }
        }

        public List<blockRaiStruct_str> getRaihStructList()
        {
            List<blockRaiStruct_str> retData2 = new List<blockRaiStruct_str>();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "raihStruct";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes2 = 0;
                    var data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    // A count of 0 returns the empty list at once. Non-numeric text also gives 0
                    // through TryParse, so the loop does not run.
                    if (responseData2.Equals("0"))
                    {
                        return retData2;
                    }

                    int raihStructCount = 0;
                    int.TryParse(responseData2, out raihStructCount);

                    // Each iteration must send the ready prompts in order, and each prompt is
                    // answered by a single value.
                    for (int i = 0; i < raihStructCount; i++)
                    {
                        b_sender = new Byte[1024];
                        b_sender = System.Text.Encoding.UTF8.GetBytes("ready1");
                        stream.Write(b_sender, 0, b_sender.Length);

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] ready1 전송");


                        bytes2 = 0;
                        data2 = new Byte[1024];
                        bytes2 = stream.Read(data2, 0, data2.Length);
                        string FI_FILENAMECODE = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] FI_FILENAMECODE 수신 " + FI_FILENAMECODE);


                        // For nofile the loop goes straight to the next ready1, so the service has
                        // to move to the next item without receiving ready2 to ready5.
                        if (FI_FILENAMECODE.Equals("nofile"))
                        {
                            Program.g_lorreBexLogger.WriteLine("파일이 존재하지 않아 동기화 대상에서 제외함");
                            continue;
                        }


                        b_sender = new Byte[1024];
                        b_sender = System.Text.Encoding.UTF8.GetBytes("ready2");
                        stream.Write(b_sender, 0, b_sender.Length);
                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] ready2 전송");

                        bytes2 = 0;
                        data2 = new Byte[1024];
                        bytes2 = stream.Read(data2, 0, data2.Length);
                        string blockHistorySize = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] blockHistorySize 수신 : " + blockHistorySize);

                        int sizeToReceive = 0;
                        int.TryParse(blockHistorySize, out sizeToReceive);

                        string blockHistory = string.Empty;

                        // With a size of 0 or a non-numeric size, ready3 is not sent and
                        // blockHistory stays empty; the exchange goes straight on to ready4.
                        if (sizeToReceive > 0)
                        {
                            b_sender = new Byte[1024];
                            b_sender = System.Text.Encoding.UTF8.GetBytes("ready3");
                            stream.Write(b_sender, 0, b_sender.Length);

                            Program.g_lorreBexLogger.WriteLine("[getRaihStructList] ready3 전송");

                            Program.g_lorreBexLogger.WriteLine("[getRaihStructList] blockHistorySize 사이즈 : " + sizeToReceive);
                            bytes2 = 0;
                            // The buffer is sized to the announced history length, read until all of it has come.
                            var tmp_bytes = new Byte[sizeToReceive];
                            // A history of, say, 4000 bytes usually comes in several segments;
                            // readFull keeps reading until all 4000 have arrived or the peer
                            // closes.
                            bytes2 = readFull(stream, tmp_bytes);
                            blockHistory = System.Text.Encoding.UTF8.GetString(tmp_bytes, 0, bytes2);

                            Program.g_lorreBexLogger.WriteLine("[getRaihStructList] blockHistory 수신 완료 : " + blockHistory);
                            Program.g_lorreBexLogger.WriteLine("[getRaihStructList] tmp_bytes.Length : " + tmp_bytes.Length);
                        }

                        b_sender = new Byte[1024];
                        b_sender = System.Text.Encoding.UTF8.GetBytes("ready4");
                        stream.Write(b_sender, 0, b_sender.Length);

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] ready4 전송");

                        var tmp_bytes2 = new Byte[1024];
                        bytes2 = stream.Read(tmp_bytes2, 0, tmp_bytes2.Length);
                        cmdData cmdData1 = structConvertTool.ByteToStruct<cmdData>(tmp_bytes2);
                        string copyrightHash = cmdData1.cmd;

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] copyrightHash 수신 : " + copyrightHash);


                        b_sender = new Byte[1024];
                        b_sender = System.Text.Encoding.UTF8.GetBytes("ready5");
                        stream.Write(b_sender, 0, b_sender.Length);

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] ready5 전송");

                        tmp_bytes2 = new Byte[1024];
                        bytes2 = stream.Read(tmp_bytes2, 0, tmp_bytes2.Length);
                        cmdData cmdData2 = structConvertTool.ByteToStruct<cmdData>(tmp_bytes2);
                        string copyrightInfo = cmdData2.cmd;

                        Program.g_lorreBexLogger.WriteLine("[getRaihStructList] copyrightInfo 수신 : " + copyrightInfo);

                        blockRaiStruct_str brs = new blockRaiStruct_str();

                        brs.copyrightInfo = copyrightInfo;
                        brs.blockHistory = blockHistory;
                        brs.copyrightHash = copyrightHash;
                        // dataName holds the file name code the service sent for this item.
                        brs.dataName = FI_FILENAMECODE;

                        retData2.Add(brs);

                        Program.g_lorreBexLogger.WriteLine("--------------------------------------------------------");
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("getRaihStruct 실패 : " + e.Message + e.StackTrace);
            }

            return retData2;
        }

        /// <summary>
        /// Fetches the block history for one file code through the ownHistory command. After the
        /// first reply it sends the code, reads the history byte size as text, sends
        /// getBlockHistory and reads exactly that many bytes. It returns an empty string when the
        /// size is 0 or unparsable, when the history text is 0, or after a logged exception.
        /// </summary>
        public string getOwnHistory(string _FI_FILENAMECODE)
        {
            string blockHistory = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "ownHistory";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes2 = 0;
                    var data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    // The first reply is not checked; it only keeps the exchange in step.
                    string responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes(_FI_FILENAMECODE);//파일명 전송
                    stream.Write(b_sender, 0, b_sender.Length);

                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string FI_FILENAMECODE = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);
                    int FI_FILENAMECODE_SIZE = 0;
                    // Despite its name, this value is the history byte count announced by the
                    // service; non-numeric text yields 0.
                    int.TryParse(FI_FILENAMECODE, out FI_FILENAMECODE_SIZE);

                    if (FI_FILENAMECODE_SIZE == 0)
                    {
                        return "";
                    }

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes("getBlockHistory");
                    stream.Write(b_sender, 0, b_sender.Length);
                    bytes2 = 0;
                    // The buffer is sized to the announced count so readFull stops exactly at the
                    // end of the history.
                    data2 = new Byte[FI_FILENAMECODE_SIZE];
                    bytes2 = readFull(stream, data2);

                    blockHistory = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    // The text 0 in place of a history also means there is no history.
                    if (blockHistory.Equals("0"))
                    {
                        return "";
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("getRaihStruct 실패 : " + e.Message + e.StackTrace);
            }

            return blockHistory;
        }


        /// <summary>
        /// Sends a replacement block history for a file. The order is file code, previous block
        /// hash, new block hash, the history's UTF-8 byte count, and finally the history bytes,
        /// each after a cmdData acknowledgment. Returns 1 when every write completes, -2 when the
        /// history is empty, and -1 after an exception. The acknowledgments are decoded but their
        /// content is not checked.
        /// </summary>
        public int replaceBlockHistory(string _FI_FILENAMECODE, string _preBlockHash, string _blockHash, string _blockHistory)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "replaceBlockHistory";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    // Replies here are read into buffers exactly the marshalled size of cmdData
                    // rather than 1024 bytes, so each Read takes at most one struct.
                    var bytes = new Byte[Marshal.SizeOf(typeof(cmdData))];
                    int bytes2 = stream.Read(bytes, 0, bytes.Length);
                    cmdData responseData = structConvertTool.ByteToStruct<cmdData>(bytes);

                    cmdData sendData = new cmdData();

                    sendData.cmd = _FI_FILENAMECODE;//파일명 전송
                    b_sender = structConvertTool.StructToByte(sendData);
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes = new Byte[Marshal.SizeOf(typeof(cmdData))];
                    bytes2 = stream.Read(bytes, 0, bytes.Length);
                    responseData = structConvertTool.ByteToStruct<cmdData>(bytes);


                    sendData = new cmdData();
                    // The previous block hash goes before the new one; the service reads them in
                    // that order.
                    sendData.cmd = _preBlockHash;//preBlockHash
                    b_sender = structConvertTool.StructToByte(sendData);
                    stream.Write(b_sender, 0, b_sender.Length);
                    Program.g_lorreBexLogger.WriteLine("_preBlockHash : " + _preBlockHash);

                    bytes = new Byte[Marshal.SizeOf(typeof(cmdData))];
                    bytes2 = stream.Read(bytes, 0, bytes.Length);
                    responseData = structConvertTool.ByteToStruct<cmdData>(bytes);


                    sendData = new cmdData();
                    sendData.cmd = _blockHash;//_blockHash
                    b_sender = structConvertTool.StructToByte(sendData);
                    stream.Write(b_sender, 0, b_sender.Length);
                    Program.g_lorreBexLogger.WriteLine("_blockHash : " + _blockHash);

                    bytes = new Byte[Marshal.SizeOf(typeof(cmdData))];
                    bytes2 = stream.Read(bytes, 0, bytes.Length);
                    responseData = structConvertTool.ByteToStruct<cmdData>(bytes);


                    // The size sent is the UTF-8 byte count; for example, three Korean characters
                    // encode to 9 bytes.
                    int blockHistorySize = Encoding.UTF8.GetByteCount(_blockHistory);
                    sendData = new cmdData();
                    sendData.cmd = blockHistorySize.ToString();//블록 히스토리 사이즈 전송
                    b_sender = structConvertTool.StructToByte(sendData);
                    stream.Write(b_sender, 0, b_sender.Length);

                    // The logged value is the character count, which differs from the byte count
                    // sent whenever the history has non-ASCII text.
                    Program.g_lorreBexLogger.WriteLine("_blockHistory.Length.ToString() : " + _blockHistory.Length.ToString());


                    // The zero size has already been sent by this point, so the service learns the
                    // history is empty before the connection closes, and -2 tells the caller no
                    // history bytes were written.
                    if (blockHistorySize == 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("[updateBlockHistory] blockHistorySize 0");
                        return -2;
                    }

                    bytes = new Byte[Marshal.SizeOf(typeof(cmdData))];
                    bytes2 = stream.Read(bytes, 0, bytes.Length);
                    responseData = structConvertTool.ByteToStruct<cmdData>(bytes);


                    var bytes3 = new Byte[blockHistorySize];
                    // GetBytes returns a new array of exactly blockHistorySize bytes, replacing
                    // the array allocated on the previous line.
                    bytes3 = System.Text.Encoding.UTF8.GetBytes(_blockHistory);//블록 히스토리 전송
                    stream.Write(bytes3, 0, bytes3.Length);

                }
                // 1 means the writes completed. No final reply is read, so it does not confirm
                // that the service stored the history.
                return 1;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("updateBlockHistory 실패 : " + e.Message + e.StackTrace);
            }

            return -1;
        }
        /// <summary>
        /// Asks the service to delete the header file named _headerFileName. Returns 1 whenever the
        /// exchange finishes without an exception, even if the reply is something other than OK,
        /// which is only logged. Returns -1 after an exception.
        /// </summary>
        public int deleteHeader(string _headerFileName)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "deleteHeader";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);


                    int bytes2 = 0;
                    var data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    // The first reply is read only to keep step; its content is not checked.
                    string responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes(_headerFileName);//파일명 전송
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);
                    if (!responseData2.Equals("OK"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[deleteHeader] 헤더파일 삭제 실패 " + _headerFileName);
                    }
                }
                return 1;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("deleteHeader 실패 : " + e.Message + e.StackTrace);
            }

            return -1;
        }
        /// <summary>
        /// Deletes through the deleteFile command, which, unlike the other commands here, also
        /// carries Program.g_appPropertyDataHash. It sends the header file name and then
        /// _headerFileDelete. Returns 1 only when the final reply is OK, otherwise -1.
        /// </summary>
        public int deleteFile(string _headerFileName, string _headerFileDelete)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.appPropertyDataHash = Program.g_appPropertyDataHash;
                    cmd.cmd = "deleteFile";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);


                    int bytes2 = 0;
                    var data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes(_headerFileName);//파일명 전송
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    // This reply only paces the exchange between the two names; it is overwritten
                    // without being checked.
                    responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes(_headerFileDelete);//파일명 전송
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string responseData3 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    // Only this last reply decides the result; any text other than OK gives -1.
                    if (!responseData3.Equals("OK"))
                    {
                        Program.g_lorreBexLogger.WriteLine("[deleteHeader] 헤더파일 삭제 실패 " + _headerFileName);
                        return -1;
                    }
                }
                return 1;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("deleteHeader 실패 : " + e.Message + e.StackTrace);
            }

            return -1;
        }

        /// <summary>
        /// Pulls a file's block history JSON through the same exchange as getBlockHistory_noParse.
        /// It then searches the transactions array for the codes r27 and r28 to report a result: 1
        /// for r27, 2 for r28, 0 when neither appears. It returns -1 when the ready check, the
        /// size, the error reply, the connection or the JSON parsing fails.
        /// </summary>
        public int getBlockHistoryCheckAprvResult(string _FI_FILENAMECODE)
        {
            int resultRaiInt = 0;
            try
            {
                string resultRaiString = string.Empty;

                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "blockhistory";//히스토리 획득 설정
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes3 = 0;
                    var data3 = new Byte[1024];
                    bytes3 = stream.Read(data3, 0, data3.Length);
                    string responseData3 = System.Text.Encoding.UTF8.GetString(data3, 0, bytes3);

                    if (!responseData3.Equals("ready"))
                    {
                        return -1;
                    }

                    ipcStruct cmd2 = new ipcStruct();
                    // The code is sent in FI_FILENAMECODE, unlike getBlockHistory_noParse, which
                    // fills FI_FILENAME for the same command.
                    cmd2.FI_FILENAMECODE = _FI_FILENAMECODE;
                    var b_sender2 = structConvertTool.StructToByte(cmd2);
                    stream.Write(b_sender2, 0, b_sender2.Length);

                    bytes3 = 0;
                    data3 = new Byte[1024];
                    bytes3 = stream.Read(data3, 0, data3.Length);

                    // Non-numeric size text makes Convert.ToInt32 throw, which the outer catch
                    // turns into -1.
                    int blockHistorySize = Convert.ToInt32(System.Text.Encoding.UTF8.GetString(data3, 0, bytes3));

                    if (blockHistorySize == 0)
                    {
                        return -1;
                    }

                    var b_sender3 = new Byte[1024];
                    b_sender3 = Encoding.UTF8.GetBytes("ready");
                    stream.Write(b_sender3, 0, b_sender3.Length);

                    bytes3 = 0;
                    data3 = new Byte[blockHistorySize];
                    bytes3 = readFull(stream, data3);
                    resultRaiString = System.Text.Encoding.UTF8.GetString(data3, 0, bytes3);
                    if (resultRaiString.StartsWith("error"))
                    {
                        return -1;
                    }
                    // Whole Environment.NewLine sequences are removed before logging and parsing;
                    // JSON parsing does not depend on them.
                    resultRaiString = resultRaiString.Replace(Environment.NewLine, string.Empty);

                    Program.g_lorreBexLogger.WriteLine("[getBlockHistoryCheckAprvResult][jsonString] : " + resultRaiString);

                    try
                    {
                        JObject joData = JObject.Parse(resultRaiString);

                        // A missing transactions key makes the indexer return null, and ToString
                        // on it throws; the inner catch turns that into -1.
                        JArray Array = JArray.Parse(joData["transactions"].ToString());

                        // The query is lazy and runs again at each FirstOrDefault call. Only the
                        // first matching transaction in array order decides the result: for codes
                        // r10, r28, r27 in that order, r28 is found first and the method returns
                        // 2.
                        IEnumerable<string> codes = Array.Children<JObject>()
                            .Where(tr => tr["code"].Value<string>() == "r27"
                            || tr["code"].Value<string>() == "r28")
                            .Select(code => code["code"].Value<string>());

                        // No matching transaction makes FirstOrDefault return null, reported as 0.
                        if (string.IsNullOrEmpty(codes.FirstOrDefault()))
                        {
                            return 0;
                        }
                        else
                        {
                            switch (codes.FirstOrDefault())
                            {
                                case "r26":
                                    resultRaiInt = 3;
                                    break;
                                case "r27":
                                    resultRaiInt = 1;
                                    break;
                                case "r28":
                                    resultRaiInt = 2;
                                    break;
                            }
                        }
                    }
                    catch (Exception ce)
                    {
                        Program.g_lorreBexLogger.WriteLine("[getBlockHistoryCheckAprvResult][jsonString] = " + resultRaiString);
                        Program.g_lorreBexLogger.WriteLine("json 파싱 실패 : " + ce.Message + ce.StackTrace);
                        return -1;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("getBlockHistoryCheckAprvResult 실패 : " + e.Message + e.StackTrace);
                return -1;
            }

            return resultRaiInt;
        }

        /// <summary>
        /// Sends the file name, file name code and full path in one ipcStruct under the fileoverlap
        /// command and returns the service's text reply. NUL characters are trimmed from both ends
        /// of the reply. The result is an empty string if the connection or exchange fails.
        /// </summary>
        public string fileOverlapChk(string fileName, string fileNameCode, string fileFullPath)
        {
            string resultData = string.Empty;
            try
            {
                // The client is not in a using block, so it is closed explicitly below once the
                // stream block has ended.
                TcpClient client = new TcpClient("127.0.0.1", 5117);
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "fileoverlap";
                    var bb = structConvertTool.StructToByte(cmd);
                    stream.Write(bb, 0, bb.Length);


                    int bytes = 0;
                    var data = new Byte[1024];
                    bytes = stream.Read(data, 0, data.Length);
                    // The first reply is not checked; the file details are sent regardless of its
                    // content.
                    string responseData = System.Text.Encoding.UTF8.GetString(data, 0, bytes);

                    ipcStruct cmd2 = new ipcStruct();
                    cmd2.FI_FILENAME = fileName;
                    cmd2.FI_FILENAMECODE = fileNameCode;
                    cmd2.fileFullPath = fileFullPath;
                    var bb2 = structConvertTool.StructToByte(cmd2);
                    stream.Write(bb2, 0, bb2.Length);

                    bytes = 0;
                    var data2 = new Byte[1024];
                    bytes = stream.Read(data2, 0, data2.Length);
                    resultData = System.Text.Encoding.UTF8.GetString(data2, 0, bytes);
                }

                if (client != null)
                {
                    client.Close();
                }
            }
            catch (Exception e)
            {
                // Only the message is logged here, not the stack trace, and resultData keeps
                // whatever was set before the failure.
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + e.Message);
            }
            // Trim with char 0 removes NUL bytes at both ends, so a reply padded with trailing
            // NULs compares equal to its text.
            return resultData.Trim(Convert.ToChar(0));
        }

        /// <summary>
        /// Sends a tbSqlStruct to the insertFileTable command and returns the new index the service
        /// reports as decimal text. Returns 0 when the reply is 0, when it cannot be parsed, or
        /// after any exception.
        /// </summary>
        public long insertFileTable(tbSqlStruct _tbSqlStruct)
        {
            long resultFI_IDX = 0;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "insertFileTable";
                    var b_cmdSender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_cmdSender, 0, b_cmdSender.Length);

                    int bytes3 = 0;
                    var data3 = new Byte[1024];
                    bytes3 = stream.Read(data3, 0, data3.Length);
                    // The first reply is read only to pace the exchange before the struct is
                    // written.
                    string responseData3 = System.Text.Encoding.UTF8.GetString(data3, 0, bytes3);

                    var b_sender = structConvertTool.StructToByte(_tbSqlStruct);
                    stream.Write(b_sender, 0, b_sender.Length);

                    var tmp_bytes2 = new Byte[1024];
                    bytes3 = stream.Read(tmp_bytes2, 0, tmp_bytes2.Length);
                    string responseData = System.Text.Encoding.UTF8.GetString(tmp_bytes2, 0, bytes3);

                    if (!responseData.Equals("0"))
                    {
                        // long.Parse throws on non-numeric or padded text; because the return sits
                        // inside the try, the catch turns that into 0.
                        return long.Parse(responseData);
                    }

                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("insertFileTable 통신 실패. " + e.StackTrace);
                resultFI_IDX = 0;
            }
            return resultFI_IDX;
        }

        public string getFileCopyright(string m_fileNameCode)
        {
            string resultData = string.Empty;

            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "getFileCopyright";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);

                    int bytes2 = 0;
                    var data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string responseData2 = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    // This command's go-ahead is the lowercase word ok rather than ready.
                    if (!responseData2.Equals("ok"))
                    {
                        return resultData;
                    }

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes(m_fileNameCode);//파일명 전송
                    stream.Write(b_sender, 0, b_sender.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string blockHistorySize = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);

                    Program.g_lorreBexLogger.WriteLine("blockHistorySize 수신 " + blockHistorySize);

                    int sizeToReceive = 0;
                    int.TryParse(blockHistorySize, out sizeToReceive);

                    string blockHistory = string.Empty;

                    // A zero or non-numeric size skips ready3 and goes straight to ready4,
                    // matching the per-item flow in getRaihStructList.
                    if (sizeToReceive > 0)
                    {
                        b_sender = new Byte[1024];
                        b_sender = System.Text.Encoding.UTF8.GetBytes("ready3");
                        stream.Write(b_sender, 0, b_sender.Length);

                        bytes2 = 0;
                        var tmp_bytes = new Byte[sizeToReceive];
                        bytes2 = readFull(stream, tmp_bytes);
                        // The history is read only to advance the exchange; it is not part of the
                        // return value.
                        blockHistory = System.Text.Encoding.UTF8.GetString(tmp_bytes, 0, bytes2);
                    }

                    b_sender = new Byte[1024];
                    b_sender = System.Text.Encoding.UTF8.GetBytes("ready4");
                    stream.Write(b_sender, 0, b_sender.Length);

                    var tmp_bytes2 = new Byte[1024];
                    bytes2 = stream.Read(tmp_bytes2, 0, tmp_bytes2.Length);
                    cmdData cmdData = structConvertTool.ByteToStruct<cmdData>(tmp_bytes2);
                    resultData = cmdData.cmd;
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[getRaihStructList] 실패 : " + e.Message + e.StackTrace);
            }

            return resultData;
        }
        internal string editCopyrightAuth(string _FI_FILENAMECODE, string _FI_FILENAME, string editedCopyright)
        {
            string resultData = string.Empty;

            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream stream = client.GetStream())
                {
                    ipcStruct cmd = new ipcStruct();
                    cmd.appPropertyData = Program.g_appPropertyData;
                    cmd.cmd = "copyrightEdit";
                    var b_sender = structConvertTool.StructToByte(cmd);
                    stream.Write(b_sender, 0, b_sender.Length);
                    int bytes2 = 0;
                    var data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string readystring = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);
                    Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] readystring : " + readystring);
                    if (!readystring.Equals("ready"))
                    {
                        return resultData;
                    }

                    ipcStruct request = new ipcStruct();
                    request.FI_FILENAMECODE = _FI_FILENAMECODE;
                    request.FI_FILENAME = _FI_FILENAME;
                    var sender = structConvertTool.StructToByte(request); // struct -> byte[] 변환
                    stream.Write(sender, 0, sender.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];

                    bytes2 = stream.Read(data2, 0, data2.Length);
                    // This reply is the prompt for the size; it is logged but not checked.
                    string giveMeCopyrightSize = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);
                    Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] giveMeCopyrightSize : " + giveMeCopyrightSize);

                    var sender2 = new Byte[1024];
                    // The size sent is the number of UTF-8 bytes written below.
                    sender2 = Encoding.UTF8.GetBytes(Encoding.UTF8.GetByteCount(editedCopyright).ToString());
                    stream.Write(sender2, 0, sender2.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    // The prompt for the text itself is logged but not checked before the bytes
                    // are written.
                    string giveMeCopyright = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);
                    Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] giveMeCopyright : " + giveMeCopyright);

                    // GetBytes returns a new array of the full byte count, replacing this
                    // allocation by character count. For the text ab가, the 3-element array becomes
                    // 5 bytes, matching the 5 sent earlier.
                    var sender3 = new Byte[editedCopyright.Length];
                    sender3 = Encoding.UTF8.GetBytes(editedCopyright);//권리부여 저작권정보 전송
                    stream.Write(sender3, 0, sender3.Length);

                    bytes2 = 0;
                    data2 = new Byte[1024];
                    bytes2 = stream.Read(data2, 0, data2.Length);
                    string finishString = System.Text.Encoding.UTF8.GetString(data2, 0, bytes2);
                    // The final reply is returned as received, with no check against an expected
                    // word.
                    resultData = finishString;
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] 실패 : " + e.Message + e.StackTrace);
            }

            return resultData;
        }
    }
}
