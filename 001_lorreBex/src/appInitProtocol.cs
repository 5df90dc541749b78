/*
 * Decides whether the program may start: programPidCheck asks the Windows service controller for
 * the agent service state, then looks for a lorreBexWall process, then looks for another copy of
 * the running executable. It returns the code of the first check that fails. The codes are -2 when
 * the service is not running or any check throws, -3 when no helper process exists, 1 when another
 * instance is running, and 0 when all checks pass.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;

namespace lorreBex
{
    /// <summary>
    /// Startup checks that the agent service and the lorreBexWall helper are present, and that the
    /// current process is not already running.
    /// </summary>
    public class AppInitProtocol
    {
        /// <summary>
        /// lorreBex 프로세스 실행 시 에이전트 서비스와 지원프로세스 실행여부 확인
        /// </summary>
        /// <returns></returns>
        public int programPidCheck()
        {
            try
            {
                System.ServiceProcess.ServiceController svc = new System.ServiceProcess.ServiceController { ServiceName = "veltaTor lorreBex Agent Service" };
                // Status throws if the service is not installed. The catch then reports that
                // as the service not running.
                string status = svc.Status.ToString();
                // The status is compared by its enum name, so every state other than Running, such
                // as Stopped or StartPending, yields -2.
                if (status != "Running")
                {
                    return -2;
                }

                // GetProcessesByName matches the process name without its .exe extension.
                Process[] pstrs = Process.GetProcessesByName("lorreBexWall");
                if (pstrs.Length == 0)
                {
                    return -3;
                }

                // This check runs last, so a missing service or helper is reported before a
                // duplicate instance.
                if (secuFrameProcActiveCheck(Process.GetCurrentProcess().ProcessName) > 0)
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -2;
            }
            return 0;
        }
        /// <summary>
        /// Finds the first explorer.exe in the WMI process list and calls GetOwner on it, which
        /// fills the array with user then domain; only the user is returned. Yields an empty string
        /// when no such process is found or the query throws.
        /// </summary>
        private string getLoginUserName()
        {
            try
            {
                using (ManagementObjectSearcher osearcher = new ManagementObjectSearcher(new SelectQuery("Select * from Win32_Process")))
                {
                    foreach (ManagementObject o in osearcher.Get())
                    {
                        if (o["ExecutablePath"] != null && String.Equals(Path.GetFileName(o["ExecutablePath"].ToString()), "explorer.exe", StringComparison.OrdinalIgnoreCase))
                        {
                            string[] tmplSingleOwner = new string[2];
                            o.InvokeMethod("GetOwner", tmplSingleOwner);
                            return tmplSingleOwner[0];
                        }
                    }
                }
            }
            catch
            {
            }
            return "";
        }


        private int secuFrameProcActiveCheck(string targetProcName)
        {
            int m_processActiveCheck = 0;
            Process[] processes = Process.GetProcessesByName(targetProcName);
            Process currentProcess = Process.GetCurrentProcess();
            foreach (System.Diagnostics.Process process in processes)
            {
                // Skips this process by Id and stops at the first other match, so the result is
                // only ever 0 or 1.
                if (process.Id != currentProcess.Id)
                {
                    m_processActiveCheck += 1;
                    break;
                }
            }
            return m_processActiveCheck;
        }
    }
}
