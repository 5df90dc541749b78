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
    /// The main window's jobs, through its own dialogs and handlers, on the secure disk quadaLio
    /// (5117) serves after login.
    /// </summary>
    [Collection("agent")]
    public class mainWindowTests
    {
        private readonly agentFixture m_env;

        public mainWindowTests(agentFixture env)
        {
            m_env = env;
            m_env.ensureLoggedIn();
        }

        private static tbSqlStruct newFolder(string name)
        {
            agentFixture.drivingDialogs(() => new lorreBexNewFolderForm(1, 1, 0).ShowDialog(), dialog =>
            {
                agentFixture.control<TextBox>(dialog).Text = name;
                agentFixture.control<Button>(dialog, b => b.Text == "만들기").PerformClick();
                // A refused name leaves the dialog open: cancel it.
                if (dialog.Visible)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                }
            });
            return folders().FirstOrDefault(x => x.DI_DIRNAME == name);
        }

        [Fact]
        public void MainWindowShowsTheSecureDiskTree()
        {
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                TreeView tree = field<TreeView>(form, "ltv_dirViewer");
                Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Text == Program.g_vhdName);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void NewFolderIsMadeOnceUnderItsParent()
        {
            string name = "new-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            tbSqlStruct folder = newFolder(name);
            Assert.NotNull(folder);
            Assert.Equal(1, folder.DI_SUPER_IDX);
            Assert.Equal(1, folder.DI_LEVEL);
            // The same name again under the same folder is refused.
            newFolder(name);
            Assert.Single(folders(), x => x.DI_DIRNAME == name);
        }

        [Fact]
        public void RenameMenuRenamesTheSelectedFolder()
        {
            string name = "old-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            tbSqlStruct folder = newFolder(name);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                ListViewItem item = listed(form, 1, name);
                Assert.NotNull(item);
                item.Selected = true;
                agentFixture.drivingDialogs(() => invoke(form, "ChangeNameStripMenuItem_Click"), dialog =>
                {
                    agentFixture.control<TextBox>(dialog).Text = name + "-renamed";
                    agentFixture.control<Button>(dialog, b => b.Text == "확인").PerformClick();
                });
                Assert.Equal(name + "-renamed", folders().First(x => x.DI_IDX == folder.DI_IDX).DI_DIRNAME);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A folder deleted into the recycle bin (as dropping it there does) comes back to the
        /// folder it was deleted from with "복원".
        /// </summary>
        [Fact]
        public void RestoreMenuBringsADeletedFolderBack()
        {
            string name = "del-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            tbSqlStruct folder = newFolder(name);
            new sqlTool().sendQuery(new tbSqlStruct { queryType = "updateTB_DIRECTORY", DI_IDX = folder.DI_IDX, DI_SUPER_IDX = 3, DI_SUPER_IDX_ORG = 1, DI_ROOT_IDX = 3, DI_LEVEL = 2, searchOption = 1 });
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                ListViewItem item = listed(form, 3, name);
                Assert.NotNull(item);
                item.Selected = true;
                agentFixture.closingMessageBoxes(() => invoke(form, "복원ToolStripMenuItem_Click"));
                tbSqlStruct restored = folders().First(x => x.DI_IDX == folder.DI_IDX);
                Assert.Equal(1, restored.DI_SUPER_IDX);
                Assert.Equal(1, restored.DI_ROOT_IDX);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void ImportedFileIsListedAndFoundBySearch()
        {
            string file = Path.Combine(m_env.m_root, "import-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            File.WriteAllText(file, "secure disk test file");
            agentFixture.closingMessageBoxes(() => new lorreBex.action.lorrebexFileInputForm(new List<string> { file }, 1));
            string name = Path.GetFileName(file);
            Assert.Contains(new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }), x => x.FI_FILENAME_VIEW == name);

            lorreBexMainForm_new form = openMainWindow();
            try
            {
                field<TextBox>(form, "tb_searchBox").Text = name.Substring(0, 10);
                invoke(form, "btn_search_Click");
                agentFixture.pump(1500);
                Assert.Contains(field<ListView>(form, "lv_fileList").Items.Cast<ListViewItem>(), x => x.Text == name);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void AddressBookTakesAGroupAndAUserInIt()
        {
            string group = "team-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string mail = group + "@test.local";
            agentFixture.drivingDialogs(() => new lorrebexInputGroupForm().ShowDialog(), dialog =>
            {
                agentFixture.control<TextBox>(dialog).Text = group;
                agentFixture.control<Button>(dialog, b => b.Text == "추가").PerformClick();
            });
            agentFixture.drivingDialogs(() => new lorrebexInputUserForm().ShowDialog(), dialog =>
            {
                TextBox[] boxes = agentFixture.allControls(dialog).OfType<TextBox>().ToArray();
                boxes[0].Text = mail;
                boxes[1].Text = "Carol";
                ComboBox groups = agentFixture.control<ComboBox>(dialog);
                groups.SelectedItem = group;
                agentFixture.control<Button>(dialog, b => b.Text == "추가").PerformClick();
            });
            tbSqlStruct groupRow = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTGROUP" }).First(x => x.CG_NAME == group);
            tbSqlStruct user = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTUSER" }).First(x => x.CU_MAIL == mail);
            Assert.Equal(groupRow.CG_CODE, user.CU_DEPARTMENTCODE);
            Assert.Contains(new nodeObjTool().GetNodeObjCollection(NodeViewType.Contact, string.Empty), n => n.NODE_MAIL == mail && n.NODE_SUPERNODE == groupRow.CG_CODE);
            // Added as sent-to and received-from, though not a favourite: listed under both in the favourites tree.
            List<nodeObject> interact = new nodeObjTool().GetNodeObjCollection(NodeViewType.InteractContact, string.Empty);
            Assert.Contains(interact, n => n.NODE_MAIL == mail && n.NODE_SUPERNODE == ((int)NodeInteractType.ISend).ToString());
            Assert.Contains(interact, n => n.NODE_MAIL == mail && n.NODE_SUPERNODE == ((int)NodeInteractType.IReceive).ToString());
        }

        [Fact]
        public void ConnectionProgramIsRegisteredForTheUser()
        {
            agentFixture.drivingDialogs(() => new lorrebexConnectionProgramForm().ShowDialog(), dialog =>
            {
                TextBox[] boxes = agentFixture.allControls(dialog).OfType<TextBox>().ToArray();
                boxes[0].Text = "xyz";
                boxes[1].Text = "/usr/bin/xdg-open";
                agentFixture.control<Button>(dialog, b => b.Text == "등록").PerformClick();
            });
            Assert.Equal("/usr/bin/xdg-open", agentFixture.ipc(new ipcStruct { cmd = "getConnectProcValue", appPropertyData = Program.g_appPropertyData, registryKey = ".xyz" }));

            // Leaving the extension box shows its program, or an empty box for an extension without one.
            List<string> shown = new List<string>();
            agentFixture.drivingDialogs(() => new lorrebexConnectionProgramForm().ShowDialog(), dialog =>
            {
                TextBox[] boxes = agentFixture.allControls(dialog).OfType<TextBox>().ToArray();
                foreach (string extension in new[] { "xyz", "none" + Guid.NewGuid().ToString("N").Substring(0, 4) })
                {
                    boxes[0].Text = extension;
                    typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(boxes[0], new object[] { EventArgs.Empty });
                    shown.Add(boxes[1].Text);
                }
                dialog.Close();
            });
            Assert.Equal(new[] { "/usr/bin/xdg-open", "" }, shown);
        }
    }
}
