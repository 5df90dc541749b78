extern alias stubs;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.log;
using lorreBex.tool;
using Xunit;
using quadaLio.tool;

namespace lorreBex.Tests
{
    /// <summary>
    /// What the agent needs around it, under a temp LORREBEX_ROOT: the agent service (raltaVik's own
    /// entry point, 127.0.0.1:5250), the EDW / front / upgrade / login stand-ins (in-process, free
    /// ports) and the settings files in a temp program folder (g_curDirPath), encrypted with the
    /// agent's own CryptionTool. One account is registered with the login stand-in; its wallet
    /// exists, and quadaLio (5117) runs for it as lorreBexProcManager would start it.
    /// </summary>
    public class agentFixture : IDisposable
    {
        public const string USER = "bob@test.local";
        public const string PASSWORD = "bob-pw1";
        public const string AUTO_USER = "alice@test.local";
        public const string AUTO_PASSWORD = "alice-pw1";
        public const string EDW = "EDW-lorreBexTests";

        public readonly string m_root;
        public readonly stubs::lorreBexStubs.stubHost m_stubs;
        private readonly List<IDisposable> m_servers = new List<IDisposable>();
        private Process m_agent;
        private Process m_service;
        private Process m_quadaLio;
        private string m_machineUser;
        public readonly string m_outDir = Path.GetDirectoryName(typeof(agentFixture).Assembly.Location);

        public agentFixture()
        {
            m_root = Path.Combine(Path.GetTempPath(), "lorreBexTests_" + Guid.NewGuid().ToString("N"));
            string app = m_outDir;
            Directory.CreateDirectory(m_root);
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", m_root);

            Program.g_lorreBexLogger = new lorreBexLogger("lorreBex.Tests");
            Program.g_lorreBexTool = new lorreBexTool();
            Program.g_lorreBexFileInput = new lorreBexFileInput();
            Program.g_quadaLioControllTool = new quadaLioControllTool();
            Program.g_lorreBexFolderAddworker = new lorreBexFolderAddWorker();
            Program.g_asyncSendClient = new asyncSendClient();
            Program.g_asyncCoreThreadProc = new asyncCoreThreadProc();
            Program.g_curDirPath = app;
            Program.g_agentVersion = "formally";
            Program.g_lorreBexCertPath = pathTool.MapPath("C:\\Users\\Public\\Roaming\\lorreBex\\cert");
            Program.g_lorreBexUpdateFilePath = pathTool.MapPath("C:\\Users\\Public\\Roaming");
            Directory.CreateDirectory(Program.g_lorreBexCertPath);

            // The desktop's opener (xdg-open: the My PC tab and quadaLio's fileRunProgram start it)
            // as a stand-in that only notes what it was asked to open, in <root>/opened.log; first
            // on PATH for this process and the programs it starts.
            string opener = Path.Combine(m_root, "bin");
            Directory.CreateDirectory(opener);
            File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\necho \"$@\" >> \"" + Path.Combine(m_root, "opened.log") + "\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(opener, "xdg-open") + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", opener + ":" + Environment.GetEnvironmentVariable("PATH"));

            // Its own process: the service ends its process (Environment.Exit) when its listener thread is aborted.
            if (!answers(5250))
            {
                ProcessStartInfo service = new ProcessStartInfo(Path.Combine(m_outDir, "raltaVik.exe"));
                service.UseShellExecute = false;
                service.WorkingDirectory = m_outDir;
                service.EnvironmentVariables["LORREBEX_ROOT"] = m_root;
                m_service = Process.Start(service);
                for (int i = 0; i < 100 && !answers(5250); i++)
                {
                    Thread.Sleep(100);
                }
            }

