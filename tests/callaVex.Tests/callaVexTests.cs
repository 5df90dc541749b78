extern alias quadaLioAsm;
extern alias stubs;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using callaVex;
using callaVex.DataStruct;
using callaVex.Forms;
using callaVex.tool;
using callaVex.UserControls;
using lorreBex.log;
using Xunit;
using stubStore = stubs::lorreBexStubs.stubStore;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace callaVex.Tests
{
    /// <summary>
    /// One run of what the installer needs: the agent service (out/raltaVik.exe, 127.0.0.1:5250) and the
    /// front server stand-in (in-process, free port) that the settings (InitConfig) point at, under a temp
    /// LORREBEX_ROOT; the program folder (g_curDirPath) is a temp folder too.
    /// </summary>
    public class installFixture : IDisposable
    {
        public readonly string m_root;
        public readonly stubs::lorreBexStubs.stubHost m_stubs;
        private readonly IDisposable m_front;
        private readonly List<Process> m_agents = new List<Process>();
        public readonly string m_outDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);

        public installFixture()
        {
            m_root = Path.Combine(Path.GetTempPath(), "callaVexTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_root, "app"));
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", m_root);

            Program.g_lorreBexLogger = new lorreBexLogger("callaVex.Tests");
            Program.g_curDirPath = Path.Combine(m_root, "app");

            // The agent service as its own process (5250 is fixed: started only when the port is free), run
            // as ./start runs it: through a copy of mono named after the program, the process the service
            // stand-in (stubs/ServiceController.cs) knows it by.
            if (!answers5250())
            {
                string bin = Path.Combine(m_outDir, "bin", "raltaVik");
                if (!File.Exists(bin))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(bin));
                    File.Copy(File.Exists("/usr/bin/mono-sgen") ? "/usr/bin/mono-sgen" : "/usr/bin/mono", bin);
                    Process.Start("chmod", "+x \"" + bin + "\"").WaitForExit();
                }
                ProcessStartInfo agent = new ProcessStartInfo(bin, "\"" + Path.Combine(m_outDir, "raltaVik.exe") + "\"");
                agent.UseShellExecute = false;
                agent.EnvironmentVariables["LORREBEX_ROOT"] = m_root;
                m_agents.Add(Process.Start(agent));
            }

            stubs::lorreBexStubs.stubConfig config = new stubs::lorreBexStubs.stubConfig();
            config.m_values["dataDir"] = Path.Combine(m_root, "stubs");
            config.m_values["frontSvrPort"] = "0";
            m_stubs = new stubs::lorreBexStubs.stubHost(config);
            stubs::lorreBexStubs.frontSvrStub front = new stubs::lorreBexStubs.frontSvrStub(m_stubs);
            m_front = front.start("frontSvrPort");
            Program.g_Config = new InitConfig("", "127.0.0.1", front.m_port.ToString(), "127.0.0.1", "80");

            for (int i = 0; i < 100 && !answers5250(); i++)
            {
                Thread.Sleep(100);
            }
        }

        public static bool answers5250()
        {
            try { new TcpClient("127.0.0.1", 5250).Close(); return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            m_front.Dispose();
            stopAgent();
        }

        /// <summary>
        /// Ends the agent service processes this run started; returns once 5250 is free.
        /// </summary>
        public void stopAgent()
        {
            foreach (Process agent in m_agents.Where(p => !p.HasExited))
            {
                agent.Kill();
                agent.WaitForExit();
            }
            m_agents.Clear();
            for (int i = 0; i < 100 && answers5250(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Takes the agent service processes something else started (the wizard) as this run's. Mono names a
        /// process this one started by its full path, so the name is compared as the service stand-in does.
        /// </summary>
        public void adoptAgent()
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (Path.GetFileName(process.ProcessName) == "raltaVik")
                    {
                        m_agents.Add(process);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }

    public class callaVexTests : IClassFixture<installFixture>
    {
        private readonly installFixture m_fixture;
        private readonly string m_mail = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.local";

        public callaVexTests(installFixture fixture)
        {
            m_fixture = fixture;
            Program.g_Config = new InitConfig(m_mail, "127.0.0.1", Program.g_Config.FULLNODEPORT, "127.0.0.1", "80");
            UserDTO.Instance.AUTHTYPE = null;
            UserDTO.Instance.EDW_ID = null;
            UserDTO.Instance.PRIVATE_KEY = null;
        }

        private static T field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Runs the action while closing every message box it opens; returns their texts.
        /// </summary>
        private static List<string> answerMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add(field<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// The wizard as a new user starts it, at its sign-up step, with the given passwords typed in.
        /// </summary>
        private Frm_Initializer openSignUp(string pw, string pwr)
        {
            Frm_Initializer wizard = new Frm_Initializer();
            answerMessageBoxes(() => wizard.Show());
            Assert.Equal(2, wizard.m_stepCnt);
            Uc_register register = field<Panel>(wizard, "pn_main").Controls.OfType<Uc_register>().Single();
            field<TextBox>(register, "tb_pw").Text = pw;
            field<TextBox>(register, "tb_pwr").Text = pwr;
            return wizard;
        }

        private static List<string> clickNext(Frm_Initializer wizard)
        {
            Uc_register register = field<Panel>(wizard, "pn_main").Controls.OfType<Uc_register>().Single();
            return answerMessageBoxes(() => field<Button>(register, "btn_reg").PerformClick());
        }

        // As the clients' ipcTool: the struct, then one read of the answer.
        private static string query5250(string appPropertyData, string key)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", 5250))
            using (NetworkStream stream = client.GetStream())
            {
                byte[] data = lorreBex.dataStruct.structConvertTool.StructToByte(new ipcStruct { cmd = "registry query", appPropertyData = appPropertyData, registryKey = key });
                stream.Write(data, 0, data.Length);
                byte[] answer = new byte[1024];
                return Encoding.UTF8.GetString(answer, 0, stream.Read(answer, 0, answer.Length)).Trim('\0');
            }
        }

        [Fact]
        public void SignUp_RegistersTheAccountTheLoginChecks_AndFinishes()
        {
            UserDTO.Instance.AUTHTYPE = "네이버";
            Frm_Initializer wizard = openSignUp("pw-1234!", "pw-1234!");

            Assert.Empty(clickNext(wizard));

            stubStore.account account = m_fixture.m_stubs.m_store.findAccount(m_mail);
            Assert.NotNull(account);
            Assert.Equal(stubStore.passwordHash("pw-1234!"), account.PW_HASH);
            Assert.Equal(account.EDW_ID, UserDTO.Instance.EDW_ID);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(UserDTO.Instance.PRIVATE_KEY);
                Assert.Equal(account.PUBLIC_KEY, rsa.ToXmlString(false));
            }
            Assert.Equal(3, wizard.m_stepCnt);
            Assert.Equal(Program.g_InsResult, field<Label>(wizard, "lb_result").Text);
            Assert.Contains(Directory.GetFiles(Path.Combine(m_fixture.m_root, "stubs", "outbox")), letter => File.ReadAllText(letter).Contains("To: " + m_mail));
            wizard.Close();
        }

        [Fact]
        public void NaverSignIn_ThroughTheBrowser_ClosesItsWindow_AndMarksTheButton()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string naver = "http://127.0.0.1:" + (m_fixture.m_stubs.m_config.m_values["naverPort"] = ((IPEndPoint)probe.LocalEndpoint).Port.ToString());
            probe.Stop();
            Program.g_Config.NAVERAUTHURL = naver + "/oauth2.0/authorize";
            Program.g_Config.NAVERTOKENURL = naver + "/oauth2.0/token";
            Program.g_Config.NAVERUSERINFOURL = naver + "/v1/nid/me";
            Environment.SetEnvironmentVariable("BROWSER", Path.GetFullPath(Path.Combine(m_fixture.m_outDir, "..", "stubs", "browser")));
            Frm_Initializer wizard = openSignUp("", "");
            Button sso = field<Button>(field<Panel>(wizard, "pn_main").Controls.OfType<Uc_register>().Single(), "btn_Sso");

            // Should the window stay open, it is closed after 30 s and the test fails.
            using (new stubs::lorreBexStubs.naverStub(m_fixture.m_stubs).start("naverPort"))
            using (System.Windows.Forms.Timer timeout = new System.Windows.Forms.Timer { Interval = 30000 })
            {
                timeout.Tick += (s, e) => { timeout.Stop(); Application.OpenForms.OfType<Frm_SsoAuth>().Single().Close(); };
                timeout.Start();
                Assert.Empty(answerMessageBoxes(() => sso.PerformClick()));
                Assert.True(timeout.Enabled);
            }

            Assert.Equal("네이버", UserDTO.Instance.AUTHTYPE);
            Assert.Equal("stub user", UserDTO.Instance.AU_SOCIALNAME);
            Assert.False(sso.Enabled);
            wizard.Close();
        }

        [Fact]
        public void SignUp_TakenId_StaysOnTheStep()
        {
            m_fixture.m_stubs.m_store.accounts[m_mail] = new stubStore.account { AU_ID = m_mail, PW_HASH = stubStore.passwordHash("first") };
            UserDTO.Instance.AUTHTYPE = "네이버";
            Frm_Initializer wizard = openSignUp("second", "second");

            Assert.Empty(clickNext(wizard));

            Assert.Equal(2, wizard.m_stepCnt);
            Assert.Null(UserDTO.Instance.EDW_ID);
            Assert.Equal(stubStore.passwordHash("first"), m_fixture.m_stubs.m_store.findAccount(m_mail).PW_HASH);
            wizard.Close();
        }

        [Theory]
        [InlineData("", "", "네이버", "패스워드를 확인해주세요.")]
        [InlineData("pw-1", "pw-1", null, "소셜 인증을 진행해주세요")]
        public void SignUp_EmptyField_IsRefusedBeforeTheServer(string pw, string pwr, string authType, string message)
        {
            UserDTO.Instance.AUTHTYPE = authType;
            Frm_Initializer wizard = openSignUp(pw, pwr);

            Assert.Equal(new[] { message }, clickNext(wizard));

            Assert.Equal(2, wizard.m_stepCnt);
            Assert.Null(m_fixture.m_stubs.m_store.findAccount(m_mail));
            wizard.Close();
        }

        [Fact]
        public void Finish_StoresEdwAndPrivateKeyThroughTheAgentService()
        {
            Frm_Initializer wizard = openSignUp("", "");
            UserDTO.Instance.EDW_ID = "EDW-" + m_mail;
            UserDTO.Instance.PRIVATE_KEY = "<RSAKeyValue>" + m_mail + "</RSAKeyValue>";

            wizard.NextStep(3);

            Assert.Equal("EDW-" + m_mail, query5250("", "EDW"));
            Assert.Equal("EDW-" + m_mail, new Modules.Mdu_ipcControl().GetEdwValue());
            Assert.Equal("<RSAKeyValue>" + m_mail + "</RSAKeyValue>", query5250(m_mail, "rsaPriKey"));
            Assert.Equal("none Msg", query5250("other@test.local", "rsaPriKey"));
            wizard.Close();
        }

        [Fact]
        public void AgentServiceStep_StoppedService_IsStarted()
        {
            m_fixture.stopAgent();
            Assert.False(installFixture.answers5250());

            // The step waits for the service to run; should it never, its wait is interrupted and the test fails.
            Thread step = Thread.CurrentThread;
            object guard = new object();
            bool done = false;
            using (new System.Threading.Timer(s => { lock (guard) { if (!done) step.Interrupt(); } }, null, 60000, Timeout.Infinite))
            {
                Frm_Initializer wizard = openSignUp("", "");
                lock (guard) { done = true; }
                wizard.Close();
            }
            m_fixture.adoptAgent();

            for (int i = 0; i < 100 && !installFixture.answers5250(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(installFixture.answers5250());
        }

        [Fact]
        public void AgentServiceStep_WithoutTheService_RunsTheInstall_WritingTheIntegrityFiles()
        {
            string agentPath = Path.Combine(Program.g_curDirPath, "raltaVik.exe");
            File.WriteAllText(agentPath, "agent " + m_mail);

            // Not installed: the service's program is not in the program folder (out/) while the step runs.
            string installed = Path.Combine(m_fixture.m_outDir, "raltaVik.exe");
            string aside = installed + "." + Guid.NewGuid().ToString("N");
            Frm_Initializer wizard;
            File.Move(installed, aside);
            try
            {
                wizard = openSignUp("", "");
            }
            finally
            {
                File.Move(aside, installed);
            }

            string plain = Path.Combine(m_fixture.m_root, "integrity.txt");
            Assert.Equal(0, new CryptionTool().deCryptoFileReadFromCryptoFile(Path.Combine(Program.g_curDirPath, "lorreBexIntegrity", "lorreBexPiece00.conf"), plain));
            string hash = new callaVexTool().getSHA256OfFile(agentPath);
            Assert.Contains(File.ReadAllLines(plain), line => line.EndsWith("raltaVik.exe=" + hash));
            wizard.Close();

            // The agent's check (quadaLio's userTextintegrity) in the same program folder: the intact install passes, a changed program fails.
            quadaLioAsm::quadaLio.Program.g_curDirPath = Program.g_curDirPath;
            Assert.Equal(100, new quadaLioAsm::quadaLio.tool.lorreBexTool().plainTextintegrityAgent());
            File.AppendAllText(agentPath, " changed");
            Assert.Equal(-199, new quadaLioAsm::quadaLio.tool.lorreBexTool().plainTextintegrityAgent());
        }
    }
}
