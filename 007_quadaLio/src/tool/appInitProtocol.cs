/*
 * Checks at startup whether a named local Windows service is running and whether another process
 * with the current executable's name is already running, and reports the outcome as an int code.
 * programPidCheck reads the service status first and looks for a second instance only when the
 * service is running, using secuFrameProcActiveCheck. getLoginUserName separately finds the owner
 * of an explorer.exe process through WMI.
 */
using System;
using System.Linq;
using System.IO;

using System.Management;

using System.Diagnostics;
using System.ServiceProcess;

using System.Security.Principal;
using System.Net.Sockets;


using System.Windows.Forms;

namespace quadaLio.tool
{ 
    public class AppInitProtocol
    {
        /// <summary>
        /// Returns -2 when the service is not running, 1 when another same-named process exists,
        /// and 0 otherwise. If the status query throws, for example because the service is not
        /// installed, the exception is swallowed and 0 is returned.
        /// </summary>
        public int programPidCheck()
        {
            try
            {
                ServiceController sc = new ServiceController();
                sc.ServiceName = "veltaTor lorreBex Agent Service";

                if (sc.Status.ToString() != "Running")
                {
                    return -2;
                }

                Program.g_lorreBexLogger.WriteLine("[programPidCheck] 서포터 서버 실행?: " + Process.GetCurrentProcess().ProcessName);

                if(secuFrameProcActiveCheck(Process.GetCurrentProcess().ProcessName) > 0)
                {
                    //EXE 프로세스 실행 대상이 로그온 유저와 맞지 않아 서포터는 살아있으나 앱은 실행중인 상황.

                    return 1;
                }

            }
            catch
            {
            }

            return 0;
        }

        private string getLoginUserName()
        {
            try
            {
                // 실행 중인 모든 프로세스 조회
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(new SelectQuery("Select * from Win32_Process")))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        Program.g_lorreBexLogger.WriteLine(Convert.ToString(obj["ExecutablePath"]));
                        // explorer.exe 프로세스의 소유자가 현재 사용 중인 계정임
                        if (obj["ExecutablePath"] != null && string.Equals(Path.GetFileName(obj["ExecutablePath"].ToString()), "explorer.exe", StringComparison.OrdinalIgnoreCase))
                        {
                            // GetOwner fills its two out parameters, user then domain, so index 0
                            // is the user name; the first explorer.exe process found wins.
                            string[] argList = new string[2];
                            obj.InvokeMethod("GetOwner", argList);

                            return argList[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //오류 무시
                Program.g_lorreBexLogger.WriteLine("[getLoginUserName] getLoginUserName 계정 획득 실패 " + ex.Message + ex.StackTrace);
            }

            // Empty when no explorer.exe process is running or when the WMI query fails.
            return "";
        }

        private int secuFrameProcActiveCheck(string targetProcName)
        {
            int procCheck = 0;

            Process[] procList = Process.GetProcessesByName(targetProcName);
            Process thisProc = Process.GetCurrentProcess(); //현재 실행하고 있는 프로세스 PID
            foreach (Process proc in procList)
            {
                if (proc.Id != thisProc.Id)
                {
                    procCheck++;
                    // Breaking at the first match caps the result at 1, however many other
                    // instances exist.
                    break;
                }
            }

            return procCheck;
        }
    }
}
