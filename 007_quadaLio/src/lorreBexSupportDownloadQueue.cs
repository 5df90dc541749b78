using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace quadaLio
{
    class lorreBexSupportDownloadQueue
    {
        public lorreBexSupportDownloadQueue()
        {
            Program.g_workingDownload = new BlockingCollection<string>();

            bool result = (System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoWork)));

            Program.g_lorreBexLogger.WriteLine($"[lorreBexSupportDownloadQueue] Thread Que Start : {result}");
        }


        /// <summary>
        /// 다운로드 파일을 보낸다.
        /// </summary>
        /// <param name="_param"></param>
        public void Send(string _param)
        {
            Program.g_workingDownload.TryAdd(_param);
        }


        /// <summary>
        /// 다운로드 큐 작업.
        /// </summary>
        /// <param name="state"></param>
        private void DoWork(Object state)
        {
            String rootPath = Application.StartupPath;
            string prcname = rootPath + System.IO.Path.DirectorySeparatorChar + $"evleLor.exe";
            string[] prcparam = new string[5];
            long ntIdx = 0;

            try
            {
                while (true)
                {
                    ntIdx = 0;

                    tbSqlStruct _param = new tbSqlStruct();

                    _param.searchOption = 1;
                    _param.NT_CODE = 11;

                    List<tbSqlStruct> _info_ = null;
                    _info_ = Program.g_sqliteTool.selectTB_NETTASK(_param);

                    //수행중 작업존재
                    if (_info_.Count > 0)
                    {
                        _param.NP_NT_IDX = (_info_.First()).NT_IDX;
                        _param.NT_IDX = (_info_.First()).NT_IDX;


                        _param.NT_COUNT = (Program.g_sqliteTool.selectTB_NTPARAM(_param)).Count();

                        _param.NP_STAT = 2;
                        ntIdx = Program.g_sqliteTool.selectTaskingNP_STATCount(_param);
                    }
                    else
                    {
                        Thread.Sleep(500);
                        continue;
                    }

                    if (ntIdx > 3)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        string RECVNPIDX="";

                        if (Program.g_workingDownload.TryTake(out RECVNPIDX) == true)
                        {
                        
                            prcparam[0] = RECVNPIDX;
                            prcparam[1] = "1";  // Network Async start
                            prcparam[2] = "0";  // NetCache Async X
                            prcparam[3] = Program.g_lorreBexEdition;
                            prcparam[4] = Program.g_agentVersion;

                            AsyncFileDownload(prcname, prcparam);
                        }

                        Thread.Sleep(500);
                    }

                }
            }
            catch (Exception err)
            {
                Program.g_lorreBexLogger.WriteLine($"[lorreBexSupportDownloadQueue] 오류 : {err.Message}");
                Thread.Sleep(500);
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoWork));
            }
        }


        /// <summary>
        /// 비동기 다운로드 프로세스를 수행 한다.
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        int AsyncFileDownload(string fileFullName, string[] args)
        {
            try
            {
                Program.g_lorreBexLogger.WriteLine("[AsyncFileDownload] 파일 업로드 프로세스 시작 준비");

                Process process = new Process();

                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = fileFullName;
                process.StartInfo.WorkingDirectory = System.IO.Directory.GetParent(fileFullName).ToString();
                process.StartInfo.Verb = "runas";
                process.StartInfo.Arguments = "\"" + Program.g_appPropertyData + "\"";
                foreach (string arg in args)
                    process.StartInfo.Arguments += " \"" + arg + "\"";
                process.StartInfo.LoadUserProfile = true;

                Program.g_lorreBexLogger.WriteLine("[AsyncFileDownload] 파일 다운로드 프로세스 시작");

                Program.setMonoStart(process.StartInfo);
                process.Start();

            }
            catch (System.Exception err)
            {
                MessageBox.Show("[AsyncFileDownload] 프로세스 구동 실패 : " + err.Message);
            }

            return 1;
        }
    }
}
