extern alias stubs;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;
using Xunit;
using static lorreBex.Tests.agentFixture;

namespace lorreBex.Tests
{
    /// <summary>
    /// What the main window's jobs leave behind: the drag state, the help pane, the export of a
    /// folder, the ledger after an import, and the ends evleLor reports (lorrebexTaskingProc).
    /// </summary>
    [Collection("agent")]
    public class mainWindowStateTests
    {
        private readonly agentFixture m_env;

        public mainWindowStateTests(agentFixture env)
        {
            m_env = env;
            m_env.ensureLoggedIn();
        }

        private static tbSqlStruct folder(string name, long parent, int level)
        {
            new sqlTool().sendQuery(new tbSqlStruct { queryType = "insertTB_DIRECTORY", DI_DIRNAME = name, DI_SUPER_IDX = parent, DI_ROOT_IDX = 1, DI_LEVEL = level, searchOption = 1 });
            return folders().First(x => x.DI_DIRNAME == name);
        }

        private tbSqlStruct import(string name, int folder)
        {
            string file = Path.Combine(m_env.m_root, name);
            File.WriteAllText(file, "state " + name);
            agentFixture.closingMessageBoxes(() => new lorreBex.action.lorrebexFileInputForm(new List<string> { file }, folder));
            return new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_FILENAME_VIEW == name);
        }

