using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lorreBex.buttonAction;
using lorreBex.dataStruct;
using lorreBex.tool;
using Xunit;
using static lorreBex.Tests.agentFixture;

namespace lorreBex.Tests
{
    /// <summary>
    /// Export, settings and the copyright / approval lists of the main window. quadaLio (5117)
    /// runs for AUTO_USER, so a file imported while this process acts as AUTO_USER is that
    /// user's own file (TB_FILE and header name AUTO_USER as its holder); USER then stands for
    /// another account that holds no right on it.
    /// </summary>
    [Collection("agent")]
    public class mainWindowExportTests
    {
        private readonly agentFixture m_env;

        public mainWindowExportTests(agentFixture env)
        {
            m_env = env;
            m_env.ensureLoggedIn();
        }

        private static void click(lorreBexMainForm_new form, string button, Action<Form> _dialog)
        {
            Button target = field<Button>(form, button);
            Assert.True(target.Visible, button + " hidden in " + Program.g_lorreBexEdition);
            agentFixture.drivingDialogs(() => target.PerformClick(), _dialog);
        }

        /// <summary>
        /// Runs an action as AUTO_USER, an account other than the one quadaLio serves.
        /// </summary>
        private static void asOther(Action action)
        {
            Program.g_appPropertyData = agentFixture.AUTO_USER;
            try
            {
                action();
            }
            finally
            {
                Program.g_appPropertyData = agentFixture.USER;
            }
        }

