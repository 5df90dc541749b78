using System;
using System.Net.Sockets;
using System.Text;
using lorreBex.dataStruct;

namespace lorreBexRemoveCmd.tool
{
    class ipcTool
    {
        public string sendMessage(ipcStruct cmdData)
        {
            string returnStr = string.Empty;

            try
            {
                TcpClient tcpCli = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = tcpCli.GetStream())
                {
                    Program.g_lorreBexLogger.WriteLine("[lorreBexRemoveCmd][sendMessage] cmdData : " + cmdData.cmd);
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("[lorreBexRemoveCmd][sendMessage] IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return returnStr;
                    }
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    byte[] readMsg = new byte[1024];
                    stream.Read(readMsg, 0, readMsg.Length);
                    returnStr = Encoding.UTF8.GetString(readMsg, 0, readMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[lorreBexRemoveCmd][sendMessage] returnStr : " + returnStr.Trim('\0'));
                }

                if (tcpCli != null)
                {
                    tcpCli.Close();
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexRemoveCmd][sendMessage] sendMessage 전송 실패 : " + e.Message);
            }

            return returnStr.Trim('\0');
        }
    }
}
