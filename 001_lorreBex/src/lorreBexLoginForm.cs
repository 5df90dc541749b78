using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex
{
    /// <summary>
    /// The agent's first window (Program.Main runs it). ID and password go through the servers in
    /// the order lorreBexServerControllTool keeps its session token: EDW (control centre) → front →
    /// upgrade → login. After a login the agent tells the service (5250), mounts the secure disk,
    /// starts quadaLio (5117), loads the user's keys there and opens lorreBexMainForm_new. An account
    /// saved with "자동 로그인" is logged in by Program.autoLogin when the window opens.
    /// </summary>
    public partial class lorreBexLoginForm : Form
    {
        /// <summary>
        /// Agent-wide registry value (5250) holding the account that logs in automatically.
        /// </summary>
        public const string AUTO_LOGIN_KEY = "autoLoginID";

        private Label lb_title;
        private Label lb_id;
        private Label lb_pw;
        private TextBox tb_id;
        private TextBox tb_pw;
        private CheckBox chk_autoLogin;
        private Button btn_login;
        private Button btn_close;

        public lorreBexLoginForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lb_title = new Label { Text = "Digital Rai Wallet", Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold), Location = new Point(20, 15), Size = new Size(300, 30) };
            lb_id = new Label { Text = "아이디", Location = new Point(20, 62), Size = new Size(70, 20) };
            tb_id = new TextBox { Name = "tb_id", Location = new Point(95, 60), Size = new Size(220, 23) };
            lb_pw = new Label { Text = "비밀번호", Location = new Point(20, 95), Size = new Size(70, 20) };
            tb_pw = new TextBox { Name = "tb_pw", Location = new Point(95, 93), Size = new Size(220, 23), PasswordChar = '*' };
            chk_autoLogin = new CheckBox { Name = "chk_autoLogin", Text = "자동 로그인", Location = new Point(95, 123), Size = new Size(150, 22) };
            btn_login = new Button { Name = "btn_login", Text = "로그인", Location = new Point(95, 155), Size = new Size(105, 30) };
            btn_close = new Button { Name = "btn_close", Text = "닫기", Location = new Point(210, 155), Size = new Size(105, 30) };
            btn_login.Click += btn_login_Click;
            btn_close.Click += (s, e) => Close();
            tb_pw.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) btn_login.PerformClick(); };
            Controls.AddRange(new Control[] { lb_title, lb_id, tb_id, lb_pw, tb_pw, chk_autoLogin, btn_login, btn_close });
            AcceptButton = btn_login;
            ClientSize = new Size(340, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "링크라이 로그인";
            Shown += lorreBexLoginForm_Shown;
        }

        /// <summary>
        /// A saved auto-login account logs in at once; otherwise the user types ID and password.
        /// </summary>
        private void lorreBexLoginForm_Shown(object sender, EventArgs e)
        {
            string m_autoLoginID = savedAutoLoginID();
            if (m_autoLoginID.Length == 0)
            {
                return;
            }
            tb_id.Text = m_autoLoginID;
            chk_autoLogin.Checked = true;
            Enabled = false;
            Application.DoEvents();
            // The service keeps the auto-login hashes on the wallet: it is mounted first.
            if (openSecureDisk() && Program.autoLogin(m_autoLoginID))
            {
                loadUserKeys();
                openMainForm();
                return;
            }
            Enabled = true;
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            string m_id = tb_id.Text.Trim();
            if (m_id.Length == 0 || tb_pw.Text.Length == 0)
            {
                MessageBox.Show("아이디와 비밀번호를 입력해주세요.", "링크라이");
                return;
            }
            if (m_id.IndexOf('@') < 1)
            {
                MessageBox.Show("아이디는 메일 주소입니다.", "링크라이");
                return;
            }
            Enabled = false;
            try
            {
                if (login(m_id, tb_pw.Text))
                {
                    saveAutoLoginID(chk_autoLogin.Checked ? m_id : string.Empty);
                    openMainForm();
                    return;
                }
            }
            finally
            {
                tb_pw.Text = string.Empty;
            }
            Enabled = true;
        }

        /// <summary>
        /// The password login: the same servers and service calls as Program.autoLogin, with the
        /// password in place of the auto-login key. Returns true when the agent is logged in.
        /// </summary>
        public bool login(string m_id, string m_password)
        {
            CryptionTool cryptionTool = new CryptionTool();
            ipcTool _ipcTool = new ipcTool();
            lorreBexServerControllTool lorreBexSvrControllTool = new lorreBexServerControllTool();
            lorrebexConfigTool lorreBexConfTool = new lorrebexConfigTool();
            lorreBexConfTool.lorreBexAgentConfigLoad();
            lorreBexConfTool.lorreBexBlockConfigLoad();
            lorreBexConfTool.lorreBexUpGradeConfigLoad();
            if (Program.g_blockCodeConf.Count == 0)
            {
                MessageBox.Show("블록 conf 획득 실패", "링크라이");
                return false;
            }
            if (!System.IO.Directory.Exists(Program.g_lorreBexUpdateFilePath))
            {
                System.IO.Directory.CreateDirectory(Program.g_lorreBexUpdateFilePath);
            }

            // Names the client certificate in every server connection below.
            Program.g_appPropertyData = m_id;

            string _edw = lorreBexSvrControllTool.edwSvrConnect();
            if (_edw == "FAIL")
            {
                return false;
            }
            Program.g_EDW_ID = _edw;
            _ipcTool.sendMessage(new ipcStruct { cmd = "registry save", registryKey = "EDW", registryValue = Program.g_EDW_ID });

            if (lorreBexSvrControllTool.frontSvrConnect() == "FAIL")
            {
                return false;
            }
            if (Program.g_cfg_upgradeSvrIp.Length == 0)
            {
                MessageBox.Show("upgrade 서버 ip 획득에 실패했습니다.", "링크라이");
                return false;
            }
            string _upgradeResult = lorreBexSvrControllTool.upgradeSvrConnect();
            if (_upgradeResult == "goUpgrade")
            {
                // The downloaded setup replaces the running agent.
                Environment.Exit(0);
            }
            if (_upgradeResult == "FAIL")
            {
                return false;
            }

            int loginRes = lorreBexSvrControllTool.loginSvrConnect(m_password);
            if (loginRes < 1)
            {
                Program.showLoginFailure(loginRes, m_id);
                return false;
            }

            Program.g_passwordHash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(m_password));
            Program.g_appPropertyData = m_id;
            Program.g_appPropertyDataHash = cryptionTool.ComputeSHA256Hash(Program.g_appPropertyData);
            Program.g_recvTmpPath = Program.g_appPropertyData.Replace("@", "_");
            Program.g_lorreBexLogger.WriteLine("로그인 인증 성공");

            ipcStruct _ipc_struct = new ipcStruct();
            _ipc_struct.cmd = "agent login";
            _ipc_struct.appPropertyData = Program.g_appPropertyData;
            _ipc_struct.appPropertyDataHash = Program.g_appPropertyDataHash;
            _ipcTool.sendMessage(_ipc_struct);

            _ipc_struct.cmd = "authority grant";
            _ipc_struct.userName = Program.g_curWindowsUserName;
            _ipcTool.sendMessage(_ipc_struct);
            _ipc_struct.cmd = "user grant";
            _ipcTool.sendMessage(_ipc_struct);

            if (!openSecureDisk())
            {
                // No wallet: the session just opened is closed (login server and service).
                Program.g_asyncSendClient.Send(loServSignal.logOut, null);
                return false;
            }

            // The local copy of the password hash the auto-login later checks against (kept on the wallet).
            _ipc_struct = new ipcStruct();
            _ipc_struct.cmd = "encryptPWHash";
            _ipc_struct.appPropertyData = Program.g_appPropertyData;
            _ipc_struct.appPropertyDataHash = Program.g_appPropertyDataHash;
            _ipc_struct.AU_ID = Program.g_appPropertyData;
            _ipc_struct.AU_PW_HASH = Convert.ToBase64String(Program.g_passwordHash);
            _ipcTool.sendMessage(_ipc_struct);

            lorreBexProcManager _procMgr = new lorreBexProcManager();
            Thread _threadCheckLorreBexProc = new Thread(_procMgr.Start);
            _threadCheckLorreBexProc.IsBackground = true;
            _threadCheckLorreBexProc.Start();
            _procMgr.addRunProcName("quadaLio");
            Thread.Sleep(2000);
            Program.g_quadaLioControllTool.tcpPingTest("127.0.0.1", 5117, 5);
            loadUserKeys();

            _ipc_struct = new ipcStruct();
            _ipc_struct.cmd = "updateMACValue";
            _ipc_struct.appPropertyData = m_id;
            _ipc_struct.appPropertyDataHash = Program.g_appPropertyDataHash;
            _ipc_struct.AU_ID = m_id;
            _ipc_struct.AU_MAC = Program.g_curMac;
            _ipcTool.sendMessage(_ipc_struct);
            return true;
        }

        /// <summary>
        /// Mounts the wallet (secure disk R:), creating it when there is none.
        /// </summary>
        private bool openSecureDisk()
        {
            return Program.g_lorreBexTool.checkVhd(Program.g_agentVersion);
        }

        /// <summary>
        /// The user's keys in quadaLio, with the login's password hash: made at the first login (no master key
        /// yet), loaded at every other.
        /// </summary>
        private void loadUserKeys()
        {
            string m_result = Program.g_quadaLioControllTool.checkMasterKey() == "OK"
                ? Program.g_quadaLioControllTool.fileAccessKeyLoad(Program.g_passwordHash)
                : Program.g_quadaLioControllTool.userInitialSetting(Program.g_passwordHash);
            Program.g_lorreBexLogger.WriteLine("[loadUserKeys] " + m_result);
        }

        private void openMainForm()
        {
            Program.g_lorreBexMain = new lorreBexMainForm_new();
            Program.g_lorreBexMain.FormClosed += (s, e) => Close();
            Hide();
            Program.g_lorreBexMain.Show();
        }

        public static string savedAutoLoginID()
        {
            string m_value = new ipcTool().sendMessage(new ipcStruct { cmd = "registry query", registryKey = AUTO_LOGIN_KEY });
            return m_value == null || m_value == "none Msg" || m_value.IndexOf('@') < 1 ? string.Empty : m_value;
        }

        public static void saveAutoLoginID(string m_id)
        {
            new ipcTool().sendMessage(new ipcStruct { cmd = "registry save", registryKey = AUTO_LOGIN_KEY, registryValue = m_id });
        }
    }
}
