/*
 * Uninstalls the application from a single form. Clicking the remove button stops and unregisters
 * its two Windows services, deletes the per-user and shared application-data folders, kills the
 * client processes and removes a local account. It then deletes every file under the install
 * folder, updating the progress bar, percentage label and log text box as it goes. All of this
 * runs on the UI thread inside the click handler, so the form does not respond until the handler
 * returns. The completion panel is shown afterwards, and its button ends the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBexRemoveCmd.tool;
using System.Management;
using System.DirectoryServices;
using Microsoft.Win32;

namespace lorreBexRemoveCmd
{
    public partial class lorreBexRemoveCmdForm : Form
    {
        const int SW_MINIMIZED = 6;
        const int SW_HIDE = 0;
        const int SW_SHOW = 5;

        [DllImport("user32.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Root folder whose whole subtree is first counted for the progress maximum and then
        /// emptied by DeleteFiles.
        /// </summary>
        private String targetDirectory = pathTool.mapPath("C:\\Program Files (x86)\\lorreBex");
        /// <summary>
        /// The uninstaller's own file name, skipped during deletion in every subfolder so the
        /// running executable is left in place.
        /// </summary>
        private String excludedFileName = "lorreBexRemoveCmd.exe";


        /// <summary>
        /// Supplies the per-user and public application-data paths that startRemoveCmd deletes.
        /// </summary>
        private lorreBexRemoveCmdTool m_lorreBexRemoveCmdTool = new lorreBexRemoveCmdTool();

        public lorreBexRemoveCmdForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Kills every process with this name (no extension) except this one and returns how many
        /// were killed. A process that has already exited or cannot be ended is skipped and not counted.
        /// </summary>
        private int secuFrameProcKill(String targetProcName)
        {
            int nProcessKillCount = 0;
            // The name is matched without the .exe extension; if nothing matches, the loop is
            // skipped and 0 is returned.
            Process[] ps = Process.GetProcessesByName(targetProcName);

            Process p = Process.GetCurrentProcess();

            foreach (Process item in ps) 
            {
                if (item.Id != p.Id)
                {
                    try
                    {
                        item.Kill();
                        nProcessKillCount++;
                    }
                    catch (InvalidOperationException) { }
                    catch (System.ComponentModel.Win32Exception) { }
                }
            }

            return nProcessKillCount; 
        }

        /// <summary>
        /// Removes the local Windows account whose name matches case-insensitively. Accounts are
        /// enumerated through WMI Win32_UserAccount and deleted through the WinNT directory
        /// provider. It returns 1 whenever the scan completes, whether or not a match was found,
        /// and -1 if WMI or the removal throws.
        /// </summary>
        public int deleteUser(String _lorreBexAccount)
        {
            String lorreBexAccount = _lorreBexAccount.ToLower();
            
            try
            {
                var userObjs = new ManagementObjectSearcher(new SelectQuery("Win32_UserAccount"));
                
                // 계정 여부 확인
                foreach (ManagementObject userObj in userObjs.Get())
                {
                    // Both sides are lowercased, so an account named "LorreBex" matches the
                    // argument "lorrebex".
                    if (userObj["Name"].ToString().ToLower().Equals(lorreBexAccount))
                    {
                        DirectoryEntry localDirectory = new DirectoryEntry("WinNT://" + Environment.MachineName);
                        DirectoryEntries entries = localDirectory.Children;
                        // Looks the account up among the local machine's WinNT children, then
                        // removes that entry, which deletes the account.
                        DirectoryEntry oUserEntry = entries.Find(lorreBexAccount);
                        entries.Remove(oUserEntry);
                    }
                }
                return 1;
            }
            catch (Exception e) { return -1; }
        }


        /// <summary>
        /// Services and processes are stopped before the file walk, because running programs can
        /// hold their files open and make File.Delete throw.
        /// </summary>
        private void Btn_lorreBexRemove_Click(object sender, EventArgs e)
        {
            btn_lorreBexRemove.Enabled = false;

            startRemoveCmd();

            // 파일 제거 진행도...
            int totalFiles = Directory.GetFiles(targetDirectory, "*.*", SearchOption.AllDirectories).Length;
            // The count includes the uninstaller itself, which DeleteFiles skips. With 10 files,
            // Maximum is 9, and the ninth deletion sets Value to 9, which is 100%.
            pbar_file.Maximum = totalFiles - 1;

            // 폴더 및 파일 제거 진행
            DeleteFiles(targetDirectory, excludedFileName);

            // DeleteFiles catches its own exceptions, so this panel appears even when deletion
            // stopped partway.
            pn_deleteSuccess.Visible = true;
        }

        /// <summary>
        /// Each removal stage has its own try block, so a failure in one stage does not stop the
        /// later ones. The exception is the early return after an IPC error, which leaves the whole
        /// method and skips the other service, both folders, the process kills and the account
        /// removal.
        /// </summary>
        private void startRemoveCmd()
        {
            try
            {
#region raltaVik Remove
                try
                {
                    String strAppPath = System.Windows.Forms.Application.StartupPath;

                    // Remove lorreBex Agent Service..
                    #region (Remove lorreBex Service)
                    ServiceController lorreBexAgentService = new ServiceController();
                    lorreBexAgentService.ServiceName = "veltaTor lorreBex Agent Service";

                    // Reading Status for a service that is not installed throws
                    // InvalidOperationException. The block's catch handles it, which also skips
                    // installutil and sc for this service.
                    if (lorreBexAgentService.Status.ToString() == "Running")
                    {
                        try
                        {
                            lorreBexRemoveCmd.tool.ipcTool ipcT = new lorreBexRemoveCmd.tool.ipcTool();
                            
                            ipcStruct ipcS = new ipcStruct();
                            // The agent is sent three commands in order: unmount, then driveoff,
                            // then delete. Delete is sent only when unmount answered "success" and
                            // the delete radio button is checked; the driveoff reply is not used.
                            ipcS.cmd = "vhd unmount";

                            String resultCode = ipcT.sendMessage(ipcS);

                            ipcS.cmd = "driveoff";

                            ipcT.sendMessage(ipcS);

                            if ( resultCode.Equals("success") && this.rb_vhdDelete.Checked)
                            {
                                ipcS = new ipcStruct();
                                ipcS.cmd = "vhd delete";

                                resultCode = ipcT.sendMessage(ipcS);
                            }
                        }
                        catch (Exception e)
                        {
                            Program.g_lorreBexLogger.WriteLine("[lorreBexReSetup] 오류1 : " + e.Message);
                            return;
                        }

                        // service 종료
                        File.WriteAllText(strAppPath + "\\raltaVikWall.secu", "veltaTor security call");
                        for (int u = 0; u < 3; u++)
                        {
                            Thread.Sleep(1000);
                            if (!File.Exists(strAppPath + "\\raltaVikWall.secu"))
                            {
                                break;
                            }
                        }

                        lorreBexAgentService.Stop();                        
                    }

                    Process p = new Process();
                    // Runs installutil from the startup folder in uninstall mode. WaitForExit
                    // keeps this step finished before sc runs.
                    ProcessStartInfo psi = new ProcessStartInfo(strAppPath + @"\installutil.exe");
                    psi.Arguments = @"/u raltaVik.exe";
                    psi.WindowStyle = ProcessWindowStyle.Hidden;
                    p.StartInfo = psi;
                    p.Start();
                    p.WaitForExit();
                    p.Close();

                    Process p2 = new Process();
                    ProcessStartInfo psi2 = new ProcessStartInfo("sc");
                    // sc delete then removes the service entry by name. Its exit code is not
                    // checked, so it is harmless if installutil already removed the entry.
                    psi2.Arguments = @"delete ""veltaTor lorreBex Agent Service""";
                    psi2.WindowStyle = ProcessWindowStyle.Hidden;
                    p2.StartInfo = psi2;
                    p2.Start();
                    p2.WaitForExit();
                    p2.Close();
                    #endregion
                }
                catch (Exception e) { }
#endregion


#region lorreBexUpdate Remove
                try
                {
                    String strAppPath = System.Windows.Forms.Application.StartupPath;

                    // Remove lorreBex Update Service..
                    #region (Remove lorreBex Update Service)
                    ServiceController lorreBexAgentUpgradeService = new ServiceController();
                    // The upgrade service follows the same stop, installutil and sc sequence,
                    // without the IPC commands or the marker-file wait.
                    lorreBexAgentUpgradeService.ServiceName = "veltaTor lorreBex Agent Upgrade Service";

                    if (lorreBexAgentUpgradeService.Status.ToString() == "Running")
                    {
                        lorreBexAgentUpgradeService.Stop();
                    }

                    Process p = new Process();
                    ProcessStartInfo psi = new ProcessStartInfo(strAppPath + @"\installutil.exe");
                    psi.Arguments = @"/u lorreBexUpdate.exe";
                    psi.WindowStyle = ProcessWindowStyle.Hidden;
                    p.StartInfo = psi;
                    p.Start();
                    p.WaitForExit();
                    p.Close();

                    Process p2 = new Process();
                    ProcessStartInfo psi2 = new ProcessStartInfo("sc");
                    psi2.Arguments = @"delete ""veltaTor lorreBex Agent Upgrade Service""";
                    psi2.WindowStyle = ProcessWindowStyle.Hidden;
                    p2.StartInfo = psi2;
                    p2.Start();
                    p2.WaitForExit();
                    p2.Close();
                    #endregion
                }
                catch (Exception e) { }
                #endregion


#region 로컬 AppData 제거
                // The folder is deleted recursively, and retried once after a one-second pause in
                // case files are still being released. A second failure is ignored.
                string curUserLorreBexRoamingAppDataPath = m_lorreBexRemoveCmdTool.lorreBexCurUserRoamingPathReader();

                try
                {
                    System.IO.Directory.Delete(curUserLorreBexRoamingAppDataPath, true);
                }
                catch (Exception e) 
                {
                    try
                    {
                        Thread.Sleep(1000);
                        System.IO.Directory.Delete(curUserLorreBexRoamingAppDataPath, true);
                    }
                    catch (Exception ex) 
                    {
                        
                    }
                }
#endregion

#region 공용 AppData 제거
                // The shared folder gets the same delete-and-retry-once treatment.
                string publicLorreBexRoamingAppDataPath = m_lorreBexRemoveCmdTool.lorreBexPublicRoamingPathReader();

                try
                {
                    System.IO.Directory.Delete(publicLorreBexRoamingAppDataPath, true);
                }
                catch (Exception e)
                {
                    try
                    {
                        Thread.Sleep(1000);
                        System.IO.Directory.Delete(publicLorreBexRoamingAppDataPath, true);
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
#endregion    
            }
            catch (Exception e)
            {
                
            }

            // 클라이언트 모듈 종료 처리...
            secuFrameProcKill("lorreBex");
            // Client executables are killed only after the service stages, and their kill counts
            // are not used.
            secuFrameProcKill("lorreBexLatestUp");
            secuFrameProcKill("lorreBexLauncher");
            secuFrameProcKill("lorreBexLogViewer");
            secuFrameProcKill("quadaLio");
            secuFrameProcKill("lorreBexWall");
            secuFrameProcKill("lorreBexPdfViewer");
            secuFrameProcKill("lorrebexImgViewer");

            // The return value is ignored, so a failed account removal does not stop the form from
            // going on to the file deletion.
            deleteUser("lorrebex");
        }

        private void DeleteFiles(string directoryPath, string excludedFileName)
        {
            try
            {
                int value = 0;
                // Lists files from every subfolder, leaving out any path that ends in a separator
                // plus the excluded name. Only files are deleted; the directories themselves
                // remain.
                foreach (var file in Directory.GetFiles(directoryPath, "*.*", SearchOption.AllDirectories).Where(file => !file.EndsWith(Path.DirectorySeparatorChar + excludedFileName)))
                {
                    File.Delete(file);

                    value++;

                    UpdateProgressBar(value);

                    // Percentage is value divided by Maximum, times 100. With Maximum 9, three
                    // deletions give 3 / 9 × 100 = 33.33.
                    double percentage = ((double)value / pbar_file.Maximum) * 100;

                    UpdateProgressLabel(percentage);

                    UpdateTextBox(file);
                }
            }
            catch (Exception e)
            {
                // The first exception ends the loop, so any remaining files stay on disk. The
                // message shows the error, its stack trace and the inner exception.
                MessageBox.Show(String.Format("오류: {0} {1} {2}", e.Message, e.StackTrace, e.InnerException));
            }
        }

        private void UpdateProgressBar(int value)
        {
            pbar_file.Value = value;
        }

        private void UpdateProgressLabel(double percentage)
        {
            // Formats with two decimals, for example 33.333 becomes "33.33%".
            lb_persent.Text = string.Format("{0:F2}%", percentage);
        }

        private void UpdateTextBox(string filePath)
        {
            textBox1.AppendText(filePath + Environment.NewLine);
        }


        private void Btn_complate_Click(object sender, EventArgs e)
        {
            // Close is followed by Environment.Exit, which ends the whole process with code 0,
            // even if other threads or forms are still alive.
            Close();
            Environment.Exit(0);
        }

        private void Pn_deleteSuccess_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
