/*
 * Runs a loopback TCP listener that accepts IPC connections indefinitely and hands each accepted
 * client to a new lorrebexTaskingProc on a thread-pool task.
 */
using lorreBex.dataStruct;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Sockets;

namespace lorreBex
{
    class lorrebexTcpClient
    {
        public void Start()
        {
            try
            {
                // Binding to Loopback means only processes on this machine can connect.
                TcpListener serverSocket = new TcpListener(IPAddress.Loopback, 4885);
                serverSocket.Start();

                Program.g_lorreBexLogger.WriteLine("4885 시작");

                while (true)
                {
                    // A fresh handler per connection keeps its stream field and node collection
                    // from being shared across concurrent tasks.
                    lorrebexTaskingProc m_lorreBexTaskingProc = new lorrebexTaskingProc();

                    // Blocks until a client connects.
                    TcpClient clientSocket = serverSocket.AcceptTcpClient();

                    // 클라이언트의 요청을 처리하는  Thread 선언
                    // Thread 를 Task 로 선언 및 실행하여 TcpClient 와 통신

                    
                    System.Threading.Tasks.Task.Factory
                        .StartNew(m_lorreBexTaskingProc.Start, clientSocket);
                        // object TcpClient 를 넘겨준다.                        

                    Program.g_lorreBexLogger.WriteLine("스레드처리;");
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as the port already being in use, ends the accept loop for
                // good.
                Program.g_lorreBexLogger.WriteLine("[lorrebexTcpClient] 소켓 통신 오류" + ex.Message);
            }
        }
    }
}