        private string importOwnFile()
        {
            string file = Path.Combine(m_env.m_root, "export-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            File.WriteAllText(file, "exported text");
            agentFixture.closingMessageBoxes(() => new lorreBex.action.lorrebexFileInputForm(new List<string> { file }, 1));
            return Path.GetFileName(file);
        }

        private static void select(lorreBexMainForm_new form, string name)
        {
            form.NavigateFileBrowser(1);
            agentFixture.pump(1000);
            ListViewItem item = field<ListView>(form, "lv_fileList").Items.Cast<ListViewItem>().First(x => x.Text == name);
            item.Selected = true;
        }

        /// <summary>
        /// The folder dialog gets the target folder and "OK"; the wait box that follows closes itself.
        /// </summary>
        private static Action<Form> exportTo(string folder, List<string> opened)
        {
            return dialog =>
            {
                opened.Add(dialog.GetType().Name);
                FieldInfo owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                FolderBrowserDialog browser = owner == null ? null : owner.GetValue(dialog) as FolderBrowserDialog;
                if (browser == null)
                {
                    if (!(dialog is lorreBexLoading))
                    {
                        dialog.Close();
                    }
                    return;
                }
                browser.SelectedPath = folder;
                agentFixture.control<Button>(dialog, b => b.Text.Replace("&", "") == "OK").PerformClick();
            };
        }

        /// <summary>
        /// The holder exports a file: quadaLio writes it decrypted into the chosen folder, and the
        /// wait box closes then. Another account without an export right in the contract is
        /// refused and gets no folder dialog.
        /// </summary>
        [Fact]
        public void ExportWritesTheHoldersFileAndRefusesOthers()
        {
            string name = importOwnFile();
            string target = Path.Combine(m_env.m_root, "export-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(target);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                List<string> opened = new List<string>();
                List<string> refused = null;
                asOther(() =>
                {
                    select(form, name);
                    refused = agentFixture.drivingDialogs(() => field<Button>(form, "btn_fileCopyexport").PerformClick(), exportTo(target, opened));
                });
                Assert.Empty(opened);
                Assert.Contains(refused, t => t.Contains("반출 권한이 없습니다"));
                Assert.False(File.Exists(Path.Combine(target, name)));

                select(form, name);
                DateTime started = DateTime.Now;
                agentFixture.drivingDialogs(() => field<Button>(form, "btn_fileCopyexport").PerformClick(), exportTo(target, opened));
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(20), "wait box");
                Assert.Equal("exported text", File.ReadAllText(Path.Combine(target, name)));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Settings (btn_setting): auto-login is saved through the agent service, and a password
        /// change with a wrong current password is refused by the login server, whose answer the
        /// agent shows; the account keeps its password.
        /// </summary>
        [Fact]
        public void SettingsSaveAutoLoginAndSendThePasswordChange()
        {
            string savedHash = m_env.m_stubs.m_store.accounts[agentFixture.USER].PW_HASH;
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                List<string> texts = agentFixture.drivingDialogs(() => field<Button>(form, "btn_setting").PerformClick(), dialog =>
                {
                    CheckBox autoLogin = agentFixture.control<CheckBox>(dialog);
                    autoLogin.Checked = !autoLogin.Checked;
                    autoLogin.Checked = true;
                    TextBox[] boxes = agentFixture.allControls(dialog).OfType<TextBox>().ToArray();
                    boxes[0].Text = "wrong-" + agentFixture.PASSWORD;
                    boxes[1].Text = boxes[2].Text = "new-pw2";
                    agentFixture.control<Button>(dialog, b => b.Text == "변경").PerformClick();
                    agentFixture.pump(3000);
                    dialog.Close();
                });
                Assert.Equal(agentFixture.USER, lorreBexLoginForm.savedAutoLoginID());
                Assert.Contains(texts, t => t.Contains("입력한 패스워드가 올바르지 않습니다"));
                Assert.Equal(savedHash, m_env.m_stubs.m_store.accounts[agentFixture.USER].PW_HASH);
            }
            finally
            {
                lorreBexLoginForm.saveAutoLoginID(agentFixture.AUTO_USER);
                form.Dispose();
            }
        }

        /// <summary>
        /// "저작권 요청" asks the holder of another account's file (AUTO_USER asks USER) for export;
        /// "저작권 운영 현황" lists the request as waiting.
        /// </summary>
        [Fact]
        public void CopyrightRequestIsListedAsWaiting()
        {
            string name = importOwnFile();
            string reason = "reason-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                List<string> row = null;
                asOther(() =>
                {
                    click(form, "btn_copyRightRequest", dialog =>
                {
                        ComboBox[] boxes = agentFixture.allControls(dialog).OfType<ComboBox>().ToArray();
                        boxes[0].SelectedIndex = boxes[0].Items.Cast<string>().ToList().FindIndex(x => x.StartsWith(name));
                        boxes[1].SelectedItem = "반출";
                        agentFixture.control<TextBox>(dialog).Text = reason;
                        agentFixture.control<Button>(dialog, b => b.Text == "요청").PerformClick();
                    });
                    click(form, "btn_currentCopyRightOperation", dialog =>
                    {
                        ListViewItem item = agentFixture.control<ListView>(dialog).Items.Cast<ListViewItem>().FirstOrDefault(x => x.SubItems[4].Text == reason);
                        row = item == null ? null : item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToList();
                        dialog.Close();
                    });
                });
                Assert.NotNull(row);
                Assert.Equal(agentFixture.USER, row[1]);
                Assert.Equal("대기", row[3]);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The EE edition (lorreBexEdition the main window reads) shows the approval buttons in
        /// place of the copyright ones; "결재 요청" lists the user's requests.
        /// </summary>
        [Fact]
        public void EnterpriseEditionListsApprovalRequests()
        {
            string name = importOwnFile();
            tbSqlStruct file = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == name);
            string reason = "approve-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            new sqlTool().sendQuery(new tbSqlStruct { queryType = "insertTB_REQUEST_LIST", RQL_FI_IDX = file.FI_IDX, RQL_REQ_ID = reason, RQL_CLASSIFICATION = 2, RQL_APPROVER = agentFixture.AUTO_USER, RQL_DRAFTER = agentFixture.USER, RQL_ORDER = 1, RQL_REASON = reason, searchOption = 1 });
            string edition = Program.g_lorreBexEdition;
            Program.g_lorreBexEdition = "EE";
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                Assert.False(field<Button>(form, "btn_copyRightRequest").Visible);
                Assert.True(field<Button>(form, "btn_approvalWait").Visible);
                string state = null;
                click(form, "btn_approvalRequest", dialog =>
                {
                    ListViewItem item = agentFixture.control<ListView>(dialog).Items.Cast<ListViewItem>().FirstOrDefault(x => x.SubItems[4].Text == reason);
                    state = item == null ? null : item.SubItems[3].Text;
                    dialog.Close();
                });
                Assert.Equal("대기", state);
            }
            finally
            {
                Program.g_lorreBexEdition = edition;
                form.Dispose();
            }
        }
    }
}
