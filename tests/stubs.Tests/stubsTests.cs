extern alias stubs;
extern alias agent;
extern alias installer;
extern alias support;
extern alias worker;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using stubHost = stubs::lorreBexStubs.stubHost;
using stubConfig = stubs::lorreBexStubs.stubConfig;
using agentProgram = agent::lorreBex.Program;
using serverControllTool = agent::lorreBex.tool.lorreBexServerControllTool;
using httpTool = agent::lorreBex.tool.httpTool;
using nodeObjTool = agent::lorreBex.tool.nodeObjTool;
using tbSqlStruct = agent::lorreBex.dataStruct.tbSqlStruct;
using installerProgram = installer::callaVex.Program;
using UserDTO = installer::callaVex.DataStruct.UserDTO;
using InitConfig = installer::callaVex.DataStruct.InitConfig;
using Mdu_socketCon = installer::callaVex.Modules.Mdu_socketCon;
using supportProgram = support::quadaLio.Program;
using servletTool = support::quadaLio.tool.servletTool;
using lrTransCallbackData = agent::lorreBex.dataStruct.lrTransCallbackData;
using lrUploadTransData = agent::lorreBex.dataStruct.lrUploadTransData;
using loServSignal = agent::lorreBex.dataStruct.loServSignal;
using asyncSendClient = agent::lorreBex.asyncSendClient;
using asyncCoreThreadProc = agent::lorreBex.asyncCoreThreadProc;
using workerProgram = worker::evleLor.Program;
using workerRow = worker::lorreBex.dataStruct.tbSqlStruct;
using blockRaiStruct_str = worker::quadaLio.dataStruct.blockRaiStruct_str;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace stubs.Tests
{
    /// <summary>
    /// All stand-ins in-process on free loopback ports (the admin/mail server on 80, which 001's httpTool fixes),
    /// a temp data folder and LORREBEX_ROOT; the clients' settings point at them.
    /// </summary>
    public class serversFixture : IDisposable
    {
        public readonly string m_root;
        public readonly stubHost m_host;

        public serversFixture()
        {
            m_root = Path.Combine(Path.GetTempPath(), "stubsTests_" + Guid.NewGuid().ToString("N"));
            // httpTool leaves its responses open; the mail link is opened beside them as a browser would.
            ServicePointManager.DefaultConnectionLimit = 20;
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", Path.Combine(m_root, "drives"));
            stubConfig config = new stubConfig();
            foreach (string key in new[] { "edwSvrPort", "frontSvrPort", "upgradeSvrPort", "loginSvrPort", "uploadSvrPort", "downloadSvrPort", "exportSvrPort", "ledgerSvrPort", "servletPort", "recordSvrPort", "naverPort" })
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                config.m_values[key] = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
                probe.Stop();
            }
            config.m_values["adminPort"] = "80";
            config.m_values["dataDir"] = Path.Combine(m_root, "stubs");
            m_host = new stubHost(config);
            m_host.start();
            setClients(config);
        }

        // Apart from the constructor: the clients' Program types read LORREBEX_ROOT when they are first touched.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void setClients(stubConfig config)
        {
            agentProgram.g_lorreBexLogger = new agent::lorreBex.log.lorreBexLogger("stubs.Tests");
            agentProgram.g_cfg_edwSvrIp = agentProgram.g_cfg_frontSvrIp = agentProgram.g_cfg_mailSvrIp = "127.0.0.1";
            agentProgram.g_cfg_edwSvrPort = config.port("edwSvrPort");
            agentProgram.g_cfg_frontSvrPort = config.port("frontSvrPort");
            agentProgram.g_cfg_upgradeSvrPort = config.port("upgradeSvrPort");
            agentProgram.g_cfg_LoginSvrPort = config.port("loginSvrPort");
            agentProgram.g_agentVersion = "formally";
            agentProgram.g_userUpgradeVersion = "1.0.0";
            installerProgram.g_lorreBexLogger = new installer::lorreBex.log.lorreBexLogger("stubs.Tests.installer");
            installerProgram.g_Config = new InitConfig("", "127.0.0.1", config.get("frontSvrPort"), "127.0.0.1", "80");
        }

        public void Dispose()
        {
            m_host.stop();
            try { Directory.Delete(m_root, true); } catch (IOException) { }
        }
    }

    public class stubsTests : IClassFixture<serversFixture>
    {
        private readonly serversFixture m_fixture;

        public stubsTests(serversFixture fixture)
        {
            m_fixture = fixture;
        }

        /// <summary>
        /// Runs a client call, closing (and failing on) any message box it opens, so a refusal cannot hang the run.
        /// </summary>
        private static T noMessageBox<T>(Func<T> call)
        {
            List<string> boxes = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        boxes.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                T result = call();
                Assert.Empty(boxes);
                return result;
            }
        }

        /// <summary>
        /// A new account through 003's sign-up (front server); returns its ID.
        /// </summary>
        private static string signUp(string password)
        {
            string id = "u" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.local";
            UserDTO.Instance.AU_ID = id;
            UserDTO.Instance.AU_PASSWORD = password;
            Assert.Equal(1, new Mdu_socketCon().Soc_AccountConnect());
            return id;
        }

        /// <summary>
        /// 001's mail confirmation: the mail server sends the mail again, the user opens its (the newest) link.
        /// </summary>
        private void confirmMail(string id)
        {
            httpTool mail = new httpTool();
            Assert.Equal(1, mail.MailSend(id));
            Assert.Equal(-1, mail.MailVerify(id));
            string outbox = Path.Combine(m_fixture.m_host.m_config.dataDir, "outbox");
            string letter = Directory.GetFiles(outbox).OrderBy(File.GetLastWriteTimeUtc).Select(File.ReadAllText).Last(text => text.Contains("To: " + id));
            new WebClient().DownloadString(Regex.Match(letter, @"http://\S+").Value);
            Assert.Equal(1, mail.MailVerify(id));
        }

        /// <summary>
        /// The agent's server steps of its login: EDW, front, upgrade, then the login server.
        /// </summary>
        private static int agentLogin(string id, string password)
        {
            agentProgram.g_appPropertyData = id;
            serverControllTool servers = new serverControllTool();
            Assert.StartsWith("EDW", noMessageBox(servers.edwSvrConnect));
            Assert.Equal("SUCCESS", noMessageBox(servers.frontSvrConnect));
            Assert.Equal("127.0.0.1", agentProgram.g_cfg_loginSvrIp);
            Assert.Equal("SUCCESS", noMessageBox(servers.upgradeSvrConnect));
            return noMessageBox(() => servers.loginSvrConnect(password));
        }

        [Fact]
        public void SignUp_MailConfirmation_ThenAgentLogin()
        {
            string id = signUp("pw-1");
            UserDTO.Instance.AU_PASSWORD = "other";
            Assert.Equal(0, new Mdu_socketCon().Soc_AccountConnect());

            Assert.Equal(-3, agentLogin(id, "pw-1"));
            confirmMail(id);
            Assert.Equal(1, agentLogin(id, "pw-1"));
            Assert.True(agentProgram.g_tcpClient_login.Connected);
        }

        [Fact]
        public void Login_WrongPassword_IsRefused()
        {
            string id = signUp("right");
            confirmMail(id);

            Assert.Equal(-2, agentLogin(id, "wrong"));
        }

        [Fact]
        public void Upgrade_SendsTheNewerPackage()
        {
            string id = signUp("pw");
            string package = Path.Combine(m_fixture.m_root, "lorreBex-setup.exe");
            File.WriteAllBytes(package, new byte[] { 1, 2, 3, 4, 5 });
            m_fixture.m_host.m_config.m_values["upgradeVersion"] = "1.0.1";
            m_fixture.m_host.m_config.m_values["upgradeFile"] = package;
            try
            {
                agentProgram.g_appPropertyData = id;
                serverControllTool servers = new serverControllTool();
                noMessageBox(servers.edwSvrConnect);
                Assert.Equal("SUCCESS", noMessageBox(servers.frontSvrConnect));

                Assert.Equal("goUpgrade", noMessageBox(servers.upgradeSvrConnect));
                Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(agentProgram.g_lorreBexUpdateFilePath + "\\lorreBex-setup.exe"));
            }
            finally
            {
                m_fixture.m_host.m_config.m_values["upgradeVersion"] = string.Empty;
            }
        }

        [Fact]
        public void Servlet_IssuesCopyrightHashAndTransactionId()
        {
            string id = signUp("pw");
            string edwId = m_fixture.m_host.m_store.findAccount(id).EDW_ID;
            supportProgram.g_appPropertyData = id;
            supportProgram.g_configStruct.svrIpActive = "127.0.0.1";
            supportProgram.g_configStruct.servletPort = m_fixture.m_host.m_config.port("servletPort");
            supportProgram.g_configStruct.servletType = false;
            servletTool servlet = new servletTool();

            string copyrightHash = servlet.getCopyrightHashServlet(edwId, "a.txt", "filehash");
            Assert.Matches("^[0-9a-f]{64}$", copyrightHash);
            Assert.Equal(id, m_fixture.m_host.m_store.copyrights[copyrightHash]);
            string first = servlet.getTransactionIDServlet(edwId, "a.txt", "t02", "1", copyrightHash, "", id, "b@test.local", true);
            Assert.Matches("^[0-9a-f]{64}$", first);
            Assert.NotEqual(first, servlet.getTransactionIDServlet(edwId, "a.txt", "t02", "1", copyrightHash, "", id, "b@test.local", true));
            Assert.Equal(string.Empty, servlet.getCopyrightHashServlet("EDW-UNKNOWN", "a.txt", "filehash"));
        }

        [Fact]
        public void PersonalRecords_ListTheRegisteredAccounts()
        {
            string id = signUp("pw");
            List<tbSqlStruct> users, depts;

            Assert.Equal(1, new nodeObjTool().GetContactsFromNode("127.0.0.1:" + m_fixture.m_host.m_config.get("recordSvrPort"), out users, out depts));
            Assert.Contains(users, u => u.CU_MAIL == id && u.CU_DEPARTMENTCODE == "test.local");
            Assert.Contains(depts, d => d.CG_CODE == "test.local");
        }
    
        /// <summary>
        /// The agent's login answers: one frame per request its login sends.
        /// </summary>
        private static List<lrTransCallbackData> loginAnswers()
        {
            return Enumerable.Range(0, 7).Select(i => agentProgram.g_loginSSLStream.LrSslReadSync<lrTransCallbackData>()).ToList();
        }

        /// <summary>
        /// evleLor as quadaLio starts it for this user (its Main's settings).
        /// </summary>
        private static void startWorker(string user)
        {
            workerProgram.g_appPropertyData = user;
            workerProgram.g_recvTmpPath = user.Replace("@", "_");
            workerProgram.g_progMode = 0;
            workerProgram.g_lorreBexLogger = new worker::lorreBex.log.lorreBexLogger("stubs.Tests.worker");
            workerProgram.g_quadaLioControllTool = new worker::evleLor.tool.quadaLioControllTool();
        }

        /// <summary>
        /// The agent service (5250) from its own entry point, unless one already answers.
        /// </summary>
        private static void startAgentService()
        {
            try
            {
                new TcpClient("127.0.0.1", 5250).Close();
                return;
            }
            catch (SocketException)
            {
            }
            new Thread(() => Assembly.Load("raltaVik").EntryPoint.Invoke(null, new object[] { new string[0] })) { IsBackground = true }.Start();
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 5250).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void SendFile_SenderUploadsFileAndLedger_RecipientDownloadsAtLogin()
        {
            string sender = signUp("pw-a");
            confirmMail(sender);
            string recipient = signUp("pw-b");
            confirmMail(recipient);
            Assert.Equal(1, agentLogin(sender, "pw-a"));
            loginAnswers();

            // The file in the sender's secure disk: data and .raih header.
            string code = "CODE" + Guid.NewGuid().ToString("N").Substring(0, 8);
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("line of the report\n", 300)));
            string disk = Path.Combine(m_fixture.m_root, "drives", "R", sender.Replace("@", "_"));
            Directory.CreateDirectory(Path.Combine(disk, "p_Data", code + ".rai"));
            Directory.CreateDirectory(Path.Combine(disk, "p_Header"));
            File.WriteAllBytes(Path.Combine(disk, "p_Data", code + ".rai", "report.txt"), data);
            startWorker(sender);
            blockRaiStruct_str header = new blockRaiStruct_str { copyrightInfo = sender, copyrightHash = stubs::lorreBexStubs.stubStore.sha256(code), edwid = agentProgram.g_EDW_ID,
                dataSize = data.Length.ToString(), dataName = Convert.ToBase64String(Encoding.UTF8.GetBytes("report.txt")), dataNameCode = code,
                copyrightAuth = "{}", copyrightAuthSize = "2", blockHistory = "{\"transactions\":[]}", blockHistorySize = "19" };
            new worker::evleLor.tool.driveControlTool().MakeRaiHeader(ref header, Path.Combine(disk, "p_Header", code + ".raih"));

            // The sender's agent asks to send; the grant is what 001 queues as task 12 for evleLor.
            agentProgram.g_asyncSendClient = new asyncSendClient();
            agentProgram.g_asyncSendClient.Send(loServSignal.fileUpload, new List<lrUploadTransData> { new lrUploadTransData { recvUserName = recipient, fileNameCode = code, fileName = "report.txt", AgentsendVersion = "1" } });
            lrTransCallbackData grant = agentProgram.g_loginSSLStream.LrSslReadSync<lrTransCallbackData>();
            Assert.Equal("response", grant.type);
            workerRow upload = new workerRow { FI_FILENAME = "report.txt", FI_FILENAMECODE = code, NP_RCV_USER_ID = grant.RCP_AU_ID, NP_TOKEN = grant.tokenHexDataHash,
                NP_EDW_ID = agentProgram.g_EDW_ID, NP_WORKIP = grant.ip, NP_WORKPORT = long.Parse(grant.port) };
            Assert.Equal("asyncUplaodEnd", new worker::evleLor.forms.asyncFileUploadForm(upload).asyncFileUpload().cmd);

            // The sender's agent hands the send's transaction to 5250 and asks where the ledger goes (task 23).
            startAgentService();
            agentProgram.g_asyncCoreThreadProc = new asyncCoreThreadProc();
            JObject transaction = new JObject { { "copyrightinfo", sender }, { "copyrightHash", header.copyrightHash }, { "edwid", agentProgram.g_EDW_ID },
                { "dataSize", data.Length.ToString() }, { "dataname", header.dataName }, { "dataNameCode", code }, { "code", "t02" }, { "filename", header.dataName },
                { "fileNameCode", code }, { "from", sender }, { "to", recipient }, { "user", sender }, { "datetime", "2024-01-02 03:04:05" }, { "nanotime", "1234567" },
                { "message", Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"t02\":\"sent\"}")) } };
            agentProgram.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, new JObject { { "transactions", transaction } });
            lrTransCallbackData ledger = agentProgram.g_loginSSLStream.LrSslReadSync<lrTransCallbackData>();
            Assert.Equal("lastLedgerUpload", ledger.cmd);
            workerRow ledgerRow = new workerRow { FI_FILENAMECODE = code, NP_EDW_ID = agentProgram.g_EDW_ID, NP_WORKIP = ledger.ip, NP_WORKPORT = long.Parse(ledger.port) };
            Assert.NotEqual("error", new worker::evleLor.forms.asyncLastLedgerUploadForm(ledgerRow).ayncLastLedgerUpload().cmd);
            JObject kept = (JObject)JArray.Parse(File.ReadAllText(Directory.GetFiles(Path.Combine(m_fixture.m_host.m_config.dataDir, "ledger"))
                .Single(f => Path.GetFileNameWithoutExtension(f) == stubs::lorreBexStubs.stubStore.sha256(header.copyrightHash)))).Single();
            Assert.Equal("report.txt", (string)kept["DATA_NAME"]);
            Assert.Equal("{\"t02\":\"sent\"}", (string)kept["MESSAGE"]);
            Assert.Equal(recipient, (string)kept["TO"]);

            // The recipient logs in: its support server (5117) runs, the waiting file is granted among the login answers.
            Assert.Equal(1, support::quadaLio.Program.initialize(new[] { recipient, stubs::lorreBexStubs.stubStore.sha256(recipient), "EDW", "1.0.0" }));
            new Thread(() => new support::quadaLio.quadaLioServer().Start()) { IsBackground = true }.Start();
            Assert.Equal(1, agentLogin(recipient, "pw-b"));
            lrTransCallbackData waiting = loginAnswers().Single(f => f.cmd == "reFileDownload");
            Assert.Equal(sender, waiting.AU_ID);
            startWorker(recipient);
            workerRow download = new workerRow { FI_FILENAME = Encoding.UTF8.GetString(Convert.FromBase64String(waiting.FILENAME)), FI_FILENAMECODE = waiting.FILENAMECODE, NP_AU_ID = waiting.AU_ID,
                NP_TOKEN = waiting.tokenHexDataHash, NP_EDW_ID = agentProgram.g_EDW_ID, NP_WORKIP = waiting.ip, NP_WORKPORT = long.Parse(waiting.port) };
            Assert.Equal("asyncDownloadEnd", new worker::evleLor.forms.asyncFileDownloadForm(download).asyncFileDownload().cmd);

            string received = Path.Combine(m_fixture.m_root, "drives", "R", recipient.Replace("@", "_"), "p_Data", code + ".rai");
            Assert.Equal(data, File.ReadAllBytes(Assert.Single(Directory.GetFiles(received))));
            Assert.True(m_fixture.m_host.m_store.deliveries.Single(d => d.CODE == code).DOWNLOADED);
        }
    }
}
