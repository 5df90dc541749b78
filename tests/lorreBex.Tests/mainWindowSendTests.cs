extern alias stubs;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lorreBex.buttonAction;
using lorreBex.dataStruct;
using lorreBex.tool;
using Xunit;
using static lorreBex.Tests.agentFixture;

namespace lorreBex.Tests
{
    /// <summary>
    /// Sending a file to a contact, recalling and deleting it, and its distribution trace, through
    /// the main window's dialogs and tabs, with the login / file server stand-ins carrying the file.
    /// </summary>
    [Collection("agent")]
    [TestCaseOrderer("lorreBex.Tests.byNameOrderer", "lorreBex.Tests")]
    public class mainWindowSendTests
    {
        private readonly agentFixture m_env;

        public mainWindowSendTests(agentFixture env)
        {
            m_env = env;
            m_env.ensureLoggedIn();
        }

        private bool stored(Func<stubs::lorreBexStubs.stubStore, bool> _test)
        {
            lock (m_env.m_stubs.m_store)
            {
                return _test(m_env.m_stubs.m_store);
            }
        }

        private static bool waitFor(Func<bool> done, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; )
            {
                if (done())
                {
                    return true;
                }
                agentFixture.pump(250);
            }
            return done();
        }

        /// <summary>
        /// An imported file, sent from the send dialog (btn_leftMenuSend) to the contact AUTO_USER.
        /// Returns its name code.
        /// </summary>
        private string sendImportedFile(lorreBexMainForm_new form, string name)
        {
            string file = Path.Combine(m_env.m_root, name);
            File.WriteAllText(file, "sent file " + name);
            agentFixture.closingMessageBoxes(() => new lorreBex.action.lorrebexFileInputForm(new List<string> { file }, 1));
            tbSqlStruct row = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == name);
            if (!new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTUSER" }).Any(x => x.CU_MAIL == agentFixture.AUTO_USER))
            {
                agentFixture.drivingDialogs(() => new lorrebexInputUserForm().ShowDialog(), dialog =>
                {
                    TextBox[] boxes = agentFixture.allControls(dialog).OfType<TextBox>().ToArray();
                    boxes[0].Text = agentFixture.AUTO_USER;
                    boxes[1].Text = "Alice";
                    agentFixture.control<Button>(dialog, b => b.Text == "추가").PerformClick();
                });
            }
            agentFixture.drivingDialogs(() => invoke(form, "btn_leftMenuSend_Click"), dialog =>
            {
                CheckedListBox[] lists = agentFixture.allControls(dialog).OfType<CheckedListBox>().ToArray();
                lists[0].SetItemChecked(lists[0].Items.IndexOf(name), true);
                lists[1].SetItemChecked(lists[1].Items.Cast<string>().ToList().FindIndex(x => x.Contains(agentFixture.AUTO_USER)), true);
                agentFixture.control<Button>(dialog, b => b.Text == "전송").PerformClick();
            });
            return row.FI_FILENAMECODE;
        }

        private static string s_name;
        private static string s_code;

        /// <summary>
        /// Whether the ledger server's chain of the file holds a record of that code.
        /// </summary>
        private bool ledgerHas(string code, string actionCode)
        {
            string dir = Path.Combine(m_env.m_stubs.m_config.dataDir, "ledger");
            return Directory.Exists(dir) && Directory.GetFiles(dir).Select(File.ReadAllText).Any(t => t.Contains(code) && t.Contains("\"" + actionCode + "\""));
        }

        private static void selectTab(lorreBexMainForm_new form, int tab)
        {
            // Away and back, so that the tab's view is read again.
            field<TabControl>(form, "tc_dirViewer").SelectedIndex = 0;
            field<TabControl>(form, "tc_dirViewer").SelectedIndex = tab;
            agentFixture.pump(1500);
        }

        private static void selectFile(lorreBexMainForm_new form, string name)
        {
            form.NavigateFileBrowser(1);
            agentFixture.pump(1000);
            field<ListView>(form, "lv_fileList").Items.Cast<ListViewItem>().First(x => x.Text == name).Selected = true;
        }

