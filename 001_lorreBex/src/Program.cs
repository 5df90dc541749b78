/*
 * Starts and logs in a Windows agent. Main relaunches itself elevated through the runas verb when
 * the process is not an administrator, refuses to start a second instance, prepares the
 * certificate folder, user name and agent version, registers a native stop call for process exit,
 * and then hands control to the login window. The static fields hold process-wide state for the
 * other classes: server addresses and ports, the signed-in account and its hash, key buffers,
 * worker singletons and lookup tables. autoLogin connects in turn to the control-centre, front and
 * upgrade servers and asks a helper process over ipcTool for stored flags and hashes. It then runs
 * autoLoginSvrConnect, a fixed lock-step exchange over an SSL stream whose integer result
 * showLoginFailure turns into a message. After a successful login, autoLogin records the account
 * with the helper, starts the process manager and contacts the local support service.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using callaVex.DataStruct;
using lorreBex.log;
using lorreBex.tool;
using quadaLio.tool;

namespace lorreBex
{
    static class Program
    {
        /// <summary>
        /// Port of the login server; autoLoginSvrConnect pairs it with g_cfg_loginSvrIp when
        /// opening the SSL stream and logs the two together.
        /// </summary>
        public static int g_cfg_LoginSvrPort;
        public static int g_cfg_frontSvrPort;
        public static int g_cfg_upgradeSvrPort;
        public static int g_cfg_edwSvrPort;

        /// <summary>
        /// Account ID of the current user. autoLogin sets it to the auto-login ID before any server
        /// step and again after success. It also names the client certificate file (ID plus ".pfx")
        /// passed to sslTool.
        /// </summary>
        public static string g_appPropertyData = string.Empty;
        /// <summary>
        /// SHA-256 of g_appPropertyData as produced by CryptionTool. autoLogin recomputes it only
        /// after the login server accepts, so IPC calls made earlier in the flow send whatever
        /// value it held before.
        /// </summary>
        public static string g_appPropertyDataHash = string.Empty;
        public static string g_agentVersion = string.Empty;
        public static string g_copyright = string.Empty;
        public static string g_curWindowsUserName = string.Empty;
        public static string g_curWindowsUserPW = string.Empty;
        /// <summary>
        /// Set from Application.StartupPath when the class is initialized. Static initializers run
        /// in declaration order, so g_lorrebexVersionPath below can safely build on this value.
        /// </summary>
        public static string g_curDirPath = Application.StartupPath;
        public static string g_curIp = string.Empty;
        public static string g_curMac = string.Empty;
        public static string g_cfg_loginSvrIp = string.Empty;
        public static string g_cfg_mailSvrIp = string.Empty;
        public static string g_cfg_frontSvrIp = string.Empty;
        public static string g_cfg_upgradeSvrIp = string.Empty;
        public static string g_cfg_edwSvrIp = string.Empty;
        /// <summary>
        /// Base folder in which autoLogin looks for a leftover lorreBex-setup.exe; autoLogin
        /// creates it on demand before attempting the delete.
        /// </summary>
        public static string g_lorreBexUpdateFilePath = pathTool.MapPath("C:\\Users\\Public\\Roaming");
        /// <summary>
        /// Folder holding the login server certificate and the per-user .pfx handed to sslTool;
        /// Main creates it at startup if it is absent.
        /// </summary>
        public static string g_lorreBexCertPath = pathTool.MapPath("C:\\Users\\Public\\Roaming\\lorreBex\\cert");
        public static string g_lorreBexSyncDisk = String.Empty;
        public static string g_lorrebexVersionPath = g_curDirPath + "\\lorrebexVersion.conf";
        /// <summary>
        /// Identifier returned by edwSvrConnect. It is saved to the registry through the helper
        /// process, passed to sslTool, and sent inside lrLoginData.
        /// </summary>
        public static string g_EDW_ID = string.Empty;
        /// <summary>
        /// Derived from the account ID by replacing "@" with "_", for example an ID "a@b" gives
        /// "a_b".
        /// </summary>
        public static string g_recvTmpPath = string.Empty;
        public static string g_userUpgradeVersion = string.Empty;
        public static string g_vhdName = "보안디스크";
        public static string g_lorreBexEdition = string.Empty;

        public static string[] g_lorreBexExtension = new string[0];
        public static byte[] g_passwordHash;
        public static byte[] g_newPasswordHash;
        private static string g_preTokenHexDataHash = string.Empty;
        /// <summary>
        /// One-shot session token. autoLogin fills it from the helper's "lastTokenHex" registry
        /// entry, and getTokenHexData hands it out once and then clears it.
        /// </summary>
        private static string g_tokenHexDataHash = string.Empty;

        public static bool g_loadingStartCheck = false;
        public static bool g_serverConnection = true;

        public static int g_vhdAlive = 0;
        public static int g_multiUploadCheck = 0;
        public static int g_workThreadCounter = 0;
        public static int g_maxThreadCounter = 5;
        public static int g_adProcPid = 0;

        // 동기화, 업로드, 수신에 관련된 변수들
        public static asyncSendClient g_asyncSendClient;
        public static asyncReceiveClient g_asyncReceiveClient;
        public static asyncCoreThreadProc g_asyncCoreThreadProc;
        /// <summary>
        /// Queue of signal/payload pairs; as a BlockingCollection it can be added to and taken from
        /// on different threads without extra locking.
        /// </summary>
        public static BlockingCollection<KeyValuePair<loServSignal, object>> g_workingCollection;

        // AES 암. 복호화에 관련된 변수들
        public static int g_BLOCKSIZE = 16;
        /// <summary>
        /// Sizes in bytes: a 16-byte block together with a 32-byte key matches AES with a 256-bit
        /// key.
        /// </summary>
        public static int g_KEYSIZE = 32;
        public static int g_FILEENCSIZE = 64;
        /// <summary>
        /// The key arrays are sized from g_KEYSIZE during type initialization. This works only
        /// because g_KEYSIZE is declared above them; moving it below would leave it 0 at that
        /// moment and produce empty arrays.
        /// </summary>
        public static byte[] g_confEncryptKey = new byte[g_KEYSIZE];
        public static byte[] g_fileEncryptKey = new byte[g_KEYSIZE];

        // 모니터링, 로그에 관련된 변수들
        public static lorreBexTool g_lorreBexTool;
        public static lorreBexLogger g_lorreBexLogger;
        public static lorreBexFileInput g_lorreBexFileInput;
        public static lorreBexFolderAddWorker g_lorreBexFolderAddworker;
        public static quadaLioControllTool g_quadaLioControllTool;
        public static lorreBexLoadingTest g_lorreBexLoadingTest;

        // 서버 통신에 관련된 변수들
        public static TcpClient g_tcpClient_login = null;
        /// <summary>
        /// SSL session to the login server. autoLoginSvrConnect creates it and keeps it in this
        /// field after returning rather than closing it.
        /// </summary>
        public static sslTool g_loginSSLStream = null;

        /// <summary>
        /// These are plain Dictionary instances, not concurrent collections, so any access from
        /// several threads needs its own locking.
        /// </summary>
        public static Dictionary<FileInfo, int> g_asyncSendFile_DI_IDX = new Dictionary<FileInfo, int>();
        public static Dictionary<string, string> g_lastTransData = new Dictionary<string, string>();
        /// <summary>
        /// Filled by lorreBexBlockConfigLoad; autoLogin treats an empty map as a failed
        /// configuration load and stops.
        /// </summary>
        public static Dictionary<string, string> g_blockCodeConf = new Dictionary<string, string>();
        public static Dictionary<int, object> g_tidMap = new Dictionary<int, object>();
        public static Dictionary<object, FileInfo> g_asyncSendWaitParam = new Dictionary<object, FileInfo>();
        public static BlockingCollection<lrTransCallbackData> g_workingUpload = null;
        public static lorreBexMainForm_new g_lorreBexMain = null;
        public static updateMainViewHandler g_updateMainView;
        public static uploadFileHandler g_uploadFile;
        public static bool g_loadingTestCheck = false;
        /// <summary>
        /// Native stop routine from SecureLaunch.dll, called only from ProcessExitHandler. A
        /// DllImport target is resolved on its first call, so a missing DLL shows up at process
        /// exit rather than at startup.
        /// </summary>
        [DllImport("SecureLaunch.dll", SetLastError = true)]
        private static extern void SL_Stop();
        /// <summary>
        /// Windows Forms and every MessageBox here require this single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // 관리자권한이 아니라면,
            if (!IsAdministrator())
            {
                // Without elevation, the process starts a second copy of itself with the runas
                // verb (which needs UseShellExecute) and then returns, so only the elevated copy
                // continues. If the UAC prompt is refused, Process.Start throws and the exception
                // message is shown.
                try
                {
                    ProcessStartInfo info = new ProcessStartInfo() { UseShellExecute = true, FileName = Application.ExecutablePath, WorkingDirectory = Environment.CurrentDirectory, Verb = "runas" };
                    Process.Start(info);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
                return;
            }
            //관리자권한이라면 이어짐......
            g_lorreBexLogger = new lorreBexLogger("lorreBexAgent");
            // The logger must exist before any WriteLine below. The other helpers are also created
            // before the duplicate-instance check, so a second copy builds them too before
            // quitting.
            g_lorreBexTool = new lorreBexTool();
            g_lorreBexFileInput = new lorreBexFileInput();
            g_quadaLioControllTool = new quadaLioControllTool();
            g_lorreBexFolderAddworker = new lorreBexFolderAddWorker();
            g_asyncSendClient = new asyncSendClient();
            g_asyncCoreThreadProc = new asyncCoreThreadProc();

            AppInitProtocol appInitProtocol = new AppInitProtocol();
            // A positive result from programPidCheck means another instance is already running;
            // this copy shows the message on the default desktop and quits.
            if (appInitProtocol.programPidCheck() > 0)
            {
                MessageBox.Show("프로그램이 이미 실행중입니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }

            try
            {
                // A failure to create the certificate folder is only logged, and startup
                // continues.
                if (!Directory.Exists(g_lorreBexCertPath))
                {
                    Directory.CreateDirectory(g_lorreBexCertPath);
                }
            }
            catch (Exception exception2)
            {
                g_lorreBexLogger.WriteLine("[Main] Directory.CreateDirectory : " + exception2.Message);
            }
            try
            {
                g_curWindowsUserName = WindowsIdentity.GetCurrent().Name;
            }
            catch (Exception exception3)
            {
                g_lorreBexLogger.WriteLine("[오류] 사용자 정보 가져오기 실패 : " + exception3.Message);
            }
            // lorreBex conf 버전관련 ini파일이 있는지 (설치가 되어있는지 확인)
            if (File.Exists(g_lorrebexVersionPath))
            {
                // An existing version file marks an installed agent, and its values are loaded.
                // Without the file, g_agentVersion becomes "formally", the string
                // autoLoginSvrConnect then sends as the agent version.
                lorrebexConfigTool lorreBexVersionConfigTool = new lorrebexConfigTool();
                lorreBexVersionConfigTool.lorreBexVersionConfigLoad();
            }
            else
            {
                g_agentVersion = "formally";
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // ProcessExit also fires for Environment.Exit, which autoLogin and autoLoginSvrConnect
            // use on several failure paths, so SL_Stop runs on those exits as well.
            AppDomain.CurrentDomain.ProcessExit += ProcessExitHandler;
            // Blocks on the message loop until the login window closes.
            Application.Run(new lorreBexLoginForm());
        }
        /// <summary>
        /// The answer the code gives for each failed login (auto-login and the login window).
        /// </summary>
        static internal void showLoginFailure(int loginRes, string m_id)
        {
            // The codes come from autoLoginSvrConnect: -1 unknown ID, -2 failed password
            // confirmation, -3 e-mail verification pending, -4 communication error, and -5 the
            // user declined to take over a session. A result of 0, or any other value, falls to
            // the default message. For -3, a Yes answer asks httpTool to resend the verification
            // mail for m_id.
            switch (loginRes)
            {
                case -1:
                    MessageBox.Show("로그인 실패. 존재하지 않는 계정입니다.", "링크라이");
                    break;
                case -2:
                    MessageBox.Show("로그인 실패. 입력 정보를 확인해주세요.", "링크라이");
                    break;
                case -3:
                    if (MessageBox.Show("메일 인증이 필요합니다.\n메일을 다시 보내시겠습니까?", "링크라이", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        httpTool _HttpTool = new httpTool();
                        _HttpTool.MailSend(m_id);
                        MessageBox.Show("메일이 발송되었습니다.", "링크라이");
                    }
                    break;
                case -4:
                    MessageBox.Show("로그인 실패. 인터넷 연결을 확인해주세요.", "링크라이");
                    break;
                case -5:
                    MessageBox.Show("로그인 실패, 중복 로그인으로 인해 현재 기기를 종료합니다.", "링크라이");
                    break;
                default:
                    MessageBox.Show("로그인 실패. 인증 정보를 수신하지 못했습니다.", "링크라이");
                    break;
            }
        }

        /// <summary>
        /// Returns true only after the whole chain succeeds; configuration problems return false,
        /// while several server failures end the process through Environment.Exit. The globals set
        /// by each step feed later ones: the EDW ID and the login server address are read by
        /// autoLoginSvrConnect, and the token queried here is consumed there.
        /// </summary>
        static internal bool autoLogin(string m_autoLoginID)
        {
            CryptionTool cryptionTool = new CryptionTool();
            lorreBexServerControllTool lorreBexSvrControllTool = new lorreBexServerControllTool();
            ipcTool _ipcTool = new ipcTool();
            lorrebexConfigTool lorreBexConfTool = new lorrebexConfigTool();
            lorreBexConfTool.lorreBexAgentConfigLoad();
            lorreBexConfTool.lorreBexBlockConfigLoad();
            // Both configuration files are loaded first, so an empty block-code map aborts before
            // any network traffic.
            if (g_blockCodeConf.Count == 0)
            {
                MessageBox.Show("블록 conf 획득 실패", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return false;
            }
            g_lorreBexLogger.WriteLine("사용자 정보 위치 : " + g_lorreBexUpdateFilePath);
            if (!Directory.Exists(g_lorreBexUpdateFilePath))
            {
                Directory.CreateDirectory(g_lorreBexUpdateFilePath);
            }

            ipcStruct _ipc_struct;

            try
            {
                // A leftover installer is removed on every auto-login attempt; a failed delete is
                // logged and does not stop the login.
                if (File.Exists(g_lorreBexUpdateFilePath + "lorreBex-setup.exe"))
                {
                    File.Delete(g_lorreBexUpdateFilePath + "lorreBex-setup.exe");
                }
                g_lorreBexLogger.WriteLine("lorreBex-setup.exe 삭제");
            }
            catch (Exception e)
            {
                g_lorreBexLogger.WriteLine("lorreBex-setup.exe 삭제 실패 : " + e.Message);
            }


            g_appPropertyData = m_autoLoginID;

            // When g_serverConnection is false, nothing else runs and the method returns false.
            if (g_serverConnection)
            {
                // EDW 서버 로드 (edw는 통제센터 이다.)
                string _edw = lorreBexSvrControllTool.edwSvrConnect();
                // "FAIL" from the control-centre connection ends the whole process, not just this
                // login attempt; any other string is kept as the EDW ID.
                if (_edw == "FAIL")
                {
                    Environment.Exit(0);
                }
                g_EDW_ID = _edw;

                _ipc_struct = new ipcStruct();
                // Each "registry save" asks the helper process over IPC to persist one key/value
                // pair: here the EDW ID, and below the login and upgrade server addresses.
                _ipc_struct.cmd = "registry save";
                _ipc_struct.registryKey = "EDW";
                _ipc_struct.registryValue = g_EDW_ID;
                _ipcTool.sendMessage(_ipc_struct);

                // edw서버에서 통제센터 설정값 로드해오기 (ES,ECP,MASTER 등) port,ip값
                if (lorreBexSvrControllTool.frontSvrConnect() == "FAIL")
                {
                    Environment.Exit(0);
                }

                // These requests save whatever addresses frontSvrConnect left in the globals. The
                // upgrade address is saved even when it is empty, before the check below rejects
                // it.
                _ipc_struct = new ipcStruct();

                _ipc_struct.cmd = "registry save";
                _ipc_struct.appPropertyData = "";
                _ipc_struct.registryKey = "loginSvrIp";
                _ipc_struct.registryValue = g_cfg_loginSvrIp;
                _ipcTool.sendMessage(_ipc_struct);

                _ipc_struct = new ipcStruct();

                _ipc_struct.cmd = "registry save";
                _ipc_struct.appPropertyData = "";
                _ipc_struct.registryKey = "upgradeSvrIp";
                _ipc_struct.registryValue = g_cfg_upgradeSvrIp;
                _ipcTool.sendMessage(_ipc_struct);

                // An empty upgrade address returns false with a message instead of exiting like
                // the server failures above.
                if (g_cfg_upgradeSvrIp.Length == 0)
                {
                    MessageBox.Show("upgrade 서버 ip 획득에 실패했습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    return false;
                }
                string _upgradeResult = lorreBexSvrControllTool.upgradeSvrConnect();
                // "goUpgrade" exits exactly as a failure does, so a pending upgrade always stops
                // this process here.
                if (_upgradeResult == "goUpgrade" || _upgradeResult == "FAIL")
                {
                    Environment.Exit(0);
                }
                // The session token the upgrade server handed out (saved as "lastTokenHex") is the
                // one autoLoginSvrConnect presents through getTokenHexData.
                g_tokenHexDataHash = _ipcTool.sendMessage(new ipcStruct { cmd = "registry query", registryKey = "lastTokenHex" });
                // The helper returns the stored auto-login flag for the account; that string is
                // later forwarded unchanged to the login server as m_autoLoginFlag.
                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "checkautoLoginFlag";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipc_struct.AU_ID = g_appPropertyData;
                _ipc_struct.AU_AUTOLOGIN = "0";

                string autoCheckFromDB = _ipcTool.sendMessage(_ipc_struct);

                if (autoCheckFromDB == "0") //DB에 세팅이 안넘어오는 경우
                {
                    // When the flag comes back as "0", the helper is asked to set it through
                    // noneUserAutoLogin and the flag is queried once more. The second answer is
                    // used even if the update did not report "true".
                    _ipc_struct = new ipcStruct();
                    _ipc_struct.cmd = "noneUserAutoLogin";
                    _ipc_struct.appPropertyData = m_autoLoginID;
                    _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;

                    string _value = _ipcTool.sendMessage(_ipc_struct);

                    if (_value == "true")
                    {
                        g_lorreBexLogger.WriteLine("테스트 none자동로그인 여부 값 변경 성공:" + _value);
                    }

                    _ipc_struct = new ipcStruct();
                    _ipc_struct.cmd = "checkautoLoginFlag";
                    _ipc_struct.appPropertyData = g_appPropertyData;
                    _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                    _ipc_struct.AU_ID = g_appPropertyData;
                    _ipc_struct.AU_AUTOLOGIN = "0";
                    autoCheckFromDB = _ipcTool.sendMessage(_ipc_struct);

                }

                // 로그인 서버 연결
                int loginRes = autoLoginSvrConnect(m_autoLoginID, autoCheckFromDB);

                // Any result below 1 counts as failure, including 0 for an unrecognised ID
                // verdict. For example, -3 leads to the resend-mail prompt in showLoginFailure.
                if (loginRes < 1)
                {
                    showLoginFailure(loginRes, m_autoLoginID);
                    return false;
                }

                g_appPropertyData = m_autoLoginID;
                // Only now are the ID hash and the receive path recomputed from the accepted ID.
                g_appPropertyDataHash = cryptionTool.ComputeSHA256Hash(g_appPropertyData);
                g_recvTmpPath = g_appPropertyData.Replace("@", "_");

                g_lorreBexLogger.WriteLine("로그인 인증 성공");

                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "agent login";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipcTool.sendMessage(_ipc_struct);

                try
                {
                    // The ipcStruct from "agent login" is reused, so its appPropertyDataHash
                    // carries over into both grant requests. A null or non-"success" reply is only
                    // left unlogged, not treated as an error.
                    _ipc_struct.cmd = "authority grant";
                    _ipc_struct.appPropertyData = g_appPropertyData;
                    _ipc_struct.userName = g_curWindowsUserName;
                    string _rValue2 = _ipcTool.sendMessage(_ipc_struct);
                    if (_rValue2 != null)
                    {
                        if (_rValue2 == "success")
                        {
                            g_lorreBexLogger.WriteLine("시스템 권한 부여 성공");
                        }
                    }
                    _ipc_struct.cmd = "user grant";
                    _ipc_struct.appPropertyData = g_appPropertyData;
                    _ipc_struct.userName = g_curWindowsUserName;
                    string _rValue3 = _ipcTool.sendMessage(_ipc_struct);
                    if (_rValue3 != null)
                    {
                        if (_rValue3 == "success")
                        {
                            g_lorreBexLogger.WriteLine("사용자 권한 부여 성공");
                        }
                    }

                    lorreBexProcManager _procMgr = new lorreBexProcManager();
                    // The process manager runs on a background thread, so it does not keep the
                    // process alive; quadaLio is registered with it after the thread has started.
                    Thread _threadCheckLorreBexProc = new Thread(_procMgr.Start);
                    _threadCheckLorreBexProc.IsBackground = true;
                    _threadCheckLorreBexProc.Start();
                    _procMgr.addRunProcName("quadaLio");
                    // Gives the process manager time to launch quadaLio before the local
                    // connection attempt below.
                    Thread.Sleep(2000); // srvproc 잡히기 전에 connect 시도하는경우가 있어 2초 정도 sleep 걸어둠

                    // Connects to the local support service on loopback port 5117 after the wait
                    // above.
                    g_quadaLioControllTool.tcpPingTest("127.0.0.1", 5117, 5); // supportsvr 과 연결

                    _ipc_struct = new ipcStruct();
                    // The MAC sent here is the one autoLoginSvrConnect looked up from the local IP
                    // during the login exchange.
                    _ipc_struct.cmd = "updateMACValue";
                    _ipc_struct.appPropertyData = m_autoLoginID;
                    _ipc_struct.appPropertyDataHash = cryptionTool.ComputeSHA256Hash(m_autoLoginID);
                    _ipc_struct.AU_MAC = g_curMac;
                    _ipcTool.sendMessage(_ipc_struct);

                }
                catch (Exception e)
                {
                    // Any exception in the post-login steps shows the message and ends the
                    // process. Application.Exit only closes the message loops, so Environment.Exit
                    // follows it.
                    MessageBox.Show("로그인 연결 실패 " + e.Message, "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    Application.Exit();
                    Environment.Exit(0);
                }

                return true;
            }
            // Reached only when g_serverConnection is false.
            return false;
        }

        /// <summary>
        /// Runs a lock-step conversation with the login server: every LrSslSendSync is followed by
        /// the read the server expects, so changing the order desynchronises both sides. It returns
        /// 1 on success, 0 when the ID verdict is neither "IDOK" nor "IDMAILOK", -1 for "NOID", -2
        /// for a refused password check, -3 for "IDOK", -5 when the user declines the takeover, and
        /// -4 for any exception. "ipMacFail" and "AutoLoginNo" end the process instead of
        /// returning.
        /// </summary>
        static int autoLoginSvrConnect(string m_autoLoginID, string m_autoLoginFlag)
        {
            lorrebexServletAdapter _lorreBexSAdapter = new lorrebexServletAdapter();
            CryptionTool cryptionTool = new CryptionTool();
            ipcTool _ipcTool = new ipcTool();
            ipcStruct _ipc_struct;
            string agentIDVerifyCheck = string.Empty;

            g_curIp = _lorreBexSAdapter.GetLocalIPByHostName();
            // The placeholder MAC is replaced immediately by the address found for the local IP.
            g_curMac = "00:00:00:00:00:00";
            g_curMac = _lorreBexSAdapter.GetMACAddressByIP(g_curIp);

            try
            {
                g_lorreBexLogger.WriteLine(string.Format("Login 서버 IP:{0} Port:{1}", g_cfg_loginSvrIp, g_cfg_LoginSvrPort));

                g_lorreBexLogger.WriteLine("[autoLoginSvrConnect] SSL 연결 시도");

                // The client certificate file is named after the account ID plus ".pfx", and both
                // certificate files are looked up in g_lorreBexCertPath.
                g_loginSSLStream = new sslTool(g_cfg_loginSvrIp, g_cfg_LoginSvrPort, "lrLoginSvr", g_appPropertyData, g_lorreBexCertPath, g_lorreBexCertPath, "lrLoginSvr.crt", g_appPropertyData + ".pfx", g_EDW_ID);
                g_loginSSLStream.autoConnect();

                g_lorreBexLogger.WriteLine("[autoLoginSvrConnect] SSL 연결 완료");

                byte[] _storage;
                cmdData _commandData = new cmdData();
                cmdData _retrunCommandData = null;

                // The agent version string is the first message of the exchange; the reply is only
                // logged.
                _commandData.cmd = g_agentVersion;
                g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                g_lorreBexLogger.WriteLine("Login 서버 데이터 발송 :  AgentVersion " + _commandData.cmd);

                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                g_lorreBexLogger.WriteLine("Login 서버 데이터 수신 : " + _retrunCommandData.cmd);

                lrLoginData _loginData = new lrLoginData();
                _loginData.EDW_ID = g_EDW_ID;
                // Consumes the one-shot token and ignores the return code. When no token is
                // stored, the field is sent as an empty string and the log line below prints
                // nothing instead of the mask.
                getTokenHexData(out _loginData.tokenHexDataHash);

                g_loginSSLStream.LrSslSendSync<lrLoginData>(_loginData);
                g_lorreBexLogger.WriteLine("Login 서버 데이터 발송 1 : EDW_ID" + _loginData.EDW_ID);
                g_lorreBexLogger.WriteLine("Login 서버 데이터 발송 2 : tokenHexDataHash" + (string.IsNullOrEmpty(_loginData.tokenHexDataHash) ? "" : "****"));

                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                g_lorreBexLogger.WriteLine("Login 서버 데이터 수신 : " + _retrunCommandData.cmd);

                _commandData.cmd = m_autoLoginID;
                g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                g_lorreBexLogger.WriteLine("Login 서버 ID 발송 : " + _commandData.cmd);

                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                // The ID verdict is saved here because the branch it selects is taken only after
                // the IP/MAC and password steps.
                agentIDVerifyCheck = _retrunCommandData.cmd;
                g_lorreBexLogger.WriteLine("Login 서버 ID 검증 내역 수신 : " + _retrunCommandData.cmd);

                if (_retrunCommandData.cmd.Equals("NOID"))
                {
                    _commandData.cmd = "notRegister";
                    g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                    g_lorreBexLogger.WriteLine("Login 서버 ID 검증 실패 발신 : notRegister");
                    // For an unregistered ID, the server's last reply is read as raw bytes and
                    // decoded as UTF-8 only for the log before the method returns -1.
                    _storage = new byte[1024];
                    _storage = g_loginSSLStream.LrSslReadSync(0, _storage.Length);
                    String resultFromLoginSvrString = System.Text.Encoding.UTF8.GetString(_storage, 0, _storage.Length);
                    g_lorreBexLogger.WriteLine("Login 서버 ID 검증 실패 수신 : " + resultFromLoginSvrString);
                    return -1;
                }

                // The local IP is sent first; the server's reply, logged as the MAC request, is
                // answered with the MAC.
                _commandData.cmd = g_curIp;
                g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);

                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                g_lorreBexLogger.WriteLine("Login 서버 giveMeMac 수신 : " + _retrunCommandData.cmd);

                _commandData.cmd = g_curMac;
                g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);

                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                g_lorreBexLogger.WriteLine("Login 서버 ip/mac 허용 유무 : " + _retrunCommandData.cmd);

                // "ipMacFail" ends the process from inside the try block, so no return code is
                // produced.
                if (_retrunCommandData.cmd == "ipMacFail")
                {
                    MessageBox.Show(" 현재 허용되지 않은 IP/MAC 주소에서의 접속 시도로 인해 로그인이 차단되었습니다. 정상적인 이용을 위해 올바른 네트워크 환경에서 접속하여 주시기 바랍니다. ", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    Environment.Exit(0);
                }

                // 2019.11.27 추가
                _commandData.cmd = m_autoLoginFlag;
                // Sends the flag that autoLogin obtained from the helper; an "AutoLoginNo" reply
                // exits the process.
                g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);

                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                g_lorreBexLogger.WriteLine("자동로그인 여부 확인 : " + _retrunCommandData.cmd);

                if (_retrunCommandData.cmd == "AutoLoginNo")
                {
                    MessageBox.Show(" 자동로그인을 할 수 없습니다. ", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    Environment.Exit(0);
                }

                // The server supplies its stored auto-login password hash. The IPC commands that
                // follow pass it to the helper together with the saved auto-login date and the
                // locally stored hashes.
                _commandData.cmd = "giveMePWHash";
                g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                var autoLoginPWHash = _retrunCommandData.cmd;

                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "getAutoLoginDate";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                var autoLoginDate = _ipcTool.sendMessage(_ipc_struct);

                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "decryptAutoLoginPWHash";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipc_struct.AU_AUTOLOGINPWHASH = autoLoginPWHash;
                _ipc_struct.AU_AUTOLOGINDATE = autoLoginDate;
                var pwHash = _ipcTool.sendMessage(_ipc_struct);

                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "getAutoLoginPWHash";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipc_struct.AU_ID = g_appPropertyData;
                var privateAutoLoginPWHash = _ipcTool.sendMessage(_ipc_struct);


                // The two decryptLoginPWHash calls are chained: the first result, privateKey, is
                // fed back as AU_PW_HASH of the second, and both results go into
                // encryptUserPWHash.
                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "decryptLoginPWHash";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipc_struct.AU_AUTOLOGINPWHASH = privateAutoLoginPWHash;
                _ipc_struct.AU_PW_HASH = pwHash;
                var privateKey = _ipcTool.sendMessage(_ipc_struct);


                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "decryptLoginPWHash";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipc_struct.AU_PW_HASH = privateKey;
                var personalPwHash = _ipcTool.sendMessage(_ipc_struct);

                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "encryptUserPWHash";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                _ipc_struct.AU_PW_HASH = privateKey;
                _ipc_struct.privateKey = personalPwHash;
                var privateUserPWHash = _ipcTool.sendMessage(_ipc_struct);

                _ipc_struct = new ipcStruct();
                _ipc_struct.cmd = "getLoginPWHash";
                _ipc_struct.appPropertyData = g_appPropertyData;
                _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                var publicAutoLoginPWHash = _ipcTool.sendMessage(_ipc_struct);

                // Auto-login is confirmed locally only when the rebuilt hash equals the value the
                // helper returns for getLoginPWHash. A mismatch is reported to the server, which
                // can still accept the login by replying "AutoLoginSuccess".
                if (privateUserPWHash == publicAutoLoginPWHash)
                {
                    _commandData.cmd = "PWConfirmOK";
                    g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                    // privateKey must be Base64. Otherwise FormatException is thrown and the
                    // method returns -4, even though "PWConfirmOK" has already been sent.
                    g_passwordHash = Convert.FromBase64String(privateKey); //복호화된 비밀번호

                    _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                    g_lorreBexLogger.WriteLine("자동로그인 성공 여부 확인 : " + _retrunCommandData.cmd);

                    // A fresh random password is generated for the next auto-login. Only its
                    // SHA-256 and a timestamp go to the helper, and the encrypted result is sent
                    // after the server's reply to NEXTAUTOLOGINOK.
                    string _newRendomPW = makeRendomPW();
                    string _newRendomPWHash = cryptionTool.ComputeSHA256Hash(_newRendomPW); //새로 만든 비밀번호
                    string _nextAutoLoginDate = DateTime.Now.ToString("yyyymmddHHmmss");

                    _ipc_struct = new ipcStruct();
                    _ipc_struct.cmd = "encryptAutoLoginPWHash";
                    _ipc_struct.appPropertyData = g_appPropertyData;
                    _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                    _ipc_struct.AU_AUTOLOGINPWHASH = _newRendomPWHash;
                    _ipc_struct.AU_AUTOLOGINDATE = _nextAutoLoginDate;
                    var newEncryptAutoLoginPWHash = _ipcTool.sendMessage(_ipc_struct);

                    _commandData.cmd = "NEXTAUTOLOGINOK";
                    g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);

                    _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                    g_lorreBexLogger.WriteLine("Login 서버로부터 giveMeAutoLoginPWHash수신: " + _retrunCommandData.cmd);

                    _commandData.cmd = newEncryptAutoLoginPWHash;
                    g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);

                    // The helper receives the account password hash (Base64 of g_passwordHash)
                    // together with the new auto-login hash; its result is not checked.
                    _ipc_struct = new ipcStruct();
                    _ipc_struct.cmd = "encryptPWHash";
                    _ipc_struct.appPropertyData = g_appPropertyData;
                    _ipc_struct.appPropertyDataHash = g_appPropertyDataHash;
                    _ipc_struct.AU_PW_HASH = Convert.ToBase64String(g_passwordHash);
                    _ipc_struct.AU_AUTOLOGINPWHASH = _newRendomPWHash;
                    var encryptfinishResult = _ipcTool.sendMessage(_ipc_struct);
                }
                else
                {
                    _commandData.cmd = "PWConfirmFail";
                    g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                    _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                    g_lorreBexLogger.WriteLine("자동로그인 성공 여부 확인 : " + _retrunCommandData.cmd);

                    if (!_retrunCommandData.cmd.Equals("AutoLoginSuccess"))
                    {
                        return -2;//자동로그인에 실패시
                    }
                }

                // "IDOK" returns -3 even after a successful password check, which showLoginFailure
                // reports as pending e-mail verification.
                if (agentIDVerifyCheck.Equals("IDOK"))
                {
                    return -3;
                }
                else if (agentIDVerifyCheck.Equals("IDMAILOK"))
                {

                    // For "IDMAILOK" the server sends one more status. Anything other than "OK" is
                    // treated as an existing session elsewhere, and the user decides whether to
                    // take it over.
                    _retrunCommandData = g_loginSSLStream.LrSslReadSync<cmdData>();
                    if (_retrunCommandData.cmd.Equals("OK"))
                    {
                        _commandData.cmd = "OK";
                        g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                    }
                    else
                    {
                        var selResult = MessageBox.Show("중복 로그인, 강제 로그아웃하고,현재 기기에서 로그인 하시겠습니까? ", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (selResult == DialogResult.Yes)
                        {
                            _commandData.cmd = "OK";
                            g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                        }
                        else if (selResult == DialogResult.No)
                        {
                            _commandData.cmd = "NO";
                            g_loginSSLStream.LrSslSendSync<cmdData>(_commandData);
                            return -5;
                        }

                    }

                    // After acceptance, the client sends a series of request messages without
                    // reading any reply in this method.
                    lrTransCallbackData _transCallbackData = new lrTransCallbackData();

                    _transCallbackData.cmd = "confSynchronization";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);

                    _transCallbackData = new lrTransCallbackData();

                    _transCallbackData.cmd = "reFileDownload";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);
                    g_lorreBexLogger.WriteLine("fileDownload 전송 완료");


                    _transCallbackData = new lrTransCallbackData();

                    _transCallbackData.cmd = "reFileRecallDownload";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);
                    g_lorreBexLogger.WriteLine("reFileRecallDownload 전송 완료");

                    // fileRemove, fileExportDownload and approvalResult reuse the object sent for
                    // reFileRecallDownload, changing only cmd and type before each send.
                    _transCallbackData.cmd = "fileRemove";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);
                    g_lorreBexLogger.WriteLine("fileRemove 전송 완료");

                    _transCallbackData.cmd = "fileExportDownload";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);
                    g_lorreBexLogger.WriteLine("fileExportDownload 전송 완료");

                    // lorreBexApproval Result
                    _transCallbackData.cmd = "approvalResult";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);
                    g_lorreBexLogger.WriteLine("approvalResult 전송 완료");

                    _transCallbackData = new lrTransCallbackData();
                    _transCallbackData.cmd = "fileRecallMsg";
                    _transCallbackData.type = "request";
                    g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(_transCallbackData);
                    g_lorreBexLogger.WriteLine("fileRecallMsg 전송 완료");

                    return 1;
                }
                else
                {
                    // Any other ID verdict ends with 0, which autoLogin treats as failure and
                    // showLoginFailure maps to its default message.
                    g_lorreBexLogger.WriteLine("\nlrLoginSvr 통신종료\n");
                    return 0;
                }
            }
            catch (Exception e)
            {
                // Every exception becomes -4, including a null reply whose cmd is dereferenced and
                // a Base64 error. The SSL stream is left in its field unchanged.
                g_lorreBexLogger.WriteLine("로그인서버 통신 실패 : " + e.Message);
                return -4;
            }

        }

        /// <summary>
        /// Builds a 9-character password: one letter, one symbol from the second set, then seven
        /// more letters, with each index drawn by nextRandom from a cryptographic generator.
        /// </summary>
        private static String makeRendomPW()
        {

            // 영문 및 기호 생성
            String pwCollectionText = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            String pwSpecialCharacter = "!@#$%^&*()_-+=<>?/{}[]|";
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(pwCollectionText[nextRandom(random, pwCollectionText.Length)]);
                stringBuilder.Append(pwSpecialCharacter[nextRandom(random, pwSpecialCharacter.Length)]);
                for (int i = 0; i < 7; i++)
                {
                    stringBuilder.Append(pwCollectionText[nextRandom(random, pwCollectionText.Length)]);
                }
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Returns a uniform value in [0, maxValue) by rejection sampling: raw 32-bit values at or
        /// above the largest multiple of maxValue are redrawn, so no remainder is favoured. For
        /// maxValue 52, 4294967295 % 52 is 47, so limit is 4294967248 and only the top 48 values
        /// are retried. For 23 the remainder is 11, giving a limit of 4294967284 and 12 retried
        /// values. A maxValue of 0 throws DivideByZeroException.
        /// </summary>
        private static int nextRandom(RandomNumberGenerator random, int maxValue)
        {
            byte[] buffer = new byte[4];
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)maxValue);
        }

        static private void ProcessExitHandler(object sender, EventArgs e)
        {
            SL_Stop();
        }

        /// <summary>
        /// Hands out the stored token only once: it returns 1 and clears the field. A later call
        /// without a new autoLogin query gets an empty token and -1.
        /// </summary>
        public static int getTokenHexData(out string _token)
        {
            _token = string.Empty;

            if (!string.IsNullOrEmpty(g_tokenHexDataHash))
            {
                _token = g_tokenHexDataHash;
                g_tokenHexDataHash = string.Empty;
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Checks the current token for the built-in Administrators role. Under UAC a non-elevated
        /// administrator token does not pass, which is what makes Main relaunch with runas.
        /// </summary>
        static public bool IsAdministrator()
        {
            var identity = WindowsIdentity.GetCurrent();

            if (identity == null) return false;

            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