        /// <summary>
        /// An end evleLor reports on 4885, handed to the agent's own handler.
        /// </summary>
        private static void report(ipcStruct data)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient worker = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
            {
                byte[] bytes = structConvertTool.StructToByte(data);
                worker.GetStream().Write(bytes, 0, bytes.Length);
                new lorrebexTaskingProc().Start(listener.AcceptTcpClient());
            }
            listener.Stop();
        }

        /// <summary>
        /// Runs a handler that starts a drag (DoDragDrop's own loop) and ends the drag with Escape,
        /// posted from another thread (the loop runs no timers).
        /// </summary>
        private static void dragging(Control source, Action start)
        {
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            IntPtr handle = source.Handle;
            bool done = false;
            Thread escape = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(300);
                    post.Invoke(null, new object[] { handle, Enum.ToObject(msg, 0x100), (IntPtr)0x1B, IntPtr.Zero });
                }
            });
            escape.Start();
            try
            {
                start();
            }
            finally
            {
                done = true;
                escape.Join();
            }
        }

        private static IEnumerable<TreeNode> nodes(TreeNodeCollection list)
        {
            return list.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));
        }

        /// <summary>
        /// A folder dropped onto its own subfolder is refused; a file then dragged from the list onto
        /// another folder goes there, and the refused folder stays where it was.
        /// </summary>
        [Fact]
        public void FileDraggedAfterARefusedFolderDropMovesTheFile()
        {
            tbSqlStruct parent = folder(unique("par"), 1, 1);
            folder(unique("sub"), parent.DI_IDX, 2);
            tbSqlStruct target = folder(unique("tgt"), 1, 1);
            tbSqlStruct file = import(unique("drag") + ".txt", 1);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                TreeView tree = field<TreeView>(form, "ltv_dirViewer");
                ListView list = field<ListView>(form, "lv_fileList");
                ListViewItem fileItem = listed(form, 1, file.FI_FILENAME_VIEW);
                tree.ExpandAll();
                agentFixture.pump(300);
                TreeNode parentNode = nodes(tree.Nodes).First(n => n.Text == parent.DI_DIRNAME);
                dragging(tree, () => invoke(form, "ltv_dirViewer_ItemDrag", tree, new ItemDragEventArgs(MouseButtons.Left, parentNode)));
                List<string> refused = agentFixture.closingMessageBoxes(() => invoke(form, "ltv_dirViewer_DragDrop", tree, dropAt(tree, parentNode.Nodes[0].Bounds, parent.DI_DIRNAME)));
                Assert.Contains(refused, t => t.Contains("하위 폴더"));

                dragging(list, () => invoke(form, "lv_fileList_ItemDrag", list, new ItemDragEventArgs(MouseButtons.Left, fileItem)));
                TreeNode targetNode = nodes(tree.Nodes).First(n => n.Text == target.DI_DIRNAME);
                agentFixture.closingMessageBoxes(() => invoke(form, "ltv_dirViewer_DragDrop", tree, dropAt(tree, targetNode.Bounds, file.FI_FILENAME_VIEW)));
                Assert.Equal(target.DI_IDX, new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" }).First(x => x.FI_IDX == file.FI_IDX).FI_DI_IDX);
                Assert.Equal(1, folders().First(x => x.DI_IDX == parent.DI_IDX).DI_SUPER_IDX);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// 반출 with a folder selected says the item is wrong and opens no folder dialog.
        /// </summary>
        [Fact]
        public void ExportOfAFolderIsRefused()
        {
            tbSqlStruct selected = folder(unique("exp"), 1, 1);
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                listed(form, 1, selected.DI_DIRNAME).Selected = true;
                List<string> opened = new List<string>();
                List<string> texts = agentFixture.drivingDialogs(() => invoke(form, "btn_fileCopyexport_Click"), dialog => { opened.Add(dialog.GetType().Name); dialog.Close(); });
                Assert.Empty(opened);
                Assert.Contains(texts, t => t.Contains("잘못된 항목을 선택했습니다"));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The address book's help with no page installed leaves the address list in view.
        /// </summary>
        [Fact]
        public void AddressHelpWithoutItsPageKeepsTheList()
        {
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                TreeView addresses = field<TreeView>(form, "ltv_address");
                Assert.True(addresses.Visible);
                invoke(form, "btn_explanAddress_Click");
                Assert.True(addresses.Visible);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// An import's registration (c01) reaches the ledger server through the ledger upload
        /// (task 22), so the refresh's ledger download (task 21) keeps it in the file's header
        /// history (the block info tab) and in the file's history (the transaction tab).
        /// </summary>
        [Fact]
        public void ImportedFilesHistorySurvivesARefresh()
        {
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                Program.g_loadingStartCheck = true;
                string code = import(unique("hist") + ".txt", 1).FI_FILENAMECODE;
                Assert.False(Program.g_loadingStartCheck);
                string ledger = Path.Combine(m_env.m_stubs.m_config.dataDir, "ledger");
                Func<bool> onLedger = () => Directory.Exists(ledger) && Directory.GetFiles(ledger).Select(File.ReadAllText).Any(t => t.Contains(code) && t.Contains("\"c01\""));
                for (int i = 0; i < 360 && !onLedger(); i++)
                {
                    agentFixture.pump(250);
                }
                Assert.True(onLedger(), "ledger");
                string header = Directory.GetFiles(Path.Combine(m_env.m_root, "R"), code + ".raih", SearchOption.AllDirectories).First();
                DateTime written = File.GetLastWriteTimeUtc(header);
                agentFixture.drivingDialogs(() => invoke(form, "btn_refresh_Click"), wait => wait.Close());
                for (int i = 0; i < 360 && (!File.Exists(header) || File.GetLastWriteTimeUtc(header) == written); i++)
                {
                    agentFixture.pump(250);
                }
                agentFixture.pump(2000);
                // The header's history starts with the record's holder (the box shows its first 1024 bytes).
                Assert.Contains(agentFixture.USER, Program.g_quadaLioControllTool.blockHeaderHistroy(code));
                // The download deleted the .own: the file's history (the transaction tab) is the header's.
                Assert.NotEmpty(Program.g_quadaLioControllTool.getBlockHistory(code));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The end of a single-file ledger download (새로고침 with a file selected) ends the wait.
        /// </summary>
        [Fact]
        public void SingleLedgerDownloadEndEndsTheWait()
        {
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                Program.g_loadingStartCheck = true;
                report(new ipcStruct { cmd = "asyncLedgerDownloadOneEnd" });
                Assert.False(Program.g_loadingStartCheck);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// CD editions: the end of one file's upload from the send box deletes that file only.
        /// </summary>
        [Fact]
        public void CrossDomainUploadEndDeletesOnlyTheSentFile()
        {
            tbSqlStruct sent = import(unique("cd1") + ".txt", 2);
            tbSqlStruct next = import(unique("cd2") + ".txt", 2);
            report(new ipcStruct { cmd = "asyncCDUplaodEnd", FI_FILENAMECODE = sent.FI_FILENAMECODE });
            List<tbSqlStruct> files = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" });
            Assert.DoesNotContain(files, x => x.FI_IDX == sent.FI_IDX);
            Assert.Contains(files, x => x.FI_IDX == next.FI_IDX);
        }
    }
}