            // The registered account, with the EDW ID its sign-up gave this device.
            string dataDir = Path.Combine(m_root, "stubs");
            Directory.CreateDirectory(dataDir);
            File.WriteAllText(Path.Combine(dataDir, "store.json"),
                "{\"accounts\":{" + account(USER, PASSWORD) + "," + account(AUTO_USER, AUTO_PASSWORD) + "},\"edwMacs\":{\"" + EDW + "\":\"\"}}");
            stubs::lorreBexStubs.stubConfig config = new stubs::lorreBexStubs.stubConfig();
            config.m_values["dataDir"] = dataDir;
            // The ports out/lorrebex.conf names when they are free (the agent process reads that file), else free ones.
            foreach (string key in new[] { "edwSvrPort", "frontSvrPort", "upgradeSvrPort", "loginSvrPort" })
            {
                config.m_values[key] = answers(config.port(key)) ? "0" : config.get(key);
            }
            m_stubs = new stubs::lorreBexStubs.stubHost(config);
            stubs::lorreBexStubs.edwSvrStub edw = new stubs::lorreBexStubs.edwSvrStub(m_stubs);
            stubs::lorreBexStubs.frontSvrStub front = new stubs::lorreBexStubs.frontSvrStub(m_stubs);
            stubs::lorreBexStubs.upgradeSvrStub upgrade = new stubs::lorreBexStubs.upgradeSvrStub(m_stubs);
            m_stubs.m_login = new stubs::lorreBexStubs.loginSvrStub(m_stubs);
            m_servers.Add(edw.start("edwSvrPort"));
            m_servers.Add(front.start("frontSvrPort"));
            m_servers.Add(upgrade.start("upgradeSvrPort"));
            m_servers.Add(m_stubs.m_login.start("loginSvrPort"));
            // The file and ledger servers the login server's grants name (send, recall, ledgers), on free ports.
            foreach (KeyValuePair<string, stubs::lorreBexStubs.sslSvrBase> server in new Dictionary<string, stubs::lorreBexStubs.sslSvrBase> {
                { "uploadSvrPort", new stubs::lorreBexStubs.uploadSvrStub(m_stubs) }, { "downloadSvrPort", new stubs::lorreBexStubs.downloadSvrStub(m_stubs, false) },
                { "exportSvrPort", new stubs::lorreBexStubs.downloadSvrStub(m_stubs, true) }, { "ledgerSvrPort", new stubs::lorreBexStubs.ledgerSvrStub(m_stubs) } })
            {
                config.m_values[server.Key] = "0";
                m_servers.Add(server.Value.start(server.Key));
                config.m_values[server.Key] = server.Value.m_port.ToString();
            }

            writeSettings(app, edw.m_port, front.m_port, upgrade.m_port, m_stubs.m_login.m_port);
            // A new device: no master key of an earlier run's account in the program folder (quadaLio's Secu).
            if (Directory.Exists(Path.Combine(app, "Secu")))
            {
                Directory.Delete(Path.Combine(app, "Secu"), true);
            }

