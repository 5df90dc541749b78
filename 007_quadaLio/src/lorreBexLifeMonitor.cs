using quadaLio.dataStruct;
using lorreBex.dataStruct;
using quadaLio.tool;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace quadaLio
{
    /// <summary>
    /// 생존 모니터 헬퍼
    /// </summary>
    class lorreBexLifeMonitor
    {
        /// <summary>
        /// lorreBex 프로세스 생존여부와 g_startProcessList(실행중인 프로세스)가 생존해있는지 모니터 합니다.
        /// 1. lorreBex 프로세스가 살아있는지 3초단위로 체크 합니다.
        /// 2. 종료된 실행 프로세스는 g_startProcessList 에서 정리하고 파일을 다시 암호화 합니다.
        /// 3. lorreBex 프로세스가 죽으면 권한 해제 + 드라이브 종료 + 가상 드라이브 해제 + 마우스 메뉴 해제를 요청합니다.
        /// 4. 클립보드 모니터와 실행중인 프로세스(하위 프로세스 포함)를 종료하고 함께 종료됩니다.
        /// </summary>
        public void Start()
        {
            Program.g_lorreBexLogger.WriteLine($"lorreBex 프로세스 상태 모니터링 시작 ");

            while (true)
            {

                int result = 0;

                //실행중인 프로세스 이름 찾기
                Process[] stdprocess = Process.GetProcessesByName("lorreBex");

                //전체 프로세스를 가져옵니다.
                Process[] allProcesses = Process.GetProcesses();

                //현재 프로세스 정보를 가져옵니다.
                Process currentProcess = Process.GetCurrentProcess();



                //lorreBex가 프로세스가 살아있는지 확인
                foreach (Process proc in stdprocess)
                {
                    //현재 프로세스가 아닌 lorreBex 프로세스인지 확인
                    if (proc.Id != currentProcess.Id)
                    {
                        result = 1;
                        break;
                    }
                }


                //강제종료처리된 프로세스가 있음을 체크하여 dictionary 를 정리해줌.
                if (Program.g_startProcessList.Count != 0)
                {

                    //살아있는 프로세스만 걸러냄.
                    var test = Program.g_startProcessList.Where(pair => ProcessExists(allProcesses, pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
                    Program.g_startProcessList = test;
                }


                if (result == 0)
                {
                    Program.g_lorreBexLogger.WriteLine("[lorreBexLifeMonitor][정보] lorreBex 프로세스가 종료되어 프로세스를 종료 합니다.");
                    //unmount, authority revoke, driveoff 한 번씩은 실행 보장하기 위해 무조건 구동.


                    {
                        ipcTool ipcer = new ipcTool();


                        ipcStruct myipcStruct = new ipcStruct();

                        myipcStruct.cmd = "authority revoke";
                        myipcStruct.userName = Program.g_curWindowUserName;
                        ipcer.sendMessage(myipcStruct);



                        myipcStruct.cmd = "driveoff";
                        ipcer.sendMessage(myipcStruct);

                        myipcStruct.cmd = "vhd unmount";
                        ipcer.sendMessage(myipcStruct);

                        myipcStruct.cmd = "unRegisterMouseClickMenu";
                        ipcer.sendMessage(myipcStruct);
                    }

                    try
                    {

                        //클립보드 모니터 프로세스 종료
                        Process clipboardMonitorProc = Process.GetProcessById((int)Program.g_clipboardPid);

                        if (!clipboardMonitorProc.HasExited)
                        {
                            clipboardMonitorProc.Kill();
                            Program.g_lorreBexLogger.WriteLine(string.Format("[lorreBexLifeMonitor] Process with PID {0} has been terminated.", clipboardMonitorProc.Id));

                        }
                    }
                    catch
                    {

                        Program.g_lorreBexLogger.WriteLine($"[lorreBexLifeMonitor] clipboardMonitor.exe는 정상 종료되었습니다.");
                    }

                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    //lorreBex가 죽으면 살아있는 파일도 종료
                    foreach (startFileManageData file in Program.g_startProcessList.Values)
                    {
                        //현재프로세스와 하위 프로세스를 모두 kill
                        KillProcessAndChildren(file.Pid);
                    }

                    sw.Stop();
                    Program.g_lorreBexLogger.WriteLine("lorreBexLifeMonitor : " + sw.ElapsedMilliseconds + "밀리세컨드");


                    Environment.Exit(0);
                    return;
                }

                Thread.Sleep(3000);
            }
        }


        /// <summary>
        /// Proc가 사라지면 파일을 정리하자.
        /// </summary>
        /// <param name="processes"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        static bool ProcessExists(Process[] processes, int pid)
        {
            foreach (Process process in processes)
            {
                if (process.Id == pid)
                {
                    return true;
                }
            }



            startFileManageData _fData = Program.g_startProcessList[pid];

            //파일명
            string fileName = _fData.fileName;
            string fileNameCode = _fData.fileNameCode;

            //RunPath(평문파일)
            string RunPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Tmp\fileRun\" + fileName);

            //DataPath(암호화파일)
            string DataPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Data\" + fileNameCode + @".rai\" + fileName);

            //TmpHeaderPath(평문파일 헤더)
            string TmpHeaderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Tmp\fileRun\" + fileNameCode + @".raih");

            //HeaderPath(암호화파일)
            string HeaderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Header\" + fileNameCode + @".raih");

            byte[] key = Program.getFileAccessKey();

            CryptionTool myCryption = new CryptionTool();

            lorreBexTool myRaiTool = new lorreBexTool();

            blockHistoryStruct bhs = new blockHistoryStruct();

            blockRaiStruct_str mystr = new blockRaiStruct_str();

            tbSqlStruct myparam = new tbSqlStruct();
            myparam.FI_FILENAMECODE = fileNameCode;

            if (_fData.readOnly != 1)
            {
                //파일 변경됨 체크 
                try
                {
                    FileInfo fi = new FileInfo(RunPath);
                    System.IO.File.Copy(HeaderPath, TmpHeaderPath, true);
                    myCryption.DencryptAEStoFileFull(TmpHeaderPath, key, myparam);

                    blockDataTool.ReadHeader(TmpHeaderPath, ref mystr);

                    //기존 해쉬와 데이터 해쉬가 다를경우
                    if (mystr.dataHash != myRaiTool.GetSHA256OfFile(RunPath))
                    {
                        mystr.dataSize = Convert.ToString(fi.Length);
                        mystr.dataHash = myRaiTool.GetSHA256OfFile(RunPath);
                        //헤더파일 재생성.
                        blockDataTool.MakeRaiHeader(ref mystr, TmpHeaderPath);
                        System.IO.File.Delete(HeaderPath);
                        System.IO.File.Copy(TmpHeaderPath, HeaderPath);
                        System.IO.File.Delete(TmpHeaderPath);

                        Program.g_lorreBexLogger.WriteLine("[ProcessExists] 헤더 파일 암호화 저장");
                        Program.g_CryptionTool.EncryptAEStoFileFull(HeaderPath, key, myparam);
                    }

                }
                catch (System.Exception err)
                {
                    Program.g_lorreBexLogger.WriteLine($"[ProcessExists] 파일 변경 감지 중 오류 : {err.Message}");
                }



                try
                {
                    //사본파일을 암호화된 파일명으로 변경.
                    System.IO.File.Copy(RunPath, DataPath, true);
                    System.IO.File.Delete(RunPath);

                    Program.g_lorreBexLogger.WriteLine("[ProcessExists] 파일 암호화 저장");

                    //파일 일부 암호화
                    Program.g_lorreBexLogger.WriteLine("[ProcessExists] 실제파일 일부 암호화");
                    Program.g_CryptionTool.EncryptAEStoFile(DataPath, key, myparam);

                    Program.g_CryptionTool.protectFilAccessKey(key);
                    Array.Clear(key, 0, key.Length);

                }
                catch (Exception err)
                {
                    Program.g_lorreBexLogger.WriteLine("[ProcessExists] 암호화 진행중 오류 : " + err.Message);
                }

            }
            else //readOnly == 1
            {
                try
                {
                    //헤더 삭제
                    System.IO.File.Delete(TmpHeaderPath);
                    //파일을 지워 파일 업로드 시도를 막는다.
                    System.IO.File.Delete(RunPath);
                }
                catch (Exception err)
                {
                    Program.g_lorreBexLogger.WriteLine("[ProcessExists] 읽기 전용 파일 삭제 중 오류 : " + err.Message);
                }
            }


            return false;
        }


        /// <summary>
        /// 현재 프로세스 정리
        /// </summary>
        /// <param name="processID"></param>
        static void KillProcessAndChildren(int processID)
        {
            if (processID == 0)
            {
                return;
            }

            try
            {
                ManagementObjectSearcher processSearcher = new ManagementObjectSearcher(String.Format("Select * From Win32_Process Where ParentProcessID={0}", processID));
                foreach (ManagementObject processObject in processSearcher.Get())
                {
                    KillProcessAndChildren(Convert.ToInt32(processObject["ProcessID"]));
                }
            }
            catch (Exception err)
            {
                Program.g_lorreBexLogger.WriteLine("[KillProcessAndChildren] 하위 프로세스 조회 실패 : " + err.Message);
            }

            try
            {
                Process proc = Process.GetProcessById(processID);
                proc.Kill();
            }
            catch (ArgumentException)
            { }
        }
    }
}
