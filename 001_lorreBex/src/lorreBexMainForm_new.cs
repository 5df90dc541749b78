/*
 * Runs the wallet client's main window. It builds the directory, address and favorite trees,
 * switches the visible file view by tab, and changes its layout for the edition in
 * Program.g_lorreBexEdition. The constructor registers UpdateMainView and UploadFileView as
 * Program-wide delegates, starts the SecureLaunch session and rounds the window's corners. Load
 * then sets up the edition layout, forces the view handles to exist and fills the trees, and Shown
 * starts the receive and TCP clients on background tasks. Refresh requests can come from other
 * threads or from a WM_COPYDATA message, and each is marshalled onto the UI thread before
 * InitTreeView rebuilds the trees from directorynodeObjTool. The window can be dragged with the
 * dragzone mouse handlers, and in the "simple" agent version it hides itself on its first
 * activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using lorreBex.buttonAction;
using lorreBex.tool;
using lorreBex.userControls;


namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        /// <summary>
        /// Window message number of WM_COPYDATA. WndProc compares each incoming message against it
        /// to decide whether to refresh the trees.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Holds the negated click position inside the grabbed control. MouseMove adds it to the
        /// cursor's screen position, so the point that was grabbed stays under the cursor.
        /// </summary>
        private Point mouseOffset;
        /// <summary>
        /// Set by a left-button MouseDown on a drag zone and cleared by a left-button MouseUp.
        /// MouseMove moves the form only while it is true.
        /// </summary>
        private bool isMouseDown;
        private bool isHandlingDoubleClick;
        /// <summary>
        /// Starts false and is set true only by the first Activated event in the "simple" agent
        /// version. CreateParams reads it, so its extra style bits apply only to window handles
        /// created after that first activation.
        /// </summary>
        private bool isFirstLoad;

        private TreeNode g_selectedDragNode = null;
        private ListViewItem m_selectedDragItem = null;

        private lorreBexLoading m_lorreBexLoading;
        private TreeNode m_selectedTreeNode = null;
        private ListViewItem m_selectedListViewItem = null;
        private Thread m_thread = null;

        private string m_CHECKFOLDERLIST = string.Empty;
        private string m_CHECKSENDLIST = string.Empty;
        private string m_CHECKFILELIST = string.Empty;
        private string m_CHECKADDRESSBOOK = string.Empty;
        private string m_CHECKFAVORITES = string.Empty;

        //Expand Node
        private Dictionary<string, bool> m_IsNodeExpend = new Dictionary<string, bool>();
        private lorreBex.userControls.prismaContainer m_pnPrisma = null;
        private List<string> pathViewFiles = new List<string>();
        private List<nodeObject> m_nodeCollection = new List<nodeObject>();
        private Dictionary<string, Icon> m_fileIcons = new Dictionary<string, Icon>();
        /// <summary>
        /// Holds file and folder nodes, refetched on every InitTreeView call. In this form it is
        /// only stored, never read.
        /// </summary>
        private List<directorynodeObject> m_directoryFileNodeCollection = new List<directorynodeObject>();
        /// <summary>
        /// Holds the folder-only nodes that drive the directory tree. AppendDirectoryNode reads its
        /// children from this field directly, not from its argument, so the field must be assigned
        /// before that method is called.
        /// </summary>
        private List<directorynodeObject> m_directoryNodeCollection = new List<directorynodeObject>();
        /// <summary>
        /// Holds the latest search result. Each InitSearchTreeView call replaces it and passes it
        /// to NavigateSearchDirectoryBrowser.
        /// </summary>
        private List<directorynodeObject> m_searchDirectoryNodeCollection = new List<directorynodeObject>();
        private string m_curPath = string.Empty;
        /// <summary>
        /// WinForms reads this property whenever it creates the window handle, so these flags only
        /// take effect for a handle created after they are set.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters, so the bits below are ORed in and every style
                // the base sets is kept.
                CreateParams cp = base.CreateParams;
                // 요건 클래스 스타일
                if (Program.g_agentVersion == "simple" && isFirstLoad)
                {
                    // Both extra bits are added only for the "simple" agent, and only after
                    // isFirstLoad has been set by the first activation.
                    cp.ClassStyle |= 0x00020000;
                    // 요건 윈도우 스타일
                    cp.Style |= 0x00020000;
                }
                return cp;
            }
        }
        /// <summary>
        /// Any WM_COPYDATA message starts a tree refresh. Its payload is never read, and the
        /// message is not passed on to base.WndProc. Every other message gets the default handling.
        /// Exceptions from either path are logged and do not propagate out of the message loop.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    // UpdateMainView is async void and returns at its first await, so this handler
                    // does not wait for the rebuild to finish.
                    UpdateMainView();
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
            catch(Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[WndProc] error: " + ex.Message);
            }

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pn_header;
        private System.Windows.Forms.Panel pn_menu;
        
        private System.Windows.Forms.Panel pn_dirListHeader;
        private System.Windows.Forms.Panel pn_dirViewer;
        private System.Windows.Forms.Panel pn_fileListHeader;
        private System.Windows.Forms.Panel pn_fileList;
        private System.Windows.Forms.Panel pn_fileInfo;
        private System.Windows.Forms.Panel pn_pathViewer;
       
        private System.Windows.Forms.Panel pn_address;
        private System.Windows.Forms.PictureBox pb_profile;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label lb_userName;
        private System.Windows.Forms.TextBox tb_searchBox;
        private System.Windows.Forms.HScrollBar hsc_bottom;
        private System.Windows.Forms.TabControl tc_dirViewer;
        private System.Windows.Forms.TabPage tp_allFile;
        private System.Windows.Forms.TabPage tp_sendFile;
       
        private System.Windows.Forms.TabControl tc_fileInfo;
        private System.Windows.Forms.TabPage tp_transactionInfo;
        private System.Windows.Forms.TabPage tp_fileInfo;
        private System.Windows.Forms.Label lb_filePath;
        private System.Windows.Forms.TabControl tc_addressList;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;

        private System.Windows.Forms.PictureBox pb_useDate;
        private System.Windows.Forms.Label lb_useDate;
        private System.Windows.Forms.PictureBox pb_walletSize;
        private System.Windows.Forms.Label lb_walletSize;
        private System.Windows.Forms.PictureBox pb_newMessage;
        private System.Windows.Forms.Label lb_newMessage;

        private System.Windows.Forms.PictureBox pb_dirList;
        private System.Windows.Forms.Button btn_explanDirList;
        private lorreBexTreeView ltv_dirViewer;
        private lorreBexTreeView ltv_sendFile;
        private System.Windows.Forms.Button btn_explanFileList;
        private System.Windows.Forms.PictureBox pb_fileList;
        private System.Windows.Forms.ListView lv_fileList;
        private System.Windows.Forms.Button btn_explanAddress;
        private System.Windows.Forms.PictureBox pb_myAddress;
        private lorreBexTreeView ltv_favorite;
        private System.Windows.Forms.Button btn_refresh;
        private System.Windows.Forms.Button btn_newFile;
        private System.Windows.Forms.Button btn_newFolder;
        private System.Windows.Forms.Button btn_newUser;

        private System.Windows.Forms.Button btn_menuTab;
        private System.Windows.Forms.Button btn_addressTab;
        private System.Windows.Forms.Button btn_fileListTab;
        
        private System.Windows.Forms.Button btn_extService;
        private System.Windows.Forms.Button btn_setting;
        private System.Windows.Forms.Button btn_minus;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_search;
        public System.Windows.Forms.TextBox tb_blockInfo;
        public System.Windows.Forms.TextBox tb_transactionInfo;
        public System.Windows.Forms.TextBox tb_fileInfo;

        private System.Windows.Forms.Button btn_favoriteTab;

        private System.Windows.Forms.ImageList il_ltvdirViewer;
        private System.Windows.Forms.ImageList il_ltvAdress;
        private System.Windows.Forms.ImageList il_ltvFileList;
        private System.Windows.Forms.TabPage tp_myPCDirectory;
        private userControls.lorreBexTreeView ltv_myPCDirectory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList il_ltvmyPCDirectory;
        private System.Windows.Forms.TabPage tp_receiveFile;
        private userControls.lorreBexTreeView ltv_receiveFile;
        private System.Windows.Forms.CheckBox chk_fileListOnly;
        private System.Windows.Forms.ImageList il_tpdirViewer;
        private System.Windows.Forms.ListView lv_myPCdirectory;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tp_blockInfo;
        private System.Windows.Forms.Panel pn_main;
        private System.Windows.Forms.Panel pn_prisma;
        private System.Windows.Forms.Button btn_newGroup;
        private System.Windows.Forms.ImageList il_ltvAddress;
        private System.Windows.Forms.Button btn_leftMenuSend;
        private System.Windows.Forms.Button btn_currentCopyRightOperation;
        private System.Windows.Forms.Button btn_approvalRequest;
        private System.Windows.Forms.Button btn_approvalWait;
        private System.Windows.Forms.Panel pn_input;
        private System.Windows.Forms.Panel pn_export;
        private System.Windows.Forms.Button btn_fileCopyInput;
        private System.Windows.Forms.Button btn_fileCopyDeleteInput;
        private System.Windows.Forms.Button btn_fileCopyDeleteExport;
        private System.Windows.Forms.Button btn_fileCopyexport;
        private System.Windows.Forms.Panel pn_fileListMenu;
        private System.Windows.Forms.Panel pn_sendFileManagement;
        private System.Windows.Forms.Button btn_returnAllFile;
        private System.Windows.Forms.Button btn_returnFile;
        private System.Windows.Forms.Button btn_delAllDistFile;
        private System.Windows.Forms.Button btn_delDistFile;
        private System.Windows.Forms.Button btn_delFile;
        private System.Windows.Forms.Button btn_delFolder;
        private System.Windows.Forms.Button btn_filelistMenuSend;
        private System.Windows.Forms.Button btn_folderCopyDeleteInput;
        private System.Windows.Forms.Button btn_folderCopyInput;
        private System.Windows.Forms.Button btn_folderCopyDeleteExport;
        private System.Windows.Forms.Button btn_folderCopyExport;
        private System.Windows.Forms.Button btn_approvalLineManagement;
        private System.Windows.Forms.Panel pn_CDINFileShare;
        private System.Windows.Forms.Button btn_CDInFileShare;
        private System.Windows.Forms.Panel pn_CDOUTFileShare;
        private System.Windows.Forms.Button btn_CDOUTFileShare;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 복원ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripComboBox tscb_PWM;
        private System.Windows.Forms.ToolStripMenuItem tsmi_customPWM;
        private System.Windows.Forms.TabPage tp_CRTRACE;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btn_copyRightRequest;
        private System.Windows.Forms.ListView lv_sendFile;
        private System.Windows.Forms.ListView lv_receiveFile;
        /// <summary>
        /// This page is removed in Load and on most tab switches. It is re-added only for the send
        /// and receive tabs (cases 2 and 3 of tc_dirViewer_SelectedIndexChanged).
        /// </summary>
        private System.Windows.Forms.TabPage tp_currentInfo;
        public System.Windows.Forms.TextBox tb_currentInfo;
        private System.Windows.Forms.ImageList il_ltvsendFile;
        private lorreBexTreeView ltv_CRTRACE;
        private lorreBexTreeView ltv_Trace;
        private System.Windows.Forms.ImageList il_ltvCRTRACE;
        private lorreBexTreeView ltv_address;
        /// <summary>
        /// All web browser controls are hidden on every handled tab switch in
        /// tc_dirViewer_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.WebBrowser wb_dirViewer;
        private System.Windows.Forms.WebBrowser wb_sendFile;
        private System.Windows.Forms.WebBrowser wb_receiveFile;
        private System.Windows.Forms.WebBrowser wb_CRTRACE;
        private System.Windows.Forms.WebBrowser wb_fileList;
        private System.Windows.Forms.WebBrowser wb_address;
        private System.Windows.Forms.Button btn_wbaddress_close;
        private System.Windows.Forms.Button btn_wbdirViewer_close;
        private System.Windows.Forms.Button btn_fileListWebClose;
        private System.Windows.Forms.Button btn_sendFile_close;
        private System.Windows.Forms.Button btn_receiveFile_close;
        private System.Windows.Forms.Button btn_crtrace_close;
        private WebBrowser wb_sendFileList;
        private WebBrowser wb_receiveFileList;
        private WebBrowser wb_traceUserList;
        private Button btn_nextPage;
        private PictureBox pictureBox1;
        private ContextMenuStrip fileListMenuStrip;
        private ToolStripMenuItem ChangeNameStripMenuItem;

        /// <summary>
        /// GDI call that returns a region handle for a rectangle with rounded corners. The
        /// constructor wraps each handle in a Region for the two panels and for the form.
        /// </summary>
        [DllImport("Gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn
            (int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // height of ellipse
            int nHeightEllipse // width of ellipse
        );

        [System.Runtime.InteropServices.DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hwnd, string pszSubAppName, string pszSubIdList);

        //dll import
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(
    IntPtr hWnd,        // messageを送りたいウィンドウのハンドル
    uint Msg,           // message
    uint wParam,        // 第１メッセージパラメータ
    ref COPYDATASTRUCT lParam); // 第２メッセージパラメータ

        /// <summary>
        /// SL_Start is the only SecureLaunch function called in this form. Its return value goes
        /// unchanged to the clipboard tool in the constructor.
        /// </summary>
        [DllImport("SecureLaunch.dll", SetLastError = true)]
        static extern uint SL_Start(int nIndex, bool bIncludeStarter);

        [DllImport("SecureLaunch.dll", SetLastError = true)]
        static extern void SL_Stop();

        [DllImport("SecureLaunch.dll", SetLastError = true)]
        static extern bool SL_WaterMarkSetting(int nIndex);

        [DllImport("SecureLaunch.dll", SetLastError = true)]
        static extern uint SL_ChangeWatermark(int nIndex);

        /// <summary>
        /// InitializeComponent has to run first, because the region setup below reads the sizes of
        /// pn_input, pn_export and the form. Registering the two handlers on Program lets other
        /// code reach this form's UpdateMainView and UploadFileView through
        /// Program.g_updateMainView and Program.g_uploadFile.
        /// </summary>
        public lorreBexMainForm_new()
        {
            InitializeComponent();
            
            Program.g_updateMainView = new updateMainViewHandler(this.UpdateMainView);
            Program.g_uploadFile = new uploadFileHandler(this.UploadFileView);
            
            // Replaces the dictionary from the field initializer with a new empty one.
            m_IsNodeExpend = new Dictionary<string, bool>();

            // SecureLaunch starts with index 0 and false.
            uint startNum = SL_Start(0, false); //DRM.exe pid
            
            Program.g_quadaLioControllTool.sendClipboardPid(startNum); //ClipboardViewer.exe pid
            
            //반입/반출 패널 둥글게 설정하기
            IntPtr ip;
            // Each region uses the size at construction time with 10-pixel corner ellipses. For
            // example, a 200x80 panel gets a region from (0,0) to (200,80). Resizing a panel or
            // the form later does not update its Region.
            ip = CreateRoundRectRgn(0, 0, pn_input.Width, pn_input.Height, 10, 10);
            pn_input.Region = Region.FromHrgn(ip);

            ip = CreateRoundRectRgn(0, 0, pn_export.Width, pn_export.Height, 10, 10);
            pn_export.Region = Region.FromHrgn(ip);

            //윈도우 폼 둥글게 설정하기
            this.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, this.Width, this.Height, 10, 10));
        }
        private void lorreBexMainForm_new_Load(object sender, EventArgs e)
        {
            // The window title wraps Program.g_appPropertyData in parentheses.
            this.Text = "(" + Program.g_appPropertyData + ") Digital Rai Wallet";

            // Shows the part before the first '@', so "user@host" gives "user". A value without
            // '@' is shown whole.
            lb_userName.Text = Program.g_appPropertyData.Split('@')[0];
            DateTime dt = DateTime.Now;
            // lb_useDate shows the time of loading and is not updated again in this form.
            String currenttime = dt.ToString("yyyy-MM-dd HH:mm:ss");
            lb_useDate.Text = currenttime;

            // The form starts with the disk file list visible, which matches what case 0 of the
            // tab switch shows.
            lv_fileList.Visible = true;
            lv_fileList.ContextMenuStrip = fileListMenuStrip;
            lv_myPCdirectory.Visible = false;
            lv_sendFile.Visible = false;
            lv_receiveFile.Visible = false;

            // tp_currentInfo starts hidden. Only tab cases 2 and 3 add it back.
            tc_fileInfo.TabPages.Remove(tp_currentInfo);

            // Any edition value other than these four leaves the designer layout unchanged.
            if (Program.g_lorreBexEdition == "PE")
            {
                personalEditionUI();
            }
            else if (Program.g_lorreBexEdition == "EE")
            {
                enterpriseEditionUI();
            }
            else if (Program.g_lorreBexEdition == "CDIN")
            {
                crossDomainInUI();
            }
            else if (Program.g_lorreBexEdition == "CDOUT")
            {
                crossDomainOutUI();
            }

            // Mono makes a control's window handle only when the control is first shown; the trees
            // and lists are filled through BeginInvoke, which needs it, also in tabs not yet opened.
            foreach (Control m_view in new Control[] { ltv_dirViewer, ltv_address, ltv_myPCDirectory, ltv_sendFile, ltv_receiveFile, ltv_CRTRACE, ltv_Trace, lv_fileList, lv_myPCdirectory, lv_sendFile, lv_receiveFile })
            {
                IntPtr m_handle = m_view.Handle;
            }

            try
            {
                // InitTreeView catches and logs its own exceptions, so this catch mainly covers
                // myPCDirectory. After logging, loading continues.
                InitTreeView();
                myPCDirectory();
            }
            catch(Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("메인 폼 로드 중 오류 발생" + ex.Message + ex.StackTrace);
            }

            // This runs even when the tree fill above failed, because it sits outside the try.
            tscb_PWM.SelectedIndex = 1;
        }

        /// <summary>
        /// In the "simple" agent version, the first activation hides the window and sets
        /// isFirstLoad. Later activations leave the window as it is, and from then on CreateParams
        /// adds its style bits.
        /// </summary>
        private void LorreBexMainForm_new_Activated(object sender, EventArgs e)
        {
            if(Program.g_agentVersion == "simple" && !isFirstLoad)
            {
                this.Hide();
                isFirstLoad = true;
            }
        }

        private void lorreBexMainForm_new_Shown(object sender, EventArgs e)
        {
            lorrebexTcpClient asyncLorrebexTcpClient = new lorrebexTcpClient();
            try
            {
                // The receive client is created inside the task and published through
                // Program.g_asyncReceiveClient, so this form assigns that field only once the task
                // runs. Receive then runs on a thread-pool thread.
                Task.Run(() =>
                {
                    Program.g_asyncReceiveClient = new asyncReceiveClient();
                    Program.g_asyncReceiveClient.Receive();
                });
                // The TCP client object is created on the UI thread, but its Start method runs on
                // a thread-pool thread.
                Task.Run(new Action(asyncLorrebexTcpClient.Start));
                
            }
            catch (Exception ex)
            {
                // Only exceptions raised while queuing the tasks reach this catch. Exceptions
                // thrown inside Receive or Start stay in the returned tasks, which are not
                // awaited.
                Program.g_lorreBexLogger.WriteLine("[오류] 클라이언트 스레드 시작 " + ex.Message);
            }

            //파일 상태 검사
            check_fileState();
        }

        //Panel 을 마우스로 끌어서 옮기기 위한 mouse 이벤트 함수
        #region MouseEvent
        private void Panel_dragzone_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. The stored offset is relative to the control
            // that raised the event.
            if (e.Button == MouseButtons.Left)
            {
                // For example, pressing at (30, 10) stores (-30, -10). With the cursor later at
                // screen point (500, 300), the form moves to (470, 290).
                int xOffset = -e.X;
                int yOffset = -e.Y;
                mouseOffset = new Point(xOffset, yOffset);
                isMouseDown = true;
            }
        }
        private void Panel_dragzone_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Control.MousePosition is in screen coordinates, the same space as a top-level
                // form's Location.
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }      
        }

        private void Panel_dragzone_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a left-button release ends the drag, matching MouseDown, which starts one
                // only on the left button.
                isMouseDown = false;
            }
        }
        #endregion

        /// <summary>
        /// Safe to call from any thread. The pool task uses Invoke to run InitTreeView on the UI
        /// thread and blocks until it finishes. Because the method is async void, callers can
        /// neither await it nor observe its exceptions.
        /// </summary>
        public async void UpdateMainView()
        {
            await Task.Run(() =>
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    InitTreeView();
                }));

            });
        }

        /// <summary>
        /// Each call opens a new non-modal lorrebexMouseClickFileUploadForm on the UI thread,
        /// passing both strings unchanged. The caller does not wait for the form.
        /// </summary>
        public async void UploadFileView(string _filename, string _filenamecode)
        {
            await Task.Run(() =>
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lorrebexMouseClickFileUploadForm lorrebexuploadform = new lorrebexMouseClickFileUploadForm(_filename, _filenamecode);

                    lorrebexuploadform.Show();   //프로그레스 증가시킬 폼 표시
                }));
            });
        }

        /// <summary>
        /// Runs InitSearchTreeView on the UI thread, where it can safely read tb_searchBox.Text and
        /// touch the tree.
        /// </summary>
        public async void UpdateSearchMainView()
        {
            await Task.Run(() =>
            {
               
                this.Invoke(new MethodInvoker(() =>
                {
                    InitSearchTreeView();

                }));
            

            });
        }

        /// <summary>
        /// If reading the storage fails, the error is logged and lb_walletSize keeps its previous
        /// text.
        /// </summary>
        private void getVhdInfo()
        {
            try
            {
                string walletSize = Program.g_quadaLioControllTool.getVhdStorage();
                lb_walletSize.Text = walletSize;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("드라이브 용량 가져오기 실패" + ex.Message + ex.StackTrace);
            }
            
        }
        /// <summary>
        /// Cases go by tab position, not by page. In the CDIN and CDOUT editions four pages are
        /// removed, so the remaining pages take lower indexes. Each case shows at most one list or
        /// tree view, hides every web browser plus the web close and paging controls, and resets
        /// tp_currentInfo. Indexes above 5 change nothing.
        /// </summary>
        private void tc_dirViewer_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tc_dirViewer.SelectedIndex)
            {
                //자료전송 디스크
                case 0:
                    // EnabledUI runs before the views are switched, so the disk list returns in an
                    // enabled state.
                    EnabledUI();

                    lv_fileList.Visible = true;
                    lv_myPCdirectory.Visible = false;
                    lv_sendFile.Visible = false;
                    lv_receiveFile.Visible = false;
                    ltv_Trace.Visible = false;

                    wb_fileList.Visible = false;
                    wb_dirViewer.Visible = false;
                    wb_sendFile.Visible = false;
                    wb_sendFileList.Visible = false;
                    wb_receiveFile.Visible = false;
                    wb_receiveFileList.Visible = false;
                    wb_CRTRACE.Visible = false;
                    wb_traceUserList.Visible = false;
                    btn_fileListWebClose.Visible = false;
                    btn_nextPage.Visible = false;
                    pictureBox1.Visible = false;
                    tc_fileInfo.TabPages.Remove(tp_currentInfo);


                    //파일 목록 리사이징
                    lv_fileListReturnSize();
                    break;

                //내 pc 결재문서함
                case 1:
                    // unEnabledUI runs first, so the next line decides the final state of
                    // pn_dirViewer: it ends up enabled whatever unEnabledUI did.
                    unEnabledUI();
                    pn_dirViewer.Enabled = true;

                    lv_fileList.Visible = false;
                    lv_sendFile.Visible = false;
                    ltv_Trace.Visible = false;
                    lv_receiveFile.Visible = false;
                    // lv_myPCdirectory is made visible only in this case.
                    lv_myPCdirectory.Visible = true;

                    wb_fileList.Visible = false;
                    wb_dirViewer.Visible = false;
                    wb_sendFile.Visible = false;
                    wb_sendFileList.Visible = false;
                    wb_receiveFile.Visible = false;
                    wb_receiveFileList.Visible = false;
                    wb_CRTRACE.Visible = false;
                    wb_traceUserList.Visible = false;
                    btn_fileListWebClose.Visible = false;
                    btn_nextPage.Visible = false;
                    pictureBox1.Visible = false;
                    tc_fileInfo.TabPages.Remove(tp_currentInfo);


                    //내 PC폴더 리사이징
                    lv_myPCdirectoryResize();
                    break;
               //결재문서 발송함
                case 2:
                    EnabledUI();
                    lv_fileList.Visible = false;
                    lv_myPCdirectory.Visible = false;
                    ltv_Trace.Visible = false;
                    lv_receiveFile.Visible = false;
                    lv_sendFile.Visible = true;

                    wb_fileList.Visible = false;
                    wb_dirViewer.Visible = false;
                    wb_sendFile.Visible = false;
                    wb_sendFileList.Visible = false;
                    wb_receiveFile.Visible = false;
                    wb_receiveFileList.Visible = false;
                    wb_CRTRACE.Visible = false;
                    wb_traceUserList.Visible = false;
                    btn_fileListWebClose.Visible = false;
                    btn_nextPage.Visible = false;
                    pictureBox1.Visible = false;
                    // Removing before adding leaves exactly one tp_currentInfo, placed as the last
                    // page of tc_fileInfo.
                    tc_fileInfo.TabPages.Remove(tp_currentInfo);
                    tc_fileInfo.TabPages.Add(tp_currentInfo);

                    // The list is resized before sendFileView refills it.
                    lv_sendFileResize();

                    //결재문서 발송함 업데이트
                    sendFileView();
                    break;

                //결재문서 수신함
                case 3:
                    EnabledUI();
                    lv_fileList.Visible = false;
                    lv_myPCdirectory.Visible = false;
                    lv_sendFile.Visible = false;
                    ltv_Trace.Visible = false;
                    lv_receiveFile.Visible = true;

                    wb_fileList.Visible = false;
                    wb_dirViewer.Visible = false;
                    wb_sendFile.Visible = false;
                    wb_sendFileList.Visible = false;
                    wb_receiveFile.Visible = false;
                    wb_receiveFileList.Visible = false;
                    wb_CRTRACE.Visible = false;
                    wb_traceUserList.Visible = false;
                    btn_fileListWebClose.Visible = false;
                    btn_nextPage.Visible = false;
                    pictureBox1.Visible = false;
                    tc_fileInfo.TabPages.Remove(tp_currentInfo);
                    // Same single-copy handling of tp_currentInfo as the send tab.
                    tc_fileInfo.TabPages.Add(tp_currentInfo);

                    lv_receiveFileResize();

                    //결재문서 수신함
                    receiveFileView();
                    break;
                case 4: //자료추적
                    EnabledUI();
                    lv_fileList.Visible = false;
                    lv_myPCdirectory.Visible = false;
                    lv_sendFile.Visible = false;
                    lv_receiveFile.Visible = false;
                    ltv_Trace.Visible = true;

                    wb_fileList.Visible = false;
                    wb_dirViewer.Visible = false;
                    wb_sendFile.Visible = false;
                    wb_sendFileList.Visible = false;
                    wb_receiveFile.Visible = false;
                    wb_receiveFileList.Visible = false;
                    wb_CRTRACE.Visible = false;
                    wb_traceUserList.Visible = false;
                    btn_fileListWebClose.Visible = false;
                    btn_nextPage.Visible = false;
                    pictureBox1.Visible = false;
                    tc_fileInfo.TabPages.Remove(tp_currentInfo);

                    //트리뷰 리셋
                    ltv_Trace.Nodes.Clear();
                    ltv_TraceResize();
                    traceFileView();
                    break;

                // Calls neither EnabledUI nor unEnabledUI, so controls stay enabled or disabled as
                // the previous tab left them. All the shared views are hidden, so no list or tree
                // from this form is visible here.
                case 5://권한변경함
                    lv_fileList.Visible = false;
                    lv_myPCdirectory.Visible = false;
                    lv_sendFile.Visible = false;
                    lv_receiveFile.Visible = false;
                    ltv_Trace.Visible = false;

                    wb_fileList.Visible = false;
                    wb_dirViewer.Visible = false;
                    wb_sendFile.Visible = false;
                    wb_sendFileList.Visible = false;
                    wb_receiveFile.Visible = false;
                    wb_receiveFileList.Visible = false;
                    wb_CRTRACE.Visible = false;
                    wb_traceUserList.Visible = false;
                    btn_fileListWebClose.Visible = false;
                    btn_nextPage.Visible = false;
                    pictureBox1.Visible = false;
                    tc_fileInfo.TabPages.Remove(tp_currentInfo);
                    break;
            }
        }

        /// <summary>
        /// Used for the "PE" edition. It keeps the designer layout except that the two approval
        /// buttons are hidden.
        /// </summary>
        private void personalEditionUI()
        {
            btn_approvalRequest.Visible = false;
            btn_approvalWait.Visible = false;
        }

        private void enterpriseEditionUI()
        {
            btn_currentCopyRightOperation.Visible = false;
            btn_copyRightRequest.Visible = false;

            btn_approvalRequest.Visible = true;
            btn_approvalRequest.Location = new Point(15, 181);

            btn_approvalLineManagement.Visible = true;
            btn_approvalLineManagement.Location = new Point(99, 92);

            
            
            btn_approvalWait.Visible = true;
        }

        /// <summary>
        /// Used for the "CDIN" edition. It replaces the input and export panels with
        /// pn_CDINFileShare at (15, 301), removes four pages from tc_dirViewer, and hides the
        /// new-folder, new-file, file-list-only and send controls. It then moves three menu buttons
        /// to fixed positions and resizes the file list.
        /// </summary>
        private void crossDomainInUI()
        {
            pn_input.Visible = false;
            pn_export.Visible = false;
            pn_CDINFileShare.Visible = true;
            pn_CDINFileShare.Location = new Point(15, 301);
            tc_dirViewer.TabPages.Remove(tp_sendFile);
            tc_dirViewer.TabPages.Remove(tp_receiveFile);
            tc_dirViewer.TabPages.Remove(tp_CRTRACE);
            tc_dirViewer.TabPages.Remove(tabPage2);

            tp_allFile.Text = "자료전송 디스크";

            btn_newFolder.Visible = false;
            btn_newFile.Visible = false;
            chk_fileListOnly.Visible = false;
            btn_leftMenuSend.Visible = false;

            btn_approvalLineManagement.Visible = true;
            btn_approvalLineManagement.Location = new Point(16, 96);
            btn_currentCopyRightOperation.Visible = true;
            btn_currentCopyRightOperation.Location = new Point(95, 96);
            btn_approvalRequest.Visible = true;
            btn_approvalRequest.Location = new Point(24, 185);

            lv_fileListResize();
        }

        /// <summary>
        /// Used for the "CDOUT" edition. It differs from crossDomainInUI only in showing
        /// pn_CDOUTFileShare instead of pn_CDINFileShare.
        /// </summary>
        private void crossDomainOutUI()
        {
            pn_input.Visible = false;
            pn_export.Visible = false;
            pn_CDOUTFileShare.Visible = true;
            pn_CDOUTFileShare.Location = new Point(15, 301);
            tc_dirViewer.TabPages.Remove(tp_sendFile);
            tc_dirViewer.TabPages.Remove(tp_receiveFile);
            tc_dirViewer.TabPages.Remove(tp_CRTRACE);
            tc_dirViewer.TabPages.Remove(tabPage2);

            tp_allFile.Text = "자료전송 디스크";

            btn_newFolder.Visible = false;
            btn_newFile.Visible = false;
            chk_fileListOnly.Visible = false;
            btn_leftMenuSend.Visible = false;

            btn_approvalLineManagement.Visible = true;
            btn_approvalLineManagement.Location = new Point(16, 96);
            btn_currentCopyRightOperation.Visible = true;
            btn_currentCopyRightOperation.Location = new Point(95, 96);
            btn_approvalRequest.Visible = true;
            btn_approvalRequest.Location = new Point(24, 185);

            lv_fileListResize();
        }

        /// <summary>
        /// Rebuilds the folder tree, the address and favorite trees, the file browser, the wallet
        /// size label and the explain form, in that order. All steps share one try, so a failure
        /// logs the error and skips every later step. The method touches controls directly and must
        /// run on the UI thread, which UpdateMainView ensures through Invoke.
        /// </summary>
        private void InitTreeView()
        {
            try
            {
                //트리뷰에 이미지리스트 설정
                ltv_dirViewer.BeginInvoke(new MethodInvoker(() =>
                {
                    // BeginInvoke only queues the assignment. When this runs on the UI thread, the
                    // image list is set after InitTreeView returns, which is after the nodes have
                    // been added.
                    ltv_dirViewer.ImageList = il_ltvdirViewer;
                }));
                // Both collections are fetched with "" and 0 as arguments. The folder-only
                // collection feeds AppendDirectoryNode; the file-and-folder one is only stored in
                // its field.
                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, "", 0);
                m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "", 0);
                // Passing 0 makes level-0 items the roots of ltv_dirViewer.
                AppendDirectoryNode(m_directoryNodeCollection, 0);

                ltv_address.BeginInvoke(new MethodInvoker(() =>
                {
                    ltv_address.ImageList = il_ltvAddress;
                }));
                // The address tree is filled with Contact nodes and the favorite tree with
                // InteractContact nodes. No image list is assigned to ltv_favorite here.
                ltv_address.SpreadAddressTreeView(NodeViewType.Contact);

                ltv_favorite.SpreadAddressTreeView(NodeViewType.InteractContact);

                // Runs only after all three trees are filled, and only if none of the steps above
                // threw.
                NavigateFileBrowser(1);
                getVhdInfo();
                checkExplainForm();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("InitTreeView 오류" + ex.Message + ex.StackTrace);
            }
            
        }

        /// <summary>
        /// Builds a search result from tb_searchBox.Text, so it must run on the UI thread. Unlike
        /// InitTreeView, it leaves the nodes of ltv_dirViewer untouched and passes the result to
        /// NavigateSearchDirectoryBrowser.
        /// </summary>
        private void InitSearchTreeView()
        {
            try
            {
                //트리뷰에 이미지리스트 설정
                ltv_dirViewer.BeginInvoke(new MethodInvoker(() =>
                {
                    ltv_dirViewer.ImageList = il_ltvdirViewer;
                }));
                string searchKeyWord = tb_searchBox.Text;
                // Fetched again on every call, and the previous search result is replaced.
                m_searchDirectoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.SearchFileAndFolder, searchKeyWord, 0);
                NavigateSearchDirectoryBrowser(m_searchDirectoryNodeCollection);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("InitSearchTreeView 오류" + ex.Message + ex.StackTrace);
            }

        }

        //파일목록 생성
        private void AppendDirectoryNode(List<directorynodeObject> directoryNodeCollection, int parent)
        {
            // Nodes are cleared before the try, so on empty or failing input the tree is left
            // empty rather than showing stale nodes.
            ltv_dirViewer.Nodes.Clear();
            ltv_dirViewer.BeginInvoke(new MethodInvoker(() =>
            {
                ltv_dirViewer.ImageList = il_ltvdirViewer;
            }));

            var applyNodes = new List<directorynodeObject>();
            var appendNode = new TreeNode();
            var m_root = new TreeNode();
            try
            {
                // A null or empty collection throws into the catch below, which logs it. The tree
                // stays empty.
                if (directoryNodeCollection == null || directoryNodeCollection.Count == 0) throw new Exception("[Error] AppendNode");


                // Roots are the items whose NODE_DI_LEVEL equals parent. InitTreeView passes 0.
                foreach (var item in directoryNodeCollection)
                {
                    if (item.NODE_DI_LEVEL.Equals(parent))
                        applyNodes.Add(item);
                }

                // If no item is at that level, the method returns and leaves the cleared tree
                // empty, without logging.
                if (applyNodes.Count() < 1) return;

                foreach (var item in applyNodes)
                {
                    // Name holds NODE_DI_IDX as text and is parsed back into a number below to
                    // find children, so it must stay numeric.
                    m_root = new TreeNode() { Text = item.NODE_TEXT, Name = item.NODE_DI_IDX.ToString(), Tag = item.NODE_TAG, ImageIndex = item.NODE_IMGIDX, SelectedImageIndex = item.NODE_IMGIDX };
                    ltv_dirViewer.Nodes.Add(m_root);

                    // Children come from the m_directoryNodeCollection field, not from the
                    // directoryNodeCollection argument, and only one level below each root is
                    // added. For example, under a root with NODE_DI_IDX 1, every item with
                    // NODE_DI_SUPER_IDX 1 becomes a child, but the children of those items are not
                    // added here.
                    foreach (var tempItem in m_directoryNodeCollection.Where(x => x.NODE_DI_SUPER_IDX == int.Parse(m_root.Name)).ToList())
                    {
                        if (tempItem.NODE_DI_SUPER_IDX == int.Parse(m_root.Name))
                        {
                            appendNode = new TreeNode() { Text = tempItem.NODE_TEXT, Tag = tempItem.NODE_TAG, Name = tempItem.NODE_DI_IDX.ToString(), ImageIndex = tempItem.NODE_IMGIDX, SelectedImageIndex = tempItem.NODE_IMGIDX };
                            m_root.Nodes.Add(appendNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace. Any nodes added
                // before the failure stay in the tree.
                Program.g_lorreBexLogger.WriteLine("[오류]AppendNode" + ex.Message);
            }
        }
    }
}
