/*
 * Accepts connections on a loopback TCP port and hands each accepted client to an ipcServerThread,
 * running it on its own background thread so the accept loop never waits on a client. Any
 * exception, including a thread abort, is logged and then ends the whole process.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace raltaVik
{
    class ipcServerListener
    {
        public void Start()
        {
            try
            {
                Program.g_lorreBexLogger.WriteLine("cmdServerListener recv 쓰레드 시작");

                // Binding to loopback on port 5250 means only processes on this machine can
                // connect.
                TcpListener cmdServerListener = new TcpListener(IPAddress.Loopback, 5250);
                cmdServerListener.Start();

                while (true)
                {
                    TcpClient ipcClntSocket = cmdServerListener.AcceptTcpClient();

                    ipcServerThread cmdWinThread = new ipcServerThread(ipcClntSocket);

                    Thread t = new Thread(cmdWinThread.Start);
                    // Background threads do not keep the process alive after foreground threads
                    // finish.
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch(ThreadAbortException)
            {
                Program.g_lorreBexLogger.WriteLine("Abort 명령어에 의해 쓰레드 종료됨 " );
                System.Environment.Exit(0);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 도메인소켓 서버 생성 실패 " + e.Message);
                System.Environment.Exit(0);
            }
        }
    }
}