            // This device's EDW ID and the user's wallet, as sign-up and the first login leave them.
            ipc(new ipcStruct { cmd = "registry save", registryKey = "EDW", registryValue = EDW });
            ipc(new ipcStruct { cmd = "vhd create", vhdPath = "C:\\", vhdName = "LorreBexDisk.vhd", vhdSize = "300" });
            ipc(new ipcStruct { cmd = "vhd mount" });
            // AUTO_USER's password hash, as its password login stored it in the service (lorreBexLoginForm.login).
            string pwHash = Convert.ToBase64String(System.Security.Cryptography.SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(AUTO_PASSWORD)));
            ipc(new ipcStruct { cmd = "encryptPWHash", appPropertyData = AUTO_USER, AU_ID = AUTO_USER, AU_PW_HASH = pwHash });
        }

        private static string account(string id, string password)
        {
            string hash = Convert.ToBase64String(System.Security.Cryptography.SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password)));
            return "\"" + id + "\":{\"AU_ID\":\"" + id + "\",\"PW_HASH\":\"" + hash + "\",\"EDW_ID\":\"" + EDW + "\",\"MAIL_CONFIRMED\":true,\"NAME\":\"" + id.Split('@')[0] + "\"}";
        }

        /// <summary>
        /// lorrebex.conf, blockCode.conf and lorrebexupgrade.conf as lorrebexConfigTool reads them.
        /// </summary>
        public static void writeSettings(string folder, int edwPort, int frontPort, int upgradePort, int loginPort)
        {
            CryptionTool cryption = new CryptionTool();
            byte[] key = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_AES_KEY_000");
            Action<string, string> write = (name, text) =>
                File.WriteAllBytes(Path.Combine(folder, name), cryption.EncrytAESCrypto(Encoding.Unicode.GetBytes(text), key));
            write("lorrebex.conf", "edwSvrIp=127.0.0.1\r\nedwSvrPort=" + edwPort + "\r\nfrontSvrIp=127.0.0.1\r\nfrontSvrPort=" + frontPort
                + "\r\nupgradeSvrIp=127.0.0.1\r\nupgradeSvrPort=" + upgradePort + "\r\nloginSvrIp=127.0.0.1\r\nloginSvrPort=" + loginPort
                + "\r\nmailSvrIp=127.0.0.1\r\nlorreBexEdition=PE\r\n");
            write("blockCode.conf", "u01={user} {filename} 실행\r\nu11={user} {filename} 삭제\r\n");
            write("lorrebexupgrade.conf", "VERSION=1.0.0\r\n");
        }

        /// <summary>
        /// The agent as the user starts it (mono out/lorreBex.exe), with AUTO_USER saved for
        /// auto-login: the state a password login with "자동 로그인" leaves (the service holds the
        /// password hash it stored; the login server holds no key yet).
        /// Returns once the main window serves 4885.
        /// </summary>
        public void startAgent()
        {
            if (m_agent != null && !m_agent.HasExited)
            {
                return;
            }
            string idHash = new CryptionTool().ComputeSHA256Hash(AUTO_USER);
            lorreBexLoginForm.saveAutoLoginID(AUTO_USER);

            m_agent = startProgram("lorreBex", "");
            // quadaLio as the README starts it by hand: the agent's process manager then finds it
            // running, and so does this process's (the in-process logins below).
            m_quadaLio = startProgram("quadaLio", "\"" + AUTO_USER + "\" \"" + idHash + "\" \"" + EDW + "\" \"formally\"");
            m_machineUser = AUTO_USER;
            for (int i = 0; i < 600 && !answers(4885) && !m_agent.HasExited; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The agent process logged in (AUTO_USER), and this process logged in as USER with the
        /// machine (its quadaLio and the service) given to USER: what the main window's jobs run on.
        /// </summary>
        public void ensureLoggedIn()
        {
            startAgent();
            if (Program.g_loginSSLStream == null || Program.g_appPropertyData != USER)
            {
                closingMessageBoxes(() => new lorreBexLoginForm().login(USER, PASSWORD));
            }
            if (m_machineUser != USER)
            {
                useMachine(USER, false);
            }
        }

        private static void endQuadaLio()
        {
            foreach (Process running in Process.GetProcessesByName("quadaLio"))
            {
                running.Kill();
                running.WaitForExit();
            }
        }

        /// <summary>
        /// Gives this machine to another account, as that account's login would: its quadaLio on 5117 and
        /// the service's logged-in user (one account at a time holds the machine's fixed ports); with
        /// _agent, the agent process (AUTO_USER) is restarted and logs in anew. quadaLio ends when no
        /// lorreBex process runs: without _agent the agent process keeps running.
        /// </summary>
        public void useMachine(string _user, bool _agent)
        {
            if (_agent && m_agent != null && !m_agent.HasExited)
            {
                // quadaLio first: its life monitor unmounts the wallet as soon as it sees no agent running.
                endQuadaLio();
                m_agent.Kill();
                m_agent.WaitForExit();
            }
            Process quadaLio = null;
            // The running agent's process manager starts its own account's quadaLio when none runs: one
            // that took 5117 first is ended, until this account's holds it.
            for (int tries = 0; tries < 5 && (quadaLio == null || quadaLio.HasExited); tries++)
            {
                endQuadaLio();
                if (_agent && (m_agent == null || m_agent.HasExited))
                {
                    // The agent with AUTO_USER's quadaLio: a second one started here would race it for 5117.
                    startAgent();
                    quadaLio = m_quadaLio;
                }
                else
                {
                    quadaLio = startProgram("quadaLio", "\"" + _user + "\" \"" + new CryptionTool().ComputeSHA256Hash(_user) + "\" \"" + EDW + "\" \"formally\"");
                }
                for (int i = 0; i < 100 && !answers(5117) && !quadaLio.HasExited; i++)
                {
                    Thread.Sleep(100);
                }
                // One that lost 5117 to another ends on its bind.
                Thread.Sleep(2000);
            }
            m_quadaLio = quadaLio;
            m_machineUser = _user;
            ipc(new ipcStruct { cmd = "agent login", appPropertyData = _user });
        }

        /// <summary>
        /// AUTO_USER quits: her agent starts again at its login window (no saved auto-login), so the
        /// login server holds no session for her; the new process is up before the old one ends, as
        /// quadaLio ends when no lorreBex process runs.
        /// </summary>
        public void logOutAgent()
        {
            lorreBexLoginForm.saveAutoLoginID(string.Empty);
            Process loggedIn = m_agent;
            m_agent = startProgram("lorreBex", "");
            Thread.Sleep(2000);
            loggedIn.Kill();
            loggedIn.WaitForExit();
        }

        /// <summary>
        /// Starts out/&lt;name&gt;.exe the way ./start does: through a copy of mono named after the
        /// program, so that Process.GetProcessesByName finds it by its own name.
        /// </summary>
        private Process startProgram(string name, string args)
        {
            string bin = Path.Combine(m_outDir, "bin", name);
            if (!File.Exists(bin))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(bin));
                string mono = "/usr/bin/mono-sgen";
                File.Copy(File.Exists(mono) ? mono : "/usr/bin/mono", bin);
                Process.Start("chmod", "+x \"" + bin + "\"").WaitForExit();
            }
            ProcessStartInfo info = new ProcessStartInfo(bin, "\"" + Path.Combine(m_outDir, name + ".exe") + "\" " + args);
            info.UseShellExecute = false;
            info.WorkingDirectory = m_outDir;
            info.EnvironmentVariables["LORREBEX_ROOT"] = m_root;
            return Process.Start(info);
        }

        public static bool answers(int port)
        {
            try { new TcpClient("127.0.0.1", port).Close(); return true; }
            catch (SocketException) { return false; }
        }

        public static string ipc(ipcStruct data)
        {
            data.appPropertyData = data.appPropertyData ?? string.Empty;
            return new ipcTool().sendMessage(data);
        }

        /// <summary>
        /// Runs an action on this thread while a WinForms timer closes every message box the
        /// code shows, and returns their texts.
        /// </summary>
        public static List<string> closingMessageBoxes(Action action)
        {
            return drivingDialogs(action, null);
        }

        /// <summary>
        /// Runs an action on this thread while a WinForms timer answers what the code opens: a
        /// message box gets its first "Yes"/"OK" (or is closed) and its text is kept; any other
        /// dialog goes to _dialog, which fills it and clicks its button.
        /// </summary>
        public static List<string> drivingDialogs(Action action, Action<Form> _dialog)
        {
            List<string> texts = new List<string>();
            HashSet<Form> driven = new HashSet<Form>();
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            DateTime started = DateTime.Now;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (driven.Contains(form) && form.Visible && DateTime.Now - started > TimeSpan.FromMinutes(2))
                    {
                        // A driven dialog still open after two minutes is closed, and the test fails on it.
                        failure = failure ?? new Exception(form.Text + " still open: " + string.Join(" ", allTexts(form)) + " / " + string.Join(" ", texts));
                        form.Close();
                        continue;
                    }
                    if (_dialog != null && form.Modal && form.GetType().Name != "MessageBoxForm" && form.Visible && driven.Add(form))
                    {
                        // Outside the tick: a message box the dialog opens runs its own loop.
                        Form dialog = form;
                        dialog.BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                _dialog(dialog);
                            }
                            catch (Exception e)
                            {
                                // A dialog the test cannot drive is closed, and the test fails on it.
                                failure = failure ?? new Exception(dialog.Text + ": " + string.Join(" ", allTexts(dialog)), e);
                                dialog.Close();
                            }
                        }));
                        continue;
                    }
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add((message != null ? message.GetValue(form) + " " : string.Empty) + string.Join(" ", allTexts(form)));
                        Button yes = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "OK");
                        if (yes != null)
                        {
                            yes.PerformClick();
                        }
                        else
                        {
                            form.Close();
                        }
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
            {
                throw failure;
            }
            return texts;
        }

        public static T field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Calls a form's event handler as the control would (sender the form unless given).
        /// </summary>
        public static void invoke(object form, string handler, object sender = null, EventArgs args = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { sender ?? form, args ?? EventArgs.Empty });
        }

        public static lorreBexMainForm_new openMainWindow()
        {
            lorreBexMainForm_new form = new lorreBexMainForm_new();
            form.Show();
            pump(2000);
            return form;
        }

        public static List<tbSqlStruct> folders()
        {
            return new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_DIRECTORY" });
        }

        /// <summary>
        /// The main window's file list for a folder, and the item with that name in it (null when absent).
        /// </summary>
        public static ListViewItem listed(lorreBexMainForm_new form, int folder, string name)
        {
            form.NavigateFileBrowser(folder);
            pump(1000);
            return field<ListView>(form, "lv_fileList").Items.Cast<ListViewItem>().FirstOrDefault(x => x.Text == name);
        }

        /// <summary>
        /// A name no earlier run left behind: the prefix and six characters of a new GUID.
        /// </summary>
        public static string unique(string prefix)
        {
            return prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        /// <summary>
        /// A drop of in-app drag data (text) at the middle of a rectangle of the control.
        /// </summary>
        public static DragEventArgs dropAt(Control control, System.Drawing.Rectangle bounds, string text)
        {
            System.Drawing.Point screen = control.PointToScreen(new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            return new DragEventArgs(new DataObject(DataFormats.Text, text), 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Move);
        }

        public static T control<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            return allControls(parent).OfType<T>().First(c => match == null || match(c));
        }

        public static IEnumerable<Control> allControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in allControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Lets queued BeginInvoke work run.
        /// </summary>
        public static void pump(int _ms)
        {
            for (int i = 0; i < _ms / 50; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static IEnumerable<string> allTexts(Control control)
        {
            yield return control.Text;
            foreach (Control child in control.Controls)
            {
                foreach (string text in allTexts(child))
                {
                    yield return text;
                }
            }
        }

        public void Dispose()
        {
            // The stand-ins and the login session end with this process (closing the session
            // earlier would make the in-process push channel end the process).
            // The agent, its quadaLio and the service end a few seconds after this runner: the
            // in-process login's lorreBexProcManager would start a new quadaLio (and fail) the
            // moment the running one ended while this process still runs.
            List<string> pids = new[] { m_agent, m_quadaLio, m_service }.Where(p => p != null && !p.HasExited).Select(p => p.Id.ToString()).ToList();
            if (pids.Count > 0)
            {
                ProcessStartInfo later = new ProcessStartInfo("/bin/sh", "-c \"sleep 3; kill " + string.Join(" ", pids) + " 2>/dev/null\"");
                later.UseShellExecute = false;
                Process.Start(later);
            }
        }
    }
}
