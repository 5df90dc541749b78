extern alias stubs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;
using Xunit;

namespace lorreBex.Tests
{
    [CollectionDefinition("agent")]
    public class agentCollection : ICollectionFixture<agentFixture>
    {
    }

    /// <summary>
    /// The login window's jobs against the agent service and the server stand-ins.
    /// </summary>
    [Collection("agent")]
    [TestCaseOrderer("lorreBex.Tests.byNameOrderer", "lorreBex.Tests")]
    public class loginTests
    {
        private readonly agentFixture m_env;

        public loginTests(agentFixture env)
        {
            m_env = env;
        }

        /// <summary>
        /// The agent started as the user starts it logs the saved account in by itself, starts
        /// quadaLio and opens the main window (its 4885 listener), and the login server holds the
        /// account's session.
        /// </summary>
        [Fact]
        public void A_AgentAutoLogsInSavedAccount()
        {
            m_env.startAgent();
            Assert.True(agentFixture.answers(4885), "main window (4885) not up");
            Assert.True(m_env.m_stubs.m_login.push(agentFixture.AUTO_USER, new stubs::lorreBex.dataStruct.lrTransCallbackData { cmd = "healthCheck", type = "response" }));
        }

        /// <summary>
        /// A registered account logs in with its password: the service knows the user and the
        /// push channel to the login server stays open.
        /// </summary>
        [Fact]
        public void B_RegisteredAccountLogsIn()
        {
            // lorreBexProcManager starts quadaLio only when none runs (the one test A started, alive while its agent runs).
            Assert.True(agentFixture.answers(4885), "no agent running (test A)");
            Assert.NotEmpty(System.Diagnostics.Process.GetProcessesByName("quadaLio"));
            bool result = false;
            List<string> messages = agentFixture.closingMessageBoxes(() => result = new lorreBexLoginForm().login(agentFixture.USER, agentFixture.PASSWORD));
            Assert.True(result, string.Join(" / ", messages));
            Assert.Equal(agentFixture.USER, Program.g_appPropertyData);
            Assert.Equal(agentFixture.EDW, Program.g_EDW_ID);
            Assert.Equal(32, Program.g_passwordHash.Length);
            Assert.True(m_env.m_stubs.m_login.push(agentFixture.USER, new stubs::lorreBex.dataStruct.lrTransCallbackData { cmd = "healthCheck", type = "response" }));
        }

        [Fact]
        public void C_WrongPasswordGetsTheCodesMessage()
        {
            bool result = true;
            List<string> messages = agentFixture.closingMessageBoxes(() => result = new lorreBexLoginForm().login(agentFixture.USER, "wrong-pw"));
            Assert.False(result);
            Assert.Contains(messages, m => m.Contains("로그인 실패. 입력 정보를 확인해주세요."));
        }

        /// <summary>
        /// An ID no one registered is refused at the front server, with the message the code
        /// gives there.
        /// </summary>
        [Fact]
        public void D_UnknownIdGetsTheCodesMessage()
        {
            bool result = true;
            List<string> messages = agentFixture.closingMessageBoxes(() => result = new lorreBexLoginForm().login("nobody@test.local", "x"));
            Assert.False(result);
            Assert.Contains(messages, m => m.Contains("입력하신 정보가 맞지 않습니다"));
        }

        /// <summary>
        /// Ended and started again, the agent logs the saved account in by itself once more, with the
        /// key the login server was given at the auto-login before, and gives it a new one.
        /// </summary>
        [Fact]
        public void E_AgentAutoLogsInAgainAfterARestart()
        {
            m_env.startAgent();
            string key = m_env.m_stubs.m_store.accounts[agentFixture.AUTO_USER].AUTOLOGIN_HASH;
            Assert.NotEmpty(key);
            m_env.useMachine(agentFixture.AUTO_USER, true);
            Assert.True(agentFixture.answers(4885), "main window (4885) not up after the restart");
            Assert.NotEqual(key, m_env.m_stubs.m_store.accounts[agentFixture.AUTO_USER].AUTOLOGIN_HASH);
        }

        /// <summary>
        /// The login makes the device's keys with the login's password hash (the test's device had
        /// none): a file opened through its shortcut (dalnoRex) then accepts that password only.
        /// </summary>
        [Fact]
        public void F_LoginMakesTheKeysOfItsPassword()
        {
            m_env.useMachine(agentFixture.AUTO_USER, true);
            Func<string, byte[]> hash = text => System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            Assert.Equal("OK", Program.g_quadaLioControllTool.checkMasterKey());
            Assert.Equal("OK", Program.g_quadaLioControllTool.userPWHashComparison(hash(agentFixture.AUTO_PASSWORD)));
            Assert.Equal("FAIL", Program.g_quadaLioControllTool.userPWHashComparison(hash("wrong-" + agentFixture.AUTO_PASSWORD)));
        }

        /// <summary>
        /// The wallet dialog's new wallet is registered under the whole name it made (a .vhd, which
        /// an install after a removal offers again). The fixture's wallet is mounted again after it.
        /// </summary>
        [Fact]
        public void G_NewWalletIsRegisteredUnderItsWholeName()
        {
            ipcStruct query = new ipcStruct { cmd = "registry query", appPropertyData = "raltaVik", registryKey = "vhd" };
            string before = agentFixture.ipc(query);
            string made = null;
            try
            {
                DialogResult result = DialogResult.None;
                agentFixture.drivingDialogs(() => result = new lorreBex.vhd.lorreBexVhdCreateForm().ShowDialog(),
                    dialog => agentFixture.control<Button>(dialog, b => b.Text == "생성").PerformClick());
                Assert.Equal(DialogResult.OK, result);
                made = agentFixture.ipc(query);
                Assert.NotEqual(before, made);
                Assert.Matches(@"^C:\\LorreBexDisk\d{12}\.vhd$", made);
            }
            finally
            {
                agentFixture.ipc(new ipcStruct { cmd = "vhd mount", vhdPath = "C:\\", vhdName = before.Substring(3) });
                if (made != null && made != before)
                {
                    System.IO.Directory.Delete(quadaLio.tool.pathTool.MapPath(made), true);
                }
            }
        }
    }

    public class byNameOrderer : Xunit.Sdk.ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : Xunit.Abstractions.ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name);
        }
    }
}
