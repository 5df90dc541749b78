/*
 * Pushes a target process's id, main window handle and window title to a local listener on port
 * 5200 as one marshalled ipcStruct. Nothing is read back, and any connection or write failure is
 * only logged.
 */
using System;
using System.Net.Sockets;
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System.Windows.Forms;

namespace quadaLio.tool
{
    class procGuardControlTool
    {

        public void lorreBexProcGuardDataSend(int targetProcId, IntPtr targetProcMainWindowHandle, string targetMainWindowTitle)
        {
            try
            {
                Program.g_lorreBexLogger.WriteLine("lorreBexProcGuard Tcp 연결 준비");

                using (TcpClient haTcpClient = new TcpClient("127.0.0.1", 5200))
                {
                    Program.g_lorreBexLogger.WriteLine("lorreBexProcGuard Tcp 연결 성공");

                    using (NetworkStream haStream = haTcpClient.GetStream())
                    {
                        // The id and handle are sent as decimal strings, so pid 4321 becomes
                        // "4321".
                        lorreBex.dataStruct.ipcStruct ipcData = new lorreBex.dataStruct.ipcStruct()
                        {
                            targetProcMainWindowTitle = targetMainWindowTitle,
                            targetProcId = targetProcId.ToString(),
                            targetProcMainWindowHandle = targetProcMainWindowHandle.ToString()
                        };

                        var sendMsg = structConvertTool.StructToByte(ipcData);

                        haStream.Write(sendMsg, 0, sendMsg.Length);

                        Program.g_lorreBexLogger.WriteLine("lorreBexProcGuard 데이터 전송 성공");
                    }

                    if (haTcpClient != null)
                    {
                        haTcpClient.Close();
                        Program.g_lorreBexLogger.WriteLine("lorreBexProcGuard Tcp 연결 종료");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown, so the caller cannot tell a successful send from a
                // failed one.
                Program.g_lorreBexLogger.WriteLine("lorreBexProcGuard 데이터 전송 실패 " + ex.Message);
            }
        }
    }
}
