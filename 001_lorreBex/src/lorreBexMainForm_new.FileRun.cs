using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;
using System.Diagnostics;
using lorreBex.userControls;
using System.Drawing;
using System.ServiceProcess;
using System.DirectoryServices.AccountManagement;
using Microsoft.Win32;
using System.IO;
using System.Net.Http;
using System.Reflection;
using rtn_Jobject = Newtonsoft.Json.Linq.JObject;  // 서버로 요청 보냄
using rctmg_Jobject = Newtonsoft.Json.Linq.JObject;
using rev_Jobject = Newtonsoft.Json.Linq.JObject;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        #region ※ 바이너리 실행 관련 멤머변수
        /// <summary>
        /// Program names that CheckProcess allows to run only once: a launch is refused while any
        /// process with the same name is running.
        /// </summary>
        private static string[] SingleProcessApps = { "EXCEL.EXE", "WINWORD.EXE", "POWERPNT.EXE", "impress.exe", "swriter.exe", "xdiagram.exe", "xmaster.exe" };
        /// <summary>
        /// Program names that CheckProcess always refuses, compared by file name and ignoring case.
        /// </summary>
        private static string[] DisallowedApp = { "regedit.exe" ,  };
        /// <summary>
        /// Extensions, dot included, that are opened through the image path of FileRunProc instead
        /// of the generic launch.
        /// </summary>
        private static string[] imageViewerExt = { ".jpg", ".jpeg", ".png", ".bmp" };
        #endregion

        /// <summary>
        /// Runs a file chosen in the view, identified by its file-name code and FI_IDX. It goes
        /// through five gates in order: database lookup with usage-limit check, smart-contract
        /// dialog, associated-program lookup, process check, then a launch chosen by extension.
        /// After a successful launch it raises the stored used count. Every exit path resets
        /// isHandlingDoubleClick; the two inner catch blocks only log and let the flow continue.
        /// </summary>
        private void FileRunProc(string _filename, string _filenamecode, string _FI_IDX)
        {
            List<tbSqlStruct> m_returnList = new List<tbSqlStruct>();
            sqlTool m_sqlTool = new sqlTool();
            tbSqlStruct m_blockData = new tbSqlStruct();
            smartContractTool st = new smartContractTool();
            COPYRIGHTAUTH copyData = new COPYRIGHTAUTH();
            try
            {
                // Re-entrancy guard: while one launch is being handled, a repeated call does
                // nothing. Every return below clears the flag first so the next double-click is
                // accepted.
                if (!isHandlingDoubleClick)
                {
                    isHandlingDoubleClick = true;
                    // FileInfo.Extension keeps the leading dot, so "report.docx" gives ".docx" and
                    // a name without a dot gives an empty string; this value is both the IPC
                    // registry key and the branch selector further down.
                    string executable = new FileInfo(_filename).Extension;
                    Newtonsoft.Json.Linq.JObject sendJObj;
                    ipcStruct sendData = new ipcStruct();
                    ipcTool sendIpc = new ipcTool();
                    // 파일 시작 작업
                    if (_filenamecode == null)
                    {
                        isHandlingDoubleClick = false;
                        return;
                    }
                    // Drive and folder nodes reach this method too, but only files are launched.
                    if (_filenamecode.Equals("drive") || _filenamecode.Equals("folder"))
                    {
                        isHandlingDoubleClick = false;
                        return;
                    }
                    try
                    {   // 1. 조회
                        // Selects the file row by its code; searchOption 1 means a file rather
                        // than a folder, per the field comment.
                        m_blockData.queryType = "selectTB_FILE";
                        m_blockData.searchOption = 1;                                // 파일 본인 위치에 있는지 data 구분 : 0 폴더, 1 파일
                        m_blockData.FI_FILENAMECODE = _filenamecode;                                              // 파일 코드
                        m_returnList = m_sqlTool.sendQuery(m_blockData);
                        bool recallState = m_returnList.Last().FI_COPYRIGHT_ID == Program.g_appPropertyData;

                        if (!recallState)//수신자 power button state
                        {
                            //2. 회수됨, 차단됨
                            check_fileState();

                            // The limit check runs only when the smart contract for this code has
                            // USECOUNT set to 1.
                            copyData = st.smartContactLoader(_filenamecode);
                            if (copyData.USECOUNT == 1)
                            {
                                foreach (tbSqlStruct temp in m_returnList)
                                {
                                    // A row is blocked once its used count has reached the allowed
                                    // count, for example FI_USECOUNT 3 and FI_USEDCOUNT 3 shows
                                    // "3/3" and stops the launch.
                                    if (temp.FI_USECOUNT <= temp.FI_USEDCOUNT)
                                    {
                                        MessageBox.Show(string.Format("해당 파일은 사용횟수가 제한되어있는 파일로 {0}/{1}회 사용하였기 때문에 실행이 차단됩니다.", temp.FI_USEDCOUNT, temp.FI_USECOUNT));

                                        transBlockStruct updateData = new transBlockStruct();
                                        updateData.td_filenamecode = _filenamecode;
                                        updateData.to_code = "u38";
                                        updateData.to_to = temp.FI_COPYRIGHT_ID;
                                        updateData.to_from = Program.g_appPropertyData;

                                        Program.g_quadaLioControllTool.updateBlockHistory(updateData, out Newtonsoft.Json.Linq.JObject resObj);
                                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, resObj);
                                        isHandlingDoubleClick = false;
                                        return;
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception er)
                    {
                        // Any failure in the lookup or limit check is only logged; control
                        // continues to the contract check with whatever m_returnList holds.
                        Program.g_lorreBexLogger.WriteLine("[오류] 파일 삭제 예정일 실패" + er.Message);
                    }
                    try
                    {
                        DateTime EXPIREDDATE;
                        // An empty or all-zero view date is replaced by a fixed early date, so the
                        // comparison below treats it as already past. If either date string cannot
                        // be parsed, the catch below logs it and the launch goes on without the
                        // contract dialog.
                        if (m_returnList.Last().FI_SMARTCONTVIEWDATE == "0000-00-00-00:00"
                            || m_returnList.Last().FI_SMARTCONTVIEWDATE == "")
                        {
                            EXPIREDDATE = Convert.ToDateTime("1000-01-01-12:00");
                        }
                        else
                        {
                            EXPIREDDATE = Convert.ToDateTime(m_returnList.Last().FI_SMARTCONTVIEWDATE);
                        }
                        // The contract dialog is shown only for a file owned by someone else, with
                        // the smart-contract view flag set to 1 and the view date before now. Any
                        // result other than OK cancels the launch.
                        if (m_returnList.Last().FI_COPYRIGHT_ID != Program.g_appPropertyData
                            && m_returnList.Last().FI_SMARTCONTVIEW == 1
                            && EXPIREDDATE < DateTime.Now)
                        {
                            lorreBexSmartContractForm newForm = new lorreBexSmartContractForm(m_returnList.Last(), copyData);
                            if (newForm.ShowDialog() != DialogResult.OK)
                            {
                                isHandlingDoubleClick = false;
                                return;
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] lorreBexSmartContractForm 실패" + er.Message);
                    }
                    #region "check Secure env"
                    // Asks the IPC service for the program registered for this extension. The
                    // reply "none Msg" means nothing is registered; any other reply is taken as
                    // that program's path.
                    sendData.cmd = "getConnectProcValue";
                    sendData.appPropertyData = Program.g_appPropertyData;
                    sendData.registryKey = executable;
                    var reData = sendIpc.sendMessage(sendData);
                    if (reData == "none Msg")
                    {
                        if (MessageBox.Show("해당 파일을 실행시킬 연결프로그램이 없습니다. 새로등록하시겠습니까? ",
                              "링크라이",
                              MessageBoxButtons.OKCancel,
                              MessageBoxIcon.Question
                              ) == DialogResult.OK)
                        {
                            // After the registration dialog closes, the method returns without
                            // launching, so the user must open the file again to use the new
                            // association.
                            using (lorrebexConnectionProgramForm newForm = new lorrebexConnectionProgramForm())
                            {
                                newForm.Owner = this;
                                newForm.ShowDialog();
                            }
                            isHandlingDoubleClick = false;
                            return;
                        }
                        else
                        {
                            isHandlingDoubleClick = false;
                            return;
                        }
                    }
                    // CheckProcess returns true when the launch must not go ahead: a disallowed
                    // program, a single-process app with a copy already running, or the user
                    // refusing to close the copies already running.
                    if (CheckProcess(reData))
                    {
                        Program.g_lorreBexLogger.WriteLine("[treeView_wallet_NodeMouseDoubleClick] 파일이 존재하지않음 ");
                        isHandlingDoubleClick = false;
                        return;
                    }
                    #region "UAC 체크"
                    // The UAC level is only logged and never changes the launch. GetUACLevel
                    // returns -1 when the value cannot be read, which falls into the last else.
                    try
                    {
                        int uacLevel = GetUACLevel();
                        if (uacLevel == 1)
                        {
                            Program.g_lorreBexLogger.WriteLine("현재 UAC 알림 레벨: 알림을 받지 않음");
                        }
                        else if (uacLevel == 2)
                        {
                            Program.g_lorreBexLogger.WriteLine("현재 UAC 알림 레벨: 표준 알림");
                        }
                        else if (uacLevel == 3)
                        {
                            Program.g_lorreBexLogger.WriteLine("현재 UAC 알림 레벨: 권한 획득 시 알림");
                        }
                        else if (uacLevel == 4)
                        {
                            Program.g_lorreBexLogger.WriteLine("현재 UAC 알림 레벨: 항상 알림");
                        }
                        else
                        {
                            Program.g_lorreBexLogger.WriteLine("UAC 알림 레벨을 확인할 수 없습니다.");
                        }
                    }
                    catch
                    {
                        Program.g_lorreBexLogger.WriteLine("UAC 체크 오류");
                    }
                    #endregion
                    #endregion
                    // The watermark is refreshed before the branch on extension, so it also runs
                    // for types that are then refused.
                    Program.g_lorreBexTool.waterMarkChange();
                    // Image extensions are matched ignoring case. Each launch path hands back a
                    // ledger object that is uploaded right after the launch.
                    if (imageViewerExt.Count(x => x.Equals(executable, StringComparison.CurrentCultureIgnoreCase)) > 0)
                    {
                        Program.g_quadaLioControllTool.runImgFileFromFI_IDX(_FI_IDX, out sendJObj);
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, sendJObj);

                        isHandlingDoubleClick = false;
                    }
                    else if (executable == ".pdf")
                    {
                        Program.g_quadaLioControllTool.runPdfFileFromFI_IDX(_FI_IDX, out sendJObj);
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, sendJObj);

                        isHandlingDoubleClick = false;
                    }
                    else if (executable == ".zip" || executable == ".cs" || executable == ".exe")
                    {
                        MessageBox.Show("해당 파일은 지원하지 않는 파일 형식이므로 실행할 수 없습니다.", "파일 실행 실패", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Program.g_lorreBexLogger.WriteLine("지원하지 않는 파일 형식을 실행시켜 실행을 시키지 못하였습니다. : " + executable);
                        isHandlingDoubleClick = false;
                        return;
                    }
                    else
                    {
                        try
                        {
                            // Every other extension goes through the generic launcher. Any
                            // exception from it is reported to the user as an unsupported type.
                            Program.g_quadaLioControllTool.runFileFromFI_IDX(_FI_IDX, out sendJObj);
                            Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, sendJObj);
                            isHandlingDoubleClick = false;
                        }
                        catch (Exception er)
                        {
                            MessageBox.Show("해당 파일은 지원하지 않는 파일 형식이므로 실행할 수 없습니다.", "파일 실행 실패", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Program.g_lorreBexLogger.WriteLine("지원하지 않는 파일 형식을 실행 시켜 실행을 시키지 못하였습니다. : " + er.Message + er.StackTrace);
                            isHandlingDoubleClick = false;
                            // This launch failure returns before the used count is incremented.
                            return;
                        }
                    }
                    // 사용 횟수 , 열람 시작 updatefunc
                    try
                    {
                        // The contract is loaded again here, so the increment depends on the
                        // contract as it stands after the launch.
                        copyData = st.smartContactLoader(_filenamecode);
                        if (copyData.USECOUNT == 1)
                        {
                            // 사용 횟수를 늘린다.
                            m_blockData.queryType = "updateTB_FILE_USEDCOUNT";
                            m_blockData.FI_FILENAMECODE = _filenamecode;
                            // Writes the last row's used count plus one, for example 2 becomes 3.
                            // The next launch compares this value against FI_USECOUNT.
                            m_blockData.FI_USEDCOUNT = m_returnList.Last().FI_USEDCOUNT + 1;
                            m_returnList = m_sqlTool.sendQuery(m_blockData);
                        }
                    }
                    catch (Exception er)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] 사용 횟수 업데이트 실패" + er.Message);
                    }


                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("오류 FileRunProc: " + ex.Message + ex.StackTrace);
                isHandlingDoubleClick = false;
            }
        }

        #region "연결 앱 처리"
        /// <summary>
        /// Looks up the program mapped to a file name in ApplicationBypass.conf, found in the
        /// program's current directory. Each line is "name:program". The name part is compared,
        /// ignoring case, with the text after the last backslash of _filePath. The first match
        /// wins, and null means no match. If the conf file cannot be read, the exception goes to
        /// the caller.
        /// </summary>
        public static string GetAppByPass(string _filePath)
        {
            //현재 경로
            var path = Program.g_curDirPath;
            //현재 경로 + \\ApplicationByPass
            var path2 = path + Path.DirectorySeparatorChar + "ApplicationBypass.conf";
            //파일 \\을 기준으로 스플릿
            var filesplit = _filePath.Split('\\');
            //바이패스가 있는지 없는지 확인
            // ApplicationByPass 경로의 Conf 파일을 읽어 파일에 해당하는 연결프로그램을 가져옴
            foreach (var line in File.ReadAllLines(path2))
            {
                var a = line.Split(':');
                // A line with no colon, or with more than one (a value holding a drive path, for
                // example), does not split into exactly two parts and is skipped.
                if (a.Length == 2)
                {
                    string key = a[0].Trim();
                    string value = a[1].Trim();

                    if (string.Equals(filesplit[filesplit.Length - 1], key, StringComparison.OrdinalIgnoreCase))
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves a program name to a full path. It searches the System folder, then the 32-bit
        /// system folder, then each PATH entry in order, and returns the first file that exists or
        /// null. A rooted exePath comes back unchanged from Path.Combine, so it is simply tested
        /// for existence.
        /// </summary>
        private static string FindExePath(string exePath)
        {
            // System, SysWOW64 폴더에서 찾기
            string systemRoot = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string systemCandidate1 = Path.Combine(systemRoot, exePath);
            string systemCandidate2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86), exePath);

            if (File.Exists(systemCandidate1))
            {
                return systemCandidate1;
            }
            if (File.Exists(systemCandidate2))
            {
                return systemCandidate2;
            }

            // 환경 변수 PATH에서 찾기
            foreach (var pathDir in Environment.GetEnvironmentVariable("PATH").Split(';'))
            {
                string candidate = Path.Combine(pathDir, exePath);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }

            return null;
        }

        /// <summary>
        /// Preview binary check process
        /// 프로세스 검사는 disallowed, singleProcessApp, Others의 순서로 검사됨
        /// Disallowedd 목록은 Global Static String 변수로 선언함
        /// Single Process, Others는 연결 프로그램 추가시(Register to open app)에서 결정됨.
        /// </summary>
        /// <param name="executable"></param>
        /// <returns></returns>
        public bool CheckProcess(string executable)
        {
            // # of process 무조건 1개 제한, Disallowed를 체크하고 process 개수는 나중에 체크, process 개수는 CheckProcess함수에서 체크
            string associationExe = Path.GetFileName(executable);

            // Disallowed 프로그램 검사
            if (DisallowedApp.Any(x => x.Equals(associationExe, StringComparison.CurrentCultureIgnoreCase)))
            {
                MessageBox.Show("보안 정책에 의해 " + associationExe + " 의 실행이 차단되었습니다.");
                return true;
            }

            // # of process 1 - 출력물 보안에 해당
            if (SingleProcessApps.Count(x => x.Equals(associationExe, StringComparison.CurrentCultureIgnoreCase)) > 0)
            {
                // Running processes are found by name without the extension. For a single-process
                // app, any running copy returns true and the launch is refused without asking the
                // user.
                return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(executable)).Length > 0;
            }
            else // # of process 다수, for other files
            {
                // For any other program, no running copy means the launch may proceed.
                if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(executable)).Length == 0)
                {
                    return false;
                }
                else
                {
                    // DefaultDesktopOnly shows the question on the default desktop, so it is
                    // visible even when this form is hidden.
                    DialogResult result = MessageBox.Show($"보안상 이유로 이미 실행 중인 {associationExe}" +
                        $" 프로세스를 종료해야 합니다. 계속하시겠습니까?",
                        "경고",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);

                    if (result == DialogResult.OK)
                    {
                        foreach (Process processss in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(executable)))
                        {
                            try
                            {
                                // CloseMainWindow only asks the program to close. The wait is
                                // bounded, so a program that stays open, for example on a save
                                // prompt, does not block the UI thread. Exceptions from processes
                                // that have already exited are ignored.
                                processss.CloseMainWindow();
                                processss.WaitForExit(10000);
                            }
                            catch { }
                            // Stops asking further processes to close as soon as none with that
                            // name remain.
                            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(executable)).Length == 0)
                            {
                                break;
                            }
                        }
                        // Confirming always allows the launch, whether or not every running copy
                        // actually closed.
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads ConsentPromptBehaviorUser from the HKLM System policies key and returns it
        /// unchanged. It returns -1 when the key or value is missing or the read fails. A value
        /// that is not an int fails the cast and is also reported as -1.
        /// </summary>
        public static int GetUACLevel()
        {
            try
            {
                // 레지스트리 키 열기
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System"))
                {
                    if (key != null)
                    {
                        // UAC 설정 값 읽기
                        int value = (int)key.GetValue("ConsentPromptBehaviorUser", -1);

                        // 값이 있으면 반환
                        if (value != -1)
                        {
                            return value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("오류: " + ex.Message);
            }

            return -1; // 레지스트리 키 없음 또는 값을 찾을 수 없음
        }

        #endregion
        #region ※ 연결 확장자 요청 함수
         /// <summary>
         /// Refreshes Program.g_lorreBexExtension with the list of extensions the server supports.
         /// </summary>
         private void getSupportExtension()
         {
            try
            {
                // The server's reply is a comma-separated list of extensions. If the call fails,
                // the earlier value of Program.g_lorreBexExtension is kept.
                Program.g_lorreBexExtension = Program.g_quadaLioControllTool.getSupportExtension().Split(',');
                Program.g_lorreBexLogger.WriteLine($"확장자 가져오기{Program.g_lorreBexExtension}");
            }
            catch(Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("확장자 가져오기 실패" + ex.Message + ex.StackTrace);
            }
            return;
        }
        #endregion


        #region ※ 폼 이벤트 영역
        /// <summary>
        /// Closing the main window only hides it, so the only full shutdowns are an explicit
        /// application exit or Windows shutdown.
        /// </summary>
        private void lorreBexMainForm_new_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only an Application.Exit call or a Windows shutdown runs SL_Stop and sends the
                // logout signal. Every other close is cancelled and the form is hidden, so the
                // main form stays alive in the background.
                if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
                {
                    // 프로그램 종료 시 SL_Stop() 함수를 호출하여 정리 작업을 수행
                    SL_Stop();
                    Program.g_asyncSendClient.Send(loServSignal.logOut, null);
                }
                else
                {
                    // X 버튼 클릭 시 폼을 닫지 않고 숨김
                    this.Hide();
                    e.Cancel = true; // 폼이 닫히는 것을 막음
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("오류 lorreBexMainForm_new_FormClosing: " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// The base call comes first, so the handle exists before the exit handler is attached.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                base.OnHandleCreated(e);
                Application.ApplicationExit += new EventHandler(ApplicationExitHandler);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("오류 OnHandleCreated: " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Performs the same stop and logout as the exit branch of FormClosing, for exits raised
        /// through Application.ApplicationExit.
        /// </summary>
        private void ApplicationExitHandler(object sender, EventArgs e)
        {
            try
            {
                // 프로그램 종료 시 SL_Stop() 함수를 호출하여 정리 작업을 수행
                SL_Stop();
                Program.g_asyncSendClient.Send(loServSignal.logOut, null);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("오류 ApplicationExitHandler: " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Shows bundled HTML help pages in place of the folder tree, file list and address list
        /// when they hold few entries. Each view falls back to hiding its browser and logging when
        /// the page file is missing. Any exception is swallowed, which leaves the views as they
        /// were at that point.
        /// </summary>
        private void checkExplainForm()
        {
            string folderexplainpath = Application.StartupPath + @"\web\installinfo\html\folder\vhd.html";
            string fileexplainpath = Application.StartupPath + @"\web\installinfo\html\filelist\fileSend.html";
            string addressexplainpath = Application.StartupPath + @"\web\installinfo\html\address\address.html";

            try
            {
                // This call passes an extra argument of 0 that the file-list query below does not.
                // Fewer than four nodes counts as an empty folder view.
                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, string.Empty,0);
                #region 폴더뷰 비어있을 때
                if (m_directoryFileNodeCollection.Count < 4)
                {
                    if (System.IO.File.Exists(folderexplainpath))
                    {
                        ltv_dirViewer.Visible = false;
                        wb_dirViewer.Visible = true;
                        btn_wbdirViewer_close.Visible = true;
                        wb_dirViewer.Navigate(new Uri(folderexplainpath));
                    }
                    else
                    {
                        wb_dirViewer.Visible = false;
                        Program.g_lorreBexLogger.WriteLine("FOLDERLIST HTML 파일을 찾을 수 없습니다.");

                    }
                }
                else
                {
                    btn_wbdirViewer_close.Visible = false;
                    ltv_dirViewer.Visible = true;
                    wb_dirViewer.Visible = false;
                }
                #endregion
                #region 파일리스트 비어있을 때
                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, string.Empty);
                // The file list starts hidden with the web view shown. Each branch below then
                // either keeps the help page or switches back to the list.
                lv_fileList.Visible=false;

                wb_fileList.Visible = true;
                btn_nextPage.Visible = true;

                if (m_directoryFileNodeCollection.Count < 4)
                {
                    if (System.IO.File.Exists(fileexplainpath))
                    {
                        wb_fileList.Navigate(new Uri(fileexplainpath));
                    }
                    else
                    {
                        lv_fileList.Visible = true;

                        wb_fileList.Visible = false;
                        btn_fileListWebClose.Visible = false;
                        pictureBox1.Visible = false;
                        btn_nextPage.Visible = false;
                        Program.g_lorreBexLogger.WriteLine("FOLDERLIST HTML 파일을 찾을 수 없습니다.");

                    }
                }
                else
                {
                    wb_fileList.Visible = false;
                    pictureBox1.Visible = false;
                    btn_nextPage.Visible = false;
                    lv_fileList.Visible = true;
                }
                #endregion
                #region 주소록 비어있을 때
                List<nodeObject> m_getAddress = new nodeObjTool().GetNodeObjCollection(NodeViewType.Contact, string.Empty);
                // The contact list counts as empty at one entry or fewer, a smaller threshold than
                // the folder and file views use.
                if (m_getAddress.Count <= 1)
                {
                    if (System.IO.File.Exists(addressexplainpath))
                    {
                        ltv_address.Visible = false;
                        wb_address.Visible = true;
                        btn_wbaddress_close.Visible = true;
                        wb_address.Navigate(new Uri(addressexplainpath));
                    }
                    else
                    {
                        wb_address.Visible = false;
                        btn_wbaddress_close.Visible = false;
                        Program.g_lorreBexLogger.WriteLine("address HTML 파일을 찾을 수 없습니다.");

                    }
                }
                else
                {
                    ltv_address.Visible = true;
                    wb_address.Visible = false;
                    btn_wbaddress_close.Visible = false;
                }
                #endregion
            }
            catch (Exception)
            {

            }

        }
        public void check_fileState()
        {
            #region ※ 파일 삭제 예정일 방문했을 때 체크하는 함수
            try
            {
                sqlTool m_sqlTool = new sqlTool();
                tbSqlStruct m_sqlRequestData = new tbSqlStruct();
                m_sqlRequestData.queryType = "selectDElFilnamecodeList";
                List<tbSqlStruct> m_dirAddList = m_sqlTool.sendQuery(m_sqlRequestData);
                foreach (tbSqlStruct DelList in m_dirAddList)
                {
                    transBlockStruct updateData = new transBlockStruct();
                    updateData.td_filenamecode = DelList.FI_FILENAMECODE;
                    updateData.to_from = DelList.FI_COPYRIGHT_ID;
                    updateData.to_to = Program.g_appPropertyData;
                    updateData.to_code = "u11";
                    Program.g_quadaLioControllTool.updateBlockHistory(updateData, out Newtonsoft.Json.Linq.JObject resObj);
                    Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, resObj);
                    Program.g_updateMainView.Invoke();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 파일 삭제 예정일 실패" + ex.Message);
            }
            #endregion
            #region ※ 파일 회수 예정일 방문했을 때
            try
            {
                sqlTool m_sqlTool = new sqlTool();
                tbSqlStruct m_sqlRequestData = new tbSqlStruct();
                m_sqlRequestData.queryType = "selectRETFilnamecodeList";
                List<tbSqlStruct> m_dirAddList = m_sqlTool.sendQuery(m_sqlRequestData);
                foreach (tbSqlStruct DelFileList in m_dirAddList)
                {
                    List<lrUploadTransData> requestDataList = new List<lrUploadTransData>();
                    requestDataList.Add(new lrUploadTransData
                    {
                        recvUserName = DelFileList.FI_COPYRIGHT_ID,
                        fileNameCode = DelFileList.FI_FILENAMECODE,
                        fileName = DelFileList.FI_FILENAME
                    });
                    Program.g_asyncSendClient.Send(loServSignal.fileRecallUpload, requestDataList);
                    Program.g_updateMainView.Invoke();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 파일 회수 예정일 실패" + ex.Message);
            }
            #endregion
        }
        #endregion

        private void btn_extService_Click(object sender, EventArgs e)
        {
            //확장프로그램 보안서비스 할당 변경
            contextMenuStrip2.Show(btn_extService, new Point(0, btn_extService.Height));
        }

        #region ※ custom Watermark ※
        private void tscb_PWM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the watermark chosen in the combo box. A non-zero code from
            // SL_ChangeWatermark is shown to the user as-is.
            uint errorCode = SL_ChangeWatermark(tscb_PWM.SelectedIndex);

            //에러가 무엇인지를 띄어줌 
            //에러코드 : 0
            if (!(errorCode == 0))
            {
                //실패
                MessageBox.Show("error: " + errorCode.ToString());
            }
        }

        private void tsmi_customPWM_Click(object sender, EventArgs e)
        {
            // Passes the currently selected watermark index to SL_WaterMarkSetting.
            bool ss = SL_WaterMarkSetting(tscb_PWM.SelectedIndex);
        }
        #endregion

        #region ※ 설정영역
        private void Btn_setting_Click(object sender, EventArgs e)
        {
            // The main UI is disabled while the modal preferences dialog is open and re-enabled on
            // both the normal and the exception path.
            unEnabledUI();
            try
            {
                using (lorreBexPreferencesForm newForm = new lorreBexPreferencesForm())
                {
                    newForm.Owner = this;
                    newForm.ShowDialog();
                }
                EnabledUI();
            }
            catch (Exception er)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] Btn_setting_Click: " + er.Message + er.StackTrace);
                EnabledUI();
            }
        }
        #endregion
        #region ※ 파일 뷰어 / 추가/ 이동/ 삭제
        /// <summary>
        /// Resolves a backslash-separated folder path to a directory index, one level per call. It
        /// takes the first segment and finds the folder of that name under m_DI_SUPER_IDX. It then
        /// calls itself on the rest of the path with the found index as parent.
        /// </summary>
        private int getDI_IDX(string m_folderPath, int m_DI_SUPER_IDX)    // 파일 위치 가져오기
        {
            string m_partOfPath = string.Empty;
            string m_rootFolderName = string.Empty;
            int m_NewDirectoryIdx = 0;
            m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, string.Empty);
            try
            {
                // For "A\B" under parent 0: "A" resolves, say, to 5, and the call recurses with
                // "B" and 5. There "B" resolves, say, to 9, and Substring on the single segment
                // throws, so the catch returns 9. If a segment has no match, FirstOrDefault yields
                // null and the catch returns 0.
                m_rootFolderName = m_folderPath.Split('\\')[0];
                m_NewDirectoryIdx = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_DIRNAME == m_rootFolderName && x.NODE_DI_SUPER_IDX == m_DI_SUPER_IDX).NODE_DI_IDX;
                m_partOfPath = m_folderPath.Substring(m_rootFolderName.Length + 1);
                return getDI_IDX(m_partOfPath, m_NewDirectoryIdx);

            }
            catch (Exception)
            {
                Program.g_lorreBexLogger.WriteLine("[getDI_IDX] 파일 추가 위치 가져오기 ");
                return m_NewDirectoryIdx;
            }
        }
        #endregion
        #region ※ CR - TRACE FILE VIEW
        /// <summary>
        /// Switches the file panel to the trace layout: the send-management and menu panels are
        /// hidden, and the panel is given a fixed size and position with the trace tree filling it.
        /// </summary>
        private void ltv_TraceResize()
        {
            try
            {
                pn_sendFileManagement.Visible = false;
                pn_fileListMenu.Visible = false;
                pn_fileList.Size = new Size(580, 349);
                pn_fileList.Location = new Point(480, 37);
                ltv_Trace.Dock = DockStyle.Fill;

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("파일목록 resize 실패" + ex.Message + ex.StackTrace);
            }
        }


        /// <summary>
        /// Loads the trace-file list with key 0 and rebuilds the trace file tree from it.
        /// </summary>
        private void traceFileView()
        {
            try
            {
                List<sendReceiveFileNodeObject> m_sendUserNodeCollection = new sendReceiveNodeObjTool().GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.traceFile, 0);
                AppendFileTraceNode(m_sendUserNodeCollection);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]sendFile" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds ltv_CRTRACE as a flat list with one top-level node per trace file. Each node's
        /// Name holds the file index as text, which NavigateCTRACEBrowser later parses. A null or
        /// empty collection is thrown, logged and leaves the tree cleared.
        /// </summary>
        private void AppendFileTraceNode(List<sendReceiveFileNodeObject> m_sendUserNodeCollection)
        {
            ltv_CRTRACE.Nodes.Clear();
            // BeginInvoke queues the image list assignment on the UI thread instead of running it
            // here.
            ltv_CRTRACE.BeginInvoke(new MethodInvoker(delegate
            { 
                ltv_CRTRACE.ImageList = il_ltvCRTRACE;
            }));

            List<sendReceiveFileNodeObject> m_Node = new List<sendReceiveFileNodeObject>();
            TreeNode m_root = new TreeNode();

            try
            {
                if (m_sendUserNodeCollection == null || m_sendUserNodeCollection.Count == 0)
                {
                    throw new Exception("[Error] AppendSendReceiveFileNode");
                }

                foreach (sendReceiveFileNodeObject sendUserData in m_sendUserNodeCollection)
                {
                    m_Node.Add(sendUserData);
                }
                if (m_Node.Count() < 1)
                {
                    return;
                }
                foreach (sendReceiveFileNodeObject Node in m_Node)
                {
                    m_root = new TreeNode
                    {
                        Text = Node.NODE_FI_NAME_VIEW,
                        Name = Node.NODE_FI_IDX.ToString(),
                        Tag = Node.NODE_TAG,
                        ImageIndex = Node.NODE_IMGIDX,
                        SelectedImageIndex = Node.NODE_IMGIDX
                    };
                    ltv_CRTRACE.Nodes.Add(m_root);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]AppendSendReceiveFileNode" + ex.Message);
            }
        }

        /// <summary>
        /// Selecting a trace file clears any list-view selection and loads that file's trace tree.
        /// </summary>
        private void ltv_CRTRACE_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                m_selectedTreeNode = e.Node;
                m_selectedListViewItem = null;
                NavigateCTRACEBrowser(e.Node);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_CRTRACE_AfterSelect" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the trace tree for the file whose index is in the node's Name; a Name that is not
        /// an integer is caught and logged. Level-0 rows become roots labelled with
        /// NODE_CTR_NEXTID. Level-1 rows are attached under the root whose text equals their
        /// NODE_CTR_SUPERID. Deeper levels are handed to AddChildNodes with each child node.
        /// </summary>
        public void NavigateCTRACEBrowser(TreeNode node)
        {
            int m_NodeIDX = 0;
            List<sendReceiveFileNodeObject> m_Node = new List<sendReceiveFileNodeObject>();
            try
            {
                m_NodeIDX = int.Parse(node.Name);
                List<sendReceiveFileNodeObject> m_sendUserNodeCollection = new sendReceiveNodeObjTool().GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.CRTRACE, m_NodeIDX);
                ltv_Trace.Nodes.Clear();
                ltv_Trace.BeginInvoke(new MethodInvoker(delegate
                {
                    ltv_Trace.ImageList = il_ltvsendFile;
                }));

                TreeNode m_sub = new TreeNode();
                TreeNode m_root = new TreeNode();
                try
                {
                    // No trace rows means an exception that is logged, and the method returns with
                    // ltv_Trace left empty.
                    if (m_sendUserNodeCollection == null || m_sendUserNodeCollection.Count == 0)
                    {
                        throw new Exception("[Error] AppendNode");
                    }

                    foreach (sendReceiveFileNodeObject Node in m_sendUserNodeCollection)
                    {
                        if (Node.NODE_CTR_LEVEL.Equals(0))
                        {
                            m_Node.Add(Node);
                        }
                    }
                    if (m_Node.Count() < 1)
                    {
                        return;
                    }
                    foreach (sendReceiveFileNodeObject Node in m_Node)
                    {
                        m_root = new TreeNode
                        {
                            Text = Node.NODE_CTR_NEXTID,
                            Name = Node.NODE_CTR_IDX.ToString(),
                            Tag = Node.NODE_TAG,
                            ImageIndex = Node.NODE_IMGIDX,
                            SelectedImageIndex = Node.NODE_IMGIDX
                        };
                        ltv_Trace.Nodes.Add(m_root);

                        // Children are linked to their root by ID text, not by index: a level-1
                        // row with SUPERID "X" goes under the root whose NEXTID is "X".
                        foreach (var childNode in m_sendUserNodeCollection.Where(x => x.NODE_CTR_SUPERID == m_root.Text && x.NODE_CTR_LEVEL==1).ToList())
                        {

                            if (childNode.NODE_CTR_SUPERID == m_root.Text)
                            {
                                m_sub = new TreeNode
                                {
                                    Text = childNode.NODE_CTR_NEXTID,
                                    Tag = childNode.NODE_TAG,
                                    Name = childNode.NODE_CTR_IDX.ToString(),
                                    ImageIndex = childNode.NODE_IMGIDX,
                                    SelectedImageIndex = childNode.NODE_IMGIDX
                                };
                                m_root.Nodes.Add(m_sub);
                            }
                            AddChildNodes(m_sendUserNodeCollection, m_sub); // 재귀 처리
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("[오류]AppendNode" + ex.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateSendFileBrowser" + ex.Message + ex.StackTrace);
            }
        }

        #endregion

    }
}
