using System;
using System.Collections.Generic;
using System.Drawing;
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
    /// Opening a secure-disk file, the My PC tab, moving by drag and drop and importing a folder,
    /// through the main window's own handlers.
    /// </summary>
    [Collection("agent")]
    public class mainWindowRunTests
    {
        private readonly agentFixture m_env;

        public mainWindowRunTests(agentFixture env)
        {
            m_env = env;
            m_env.ensureLoggedIn();
        }

        private string importFile(string name, string text)
        {
            string file = Path.Combine(m_env.m_root, name);
            File.WriteAllText(file, text);
            agentFixture.closingMessageBoxes(() => new lorreBex.action.lorrebexFileInputForm(new List<string> { file }, 1));
            return name;
        }

        private static string opened()
        {
            string log = Path.Combine(Environment.GetEnvironmentVariable("LORREBEX_ROOT"), "opened.log");
            return File.Exists(log) ? File.ReadAllText(log) : string.Empty;
        }

        /// <summary>
        /// Double-clicking an imported Word file (its program registered as WINWORD.EXE, a
        /// single-process app, no copy running) launches it through quadaLio, which records its
        /// use ("u01") in the file's block history.
        /// </summary>
        [Fact]
        public void OpeningAFileRecordsItsUse()
        {
            string name = importFile(unique("open") + ".docx", "word file");
            agentFixture.drivingDialogs(() => new lorrebexConnectionProgramForm().ShowDialog(), dialog =>
            {
                TextBox[] boxes = agentFixture.allControls(dialog).OfType<TextBox>().ToArray();
                boxes[0].Text = "docx";
                boxes[1].Text = "/opt/office/WINWORD.EXE";
                agentFixture.control<Button>(dialog, b => b.Text == "등록").PerformClick();
            });
            string code = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == name).FI_FILENAMECODE;
            Assert.DoesNotContain("u01", Program.g_quadaLioControllTool.getBlockHistory_noParse(code));

            lorreBexMainForm_new form = openMainWindow();
            try
            {
                ListViewItem item = listed(form, 1, name);
                Assert.NotNull(item);
                item.Selected = true;
                agentFixture.closingMessageBoxes(() => invoke(form, "lv_fileList_DoubleClick"));
                Assert.Contains("u01", Program.g_quadaLioControllTool.getBlockHistory_noParse(code));
                Assert.False(field<bool>(form, "isHandlingDoubleClick"));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A history past 64 KB (about 35 records) reads back whole through the agent's client.
        /// </summary>
        [Fact]
        public void ALongHistoryReadsBackWhole()
        {
            string name = importFile(unique("history") + ".txt", "history");
            string code = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == name).FI_FILENAMECODE;
            int before = Program.g_quadaLioControllTool.getBlockHistory(code).Count;
            Newtonsoft.Json.Linq.JObject last;
            for (int i = 0; i < 40; i++)
            {
                Program.g_quadaLioControllTool.updateBlockHistory(new transBlockStruct { td_filenamecode = code, to_code = "u01", to_from = USER, to_to = USER }, out last);
            }
            Assert.True(Program.g_quadaLioControllTool.getBlockHistory_noParse(code).Length > 65536);
            Assert.Equal(before + 40, Program.g_quadaLioControllTool.getBlockHistory(code).Count);
        }

        /// <summary>
        /// The My PC tab lists this machine's folders from "/" down; a folder double-click lists
        /// it, a file double-click hands it to the desktop's opener.
        /// </summary>
        [Fact]
        public void MyPCBrowsesFoldersAndOpensAFile()
        {
            string dir = Path.Combine(m_env.m_root, unique("mypc"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "note.txt"), "local file");

            lorreBexMainForm_new form = openMainWindow();
            try
            {
                field<TabControl>(form, "tc_dirViewer").SelectedIndex = 1;
                agentFixture.pump(500);
                TreeView tree = field<TreeView>(form, "ltv_myPCDirectory");
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "/");
                foreach (string part in dir.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
                }
                tree.SelectedNode = node;
                agentFixture.pump(300);
                Assert.Equal(dir, field<Label>(form, "label1").Text);

                ListView list = field<ListView>(form, "lv_myPCdirectory");
                list.Items.Cast<ListViewItem>().First(x => x.Text == "sub").Selected = true;
                invoke(form, "lv_myPCdirectory_DoubleClick");
                Assert.Equal(Path.Combine(dir, "sub"), field<Label>(form, "label1").Text);

                list.Items.Cast<ListViewItem>().First(x => x.Text == "note.txt").Selected = true;
                invoke(form, "lv_myPCdirectory_DoubleClick");
                for (int i = 0; i < 50 && !opened().Contains(Path.Combine(dir, "sub", "note.txt")); i++)
                {
                    agentFixture.pump(100);
                }
                Assert.Contains(Path.Combine(dir, "sub", "note.txt"), opened());
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A folder dragged onto another in the tree goes under it (one level down); a file
        /// dragged onto that folder in the file list goes into it.
        /// </summary>
        [Fact]
        public void DragAndDropMovesAFolderAndAFile()
        {
            string source = unique("src");
            string target = unique("dst");
            foreach (string name in new[] { source, target })
            {
                new sqlTool().sendQuery(new tbSqlStruct { queryType = "insertTB_DIRECTORY", DI_DIRNAME = name, DI_SUPER_IDX = 1, DI_ROOT_IDX = 1, DI_LEVEL = 1, searchOption = 1 });
            }
            string file = importFile(unique("move") + ".txt", "moved file");
            tbSqlStruct targetRow = folders().First(x => x.DI_DIRNAME == target);

            lorreBexMainForm_new form = openMainWindow();
            try
            {
                TreeView tree = field<TreeView>(form, "ltv_dirViewer");
                tree.ExpandAll();
                agentFixture.pump(300);
                List<TreeNode> nodes = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToList();
                TreeNode sourceNode = nodes.First(n => n.Text == source);
                TreeNode targetNode = nodes.First(n => n.Text == target);
                typeof(lorreBexMainForm_new).GetField("g_selectedDragNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, sourceNode);
                agentFixture.closingMessageBoxes(() => invoke(form, "ltv_dirViewer_DragDrop", tree, dropAt(tree, targetNode.Bounds, source)));
                tbSqlStruct moved = folders().First(x => x.DI_DIRNAME == source);
                Assert.Equal(targetRow.DI_IDX, moved.DI_SUPER_IDX);
                Assert.Equal(2, moved.DI_LEVEL);

                ListView list = field<ListView>(form, "lv_fileList");
                ListViewItem fileItem = listed(form, 1, file);
                ListViewItem folderItem = list.Items.Cast<ListViewItem>().First(x => x.Text == target);
                typeof(lorreBexMainForm_new).GetField("m_selectedDragItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, fileItem);
                agentFixture.closingMessageBoxes(() => invoke(form, "lv_fileList_DragDrop", list, dropAt(list, folderItem.Bounds, file)));
                Assert.Equal(targetRow.DI_IDX, new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == file).FI_DI_IDX);

                // A file dragged from the list onto a folder in the tree goes into it, asking nothing: only a file
                // from the recycle bin is restored.
                string second = importFile(unique("tree") + ".txt", "moved onto the tree");
                typeof(lorreBexMainForm_new).GetField("m_selectedDragItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, listed(form, 1, second));
                tree.ExpandAll();
                targetNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == target);
                Assert.Empty(agentFixture.closingMessageBoxes(() => invoke(form, "ltv_dirViewer_DragDrop", tree, dropAt(tree, targetNode.Bounds, second))));
                Assert.Equal(targetRow.DI_IDX, new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == second).FI_DI_IDX);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// "폴더 복사" with the secure-disk root selected imports the picked folder with its
        /// subfolder and files under the root; the wait box closes when the import is done.
        /// </summary>
        [Fact]
        public void FolderImportBringsInSubfoldersAndFiles()
        {
            string name = unique("imp");
            string dir = Path.Combine(m_env.m_root, name);
            Directory.CreateDirectory(Path.Combine(dir, "inner"));
            File.WriteAllText(Path.Combine(dir, "top.txt"), "top");
            File.WriteAllText(Path.Combine(dir, "inner", "deep.txt"), "deep");

            lorreBexMainForm_new form = openMainWindow();
            try
            {
                field<Label>(form, "lb_filePath").Text = "보안디스크\\";
                DateTime started = DateTime.Now;
                agentFixture.drivingDialogs(() => invoke(form, "btn_folderCopyInput_Click"), dialog =>
                {
                    // The folder picker (Mono's FolderBrowserDialog form): choose the folder, OK.
                    FieldInfo owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (owner != null && owner.GetValue(dialog) is FolderBrowserDialog picker)
                    {
                        typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(picker, dir);
                        dialog.DialogResult = DialogResult.OK;
                    }
                });
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(20), "wait box");
                tbSqlStruct top = folders().FirstOrDefault(x => x.DI_DIRNAME == name);
                Assert.NotNull(top);
                Assert.Equal(1, top.DI_SUPER_IDX);
                tbSqlStruct inner = folders().First(x => x.DI_DIRNAME == "inner" && x.DI_SUPER_IDX == top.DI_IDX);
                List<tbSqlStruct> files = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" });
                Assert.Contains(files, x => x.FI_FILENAME_VIEW == "top.txt" && x.FI_DI_IDX == top.DI_IDX);
                Assert.Contains(files, x => x.FI_FILENAME_VIEW == "deep.txt" && x.FI_DI_IDX == inner.DI_IDX);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
