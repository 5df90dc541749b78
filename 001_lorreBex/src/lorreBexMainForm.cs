/*
 * Main window that shows folder and file records from directorynodeObjTool as a tree and a file
 * list, fills the address and favourite trees, and offers a lazily loaded tree and detail list of
 * the local drives. The constructor publishes UpdateMainView through Program.g_updateMainView,
 * starts the SecureLaunch thread and rounds the window. Load then fills the trees, and Shown
 * starts the receive loop and the TCP client on the thread pool. A refresh request, whether a
 * WM_COPYDATA message or a call through the published delegate, goes through UpdateMainView, which
 * runs InitTreeView on the UI thread. Tree nodes and list items carry a record index as decimal
 * text in Name, which the handlers parse back to find children. m_directoryNodeCollection feeds
 * tree expansion and m_directoryFileNodeCollection feeds the file list.
 */
using lorreBex.lorrebex_controll;
using lorreBex.tool;
using lorreBex.userControls;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace lorreBex
{
    public partial class lorreBexMainForm : Form
    {

        #region 불러오기
        /// <summary>
        /// Message id matched in WndProc; when it arrives the form refreshes its trees and never
        /// reads the data the message carries.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;   //불러오기
        #endregion

        #region Capability
        string m_CHECKFOLDERLIST = string.Empty;
        string m_CHECKSENDLIST = string.Empty;
        string m_CHECKFILELIST = string.Empty;
        string m_CHECKADDRESSBOOK = string.Empty;
        string m_CHECKFAVORITES = string.Empty;

        Dictionary<String, Boolean> m_IsNodeExpend = new Dictionary<string, bool>();

        /// <summary>
        /// Negative of the cursor's position inside the drag panel at mouse-down; MouseMove adds it
        /// to the screen cursor position so the grabbed point stays under the cursor.
        /// </summary>
        private Point mouseOffset;
        /// <summary>
        /// True only between a left-button press and release on the drag panel; MouseMove moves the
        /// form only while it is set.
        /// </summary>
        private bool isMouseDown = false;
        private bool isHandlingDoubleClick = false;

        // 디스크 치료도구 변수
        List<string> pathViewFiles = new List<string>();

        // 범용 노드 데이터 컬렉션
        private List<nodeObject> m_nodeCollection = new List<nodeObject>();

        // 아이콘 관리자
        private Dictionary<string, Icon> m_fileIcons = new Dictionary<string, Icon>();

        // 범용 노드 데이터 컬렉션
        private List<directorynodeObject> m_directoryFileNodeCollection = new List<directorynodeObject>();
        /// <summary>
        /// Folder-only records; AppendDirectoryNode builds the first two tree levels from it and
        /// ltv_dirViewer_BeforeExpand reads it for deeper levels, so it must be loaded before any
        /// node is expanded.
        /// </summary>
        private List<directorynodeObject> m_directoryNodeCollection = new List<directorynodeObject>();
        /// <summary>
        /// Result of the last search, filled by InitSearchTreeView from the search box text and
        /// listed flat in lv_fileList.
        /// </summary>
        private List<directorynodeObject> m_searchDirectoryNodeCollection = new List<directorynodeObject>();

        /// <summary>
        /// Path shown in label1 for the My PC view: the root text at start, then the drive or
        /// folder path set by ViewDirectoryList.
        /// </summary>
        string m_curPath = string.Empty;
        #endregion

        #region 함수

        #region 로딩창 핸들러
        private lorreBexLoading m_lorreBexLoading = null;
        #endregion

        /// <summary>
        /// Publishing UpdateMainView to Program.g_updateMainView after InitializeComponent lets
        /// code outside the form request a refresh once the tree controls exist.
        /// </summary>
        public lorreBexMainForm()
        {
            InitializeComponent();
            Program.g_updateMainView = new updateMainViewHandler(UpdateMainView);
            m_IsNodeExpend = new Dictionary<string, bool>();

#region 보안쓰레드 시작            
            uint nReturn = SL_Start(0, false);  // False : 보안 워터마크 미표시

            // 보안쓰레드의 개체번호 전송
            Program.g_quadaLioControllTool.sendClipboardPid(nReturn);
#endregion
            // Clips the window to a rectangle with 10 by 10 pixel rounded corners, computed once
            // from the size the form has at construction.
            this.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width, Height, 10, 10));
        }

        /// <summary>
        /// Adds extra bits to both the window class style and the window style; WinForms reads
        /// CreateParams when it creates the handle, so they apply from the first display.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x00020000;
                cp.Style |= 0x00020000;
                return cp;
            }
        }

        /// <summary>
        /// WM_COPYDATA is consumed here without reaching base.WndProc, and every other message goes
        /// to the default handler. An exception raised while handling a message is logged instead
        /// of escaping the message loop.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    case WM_COPYDATA:       // 전달
                        UpdateMainView();
                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[WndProc] error: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the header with the user name and the load time, then builds the wallet and My PC
        /// trees; the wallet file list starts visible and the My PC list hidden.
        /// </summary>
        private void LorreBexMainForm_Load(object sender, EventArgs e)
        {
            this.Text = "(" + Program.g_appPropertyData + ") Digital Rai Wallet";
            // Takes the text before the first '@': "abc@host" gives "abc", and text with no '@' is
            // shown whole.
            lb_userName.Text = Program.g_appPropertyData.Split('@')[0];
            DateTime current = DateTime.Now;
            string dateTime = current.ToString("yyyy-MM-dd HH:mm:ss");
            lb_useDate.Text = dateTime;

            lv_fileList.Visible = true;
            lv_myPCdirectory.Visible = false;

            // A failure in either tree is logged and leaves the form open with whatever had been
            // built.
            try
            {
                InitTreeView();
                myPCDirectory();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("링크라이 폼 로드 중 오류 발생" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the receive loop and the TCP client on thread-pool threads after the form is
        /// first displayed.
        /// </summary>
        private void lorreBexMainForm_Shown(object sender, EventArgs e)
        {
            lorrebexTcpClient lorrebexClientListner = new lorrebexTcpClient();

            try
            {
                // The tasks are not awaited, so an exception thrown inside either loop never
                // reaches this catch; it only covers starting them.
                Task.Run(() => Program.g_asyncReceiveClient.Receive());
                Task.Run(lorrebexClientListner.Start);

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 클라이언트 스레드 시작 " + ex.Message);
            }
        }

        /// <summary>
        /// Example: pressing at (30, 10) inside the panel stores (-30, -10); with the cursor later
        /// at screen (530, 210), MouseMove puts the form at (500, 200).
        /// </summary>
        private void Panel_dragzone_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int deltaX = -e.X;
                int deltaY = -e.Y;
                mouseOffset = new Point(deltaX, deltaY);
                isMouseDown = true;
            }

        }

        private void Panel_dragzone_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Screen position of the cursor, shifted by the stored offset, becomes the form's
                // new top-left corner.
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void Panel_dragzone_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        /// <summary>
        /// Returns a GDI region handle, used in the constructor to round the window's corners.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
          int nLeftRect, // x-coordinate of upper-left corner
          int nTopRect, // y-coordinate of upper-left corner
          int nRightRect, // x-coordinate of lower-right corner
          int nBottomRect, // y-coordinate of lower-right corner
          int nWidthEllipse, // height of ellipse
          int nHeightEllipse // width of ellipse
        );


        [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        static extern int SetWindowTheme(IntPtr hwnd, string pszSubAppName, string pszSubIdList);

        // new 메세지 보낼때
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, UInt32 wParam, ref COPYDATASTRUCT lParam);

        //보안쓰래드 시작
        [DllImport(@"SecureLaunch.dll", SetLastError = true)]
        static extern uint SL_Start(int nIndex, bool bIncludeStarter);

        //보안쓰래드 종료
        [DllImport(@"SecureLaunch.dll", SetLastError = true)]
        static extern void SL_Stop();

        //보안쓰래드 워터마크 설정 적용
        [DllImport(@"SecureLaunch.dll", SetLastError = true)]
        static extern bool SL_WaterMarkSetting(int nIndex);

        //설정 데이터 변경시 워터마크 갱신 - 우클릭 메뉴 인증 이후 적용
        [DllImport(@"SecureLaunch.dll", SetLastError = true)]
        static extern uint SL_ChangeWatermark(int nIndex);
        #endregion

        #region 알림、팝업 이벤트
        /// <summary>
        /// Can be called from any thread: the work is queued to the thread pool, which uses Invoke
        /// to run InitTreeView on the UI thread and waits for it. Being async void, the method
        /// gives the caller no task and returns at the await.
        /// </summary>
        public async void UpdateMainView()
        {
            await Task.Run(() =>
            {
                Invoke(new MethodInvoker(() => InitTreeView()));
            });
        }
        #endregion

        #region 메인트리
        /// <summary>
        /// Same marshalling as UpdateMainView, but refills the file list from the search results
        /// instead of rebuilding every tree.
        /// </summary>
        public async void UpdateSearchMainView()
        {
            await Task.Run(() =>
            {
                Invoke(new MethodInvoker(() => InitSearchTreeView()));
            });
        }

        /// <summary>
        /// Shows the text returned by getVhdStorage as it is; on failure the label keeps its
        /// previous text.
        /// </summary>
        private void getVhdInfo()
        {
            try
            {
                string vhdInfo = Program.g_quadaLioControllTool.getVhdStorage();

                lb_walletSize.Text = vhdInfo;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("드라이브 용량 가져오기 실패" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Tab 0 shows the wallet file list and tab 1 the local directory list in the same area;
        /// any other tab index leaves the visibility as it was.
        /// </summary>
        private void tc_dirViewer_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tc_dirViewer.SelectedIndex)
            {
                case 0:
                    lv_fileList.Visible = true;
                    lv_myPCdirectory.Visible = false;
                    break;
                case 1:
                    lv_fileList.Visible = false;
                    lv_myPCdirectory.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Full refresh of the wallet view: reloads the file and folder records, rebuilds the
        /// folder tree from level-0 records, refills the address and favourite trees, lists the
        /// children of record 1 and updates the storage label. An exception at any step skips the
        /// remaining steps and is logged.
        /// </summary>
        private void InitTreeView()
        {
            try
            {
                // Posted through BeginInvoke, so the image list is applied when the UI thread next
                // processes its queue, not at this point.
                ltv_dirViewer.BeginInvoke(new MethodInvoker(() => ltv_dirViewer.ImageList = il_ltvdirViewer));
                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, "");
                m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "");
                // Level 0 marks the top of the tree; AppendDirectoryNode adds these roots and
                // their direct children.
                AppendDirectoryNode(m_directoryNodeCollection, 0);


                ltv_address.BeginInvoke(new MethodInvoker(() => ltv_address.ImageList = il_ltvAddress));

                // The address tree is filled with contacts and the favourite tree with interacted
                // contacts, each by the tree control itself.
                ltv_address.SpreadAddressTreeView(NodeViewType.Contact);
                ltv_favorite.SpreadAddressTreeView(NodeViewType.InteractContact);

                // Lists the records whose parent index is 1 as the initial contents of the file
                // list.
                NavigateFileBrowser(1);

                // VHD용량
                getVhdInfo();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("InitTreeView 오류" + ex.Message + ex.StackTrace);
            }
        }

        private void InitSearchTreeView()
        {
            try
            {
                ltv_dirViewer.BeginInvoke(new MethodInvoker(() => ltv_dirViewer.ImageList = il_ltvdirViewer));
                // Search text is read straight from the box; the matches are listed without
                // filtering by parent folder.
                string searchFile = tb_searchBox.Text;
                m_searchDirectoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.SearchFileAndFolder, searchFile);


                NavigateSearchDirectoryBrowser(m_searchDirectoryNodeCollection);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("InitSearchTreeView 오류" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds ltv_dirViewer with two levels: records whose NODE_DI_LEVEL equals parent become
        /// roots, and records whose NODE_DI_SUPER_IDX equals a root's NODE_DI_IDX become its
        /// children. Deeper levels are added later by BeforeExpand. It clears the tree directly, so
        /// it runs on the UI thread, as both callers arrange.
        /// </summary>
        private void AppendDirectoryNode(List<directorynodeObject> directoryNodeCollection, int parent)
        {
            ltv_dirViewer.Nodes.Clear();
            ltv_dirViewer.BeginInvoke(new MethodInvoker(() => ltv_dirViewer.ImageList = il_ltvdirViewer));
            List<directorynodeObject> topNodeList = new List<directorynodeObject>();
            TreeNode wNode = new TreeNode();
            TreeNode tNode = new TreeNode();

            try
            {
                // A null or empty collection throws into the catch below, so the tree is left
                // cleared and only a log line is written.
                if (directoryNodeCollection == null || directoryNodeCollection.Count == 0)
                {
                    throw new Exception("[Error] AppendNode");
                }

                foreach (var nodeItem in directoryNodeCollection)
                {
                    if (nodeItem.NODE_DI_LEVEL.Equals(parent))
                    {
                        topNodeList.Add(nodeItem);
                    }
                }
                // No record at the requested level also leaves the tree empty, but returns without
                // logging.
                if (topNodeList.Count() < 1)
                {
                    return;
                }
                foreach (var item in topNodeList)
                {
                    // The record index is stored as the node's Name in decimal text; later
                    // handlers parse it back with Int32.Parse to find children and list contents.
                    tNode = new TreeNode
                    {
                        Text = item.NODE_TEXT,
                        Name = item.NODE_DI_IDX.ToString(),
                        Tag = item.NODE_TAG,
                        ImageIndex = item.NODE_IMGIDX,
                        SelectedImageIndex = item.NODE_IMGIDX,
                    };
                    ltv_dirViewer.Nodes.Add(tNode);
                    // Second-level nodes are matched against each top-level node as it is added.
                    foreach (var nodeItem in directoryNodeCollection)
                    {
                        // Example: a root named "5" receives every record whose NODE_DI_SUPER_IDX
                        // is 5, in collection order; the whole collection is scanned again for
                        // each root.
                        if (nodeItem.NODE_DI_SUPER_IDX == Int32.Parse(tNode.Name))
                        {
                            wNode = new TreeNode
                            {
                                Text = nodeItem.NODE_TEXT,
                                Tag = nodeItem.NODE_TAG,
                                Name = nodeItem.NODE_DI_IDX.ToString(),
                                ImageIndex = nodeItem.NODE_IMGIDX,
                                SelectedImageIndex = nodeItem.NODE_IMGIDX
                            };
                            // Children are added without a placeholder; expanding their root
                            // rebuilds them with one through ltv_dirViewer_BeforeExpand.
                            tNode.Nodes.Add(wNode);
                        }

                    }
                }

            }
            catch (Exception ex)
            {

                Program.g_lorreBexLogger.WriteLine("[오류]AppendNode" + ex.Message);

            }
        }

        /// <summary>
        /// Rebuilds the expanding node's children from m_directoryNodeCollection each time,
        /// replacing what was there. A node with no children is skipped, so a node needs at least
        /// one child, real or placeholder, to be filled.
        /// </summary>
        private void ltv_dirViewer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode tNode = new TreeNode();

            try
            {
                if (e.Node.Nodes.Count >= 1)
                {
                    e.Node.Nodes.Clear();
                    foreach (var nodeItem in m_directoryNodeCollection)
                    {
                        if (nodeItem.NODE_DI_SUPER_IDX == Int32.Parse(e.Node.Name))
                        {
                            tNode = new TreeNode
                            {
                                Text = nodeItem.NODE_TEXT,
                                Tag = nodeItem.NODE_TAG,
                                Name = nodeItem.NODE_DI_IDX.ToString(),
                                ImageIndex = nodeItem.NODE_IMGIDX,
                                SelectedImageIndex = nodeItem.NODE_IMGIDX
                            };
                            e.Node.Nodes.Add(tNode);

                            // Placeholder child that gives the node an expand sign; when that node
                            // expands, this handler clears it and adds the real subfolders, so a
                            // folder without subfolders ends up empty after its first expansion.
                            tNode.Nodes.Add("\\");
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_dirViewer_BeforeExpand" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Records the tree selection and clears any list selection before the file list is
        /// refilled for the chosen folder.
        /// </summary>
        private void ltv_dirViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                m_selectedTreeNode = e.Node;
                m_selectedListViewItem = null;

                FolderBrowserEvent(e.Node);
                return;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_dirViewer_AfterSelect" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Expanding the node after listing its contents fires ltv_dirViewer_BeforeExpand, which
        /// reloads its subfolders.
        /// </summary>
        private void FolderBrowserEvent(TreeNode node)
        {
            try
            {
                // NavigateFileBrowser reloads m_directoryFileNodeCollection with the FileAndFolder
                // set straight after, so the value assigned here is replaced before the list is
                // built.
                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.SelectFileAndFolder, "", Int32.Parse(node.Name));
                NavigateFileBrowser(Int32.Parse(node.Name));
                node.Expand();
                return;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]FolderBrowserEvent" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Lists every record whose NODE_DI_SUPER_IDX equals _nodeName. All list changes are posted
        /// with BeginInvoke in order, so the clear and the image-list assignment run before the
        /// added items; when called on the UI thread, none of them appear until this method
        /// returns.
        /// </summary>
        public void NavigateFileBrowser(int _nodeName)
        {
            string nodeTagText = string.Empty;
            List<directorynodeObject> navigateChildNode = new List<directorynodeObject>();

            try
            {
                lv_fileList.BeginInvoke(new MethodInvoker(() => lv_fileList.Clear()));
                lv_fileList.BeginInvoke(new MethodInvoker(() => lv_fileList.LargeImageList = il_ltvFileList));

                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, "");
                // Two orderby clauses become two OrderBy calls, so the final order is NODE_DI_IDX
                // descending; because OrderBy is stable, records with the same index keep their
                // NODE_TEXT order.
                var childCollection = from node in m_directoryFileNodeCollection
                                      where node.NODE_DI_SUPER_IDX.Equals(_nodeName)
                                      orderby node.NODE_TEXT
                                      orderby node.NODE_DI_IDX descending
                                      select node;

                foreach (var nodeItem in childCollection)
                {
                    // Declared inside the loop so each queued lambda below captures its own item
                    // rather than the last one.
                    ListViewItem listItem;

                    nodeTagText = nodeItem.NODE_TAG.ToString();

                    // A File item is named by its file index and uses the record's icon; a Folder
                    // item is named by its directory index and always uses icon 0; any other tag
                    // is left out. Code reading Name must check Tag to know which index it holds.
                    if (nodeTagText.Equals("File"))
                    {
                        listItem = new ListViewItem
                        {
                            Text = nodeItem.NODE_TEXT
                            ,
                            Name = nodeItem.NODE_FI_IDX.ToString()
                            ,
                            ImageIndex = nodeItem.NODE_IMGIDX
                            ,
                            Tag = nodeItem.NODE_TAG.ToString()
                        };
                    }
                    else if (nodeTagText.Equals("Folder"))
                    {
                        listItem = new ListViewItem
                        {
                            Text = nodeItem.NODE_TEXT
                            ,
                            Name = nodeItem.NODE_DI_IDX.ToString()
                            ,
                            ImageIndex = 0
                            ,
                            Tag = nodeItem.NODE_TAG.ToString()
                        };
                    }
                    else
                    {
                        continue;
                    }
                    lv_fileList.BeginInvoke(new MethodInvoker(() => lv_fileList.Items.Add(listItem)));
                    Program.g_lorreBexLogger.WriteLine("[NavigateFileBrowser] node Item : " + listItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateFileBrowser" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds items the same way as NavigateFileBrowser, but over the given search results with
        /// no parent filter; its log lines carry the NavigateFileBrowser prefix.
        /// </summary>
        public void NavigateSearchDirectoryBrowser(List<directorynodeObject> m_searchDirectoryList)
        {
            string nodeTagText = string.Empty;
            List<directorynodeObject> navigateChildNode = new List<directorynodeObject>();

            try
            {
                lv_fileList.BeginInvoke(new MethodInvoker(() => lv_fileList.Clear()));
                lv_fileList.BeginInvoke(new MethodInvoker(() => lv_fileList.LargeImageList = il_ltvFileList));
                // Same two-step sort: the final order is NODE_DI_IDX descending, with ties in
                // NODE_TEXT order.
                var childCollection = from node in m_searchDirectoryList
                                      orderby node.NODE_TEXT
                                      orderby node.NODE_DI_IDX descending
                                      select node;

                foreach (var nodeItem in childCollection)
                {
                    ListViewItem listItem;

                    nodeTagText = nodeItem.NODE_TAG.ToString();

                    if (nodeTagText.Equals("File"))
                    {
                        listItem = new ListViewItem
                        {
                            Text = nodeItem.NODE_TEXT,
                            Name = nodeItem.NODE_FI_IDX.ToString(),
                            ImageIndex = nodeItem.NODE_IMGIDX,
                            Tag = nodeItem.NODE_TAG.ToString()
                        };
                    }
                    else if (nodeTagText.Equals("Folder"))
                    {
                        listItem = new ListViewItem
                        {
                            Text = nodeItem.NODE_TEXT,
                            Name = nodeItem.NODE_DI_IDX.ToString(),
                            ImageIndex = 0,
                            Tag = nodeItem.NODE_TAG.ToString()
                        };
                    }
                    else
                    {
                        continue;
                    }
                    lv_fileList.BeginInvoke(new MethodInvoker(() => lv_fileList.Items.Add(listItem)));
                    Program.g_lorreBexLogger.WriteLine("[NavigateFileBrowser] node Item : " + listItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateFileBrowser" + ex.Message + ex.StackTrace);
            }
        }

        #endregion

        #region 내PC트리
        /// <summary>
        /// Creates the root node and one child per ready drive, each with a placeholder so its
        /// folders load on first expansion. Drives that are not ready are left out; fixed drives
        /// get icon 1 and every other drive type gets icon 2.
        /// </summary>
        private void myPCDirectory()
        {
            try
            {
                ltv_myPCDirectory.BeginInvoke(new MethodInvoker(() => ltv_myPCDirectory.ImageList = il_ltvmyPCDirectory));
                // 가장 상단에 "내 PC" 루트 노드 만들기
                m_curPath = "내 PC";
                label1.Text = m_curPath;
                TreeNode root = ltv_myPCDirectory.Nodes.Add(m_curPath);
                root.ImageIndex = 0;

                // 내 PC 트리의 H1 드라이브 생성
                string[] diskNameList = Directory.GetLogicalDrives();
                foreach (string diskName in diskNameList)
                {
                    DriveInfo curDriveInfo = new DriveInfo(diskName);

                    if (curDriveInfo.IsReady == true)
                    {
                        TreeNode rootDriveNode = root.Nodes.Add(diskName);
                        rootDriveNode.Nodes.Add("\\"); // child 추가
                        if (curDriveInfo.DriveType == DriveType.Fixed)
                        {
                            rootDriveNode.ImageIndex = 1;
                        }
                        else
                        {
                            rootDriveNode.ImageIndex = 2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]myPCDirectory" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads subfolders only when the sole child is the placeholder, so each node reads the
        /// disk once and already filled nodes are left alone.
        /// </summary>
        private void ltv_myPCDirectory_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node.Nodes.Count == 1)
                {
                    if (e.Node.Nodes[0].Text.Equals("\\"))
                    {
                        e.Node.Nodes.Clear();

                        // The disk path is FullPath minus the root text: "내 PC\C:\" gives "C:\",
                        // and a child Windows under it gives "C:\\Windows", because the drive text
                        // already ends in the separator.
                        string[] files = Directory.GetDirectories(e.Node.FullPath.Substring(e.Node.FullPath.IndexOf(@"\") + 1));

                        foreach (string file in files)
                        {
                            // Only the last path segment becomes the node text, and each new
                            // folder node gets its own placeholder and icon 2. If reading the
                            // folder fails, the placeholder is already gone, so the node stays
                            // empty and the error is logged.
                            TreeNode directoryNode = e.Node.Nodes.Add(file.Substring(file.LastIndexOf('\\') + 1));
                            directoryNode.Nodes.Add("\\");
                            directoryNode.ImageIndex = 2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_myPCDirectory_BeforeExpand" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copying ImageIndex to SelectedImageIndex keeps a node's icon from changing when it is
        /// selected.
        /// </summary>
        private void ltv_myPCDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {

                int imgIdx = 0;

                imgIdx = e.Node.ImageIndex;
                e.Node.SelectedImageIndex = imgIdx;

                SelectTreeView(e.Node);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_myPCDirectory_AfterSelect" + ex.Message + ex.StackTrace);
            }
        }

        private void SelectTreeView(TreeNode node)
        {
            try
            {
                if (node.FullPath == null)
                {
                    Program.g_lorreBexLogger.WriteLine("empth node.FullPath");
                    return;
                }
                string selectNode = node.FullPath;

                ViewDirectoryList(selectNode);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]SelectTreeView" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Turns a My PC tree path into a disk path, shows it in label1 and m_curPath, then fills
        /// lv_myPCdirectory with folders first and files after them.
        /// </summary>
        private void ViewDirectoryList(string path)
        {
            // 디렉토리 리스트
            int imgIdx = 0;

            // A running m_thread is aborted before the list is rebuilt.
            if (m_thread != null)
            {
                if (m_thread.IsAlive)
                {
                    m_thread.Abort();
                }
            }

            // 디렉토리 리스트
            string url = path;
            // Only paths under the root are rewritten; anything else, including the root text
            // alone, is used unchanged as the disk path.
            if (path.IndexOf(@"내 PC\") == 0)
            {
                url = path.Substring(path.IndexOf(@"\") + 1);

                // Example: "내 PC\C:\\Windows" gives url "C:\\Windows"; being longer than 4
                // characters, the label drops the character right after the first separator and
                // shows "C:\Windows". A drive path like "C:\" is 3 characters and is shown as it
                // is. The listing still uses url.
                if (url.Length > 4)
                {
                    label1.Text = url.Remove(url.IndexOf(@"\") + 1, 1);

                    m_curPath = label1.Text;
                }
                else
                {
                    label1.Text = url;
                    m_curPath = url;
                }
            }
            else
            {
                label1.Text = path;

                m_curPath = path;
            }

            // 리스트 뷰 업데이트

            try
            {
                lv_myPCdirectory.Items.Clear();
                lv_myPCdirectory.BeginInvoke(new MethodInvoker(() => lv_myPCdirectory.LargeImageList = il_ltvFileList));
                string[] sDirectoryFile = Directory.GetDirectories(url);

                foreach (string file in sDirectoryFile)
                {
                    DirectoryInfo DirInfo = new DirectoryInfo(file);
                    // Folder rows have name, last write time, a fixed type text and an empty size
                    // column, and all use icon 0.
                    ListViewItem item =
                        new ListViewItem(
                            new string[]
                            {
                                DirInfo.Name,
                                DirInfo.LastWriteTime.ToString(),
                                "파일 폴더",
                                ""
                            }
                    );
                    lv_myPCdirectory.Items.Add(item);
                    item.ImageIndex = 0;

                }

                // The size column is whole units of 1000 bytes plus one, by integer division: 2500
                // bytes shows 3KB, 1000 bytes shows 2KB and an empty file shows 1KB.
                string[] sFile = Directory.GetFiles(url);

                foreach (string file in sFile)
                {
                    FileInfo fileInfo = new FileInfo(file);
                    ListViewItem item =
                        new ListViewItem(new string[]
                        {
                    fileInfo.Name,
                    fileInfo.LastWriteTime.ToString(),
                    fileInfo.Extension,
                    (fileInfo.Length / 1000 + 1).ToString() + "KB"
                        });

                    lv_myPCdirectory.Items.Add(item);

                    // The file's extension picks its icon index in the list's image list.
                    imgIdx = getFileExtension(fileInfo.Name);
                    item.ImageIndex = imgIdx;
                }


            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine(@"ViewDirectoryList : " + ex.Message);

            }
        }
        #endregion

        #region 버튼 이벤트

        #endregion

        #region 확장자 아이콘
        /// <summary>
        /// Maps a file name's extension to an icon index with exact, case-sensitive matches: ".png"
        /// and ".PNG" both give 10, but ".JPG" or ".Doc" fall through to 13, as does a name without
        /// an extension. Index 0 is never returned here; the listings use it for folder rows.
        /// </summary>
        int getFileExtension(string filename)
        {
            FileInfo fileInfo = new FileInfo(filename);

            // Extension includes the dot and only the last one: "a.tar.zip" gives ".zip".
            string extension = fileInfo.Extension;
            int imgIdx = 0;

            if (extension == ".doc")
            {
                imgIdx = 1; // doc
            }
            else if (extension == ".hwp")
            {
                imgIdx = 2; // hwp
            }
            else if (extension == ".ppt")
            {
                imgIdx = 3; // ppt
            }
            else if (extension == ".pptx")
            {
                imgIdx = 4; // pptx
            }
            else if (extension == ".xls")
            {
                imgIdx = 5; // xls
            }
            else if (extension == ".xlsx")
            {
                imgIdx = 6; // xlsx
            }
            else if (extension == ".txt")
            {
                imgIdx = 7; // txt
            }
            else if (extension == ".jpeg")
            {
                imgIdx = 8; // jpeg
            }
            else if (extension == ".jpg")
            {
                imgIdx = 9; // jpg
            }
            else if (extension == ".png")
            {
                imgIdx = 10; // png
            }
            else if (extension == ".PNG")
            {
                imgIdx = 10; // PNG
            }
            else if (extension == ".html")
            {
                imgIdx = 11; // html
            }
            else if (extension == ".zip")
            {
                imgIdx = 12; // zip
            }
            else
            {
                imgIdx = 13; // 실행파일(exe)기타
            }

            return imgIdx;
        }


        #endregion
        #region 쓰레드

        /// <summary>
        /// Set by ltv_dirViewer_AfterSelect to the chosen folder node, at the same moment the list
        /// selection below is cleared.
        /// </summary>
        private TreeNode m_selectedTreeNode = null;

        private ListViewItem m_selectedListViewItem = null;

        /// <summary>
        /// ViewDirectoryList aborts this thread if it is alive before listing a directory.
        /// </summary>
        private Thread m_thread = null;
        private TreeNode g_selectedDragNode = null;
        private ListViewItem m_selectedDragItem = null;

        #endregion

        #region 컨트롤
        private prismaContainer m_pnPrisma;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel pn_header;
        private Panel pn_menu;
        private Panel pn_dirListHeader;
        private Panel pn_dirViewer;
        private Panel pn_fileListHeader;
        private Panel pn_fileList;
        private Panel pn_fileInfo;
        private Panel pn_pathViewer;
        private Panel pn_address;
        private PictureBox pb_profile;
        private Panel panel10;
        private Label lb_userName;
        private TextBox tb_searchBox;
        private HScrollBar hsc_bottom;
        private TabControl tc_dirViewer;
        private TabPage tp_allFile;
        private TabPage tp_sendFile;
        private TabControl tc_fileInfo;
        private TabPage tp_transactionInfo;
        private TabPage tp_fileInfo;
        private Label lb_filePath;
        private TabControl tc_addressList;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private PictureBox pb_useDate;
        private Label lb_useDate;
        private PictureBox pb_walletSize;
        private Label lb_walletSize;
        private PictureBox pb_newMessage;
        private Label lb_newMessage;
        private Button btn_send;
        private Button btn_approval;
        private Button btn_exportFile;
        private Button btn_returnFile;
        private Button btn_addFolder;
        private Button btn_addFile;
        private PictureBox pn_fileManage;
        private PictureBox pb_distManage;
        private PictureBox pb_secuManage;
        private PictureBox pb_folderMange;
        private PictureBox pb_dirList;
        private Button btn_explanDirList;
        private lorreBexTreeView ltv_dirViewer;
        private lorreBexTreeView ltv_sendFile;
        private Button btn_explanFileList;
        private PictureBox pb_fileList;
        private ListView lv_fileList;
        private Button btn_explanAddress;
        private PictureBox pb_myAddress;
        private lorreBexTreeView ltv_favorite;
        private Button btn_refresh;
        private Button btn_newFile;
        private Button btn_newFolder;
        private Button btn_newUser;
        private Button btn_delFile;
        private Button btn_connectProc;
        private Button btn_delFolder;
        private Button btn_returnAllFile;
        private Button btn_delDistFile;
        private Button btn_delAllDistFile;
        private Button btn_printWatermark;
        private Button btn_editFileCopyright;
        private Button btn_menuTab;
        private Button btn_addressTab;
        private Button btn_fileListTab;
        private Button btn_extService;
        private Button btn_setting;
        private Button btn_minus;
        private Button btn_close;
        private Button btn_search;
        public TextBox tb_blockInfo;
        public TextBox tb_transactionInfo;
        public TextBox tb_fileInfo;
        private Button btn_favoriteTab;
        private lorreBexTreeView ltv_address;
        private ImageList il_ltvdirViewer;
        private ImageList il_ltvAdress;
        /// <summary>
        /// LargeImageList of both file lists; index 0 is used for folder rows and getFileExtension
        /// picks the index for files.
        /// </summary>
        private ImageList il_ltvFileList;
        private TabPage tp_myPCDirectory;
        private lorreBexTreeView ltv_myPCDirectory;
        private Label label1;
        private ImageList il_ltvmyPCDirectory;
        private TabPage tp_receiveFile;
        private lorreBexTreeView ltv_receiveFile;
        private CheckBox chk_fileListOnly;
        private ImageList il_tpdirViewer;
        private ListView lv_myPCdirectory;
        private Panel panel1;
        private TabPage tp_blockInfo;
        private Button button1;
        private Panel panel2;
        private Panel pn_prisma;
        private Button btn_newGroup;
        private ImageList il_ltvAddress;
        #endregion

    }
}
