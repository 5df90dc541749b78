using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;

namespace quadaLio
{
    /// <summary>
    /// NamedPipe 클라이언트 통신 
    /// HyperPipe 파이프에 연결해 파일 경로와 종료 메시지를 수신 
    /// </summary>
    class lorreBexRecvNamedPipe
    {
        Dictionary<int, string> m_delPath = new Dictionary<int, string>();
        private int m_mapCount = 0;


        /// <summary>
        /// 로컬 "HyperPipe" 파이프에 연결해 메시지를 수신합니다.
        /// 1. .tmp / .txt 경로를 받으면 m_delPath에 저장하고 대상 프로세스를 종료한 뒤 파일을 삭제합니다.
        /// 2. "end"를 받으면 m_delPath에 저장된 파일을 모두 삭제하고 끝냅니다.
        /// 3. 그 밖의 경로는 m_delPath에 저장합니다.
        /// R:\ 로 시작하는 메시지는 무시합니다.
        /// </summary>
        /// <param name="_runProc"></param>
        public void Start(Object _runProc)
        {
            Process runProc = _runProc as Process;

            if (!Program.g_targetProcBit)
            {
                while (true)
                {
                    //클라이언트 파이프 만들기 
                    NamedPipeClientStream _namedPipe_Server = new NamedPipeClientStream(".", "HyperPipe", PipeDirection.InOut);

                    //NamedPipe 연결.
                    _namedPipe_Server.Connect();

                    using (StreamReader sr = new StreamReader(_namedPipe_Server, System.Text.Encoding.UTF8))
                    {
                        //message는 파일경로 또는 종료 메시지이다.
                        string message = sr.ReadToEnd();

                        //파일경로를 받았으면 message에 저장
                        if (!message.StartsWith("R:\\"))
                        {

                            if (message.Contains(".tmp"))
                            {
                                //Dictionary에 더해줌.
                                m_delPath.Add(m_mapCount, message);
                                m_mapCount++;

                                runProc.CloseMainWindow();
                                runProc.Refresh();
                                runProc.Kill();
                                File.Delete(message);
                                return;
                            }
                            else if (message.Contains(".txt"))
                            {
                                //Dictionary에 더해줌.
                                m_delPath.Add(m_mapCount, message);
                                m_mapCount++;
                                runProc.CloseMainWindow();
                                runProc.Refresh();
                                runProc.Kill();
                                File.Delete(message);
                                return;
                            }
                            else if (message == "end")
                            {
                                //파일 삭제.
                                foreach (var elem_ in m_delPath)
                                {
                                    File.Delete(elem_.Value);
                                }

                                return;
                            }

                            //파일 경로인경우
                            else
                            {
                                //Dictionary에 더해줌.
                                m_delPath.Add(m_mapCount, message);
                                m_mapCount++;
                            }

                            continue;
                        }
                    }
                }
            }

            //대상 프로세스 모드: 유니코드로 수신
            if (Program.g_targetProcBit)
            {
                try
                {
                    while (true)
                    {
                        //클라이언트 파이프 만들기 
                        NamedPipeClientStream _namedPipe_Server = new NamedPipeClientStream(".", "HyperPipe", PipeDirection.InOut);

                        //NamedPipe 연결.
                        _namedPipe_Server.Connect();

                        using (StreamReader sr = new StreamReader(_namedPipe_Server, System.Text.Encoding.Unicode))
                        {
                            //message는 파일경로 또는 종료 메시지이다.
                            string message = sr.ReadToEnd();

                            //파일경로를 받았으면 message에 저장
                            if (!message.StartsWith("R:\\"))
                            {

                                if (message.Contains(".tmp"))
                                {
                                    //Dictionary에 더해줌.
                                    m_delPath.Add(m_mapCount, message);
                                    m_mapCount++;

                                    runProc.CloseMainWindow();
                                    runProc.Refresh();
                                    runProc.Kill();
                                    File.Delete(message);
                                    return;
                                }
                                else if (message.Contains(".txt"))
                                {
                                    //Dictionary에 더해줌.
                                    m_delPath.Add(m_mapCount, message);
                                    m_mapCount++;
                                    runProc.CloseMainWindow();
                                    runProc.Refresh();
                                    runProc.Kill();
                                    File.Delete(message);
                                    return;
                                }
                                else if (message == "end")
                                {
                                    //파일 삭제.
                                    foreach (var elem_ in m_delPath)
                                    {
                                        File.Delete(elem_.Value);
                                    }

                                    return;
                                }

                                //파일 경로인경우
                                else
                                {
                                    //Dictionary에 더해줌.
                                    m_delPath.Add(m_mapCount, message);
                                    m_mapCount++;
                                }

                                continue;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine(ex.Message);
                }
            }


        }
    }
}
