/*
 * Sends a marshalled ipcStruct to a local TCP listener on port 5250 and returns its text reply. It
 * returns an empty string when conversion, connection or I/O fails.
 */
using System;
using System.Text;
using System.Net.Sockets;
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System.Windows.Forms;

namespace quadaLio.tool
{
    class ipcTool
    {
        /// <summary>
        /// TCP 통신으로 데이터 송신
        /// </summary>
        /// <param name="cmdData"></param>
        public string sendMessage(lorreBex.dataStruct.ipcStruct cmdData)
        {
            string strMessage = string.Empty;
            TcpClient haTcpClient = null;

            try
            {
                haTcpClient = new TcpClient("127.0.0.1" ,5250);

                using (NetworkStream haStream = haTcpClient.GetStream())
                {
                    var sendMsg = structConvertTool.StructToByte(cmdData);

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return strMessage;
                    }

                    haStream.Write(sendMsg, 0, sendMsg.Length);

                    byte[] haResponse = new byte[1024];
                    // There is only one Read, so a reply longer than 1024 bytes, or one split
                    // across packets, is cut to what this call returns.
                    int compteResponse = haStream.Read(haResponse, 0, haResponse.Length);

                    // All 1024 bytes are decoded, not just the compteResponse bytes that were
                    // read; the unread tail stays zero and is stripped by the Trim at return.
                    strMessage = System.Text.Encoding.UTF8.GetString(haResponse, 0, haResponse.Length);
                }

                if (haTcpClient != null)
                {
                    haTcpClient.Close();
                    haTcpClient = null;
                }
            }
            catch(Exception ex)
            {
                // Failures that happen before the reply is decoded return an empty string.
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + ex.Message);
            }

            return strMessage.Trim('\0'); //한글 깨짐. 우선 \0만제거.
        }
    }
}