        /// <summary>
        /// USER sends a file from the send dialog to AUTO_USER on this machine as USER's (its
        /// quadaLio, service login): the upload task runs and the sent-files tab lists the
        /// recipient with the file.
        /// </summary>
        [Fact]
        public void A_SendDialogUploadsTheFileForTheContact()
        {
            s_name = "send-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt";
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                s_code = sendImportedFile(form, s_name);
                Assert.True(waitFor(() => stored(x => x.deliveries.Any(d => d.CODE == s_code && d.TRANSFER == "send" && d.SENDER == agentFixture.USER)), 90), "uploaded");
                TreeNode recipient = null;
                Assert.True(waitFor(() =>
                {
                    selectTab(form, 2);
                    recipient = field<TreeView>(form, "ltv_sendFile").Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.Contains("Alice") || n.Text.Contains(agentFixture.AUTO_USER));
                    return recipient != null;
                }, 30), "sent tab: " + string.Join(",", field<TreeView>(form, "ltv_sendFile").Nodes.Cast<TreeNode>().Select(n => n.Text)));
                form.NavigateSendFileBrowser(recipient);
                agentFixture.pump(1000);
                Assert.Contains(field<ListView>(form, "lv_sendFile").Items.Cast<ListViewItem>(), x => x.Text == s_name);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The distribution tab lists the sent file; refresh with the file selected downloads its ledger,
        /// and its trace shows the sender with the recipient below.
        /// </summary>
        [Fact]
        public void B_DistributionTabTracesTheSentFile()
        {
            Assert.NotNull(s_code);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                TreeNode sender = null;
                Assert.True(waitFor(() =>
                {
                    selectFile(form, s_name);
                    agentFixture.closingMessageBoxes(() => invoke(form, "btn_refresh_Click"));
                    selectTab(form, 4);
                    TreeNode file = field<TreeView>(form, "ltv_CRTRACE").Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == s_name);
                    if (file == null)
                    {
                        return false;
                    }
                    form.NavigateCTRACEBrowser(file);
                    sender = field<TreeView>(form, "ltv_Trace").Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == agentFixture.USER);
                    return sender != null && sender.Nodes.Count > 0;
                }, 60), "trace");
                Assert.Equal(agentFixture.AUTO_USER, sender.Nodes[0].Text);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Once the recipient holds the file (C): the sent-file panel's recall asks the recipient's copy back (the server keeps the request
        /// for the recipient); its delete records "u11" for the recipient in the file's block history.
        /// </summary>
        [Fact]
        public void D_RecallAndDeleteOfTheSentFile()
        {
            Assert.NotNull(s_code);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                selectFile(form, s_name);
                agentFixture.drivingDialogs(() => invoke(form, "btn_returnFile_Click"), dialog =>
                    agentFixture.control<Button>(dialog, b => b.Text == "회수").PerformClick());
                // The server keeps the request for the recipient, or has granted the recipient's agent (which
                // answers at once) the upload back to the sender.
                Assert.True(waitFor(() => stored(x => x.deliveries.Any(d => d.CODE == s_code && d.TRANSFER == "recallRequest" && d.RECIPIENT == agentFixture.AUTO_USER))
                    || stored(x => x.tokens.Values.Any(t => t.CODE == s_code && t.TRANSFER == "recall" && t.PEER == agentFixture.USER))
                    || stored(x => x.deliveries.Any(d => d.CODE == s_code && d.TRANSFER == "recall")), 10), "recall");

                selectFile(form, s_name);
                agentFixture.drivingDialogs(() => invoke(form, "btn_delDistFile_Click"), dialog =>
                    agentFixture.control<Button>(dialog, b => b.Text == "삭제").PerformClick());
                Assert.Contains("u11", Program.g_quadaLioControllTool.getBlockHistory_noParse(s_code));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// AUTO_USER logs in on the machine (the agent process): its agent runs the download task for
        /// the waiting file, and the received-files tab lists it under its sender.
        /// </summary>
        [Fact]
        public void C_RecipientsReceivedTabListsTheFile()
        {
            Assert.NotNull(s_code);
            try
            {
                m_env.useMachine(agentFixture.AUTO_USER, true);
                Assert.True(waitFor(() => stored(x => x.deliveries.Any(d => d.CODE == s_code && d.TRANSFER == "send" && d.DOWNLOADED)), 90), "downloaded");
                lorreBexMainForm_new form = openMainWindow();
                try
                {
                    TreeNode sender = null;
                    Assert.True(waitFor(() =>
                    {
                        selectTab(form, 3);
                        sender = field<TreeView>(form, "ltv_receiveFile").Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.Contains(agentFixture.USER) || n.Text.Contains("bob"));
                        return sender != null;
                    }, 30), "received tab");
                    field<TreeView>(form, "ltv_receiveFile").SelectedNode = sender;
                    agentFixture.pump(1500);
                    ListViewItem item = field<ListView>(form, "lv_receiveFile").Items.Cast<ListViewItem>().FirstOrDefault(x => x.Text == s_name);
                    Assert.NotNull(item);
                    Assert.Equal("receiveFile", item.Tag);
                    // Straight from the received tab to the PC folder and sent tabs, the received list is hidden.
                    TabControl tabs = field<TabControl>(form, "tc_dirViewer");
                    foreach (int other in new[] { 1, 2 })
                    {
                        tabs.SelectedIndex = 3;
                        tabs.SelectedIndex = other;
                        Assert.False(field<ListView>(form, "lv_receiveFile").Visible, "received list on tab " + other);
                    }
                }
                finally
                {
                    form.Dispose();
                }
            }
            finally
            {
                // The service's logged-in user back to this process's account, as the other tests find it.
                agentFixture.ipc(new ipcStruct { cmd = "agent login", appPropertyData = agentFixture.USER });
            }
        }

        /// <summary>
        /// A file USER sends AUTO_USER (recorded as sent), then received by her agent on her machine.
        /// The window stays (hidden at the end, never disposed): the reports that come in later
        /// refresh the last window made (Program.g_updateMainView), and a disposed one ends the process.
        /// </summary>
        private string heldByAlice(lorreBexMainForm_new form, string name)
        {
            string code = sendImportedFile(form, name);
            Assert.True(waitFor(() => lorreBexFileReturnForm.recipientsOf(code).Count > 0, 90), "sent");
            // The send's record is uploaded before the machine changes hands (its worker would end with quadaLio).
            Assert.True(waitFor(() => ledgerHas(code, "t02"), 60), "send recorded");
            m_env.useMachine(agentFixture.AUTO_USER, true);
            Assert.True(waitFor(() => stored(x => x.deliveries.Any(d => d.CODE == code && d.TRANSFER == "send" && d.DOWNLOADED)), 90), "downloaded");
            return code;
        }

        /// <summary>
        /// AUTO_USER, holding a file USER sent her, asks him for a right on it (저작권 요청, run as her on
        /// her machine): after his refresh his approval-waiting list (결재 대기) shows it with her as
        /// requester, and his 승인 reaches her request list, after her refresh, as approved.
        /// </summary>
        [Fact]
        public void E_CopyrightRequestReachesTheHolderAndTheApprovalComesBack()
        {
            string name = "held-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt";
            lorreBexMainForm_new form = openMainWindow();
            string code = heldByAlice(form, name);
            try
            {
                Program.g_appPropertyData = agentFixture.AUTO_USER;
                agentFixture.drivingDialogs(() => new lorrebexPermissionRequestForm().ShowDialog(), dialog =>
                {
                    ComboBox file = agentFixture.allControls(dialog).OfType<ComboBox>().First();
                    file.SelectedIndex = file.Items.Cast<string>().ToList().FindIndex(x => x.StartsWith(name));
                    agentFixture.control<TextBox>(dialog).Text = name;
                    agentFixture.control<Button>(dialog, b => b.Text == "요청").PerformClick();
                });
                Assert.True(waitFor(() => ledgerHas(code, "u34"), 60), "request uploaded");

                Program.g_appPropertyData = agentFixture.USER;
                m_env.useMachine(agentFixture.USER, false);
                string requester = null;
                Assert.True(waitFor(() =>
                {
                    agentFixture.closingMessageBoxes(() => invoke(form, "btn_refresh_Click"));
                    agentFixture.drivingDialogs(() => invoke(form, "btn_approvalWait_Click"), dialog =>
                    {
                        ListViewItem item = agentFixture.control<ListView>(dialog).Items.Cast<ListViewItem>().FirstOrDefault(x => x.SubItems[3].Text == "대기" && x.SubItems[4].Text == name);
                        if (item != null)
                        {
                            requester = item.SubItems[1].Text;
                            item.Selected = true;
                            agentFixture.control<Button>(dialog, b => b.Text == "승인").PerformClick();
                        }
                        agentFixture.control<Button>(dialog, b => b.Text == "닫기").PerformClick();
                    });
                    return requester != null;
                }, 90), "approval waiting");
                Assert.Equal(agentFixture.AUTO_USER, requester);
                Assert.True(waitFor(() => ledgerHas(code, "u35"), 60), "approval uploaded");

                m_env.useMachine(agentFixture.AUTO_USER, false);
                Program.g_appPropertyData = agentFixture.AUTO_USER;
                Assert.True(waitFor(() =>
                {
                    agentFixture.closingMessageBoxes(() => invoke(form, "btn_refresh_Click"));
                    return new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_REQUEST_LISTJoinTB_FILE" }).Any(x => x.returnVal == 1 && x.RQL_REASON == name && x.RQL_STATE == 1);
                }, 90), "approved");
            }
            finally
            {
                form.Hide();
                Program.g_appPropertyData = agentFixture.USER;
                agentFixture.ipc(new ipcStruct { cmd = "agent login", appPropertyData = agentFixture.USER });
            }
        }

        /// <summary>
        /// USER deletes the copy he sent AUTO_USER while she is logged out: his own file stays, and
        /// hers is gone after her next login.
        /// </summary>
        [Fact]
        public void F_DeletingTheSentCopyDeletesOnlyTheHolders()
        {
            string name = "gone-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt";
            lorreBexMainForm_new form = openMainWindow();
            string code = heldByAlice(form, name);
            m_env.logOutAgent();
            m_env.useMachine(agentFixture.USER, false);
            try
            {
                // The secure disk is given back to USER's quadaLio after the switch.
                Assert.True(waitFor(() => listed(form, 1, name) != null, 60), "sender's file");
                selectFile(form, name);
                agentFixture.drivingDialogs(() => invoke(form, "btn_delDistFile_Click"), dialog =>
                    agentFixture.control<Button>(dialog, b => b.Text == "삭제").PerformClick());
                Assert.True(waitFor(() => ledgerHas(code, "u11"), 60), "deletion uploaded");
                agentFixture.pump(5000);
                Assert.NotNull(listed(form, 1, name));
                m_env.useMachine(agentFixture.AUTO_USER, true);
                Assert.True(waitFor(() => !new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).Any(x => x.FI_FILENAMECODE == code), 90), "holder's copy");
            }
            finally
            {
                form.Hide();
                agentFixture.ipc(new ipcStruct { cmd = "agent login", appPropertyData = agentFixture.USER });
            }
        }
    }
}
