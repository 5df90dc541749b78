namespace lorreBex
{
    partial class lorreBexMainForm_new
    {

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lorreBexMainForm_new));
            tp_blockInfo = new System.Windows.Forms.TabPage();
            tb_blockInfo = new System.Windows.Forms.TextBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            hsc_bottom = new System.Windows.Forms.HScrollBar();
            pn_header = new System.Windows.Forms.Panel();
            btn_search = new System.Windows.Forms.Button();
            btn_close = new System.Windows.Forms.Button();
            btn_minus = new System.Windows.Forms.Button();
            btn_setting = new System.Windows.Forms.Button();
            btn_extService = new System.Windows.Forms.Button();
            lb_userName = new System.Windows.Forms.Label();
            pb_profile = new System.Windows.Forms.PictureBox();
            panel1 = new System.Windows.Forms.Panel();
            tb_searchBox = new System.Windows.Forms.TextBox();
            pn_menu = new System.Windows.Forms.Panel();
            btn_copyRightRequest = new System.Windows.Forms.Button();
            pn_CDOUTFileShare = new System.Windows.Forms.Panel();
            btn_CDOUTFileShare = new System.Windows.Forms.Button();
            pn_CDINFileShare = new System.Windows.Forms.Panel();
            btn_CDInFileShare = new System.Windows.Forms.Button();
            btn_approvalLineManagement = new System.Windows.Forms.Button();
            pn_input = new System.Windows.Forms.Panel();
            btn_folderCopyDeleteInput = new System.Windows.Forms.Button();
            btn_folderCopyInput = new System.Windows.Forms.Button();
            btn_fileCopyDeleteInput = new System.Windows.Forms.Button();
            btn_fileCopyInput = new System.Windows.Forms.Button();
            pn_export = new System.Windows.Forms.Panel();
            btn_folderCopyDeleteExport = new System.Windows.Forms.Button();
            btn_folderCopyExport = new System.Windows.Forms.Button();
            btn_fileCopyDeleteExport = new System.Windows.Forms.Button();
            btn_fileCopyexport = new System.Windows.Forms.Button();
            btn_approvalWait = new System.Windows.Forms.Button();
            btn_approvalRequest = new System.Windows.Forms.Button();
            btn_currentCopyRightOperation = new System.Windows.Forms.Button();
            btn_leftMenuSend = new System.Windows.Forms.Button();
            btn_menuTab = new System.Windows.Forms.Button();
            lb_newMessage = new System.Windows.Forms.Label();
            pb_newMessage = new System.Windows.Forms.PictureBox();
            lb_walletSize = new System.Windows.Forms.Label();
            pb_walletSize = new System.Windows.Forms.PictureBox();
            lb_useDate = new System.Windows.Forms.Label();
            pb_useDate = new System.Windows.Forms.PictureBox();
            pn_dirListHeader = new System.Windows.Forms.Panel();
            btn_explanDirList = new System.Windows.Forms.Button();
            pb_dirList = new System.Windows.Forms.PictureBox();
            pn_dirViewer = new System.Windows.Forms.Panel();
            tc_dirViewer = new System.Windows.Forms.TabControl();
            tp_allFile = new System.Windows.Forms.TabPage();
            btn_wbdirViewer_close = new System.Windows.Forms.Button();
            ltv_dirViewer = new userControls.lorreBexTreeView();
            wb_dirViewer = new System.Windows.Forms.WebBrowser();
            tp_myPCDirectory = new System.Windows.Forms.TabPage();
            label1 = new System.Windows.Forms.Label();
            ltv_myPCDirectory = new userControls.lorreBexTreeView();
            tp_sendFile = new System.Windows.Forms.TabPage();
            btn_sendFile_close = new System.Windows.Forms.Button();
            wb_sendFile = new System.Windows.Forms.WebBrowser();
            ltv_sendFile = new userControls.lorreBexTreeView();
            tp_receiveFile = new System.Windows.Forms.TabPage();
            btn_receiveFile_close = new System.Windows.Forms.Button();
            wb_receiveFile = new System.Windows.Forms.WebBrowser();
            ltv_receiveFile = new userControls.lorreBexTreeView();
            tp_CRTRACE = new System.Windows.Forms.TabPage();
            btn_crtrace_close = new System.Windows.Forms.Button();
            wb_CRTRACE = new System.Windows.Forms.WebBrowser();
            ltv_CRTRACE = new userControls.lorreBexTreeView();
            tabPage2 = new System.Windows.Forms.TabPage();
            il_tpdirViewer = new System.Windows.Forms.ImageList(components);
            pn_fileListHeader = new System.Windows.Forms.Panel();
            chk_fileListOnly = new System.Windows.Forms.CheckBox();
            btn_newFolder = new System.Windows.Forms.Button();
            btn_newFile = new System.Windows.Forms.Button();
            btn_refresh = new System.Windows.Forms.Button();
            btn_explanFileList = new System.Windows.Forms.Button();
            pb_fileList = new System.Windows.Forms.PictureBox();
            btn_filelistMenuSend = new System.Windows.Forms.Button();
            btn_delFolder = new System.Windows.Forms.Button();
            btn_delFile = new System.Windows.Forms.Button();
            pn_fileList = new System.Windows.Forms.Panel();
            btn_nextPage = new System.Windows.Forms.Button();
            btn_fileListWebClose = new System.Windows.Forms.Button();
            lv_fileList = new System.Windows.Forms.ListView();
            lv_sendFile = new System.Windows.Forms.ListView();
            lv_receiveFile = new System.Windows.Forms.ListView();
            lv_myPCdirectory = new System.Windows.Forms.ListView();
            ltv_Trace = new userControls.lorreBexTreeView();
            wb_fileList = new System.Windows.Forms.WebBrowser();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            wb_sendFileList = new System.Windows.Forms.WebBrowser();
            wb_receiveFileList = new System.Windows.Forms.WebBrowser();
            wb_traceUserList = new System.Windows.Forms.WebBrowser();
            btn_fileListTab = new System.Windows.Forms.Button();
            pn_fileInfo = new System.Windows.Forms.Panel();
            tc_fileInfo = new System.Windows.Forms.TabControl();
            tp_transactionInfo = new System.Windows.Forms.TabPage();
            tb_transactionInfo = new System.Windows.Forms.TextBox();
            tp_fileInfo = new System.Windows.Forms.TabPage();
            tb_fileInfo = new System.Windows.Forms.TextBox();
            tp_currentInfo = new System.Windows.Forms.TabPage();
            tb_currentInfo = new System.Windows.Forms.TextBox();
            pn_pathViewer = new System.Windows.Forms.Panel();
            lb_filePath = new System.Windows.Forms.Label();
            pn_address = new System.Windows.Forms.Panel();
            btn_newGroup = new System.Windows.Forms.Button();
            btn_newUser = new System.Windows.Forms.Button();
            btn_explanAddress = new System.Windows.Forms.Button();
            pb_myAddress = new System.Windows.Forms.PictureBox();
            panel10 = new System.Windows.Forms.Panel();
            tc_addressList = new System.Windows.Forms.TabControl();
            tabPage3 = new System.Windows.Forms.TabPage();
            btn_wbaddress_close = new System.Windows.Forms.Button();
            ltv_address = new userControls.lorreBexTreeView();
            wb_address = new System.Windows.Forms.WebBrowser();
            btn_addressTab = new System.Windows.Forms.Button();
            tabPage4 = new System.Windows.Forms.TabPage();
            btn_favoriteTab = new System.Windows.Forms.Button();
            ltv_favorite = new userControls.lorreBexTreeView();
            il_ltvdirViewer = new System.Windows.Forms.ImageList(components);
            il_ltvAdress = new System.Windows.Forms.ImageList(components);
            il_ltvFileList = new System.Windows.Forms.ImageList(components);
            il_ltvmyPCDirectory = new System.Windows.Forms.ImageList(components);
            pn_main = new System.Windows.Forms.Panel();
            pn_fileListMenu = new System.Windows.Forms.Panel();
            pn_sendFileManagement = new System.Windows.Forms.Panel();
            btn_delDistFile = new System.Windows.Forms.Button();
            btn_delAllDistFile = new System.Windows.Forms.Button();
            btn_returnFile = new System.Windows.Forms.Button();
            btn_returnAllFile = new System.Windows.Forms.Button();
            pn_prisma = new System.Windows.Forms.Panel();
            il_ltvAddress = new System.Windows.Forms.ImageList(components);
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            복원ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
            tscb_PWM = new System.Windows.Forms.ToolStripComboBox();
            tsmi_customPWM = new System.Windows.Forms.ToolStripMenuItem();
            il_ltvsendFile = new System.Windows.Forms.ImageList(components);
            il_ltvCRTRACE = new System.Windows.Forms.ImageList(components);
            fileListMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            ChangeNameStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tp_blockInfo.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            pn_header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_profile)).BeginInit();
            panel1.SuspendLayout();
            pn_menu.SuspendLayout();
            pn_CDOUTFileShare.SuspendLayout();
            pn_CDINFileShare.SuspendLayout();
            pn_input.SuspendLayout();
            pn_export.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_newMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pb_walletSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pb_useDate)).BeginInit();
            pn_dirListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_dirList)).BeginInit();
            pn_dirViewer.SuspendLayout();
            tc_dirViewer.SuspendLayout();
            tp_allFile.SuspendLayout();
            tp_myPCDirectory.SuspendLayout();
            tp_sendFile.SuspendLayout();
            tp_receiveFile.SuspendLayout();
            tp_CRTRACE.SuspendLayout();
            pn_fileListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_fileList)).BeginInit();
            pn_fileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            pn_fileInfo.SuspendLayout();
            tc_fileInfo.SuspendLayout();
            tp_transactionInfo.SuspendLayout();
            tp_fileInfo.SuspendLayout();
            tp_currentInfo.SuspendLayout();
            pn_pathViewer.SuspendLayout();
            pn_address.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_myAddress)).BeginInit();
            panel10.SuspendLayout();
            tc_addressList.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            pn_main.SuspendLayout();
            pn_fileListMenu.SuspendLayout();
            pn_sendFileManagement.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            fileListMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // tp_blockInfo
            // 
            tp_blockInfo.Controls.Add(tb_blockInfo);
            tp_blockInfo.Location = new System.Drawing.Point(4, 22);
            tp_blockInfo.Name = "tp_blockInfo";
            tp_blockInfo.Size = new System.Drawing.Size(573, 119);
            tp_blockInfo.TabIndex = 0;
            tp_blockInfo.Text = "블록 정보";
            tp_blockInfo.UseVisualStyleBackColor = true;
            // 
            // tb_blockInfo
            // 
            tb_blockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tb_blockInfo.Location = new System.Drawing.Point(0, 0);
            tb_blockInfo.Multiline = true;
            tb_blockInfo.Name = "tb_blockInfo";
            tb_blockInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tb_blockInfo.Size = new System.Drawing.Size(573, 119);
            tb_blockInfo.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(hsc_bottom);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 548);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(1350, 10);
            flowLayoutPanel1.TabIndex = 0;
            // 
            // hsc_bottom
            // 
            hsc_bottom.Location = new System.Drawing.Point(0, 0);
            hsc_bottom.Name = "hsc_bottom";
            hsc_bottom.Size = new System.Drawing.Size(1350, 10);
            hsc_bottom.TabIndex = 0;
            // 
            // pn_header
            // 
            pn_header.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            pn_header.Controls.Add(btn_search);
            pn_header.Controls.Add(btn_close);
            pn_header.Controls.Add(btn_minus);
            pn_header.Controls.Add(btn_setting);
            pn_header.Controls.Add(btn_extService);
            pn_header.Controls.Add(lb_userName);
            pn_header.Controls.Add(pb_profile);
            pn_header.Controls.Add(panel1);
            pn_header.Dock = System.Windows.Forms.DockStyle.Top;
            pn_header.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            pn_header.Location = new System.Drawing.Point(0, 0);
            pn_header.Margin = new System.Windows.Forms.Padding(0);
            pn_header.Name = "pn_header";
            pn_header.Size = new System.Drawing.Size(1350, 43);
            pn_header.TabIndex = 0;
            pn_header.MouseDown += Panel_dragzone_MouseDown;
            pn_header.MouseMove += Panel_dragzone_MouseMove;
            pn_header.MouseUp += Panel_dragzone_MouseUp;
            // 
            // btn_search
            // 
            btn_search.BackColor = System.Drawing.Color.White;
            btn_search.FlatAppearance.BorderSize = 0;
            btn_search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_search.ForeColor = System.Drawing.Color.Transparent;
            btn_search.Image = Properties.Resources.icon_search;
            btn_search.Location = new System.Drawing.Point(796, 14);
            btn_search.Name = "btn_search";
            btn_search.Size = new System.Drawing.Size(12, 12);
            btn_search.TabIndex = 25;
            btn_search.UseVisualStyleBackColor = false;
            btn_search.Click += btn_search_Click;
            // 
            // btn_close
            // 
            btn_close.FlatAppearance.BorderSize = 0;
            btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_close.ForeColor = System.Drawing.Color.Transparent;
            btn_close.Image = Properties.Resources._06x;
            btn_close.Location = new System.Drawing.Point(1322, 13);
            btn_close.Name = "btn_close";
            btn_close.Size = new System.Drawing.Size(15, 15);
            btn_close.TabIndex = 24;
            btn_close.UseVisualStyleBackColor = true;
            btn_close.Click += btn_close_Click;
            // 
            // btn_minus
            // 
            btn_minus.FlatAppearance.BorderSize = 0;
            btn_minus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_minus.ForeColor = System.Drawing.Color.Transparent;
            btn_minus.Image = Properties.Resources._05_;
            btn_minus.Location = new System.Drawing.Point(1295, 13);
            btn_minus.Name = "btn_minus";
            btn_minus.Size = new System.Drawing.Size(15, 15);
            btn_minus.TabIndex = 23;
            btn_minus.UseVisualStyleBackColor = true;
            btn_minus.Click += btn_minus_Click;
            // 
            // btn_setting
            // 
            btn_setting.FlatAppearance.BorderSize = 0;
            btn_setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_setting.ForeColor = System.Drawing.Color.Transparent;
            btn_setting.Image = Properties.Resources.시스템설정;
            btn_setting.Location = new System.Drawing.Point(1199, 12);
            btn_setting.Name = "btn_setting";
            btn_setting.Size = new System.Drawing.Size(78, 17);
            btn_setting.TabIndex = 22;
            btn_setting.UseVisualStyleBackColor = true;
            btn_setting.Click += Btn_setting_Click;
            // 
            // btn_extService
            // 
            btn_extService.FlatAppearance.BorderSize = 0;
            btn_extService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_extService.ForeColor = System.Drawing.Color.Transparent;
            btn_extService.Image = Properties.Resources.부가서비스;
            btn_extService.Location = new System.Drawing.Point(1111, 12);
            btn_extService.Name = "btn_extService";
            btn_extService.Size = new System.Drawing.Size(76, 17);
            btn_extService.TabIndex = 21;
            btn_extService.UseVisualStyleBackColor = true;
            btn_extService.Visible = false;
            btn_extService.Click += btn_extService_Click;
            // 
            // lb_userName
            // 
            lb_userName.AutoSize = true;
            lb_userName.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            lb_userName.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            lb_userName.Location = new System.Drawing.Point(48, 13);
            lb_userName.Name = "lb_userName";
            lb_userName.Size = new System.Drawing.Size(79, 18);
            lb_userName.TabIndex = 1;
            lb_userName.Text = "lorreBexUser";
            // 
            // pb_profile
            // 
            pb_profile.Image = Properties.Resources._01프로필아이콘;
            pb_profile.InitialImage = null;
            pb_profile.Location = new System.Drawing.Point(15, 6);
            pb_profile.Margin = new System.Windows.Forms.Padding(0);
            pb_profile.Name = "pb_profile";
            pb_profile.Size = new System.Drawing.Size(30, 30);
            pb_profile.TabIndex = 0;
            pb_profile.TabStop = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            panel1.Controls.Add(tb_searchBox);
            panel1.Cursor = System.Windows.Forms.Cursors.IBeam;
            panel1.Location = new System.Drawing.Point(527, 9);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(285, 23);
            panel1.TabIndex = 26;
            panel1.MouseClick += Panel1_MouseClick;
            // 
            // tb_searchBox
            // 
            tb_searchBox.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            tb_searchBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tb_searchBox.Location = new System.Drawing.Point(3, 5);
            tb_searchBox.Name = "tb_searchBox";
            tb_searchBox.Size = new System.Drawing.Size(260, 14);
            tb_searchBox.TabIndex = 2;
            tb_searchBox.WordWrap = false;
            // 
            // pn_menu
            // 
            pn_menu.BackColor = System.Drawing.Color.White;
            pn_menu.Controls.Add(btn_copyRightRequest);
            pn_menu.Controls.Add(pn_CDOUTFileShare);
            pn_menu.Controls.Add(pn_CDINFileShare);
            pn_menu.Controls.Add(btn_approvalLineManagement);
            pn_menu.Controls.Add(pn_input);
            pn_menu.Controls.Add(pn_export);
            pn_menu.Controls.Add(btn_approvalWait);
            pn_menu.Controls.Add(btn_approvalRequest);
            pn_menu.Controls.Add(btn_currentCopyRightOperation);
            pn_menu.Controls.Add(btn_leftMenuSend);
            pn_menu.Controls.Add(btn_menuTab);
            pn_menu.Controls.Add(lb_newMessage);
            pn_menu.Controls.Add(pb_newMessage);
            pn_menu.Controls.Add(lb_walletSize);
            pn_menu.Controls.Add(pb_walletSize);
            pn_menu.Controls.Add(lb_useDate);
            pn_menu.Controls.Add(pb_useDate);
            pn_menu.Location = new System.Drawing.Point(0, 0);
            pn_menu.Margin = new System.Windows.Forms.Padding(0);
            pn_menu.Name = "pn_menu";
            pn_menu.Size = new System.Drawing.Size(190, 548);
            pn_menu.TabIndex = 0;
            // 
            // btn_copyRightRequest
            // 
            btn_copyRightRequest.AutoSize = true;
            btn_copyRightRequest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_copyRightRequest.ForeColor = System.Drawing.Color.White;
            btn_copyRightRequest.Image = ((System.Drawing.Image)(resources.GetObject("btn_copyRightRequest.Image")));
            btn_copyRightRequest.Location = new System.Drawing.Point(92, 92);
            btn_copyRightRequest.Name = "btn_copyRightRequest";
            btn_copyRightRequest.Size = new System.Drawing.Size(89, 78);
            btn_copyRightRequest.TabIndex = 37;
            btn_copyRightRequest.UseVisualStyleBackColor = true;
            btn_copyRightRequest.Click += Btn_copyRightRequest_Click;
            // 
            // pn_CDOUTFileShare
            // 
            pn_CDOUTFileShare.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_CDOUTFileShare.BackgroundImage = Properties.Resources.인터넷망_업무망;
            pn_CDOUTFileShare.Controls.Add(btn_CDOUTFileShare);
            pn_CDOUTFileShare.Location = new System.Drawing.Point(15, 436);
            pn_CDOUTFileShare.Name = "pn_CDOUTFileShare";
            pn_CDOUTFileShare.Size = new System.Drawing.Size(160, 72);
            pn_CDOUTFileShare.TabIndex = 36;
            pn_CDOUTFileShare.Visible = false;
            // 
            // btn_CDOUTFileShare
            // 
            btn_CDOUTFileShare.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_CDOUTFileShare.FlatAppearance.BorderSize = 0;
            btn_CDOUTFileShare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_CDOUTFileShare.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_CDOUTFileShare.Image = Properties.Resources.파일공유;
            btn_CDOUTFileShare.Location = new System.Drawing.Point(8, 37);
            btn_CDOUTFileShare.Name = "btn_CDOUTFileShare";
            btn_CDOUTFileShare.Size = new System.Drawing.Size(142, 25);
            btn_CDOUTFileShare.TabIndex = 23;
            btn_CDOUTFileShare.UseVisualStyleBackColor = false;
            // 
            // pn_CDINFileShare
            // 
            pn_CDINFileShare.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_CDINFileShare.BackgroundImage = Properties.Resources.업무망_인터넷망;
            pn_CDINFileShare.Controls.Add(btn_CDInFileShare);
            pn_CDINFileShare.Location = new System.Drawing.Point(15, 358);
            pn_CDINFileShare.Name = "pn_CDINFileShare";
            pn_CDINFileShare.Size = new System.Drawing.Size(160, 72);
            pn_CDINFileShare.TabIndex = 35;
            pn_CDINFileShare.Visible = false;
            // 
            // btn_CDInFileShare
            // 
            btn_CDInFileShare.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_CDInFileShare.FlatAppearance.BorderSize = 0;
            btn_CDInFileShare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_CDInFileShare.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_CDInFileShare.Image = Properties.Resources.파일공유;
            btn_CDInFileShare.Location = new System.Drawing.Point(8, 37);
            btn_CDInFileShare.Name = "btn_CDInFileShare";
            btn_CDInFileShare.Size = new System.Drawing.Size(142, 25);
            btn_CDInFileShare.TabIndex = 23;
            btn_CDInFileShare.UseVisualStyleBackColor = false;
            // 
            // btn_approvalLineManagement
            // 
            btn_approvalLineManagement.AutoSize = true;
            btn_approvalLineManagement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_approvalLineManagement.ForeColor = System.Drawing.Color.White;
            btn_approvalLineManagement.Image = Properties.Resources.결재선관리1;
            btn_approvalLineManagement.Location = new System.Drawing.Point(16, 215);
            btn_approvalLineManagement.Name = "btn_approvalLineManagement";
            btn_approvalLineManagement.Size = new System.Drawing.Size(76, 78);
            btn_approvalLineManagement.TabIndex = 35;
            btn_approvalLineManagement.UseVisualStyleBackColor = true;
            btn_approvalLineManagement.Visible = false;
            btn_approvalLineManagement.Click += Btn_approvalLineManagement_Click;
            // 
            // pn_input
            // 
            pn_input.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_input.BackgroundImage = Properties.Resources.Group_596;
            pn_input.Controls.Add(btn_folderCopyDeleteInput);
            pn_input.Controls.Add(btn_folderCopyInput);
            pn_input.Controls.Add(btn_fileCopyDeleteInput);
            pn_input.Controls.Add(btn_fileCopyInput);
            pn_input.Location = new System.Drawing.Point(15, 301);
            pn_input.Name = "pn_input";
            pn_input.Size = new System.Drawing.Size(160, 99);
            pn_input.TabIndex = 33;
            // 
            // btn_folderCopyDeleteInput
            // 
            btn_folderCopyDeleteInput.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyDeleteInput.FlatAppearance.BorderSize = 0;
            btn_folderCopyDeleteInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_folderCopyDeleteInput.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyDeleteInput.Image = Properties.Resources.폴더이동;
            btn_folderCopyDeleteInput.Location = new System.Drawing.Point(82, 67);
            btn_folderCopyDeleteInput.Name = "btn_folderCopyDeleteInput";
            btn_folderCopyDeleteInput.Size = new System.Drawing.Size(72, 23);
            btn_folderCopyDeleteInput.TabIndex = 24;
            btn_folderCopyDeleteInput.UseVisualStyleBackColor = false;
            btn_folderCopyDeleteInput.Click += btn_folderCopyDeleteInput_Click;
            // 
            // btn_folderCopyInput
            // 
            btn_folderCopyInput.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyInput.FlatAppearance.BorderSize = 0;
            btn_folderCopyInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_folderCopyInput.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyInput.Image = Properties.Resources.폴더복사;
            btn_folderCopyInput.Location = new System.Drawing.Point(5, 67);
            btn_folderCopyInput.Name = "btn_folderCopyInput";
            btn_folderCopyInput.Size = new System.Drawing.Size(72, 23);
            btn_folderCopyInput.TabIndex = 23;
            btn_folderCopyInput.UseVisualStyleBackColor = false;
            btn_folderCopyInput.Click += btn_folderCopyInput_Click;
            // 
            // btn_fileCopyDeleteInput
            // 
            btn_fileCopyDeleteInput.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyDeleteInput.FlatAppearance.BorderSize = 0;
            btn_fileCopyDeleteInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_fileCopyDeleteInput.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyDeleteInput.Image = Properties.Resources.파일이동;
            btn_fileCopyDeleteInput.Location = new System.Drawing.Point(82, 38);
            btn_fileCopyDeleteInput.Name = "btn_fileCopyDeleteInput";
            btn_fileCopyDeleteInput.Size = new System.Drawing.Size(72, 23);
            btn_fileCopyDeleteInput.TabIndex = 20;
            btn_fileCopyDeleteInput.UseVisualStyleBackColor = false;
            btn_fileCopyDeleteInput.Click += btn_fileCopyDeleteInput_Click;
            // 
            // btn_fileCopyInput
            // 
            btn_fileCopyInput.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyInput.FlatAppearance.BorderSize = 0;
            btn_fileCopyInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_fileCopyInput.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyInput.Image = Properties.Resources.파일복사;
            btn_fileCopyInput.Location = new System.Drawing.Point(5, 38);
            btn_fileCopyInput.Name = "btn_fileCopyInput";
            btn_fileCopyInput.Size = new System.Drawing.Size(72, 23);
            btn_fileCopyInput.TabIndex = 22;
            btn_fileCopyInput.UseVisualStyleBackColor = false;
            btn_fileCopyInput.Click += btn_fileCopyInput_Click;
            // 
            // pn_export
            // 
            pn_export.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_export.BackgroundImage = Properties.Resources.Group_597;
            pn_export.Controls.Add(btn_folderCopyDeleteExport);
            pn_export.Controls.Add(btn_folderCopyExport);
            pn_export.Controls.Add(btn_fileCopyDeleteExport);
            pn_export.Controls.Add(btn_fileCopyexport);
            pn_export.Location = new System.Drawing.Point(15, 411);
            pn_export.Name = "pn_export";
            pn_export.Size = new System.Drawing.Size(160, 99);
            pn_export.TabIndex = 34;
            // 
            // btn_folderCopyDeleteExport
            // 
            btn_folderCopyDeleteExport.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyDeleteExport.FlatAppearance.BorderSize = 0;
            btn_folderCopyDeleteExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_folderCopyDeleteExport.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyDeleteExport.Image = Properties.Resources.폴더이동;
            btn_folderCopyDeleteExport.Location = new System.Drawing.Point(82, 67);
            btn_folderCopyDeleteExport.Name = "btn_folderCopyDeleteExport";
            btn_folderCopyDeleteExport.Size = new System.Drawing.Size(72, 23);
            btn_folderCopyDeleteExport.TabIndex = 25;
            btn_folderCopyDeleteExport.UseVisualStyleBackColor = false;
            btn_folderCopyDeleteExport.Click += btn_folderCopyDeleteExport_Click;
            // 
            // btn_folderCopyExport
            // 
            btn_folderCopyExport.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyExport.FlatAppearance.BorderSize = 0;
            btn_folderCopyExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_folderCopyExport.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_folderCopyExport.Image = Properties.Resources.폴더복사;
            btn_folderCopyExport.Location = new System.Drawing.Point(5, 67);
            btn_folderCopyExport.Name = "btn_folderCopyExport";
            btn_folderCopyExport.Size = new System.Drawing.Size(72, 23);
            btn_folderCopyExport.TabIndex = 24;
            btn_folderCopyExport.UseVisualStyleBackColor = false;
            btn_folderCopyExport.Click += btn_folderCopyExport_Click;
            // 
            // btn_fileCopyDeleteExport
            // 
            btn_fileCopyDeleteExport.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyDeleteExport.FlatAppearance.BorderSize = 0;
            btn_fileCopyDeleteExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_fileCopyDeleteExport.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyDeleteExport.Image = Properties.Resources.파일이동;
            btn_fileCopyDeleteExport.Location = new System.Drawing.Point(82, 38);
            btn_fileCopyDeleteExport.Name = "btn_fileCopyDeleteExport";
            btn_fileCopyDeleteExport.Size = new System.Drawing.Size(72, 23);
            btn_fileCopyDeleteExport.TabIndex = 23;
            btn_fileCopyDeleteExport.UseVisualStyleBackColor = false;
            btn_fileCopyDeleteExport.Click += btn_fileCopyDeleteExport_Click;
            // 
            // btn_fileCopyexport
            // 
            btn_fileCopyexport.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyexport.FlatAppearance.BorderSize = 0;
            btn_fileCopyexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_fileCopyexport.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_fileCopyexport.Image = Properties.Resources.파일복사;
            btn_fileCopyexport.Location = new System.Drawing.Point(5, 38);
            btn_fileCopyexport.Name = "btn_fileCopyexport";
            btn_fileCopyexport.Size = new System.Drawing.Size(72, 23);
            btn_fileCopyexport.TabIndex = 23;
            btn_fileCopyexport.UseVisualStyleBackColor = false;
            btn_fileCopyexport.Click += btn_fileCopyexport_Click;
            // 
            // btn_approvalWait
            // 
            btn_approvalWait.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_approvalWait.ForeColor = System.Drawing.Color.White;
            btn_approvalWait.Image = Properties.Resources.결재대기;
            btn_approvalWait.Location = new System.Drawing.Point(103, 185);
            btn_approvalWait.Name = "btn_approvalWait";
            btn_approvalWait.Size = new System.Drawing.Size(71, 71);
            btn_approvalWait.TabIndex = 32;
            btn_approvalWait.UseVisualStyleBackColor = true;
            btn_approvalWait.Visible = false;
            btn_approvalWait.Click += btn_approvalWait_Click;
            // 
            // btn_approvalRequest
            // 
            btn_approvalRequest.BackColor = System.Drawing.Color.White;
            btn_approvalRequest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_approvalRequest.ForeColor = System.Drawing.Color.White;
            btn_approvalRequest.Image = Properties.Resources.결재요청;
            btn_approvalRequest.Location = new System.Drawing.Point(104, 222);
            btn_approvalRequest.Name = "btn_approvalRequest";
            btn_approvalRequest.Size = new System.Drawing.Size(71, 71);
            btn_approvalRequest.TabIndex = 35;
            btn_approvalRequest.UseVisualStyleBackColor = false;
            btn_approvalRequest.Visible = false;
            btn_approvalRequest.Click += btn_approvalRequest_Click;
            // 
            // btn_currentCopyRightOperation
            // 
            btn_currentCopyRightOperation.AutoSize = true;
            btn_currentCopyRightOperation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_currentCopyRightOperation.ForeColor = System.Drawing.Color.White;
            btn_currentCopyRightOperation.Image = Properties.Resources.저작권운영현황1;
            btn_currentCopyRightOperation.Location = new System.Drawing.Point(6, 181);
            btn_currentCopyRightOperation.Name = "btn_currentCopyRightOperation";
            btn_currentCopyRightOperation.Size = new System.Drawing.Size(89, 78);
            btn_currentCopyRightOperation.TabIndex = 30;
            btn_currentCopyRightOperation.UseVisualStyleBackColor = true;
            btn_currentCopyRightOperation.Click += btn_currentCopyRightOperation_Click;
            // 
            // btn_leftMenuSend
            // 
            btn_leftMenuSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_leftMenuSend.ForeColor = System.Drawing.Color.White;
            btn_leftMenuSend.Image = Properties.Resources.파일전송3;
            btn_leftMenuSend.Location = new System.Drawing.Point(16, 96);
            btn_leftMenuSend.Name = "btn_leftMenuSend";
            btn_leftMenuSend.Size = new System.Drawing.Size(71, 71);
            btn_leftMenuSend.TabIndex = 8;
            btn_leftMenuSend.UseVisualStyleBackColor = true;
            btn_leftMenuSend.Click += btn_leftMenuSend_Click;
            // 
            // btn_menuTab
            // 
            btn_menuTab.FlatAppearance.BorderSize = 0;
            btn_menuTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_menuTab.ForeColor = System.Drawing.Color.Transparent;
            btn_menuTab.Image = Properties.Resources._14영역닫기;
            btn_menuTab.Location = new System.Drawing.Point(180, 273);
            btn_menuTab.Name = "btn_menuTab";
            btn_menuTab.Size = new System.Drawing.Size(10, 27);
            btn_menuTab.TabIndex = 29;
            btn_menuTab.UseVisualStyleBackColor = true;
            btn_menuTab.Click += btn_menuTab_Click;
            // 
            // lb_newMessage
            // 
            lb_newMessage.Font = new System.Drawing.Font("굴림", 8F);
            lb_newMessage.Location = new System.Drawing.Point(88, 62);
            lb_newMessage.Name = "lb_newMessage";
            lb_newMessage.Size = new System.Drawing.Size(72, 17);
            lb_newMessage.TabIndex = 7;
            lb_newMessage.Text = "0건";
            lb_newMessage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pb_newMessage
            // 
            pb_newMessage.Image = ((System.Drawing.Image)(resources.GetObject("pb_newMessage.Image")));
            pb_newMessage.InitialImage = null;
            pb_newMessage.Location = new System.Drawing.Point(12, 62);
            pb_newMessage.Margin = new System.Windows.Forms.Padding(0);
            pb_newMessage.Name = "pb_newMessage";
            pb_newMessage.Size = new System.Drawing.Size(65, 17);
            pb_newMessage.TabIndex = 6;
            pb_newMessage.TabStop = false;
            // 
            // lb_walletSize
            // 
            lb_walletSize.Font = new System.Drawing.Font("굴림", 8F);
            lb_walletSize.Location = new System.Drawing.Point(88, 36);
            lb_walletSize.Name = "lb_walletSize";
            lb_walletSize.Size = new System.Drawing.Size(72, 17);
            lb_walletSize.TabIndex = 5;
            lb_walletSize.Text = "0/300 G";
            lb_walletSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pb_walletSize
            // 
            pb_walletSize.Image = ((System.Drawing.Image)(resources.GetObject("pb_walletSize.Image")));
            pb_walletSize.InitialImage = null;
            pb_walletSize.Location = new System.Drawing.Point(12, 37);
            pb_walletSize.Margin = new System.Windows.Forms.Padding(0);
            pb_walletSize.Name = "pb_walletSize";
            pb_walletSize.Size = new System.Drawing.Size(65, 17);
            pb_walletSize.TabIndex = 3;
            pb_walletSize.TabStop = false;
            // 
            // lb_useDate
            // 
            lb_useDate.AutoSize = true;
            lb_useDate.Font = new System.Drawing.Font("굴림", 8F);
            lb_useDate.Location = new System.Drawing.Point(77, 11);
            lb_useDate.Name = "lb_useDate";
            lb_useDate.Size = new System.Drawing.Size(109, 11);
            lb_useDate.TabIndex = 2;
            lb_useDate.Text = "2024-02-05 15:24:01";
            // 
            // pb_useDate
            // 
            pb_useDate.Image = ((System.Drawing.Image)(resources.GetObject("pb_useDate.Image")));
            pb_useDate.InitialImage = null;
            pb_useDate.Location = new System.Drawing.Point(7, 7);
            pb_useDate.Margin = new System.Windows.Forms.Padding(0);
            pb_useDate.Name = "pb_useDate";
            pb_useDate.Size = new System.Drawing.Size(71, 16);
            pb_useDate.TabIndex = 1;
            pb_useDate.TabStop = false;
            // 
            // pn_dirListHeader
            // 
            pn_dirListHeader.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_dirListHeader.Controls.Add(btn_explanDirList);
            pn_dirListHeader.Controls.Add(pb_dirList);
            pn_dirListHeader.Location = new System.Drawing.Point(190, 0);
            pn_dirListHeader.Margin = new System.Windows.Forms.Padding(0);
            pn_dirListHeader.Name = "pn_dirListHeader";
            pn_dirListHeader.Size = new System.Drawing.Size(290, 37);
            pn_dirListHeader.TabIndex = 0;
            // 
            // btn_explanDirList
            // 
            btn_explanDirList.BackColor = System.Drawing.Color.Transparent;
            btn_explanDirList.FlatAppearance.BorderSize = 0;
            btn_explanDirList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_explanDirList.ForeColor = System.Drawing.Color.Transparent;
            btn_explanDirList.Image = Properties.Resources.도움말;
            btn_explanDirList.Location = new System.Drawing.Point(261, 8);
            btn_explanDirList.Name = "btn_explanDirList";
            btn_explanDirList.Size = new System.Drawing.Size(20, 20);
            btn_explanDirList.TabIndex = 16;
            btn_explanDirList.UseVisualStyleBackColor = false;
            btn_explanDirList.Click += btn_explanDirList_Click;
            // 
            // pb_dirList
            // 
            pb_dirList.Cursor = System.Windows.Forms.Cursors.Default;
            pb_dirList.Image = Properties.Resources.나의_전자지갑_디렉토리_목록;
            pb_dirList.Location = new System.Drawing.Point(13, 11);
            pb_dirList.Name = "pb_dirList";
            pb_dirList.Size = new System.Drawing.Size(152, 13);
            pb_dirList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pb_dirList.TabIndex = 15;
            pb_dirList.TabStop = false;
            // 
            // pn_dirViewer
            // 
            pn_dirViewer.AllowDrop = true;
            pn_dirViewer.Controls.Add(tc_dirViewer);
            pn_dirViewer.Location = new System.Drawing.Point(190, 37);
            pn_dirViewer.Margin = new System.Windows.Forms.Padding(0);
            pn_dirViewer.Name = "pn_dirViewer";
            pn_dirViewer.Size = new System.Drawing.Size(290, 511);
            pn_dirViewer.TabIndex = 1;
            // 
            // tc_dirViewer
            // 
            tc_dirViewer.AllowDrop = true;
            tc_dirViewer.Controls.Add(tp_allFile);
            tc_dirViewer.Controls.Add(tp_myPCDirectory);
            tc_dirViewer.Controls.Add(tp_sendFile);
            tc_dirViewer.Controls.Add(tp_receiveFile);
            tc_dirViewer.Controls.Add(tp_CRTRACE);
            tc_dirViewer.Controls.Add(tabPage2);
            tc_dirViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            tc_dirViewer.ImageList = il_tpdirViewer;
            tc_dirViewer.Location = new System.Drawing.Point(0, 0);
            tc_dirViewer.Multiline = true;
            tc_dirViewer.Name = "tc_dirViewer";
            tc_dirViewer.SelectedIndex = 0;
            tc_dirViewer.Size = new System.Drawing.Size(290, 511);
            tc_dirViewer.TabIndex = 0;
            tc_dirViewer.SelectedIndexChanged += tc_dirViewer_SelectedIndexChanged;
            // 
            // tp_allFile
            // 
            tp_allFile.AllowDrop = true;
            tp_allFile.Controls.Add(btn_wbdirViewer_close);
            tp_allFile.Controls.Add(ltv_dirViewer);
            tp_allFile.Controls.Add(wb_dirViewer);
            tp_allFile.ImageIndex = 0;
            tp_allFile.Location = new System.Drawing.Point(4, 42);
            tp_allFile.Name = "tp_allFile";
            tp_allFile.Padding = new System.Windows.Forms.Padding(3);
            tp_allFile.Size = new System.Drawing.Size(282, 465);
            tp_allFile.TabIndex = 0;
            tp_allFile.Text = "보안디스크";
            tp_allFile.UseVisualStyleBackColor = true;
            // 
            // btn_wbdirViewer_close
            // 
            btn_wbdirViewer_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_wbdirViewer_close.ForeColor = System.Drawing.Color.Transparent;
            btn_wbdirViewer_close.Image = Properties.Resources.wb_close;
            btn_wbdirViewer_close.Location = new System.Drawing.Point(251, 13);
            btn_wbdirViewer_close.Name = "btn_wbdirViewer_close";
            btn_wbdirViewer_close.Size = new System.Drawing.Size(18, 18);
            btn_wbdirViewer_close.TabIndex = 33;
            btn_wbdirViewer_close.UseVisualStyleBackColor = true;
            btn_wbdirViewer_close.Visible = false;
            btn_wbdirViewer_close.Click += btn_wbdirViewer_close_Click;
            // 
            // ltv_dirViewer
            // 
            ltv_dirViewer.AllowDrop = true;
            ltv_dirViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_dirViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_dirViewer.Location = new System.Drawing.Point(3, 3);
            ltv_dirViewer.Margin = new System.Windows.Forms.Padding(0);
            ltv_dirViewer.Name = "ltv_dirViewer";
            ltv_dirViewer.Size = new System.Drawing.Size(276, 459);
            ltv_dirViewer.TabIndex = 0;
            ltv_dirViewer.BeforeExpand += ltv_dirViewer_BeforeExpand;
            ltv_dirViewer.ItemDrag += ltv_dirViewer_ItemDrag;
            ltv_dirViewer.AfterSelect += ltv_dirViewer_AfterSelect;
            ltv_dirViewer.DragDrop += ltv_dirViewer_DragDrop;
            ltv_dirViewer.DragEnter += ltv_dirViewer_DragEnter;
            // 
            // wb_dirViewer
            // 
            wb_dirViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_dirViewer.Location = new System.Drawing.Point(3, 3);
            wb_dirViewer.Margin = new System.Windows.Forms.Padding(0);
            wb_dirViewer.MinimumSize = new System.Drawing.Size(20, 20);
            wb_dirViewer.Name = "wb_dirViewer";
            wb_dirViewer.ScrollBarsEnabled = false;
            wb_dirViewer.Size = new System.Drawing.Size(276, 459);
            wb_dirViewer.TabIndex = 1;
            wb_dirViewer.Visible = false;
            // 
            // tp_myPCDirectory
            // 
            tp_myPCDirectory.Controls.Add(label1);
            tp_myPCDirectory.Controls.Add(ltv_myPCDirectory);
            tp_myPCDirectory.ImageIndex = 1;
            tp_myPCDirectory.Location = new System.Drawing.Point(4, 42);
            tp_myPCDirectory.Name = "tp_myPCDirectory";
            tp_myPCDirectory.Padding = new System.Windows.Forms.Padding(3);
            tp_myPCDirectory.Size = new System.Drawing.Size(282, 465);
            tp_myPCDirectory.TabIndex = 2;
            tp_myPCDirectory.Text = "내 PC함";
            tp_myPCDirectory.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.SystemColors.Control;
            label1.Location = new System.Drawing.Point(11, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(38, 12);
            label1.TabIndex = 6;
            label1.Text = "내 PC";
            label1.Visible = false;
            // 
            // ltv_myPCDirectory
            // 
            ltv_myPCDirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_myPCDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_myPCDirectory.Location = new System.Drawing.Point(3, 3);
            ltv_myPCDirectory.Name = "ltv_myPCDirectory";
            ltv_myPCDirectory.Size = new System.Drawing.Size(276, 459);
            ltv_myPCDirectory.TabIndex = 0;
            ltv_myPCDirectory.BeforeExpand += ltv_myPCDirectory_BeforeExpand;
            ltv_myPCDirectory.AfterSelect += ltv_myPCDirectory_AfterSelect;
            // 
            // tp_sendFile
            // 
            tp_sendFile.Controls.Add(btn_sendFile_close);
            tp_sendFile.Controls.Add(wb_sendFile);
            tp_sendFile.Controls.Add(ltv_sendFile);
            tp_sendFile.ImageIndex = 2;
            tp_sendFile.Location = new System.Drawing.Point(4, 42);
            tp_sendFile.Name = "tp_sendFile";
            tp_sendFile.Padding = new System.Windows.Forms.Padding(3);
            tp_sendFile.Size = new System.Drawing.Size(282, 465);
            tp_sendFile.TabIndex = 1;
            tp_sendFile.Text = "보낸 파일함";
            tp_sendFile.UseVisualStyleBackColor = true;
            // 
            // btn_sendFile_close
            // 
            btn_sendFile_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_sendFile_close.ForeColor = System.Drawing.Color.Transparent;
            btn_sendFile_close.Image = Properties.Resources.wb_close;
            btn_sendFile_close.Location = new System.Drawing.Point(251, 13);
            btn_sendFile_close.Name = "btn_sendFile_close";
            btn_sendFile_close.Size = new System.Drawing.Size(18, 18);
            btn_sendFile_close.TabIndex = 34;
            btn_sendFile_close.UseVisualStyleBackColor = true;
            btn_sendFile_close.Visible = false;
            btn_sendFile_close.Click += Btn_sendFile_close_Click;
            // 
            // wb_sendFile
            // 
            wb_sendFile.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_sendFile.Location = new System.Drawing.Point(3, 3);
            wb_sendFile.MinimumSize = new System.Drawing.Size(20, 20);
            wb_sendFile.Name = "wb_sendFile";
            wb_sendFile.ScrollBarsEnabled = false;
            wb_sendFile.Size = new System.Drawing.Size(276, 459);
            wb_sendFile.TabIndex = 2;
            wb_sendFile.Visible = false;
            // 
            // ltv_sendFile
            // 
            ltv_sendFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_sendFile.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_sendFile.Location = new System.Drawing.Point(3, 3);
            ltv_sendFile.Name = "ltv_sendFile";
            ltv_sendFile.Size = new System.Drawing.Size(276, 459);
            ltv_sendFile.TabIndex = 1;
            ltv_sendFile.AfterSelect += ltv_sendFile_AfterSelect;
            // 
            // tp_receiveFile
            // 
            tp_receiveFile.Controls.Add(btn_receiveFile_close);
            tp_receiveFile.Controls.Add(wb_receiveFile);
            tp_receiveFile.Controls.Add(ltv_receiveFile);
            tp_receiveFile.ImageIndex = 2;
            tp_receiveFile.Location = new System.Drawing.Point(4, 42);
            tp_receiveFile.Name = "tp_receiveFile";
            tp_receiveFile.Padding = new System.Windows.Forms.Padding(3);
            tp_receiveFile.Size = new System.Drawing.Size(282, 465);
            tp_receiveFile.TabIndex = 3;
            tp_receiveFile.Text = "받은 파일함";
            tp_receiveFile.UseVisualStyleBackColor = true;
            // 
            // btn_receiveFile_close
            // 
            btn_receiveFile_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_receiveFile_close.ForeColor = System.Drawing.Color.Transparent;
            btn_receiveFile_close.Image = Properties.Resources.wb_close;
            btn_receiveFile_close.Location = new System.Drawing.Point(251, 13);
            btn_receiveFile_close.Name = "btn_receiveFile_close";
            btn_receiveFile_close.Size = new System.Drawing.Size(18, 18);
            btn_receiveFile_close.TabIndex = 34;
            btn_receiveFile_close.UseVisualStyleBackColor = true;
            btn_receiveFile_close.Visible = false;
            btn_receiveFile_close.Click += Btn_receiveFile_close_Click;
            // 
            // wb_receiveFile
            // 
            wb_receiveFile.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_receiveFile.Location = new System.Drawing.Point(3, 3);
            wb_receiveFile.MinimumSize = new System.Drawing.Size(20, 20);
            wb_receiveFile.Name = "wb_receiveFile";
            wb_receiveFile.ScrollBarsEnabled = false;
            wb_receiveFile.Size = new System.Drawing.Size(276, 459);
            wb_receiveFile.TabIndex = 2;
            wb_receiveFile.Visible = false;
            // 
            // ltv_receiveFile
            // 
            ltv_receiveFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_receiveFile.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_receiveFile.Location = new System.Drawing.Point(3, 3);
            ltv_receiveFile.Margin = new System.Windows.Forms.Padding(0);
            ltv_receiveFile.Name = "ltv_receiveFile";
            ltv_receiveFile.Size = new System.Drawing.Size(276, 459);
            ltv_receiveFile.TabIndex = 0;
            ltv_receiveFile.AfterSelect += ltv_receiveFile_AfterSelect;
            // 
            // tp_CRTRACE
            // 
            tp_CRTRACE.Controls.Add(btn_crtrace_close);
            tp_CRTRACE.Controls.Add(wb_CRTRACE);
            tp_CRTRACE.Controls.Add(ltv_CRTRACE);
            tp_CRTRACE.ImageIndex = 3;
            tp_CRTRACE.Location = new System.Drawing.Point(4, 42);
            tp_CRTRACE.Name = "tp_CRTRACE";
            tp_CRTRACE.Padding = new System.Windows.Forms.Padding(3);
            tp_CRTRACE.Size = new System.Drawing.Size(282, 465);
            tp_CRTRACE.TabIndex = 4;
            tp_CRTRACE.Text = "배포 현황";
            tp_CRTRACE.UseVisualStyleBackColor = true;
            // 
            // btn_crtrace_close
            // 
            btn_crtrace_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_crtrace_close.ForeColor = System.Drawing.Color.Transparent;
            btn_crtrace_close.Image = Properties.Resources.wb_close;
            btn_crtrace_close.Location = new System.Drawing.Point(251, 13);
            btn_crtrace_close.Name = "btn_crtrace_close";
            btn_crtrace_close.Size = new System.Drawing.Size(18, 18);
            btn_crtrace_close.TabIndex = 34;
            btn_crtrace_close.UseVisualStyleBackColor = true;
            btn_crtrace_close.Visible = false;
            btn_crtrace_close.Click += Btn_crtrace_close_Click;
            // 
            // wb_CRTRACE
            // 
            wb_CRTRACE.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_CRTRACE.Location = new System.Drawing.Point(3, 3);
            wb_CRTRACE.MinimumSize = new System.Drawing.Size(20, 20);
            wb_CRTRACE.Name = "wb_CRTRACE";
            wb_CRTRACE.ScrollBarsEnabled = false;
            wb_CRTRACE.Size = new System.Drawing.Size(276, 459);
            wb_CRTRACE.TabIndex = 2;
            wb_CRTRACE.Visible = false;
            // 
            // ltv_CRTRACE
            // 
            ltv_CRTRACE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_CRTRACE.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_CRTRACE.Location = new System.Drawing.Point(3, 3);
            ltv_CRTRACE.Margin = new System.Windows.Forms.Padding(0);
            ltv_CRTRACE.Name = "ltv_CRTRACE";
            ltv_CRTRACE.Size = new System.Drawing.Size(276, 459);
            ltv_CRTRACE.TabIndex = 1;
            ltv_CRTRACE.AfterSelect += ltv_CRTRACE_AfterSelect;
            // 
            // tabPage2
            // 
            tabPage2.ImageIndex = 4;
            tabPage2.Location = new System.Drawing.Point(4, 42);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(282, 465);
            tabPage2.TabIndex = 5;
            tabPage2.Text = "회수/삭제";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // il_tpdirViewer
            // 
            il_tpdirViewer.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_tpdirViewer.ImageStream");
            il_tpdirViewer.TransparentColor = System.Drawing.Color.Transparent;
            il_tpdirViewer.Images.SetKeyName(0, "링크라이홈.png");
            il_tpdirViewer.Images.SetKeyName(1, "내pc.png");
            il_tpdirViewer.Images.SetKeyName(2, "폴더_기본.png");
            il_tpdirViewer.Images.SetKeyName(3, "배포현황.png");
            il_tpdirViewer.Images.SetKeyName(4, "회수_삭제.png");
            // 
            // pn_fileListHeader
            // 
            pn_fileListHeader.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_fileListHeader.Controls.Add(chk_fileListOnly);
            pn_fileListHeader.Controls.Add(btn_newFolder);
            pn_fileListHeader.Controls.Add(btn_newFile);
            pn_fileListHeader.Controls.Add(btn_refresh);
            pn_fileListHeader.Controls.Add(btn_explanFileList);
            pn_fileListHeader.Controls.Add(pb_fileList);
            pn_fileListHeader.Location = new System.Drawing.Point(480, 0);
            pn_fileListHeader.Margin = new System.Windows.Forms.Padding(0);
            pn_fileListHeader.Name = "pn_fileListHeader";
            pn_fileListHeader.Size = new System.Drawing.Size(581, 37);
            pn_fileListHeader.TabIndex = 2;
            // 
            // chk_fileListOnly
            // 
            chk_fileListOnly.AutoSize = true;
            chk_fileListOnly.Location = new System.Drawing.Point(224, 11);
            chk_fileListOnly.Name = "chk_fileListOnly";
            chk_fileListOnly.Size = new System.Drawing.Size(88, 16);
            chk_fileListOnly.TabIndex = 7;
            chk_fileListOnly.Text = "파일만 출력";
            chk_fileListOnly.UseVisualStyleBackColor = true;
            // 
            // btn_newFolder
            // 
            btn_newFolder.FlatAppearance.BorderSize = 0;
            btn_newFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_newFolder.ForeColor = System.Drawing.Color.Transparent;
            btn_newFolder.Image = Properties.Resources.새폴더;
            btn_newFolder.Location = new System.Drawing.Point(151, 5);
            btn_newFolder.Name = "btn_newFolder";
            btn_newFolder.Size = new System.Drawing.Size(62, 26);
            btn_newFolder.TabIndex = 21;
            btn_newFolder.UseVisualStyleBackColor = true;
            btn_newFolder.Click += btn_newFolder_Click;
            // 
            // btn_newFile
            // 
            btn_newFile.FlatAppearance.BorderSize = 0;
            btn_newFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_newFile.ForeColor = System.Drawing.Color.Transparent;
            btn_newFile.Image = Properties.Resources.새파일;
            btn_newFile.Location = new System.Drawing.Point(84, 5);
            btn_newFile.Name = "btn_newFile";
            btn_newFile.Size = new System.Drawing.Size(62, 26);
            btn_newFile.TabIndex = 20;
            btn_newFile.UseVisualStyleBackColor = true;
            btn_newFile.Click += btn_newFile_Click;
            // 
            // btn_refresh
            // 
            btn_refresh.FlatAppearance.BorderSize = 0;
            btn_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_refresh.ForeColor = System.Drawing.Color.Transparent;
            btn_refresh.Image = Properties.Resources._02새로고침;
            btn_refresh.Location = new System.Drawing.Point(64, 10);
            btn_refresh.Name = "btn_refresh";
            btn_refresh.Size = new System.Drawing.Size(15, 15);
            btn_refresh.TabIndex = 19;
            btn_refresh.UseVisualStyleBackColor = true;
            btn_refresh.Click += btn_refresh_Click;
            // 
            // btn_explanFileList
            // 
            btn_explanFileList.BackColor = System.Drawing.Color.Transparent;
            btn_explanFileList.FlatAppearance.BorderSize = 0;
            btn_explanFileList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_explanFileList.ForeColor = System.Drawing.Color.Transparent;
            btn_explanFileList.Image = Properties.Resources.도움말;
            btn_explanFileList.Location = new System.Drawing.Point(554, 8);
            btn_explanFileList.Name = "btn_explanFileList";
            btn_explanFileList.Size = new System.Drawing.Size(20, 20);
            btn_explanFileList.TabIndex = 18;
            btn_explanFileList.UseVisualStyleBackColor = false;
            btn_explanFileList.Click += btn_explanFileList_Click;
            // 
            // pb_fileList
            // 
            pb_fileList.Image = Properties.Resources.파일_목록;
            pb_fileList.Location = new System.Drawing.Point(8, 11);
            pb_fileList.Name = "pb_fileList";
            pb_fileList.Size = new System.Drawing.Size(51, 13);
            pb_fileList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pb_fileList.TabIndex = 17;
            pb_fileList.TabStop = false;
            // 
            // btn_filelistMenuSend
            // 
            btn_filelistMenuSend.AutoSize = true;
            btn_filelistMenuSend.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_filelistMenuSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_filelistMenuSend.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_filelistMenuSend.Image = Properties.Resources.파일전송4;
            btn_filelistMenuSend.Location = new System.Drawing.Point(490, 18);
            btn_filelistMenuSend.Name = "btn_filelistMenuSend";
            btn_filelistMenuSend.Size = new System.Drawing.Size(57, 59);
            btn_filelistMenuSend.TabIndex = 8;
            btn_filelistMenuSend.UseVisualStyleBackColor = false;
            btn_filelistMenuSend.Click += btn_filelistMenuSend_Click;
            // 
            // btn_delFolder
            // 
            btn_delFolder.AutoSize = true;
            btn_delFolder.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_delFolder.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delFolder.Image = Properties.Resources.폴더삭제2;
            btn_delFolder.Location = new System.Drawing.Point(415, 18);
            btn_delFolder.Name = "btn_delFolder";
            btn_delFolder.Size = new System.Drawing.Size(57, 59);
            btn_delFolder.TabIndex = 8;
            btn_delFolder.UseVisualStyleBackColor = false;
            btn_delFolder.Click += btn_delFolder_Click;
            // 
            // btn_delFile
            // 
            btn_delFile.AutoSize = true;
            btn_delFile.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_delFile.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delFile.Image = Properties.Resources.파일삭제2;
            btn_delFile.Location = new System.Drawing.Point(341, 18);
            btn_delFile.Name = "btn_delFile";
            btn_delFile.Size = new System.Drawing.Size(57, 59);
            btn_delFile.TabIndex = 8;
            btn_delFile.UseVisualStyleBackColor = false;
            btn_delFile.Click += btn_delFile_Click;
            // 
            // pn_fileList
            // 
            pn_fileList.AllowDrop = true;
            pn_fileList.Controls.Add(btn_nextPage);
            pn_fileList.Controls.Add(btn_fileListWebClose);
            pn_fileList.Controls.Add(lv_fileList);
            pn_fileList.Controls.Add(lv_sendFile);
            pn_fileList.Controls.Add(lv_receiveFile);
            pn_fileList.Controls.Add(lv_myPCdirectory);
            pn_fileList.Controls.Add(ltv_Trace);
            pn_fileList.Controls.Add(wb_fileList);
            pn_fileList.Controls.Add(pictureBox1);
            pn_fileList.Controls.Add(wb_sendFileList);
            pn_fileList.Controls.Add(wb_receiveFileList);
            pn_fileList.Controls.Add(wb_traceUserList);
            pn_fileList.Controls.Add(btn_fileListTab);
            pn_fileList.Location = new System.Drawing.Point(480, 120);
            pn_fileList.Margin = new System.Windows.Forms.Padding(0);
            pn_fileList.Name = "pn_fileList";
            pn_fileList.Size = new System.Drawing.Size(580, 266);
            pn_fileList.TabIndex = 3;
            // 
            // btn_nextPage
            // 
            btn_nextPage.BackColor = System.Drawing.Color.White;
            btn_nextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_nextPage.ForeColor = System.Drawing.Color.Transparent;
            btn_nextPage.Image = Properties.Resources.next;
            btn_nextPage.Location = new System.Drawing.Point(529, 219);
            btn_nextPage.Name = "btn_nextPage";
            btn_nextPage.Size = new System.Drawing.Size(27, 27);
            btn_nextPage.TabIndex = 39;
            btn_nextPage.UseVisualStyleBackColor = false;
            btn_nextPage.Visible = false;
            btn_nextPage.Click += Btn_nextPage_Click;
            // 
            // btn_fileListWebClose
            // 
            btn_fileListWebClose.BackColor = System.Drawing.Color.White;
            btn_fileListWebClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_fileListWebClose.ForeColor = System.Drawing.Color.Transparent;
            btn_fileListWebClose.Image = Properties.Resources.wb_close;
            btn_fileListWebClose.Location = new System.Drawing.Point(552, 13);
            btn_fileListWebClose.Name = "btn_fileListWebClose";
            btn_fileListWebClose.Size = new System.Drawing.Size(18, 18);
            btn_fileListWebClose.TabIndex = 34;
            btn_fileListWebClose.UseVisualStyleBackColor = false;
            btn_fileListWebClose.Visible = false;
            btn_fileListWebClose.Click += Btn_fileListWebClose_Click;
            // 
            // lv_fileList
            // 
            lv_fileList.AllowDrop = true;
            lv_fileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lv_fileList.Dock = System.Windows.Forms.DockStyle.Fill;
            lv_fileList.HideSelection = false;
            lv_fileList.Location = new System.Drawing.Point(0, 0);
            lv_fileList.Name = "lv_fileList";
            lv_fileList.Size = new System.Drawing.Size(580, 266);
            lv_fileList.TabIndex = 0;
            lv_fileList.UseCompatibleStateImageBehavior = false;
            lv_fileList.ItemDrag += lv_fileList_ItemDrag;
            lv_fileList.DragDrop += lv_fileList_DragDrop;
            lv_fileList.DragEnter += lv_fileList_DragEnter;
            lv_fileList.DoubleClick += lv_fileList_DoubleClick;
            lv_fileList.KeyDown += lv_fileList_KeyDown;
            lv_fileList.MouseClick += lv_fileList_MouseClick;
            // 
            // lv_sendFile
            // 
            lv_sendFile.AllowDrop = true;
            lv_sendFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lv_sendFile.Dock = System.Windows.Forms.DockStyle.Fill;
            lv_sendFile.HideSelection = false;
            lv_sendFile.Location = new System.Drawing.Point(0, 0);
            lv_sendFile.Name = "lv_sendFile";
            lv_sendFile.Size = new System.Drawing.Size(580, 266);
            lv_sendFile.TabIndex = 33;
            lv_sendFile.UseCompatibleStateImageBehavior = false;
            lv_sendFile.Visible = false;
            lv_sendFile.MouseClick += lv_sendFile_MouseClick;
            // 
            // lv_receiveFile
            // 
            lv_receiveFile.AllowDrop = true;
            lv_receiveFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lv_receiveFile.Dock = System.Windows.Forms.DockStyle.Fill;
            lv_receiveFile.HideSelection = false;
            lv_receiveFile.Location = new System.Drawing.Point(0, 0);
            lv_receiveFile.Name = "lv_receiveFile";
            lv_receiveFile.Size = new System.Drawing.Size(580, 266);
            lv_receiveFile.TabIndex = 34;
            lv_receiveFile.UseCompatibleStateImageBehavior = false;
            lv_receiveFile.Visible = false;
            lv_receiveFile.MouseClick += lv_receiveFile_MouseClick;
            // 
            // lv_myPCdirectory
            // 
            lv_myPCdirectory.AllowDrop = true;
            lv_myPCdirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lv_myPCdirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            lv_myPCdirectory.HideSelection = false;
            lv_myPCdirectory.Location = new System.Drawing.Point(0, 0);
            lv_myPCdirectory.Name = "lv_myPCdirectory";
            lv_myPCdirectory.Size = new System.Drawing.Size(580, 266);
            lv_myPCdirectory.TabIndex = 32;
            lv_myPCdirectory.UseCompatibleStateImageBehavior = false;
            lv_myPCdirectory.Visible = false;
            lv_myPCdirectory.DoubleClick += lv_myPCdirectory_DoubleClick;
            // 
            // ltv_Trace
            // 
            ltv_Trace.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_Trace.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_Trace.Location = new System.Drawing.Point(0, 0);
            ltv_Trace.Margin = new System.Windows.Forms.Padding(0);
            ltv_Trace.Name = "ltv_Trace";
            ltv_Trace.Size = new System.Drawing.Size(580, 266);
            ltv_Trace.TabIndex = 2;
            ltv_Trace.Visible = false;
            // 
            // wb_fileList
            // 
            wb_fileList.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_fileList.Location = new System.Drawing.Point(0, 0);
            wb_fileList.MinimumSize = new System.Drawing.Size(20, 20);
            wb_fileList.Name = "wb_fileList";
            wb_fileList.ScrollBarsEnabled = false;
            wb_fileList.Size = new System.Drawing.Size(580, 266);
            wb_fileList.TabIndex = 35;
            wb_fileList.Visible = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources._2222파일목록;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(580, 266);
            pictureBox1.TabIndex = 41;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;
            pictureBox1.Click += PictureBox1_Click;
            // 
            // wb_sendFileList
            // 
            wb_sendFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_sendFileList.Location = new System.Drawing.Point(0, 0);
            wb_sendFileList.Margin = new System.Windows.Forms.Padding(0);
            wb_sendFileList.MinimumSize = new System.Drawing.Size(20, 20);
            wb_sendFileList.Name = "wb_sendFileList";
            wb_sendFileList.ScrollBarsEnabled = false;
            wb_sendFileList.Size = new System.Drawing.Size(580, 266);
            wb_sendFileList.TabIndex = 36;
            wb_sendFileList.Visible = false;
            // 
            // wb_receiveFileList
            // 
            wb_receiveFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_receiveFileList.Location = new System.Drawing.Point(0, 0);
            wb_receiveFileList.Margin = new System.Windows.Forms.Padding(0);
            wb_receiveFileList.MinimumSize = new System.Drawing.Size(20, 20);
            wb_receiveFileList.Name = "wb_receiveFileList";
            wb_receiveFileList.ScrollBarsEnabled = false;
            wb_receiveFileList.Size = new System.Drawing.Size(580, 266);
            wb_receiveFileList.TabIndex = 37;
            wb_receiveFileList.Visible = false;
            // 
            // wb_traceUserList
            // 
            wb_traceUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_traceUserList.Location = new System.Drawing.Point(0, 0);
            wb_traceUserList.Margin = new System.Windows.Forms.Padding(0);
            wb_traceUserList.MinimumSize = new System.Drawing.Size(20, 20);
            wb_traceUserList.Name = "wb_traceUserList";
            wb_traceUserList.ScrollBarsEnabled = false;
            wb_traceUserList.Size = new System.Drawing.Size(580, 266);
            wb_traceUserList.TabIndex = 38;
            wb_traceUserList.Visible = false;
            // 
            // btn_fileListTab
            // 
            btn_fileListTab.FlatAppearance.BorderSize = 0;
            btn_fileListTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_fileListTab.ForeColor = System.Drawing.Color.Transparent;
            btn_fileListTab.Image = Properties.Resources.영역닫기_상;
            btn_fileListTab.Location = new System.Drawing.Point(276, 255);
            btn_fileListTab.Name = "btn_fileListTab";
            btn_fileListTab.Size = new System.Drawing.Size(27, 10);
            btn_fileListTab.TabIndex = 31;
            btn_fileListTab.UseVisualStyleBackColor = true;
            btn_fileListTab.Click += btn_fileListTab_Click;
            // 
            // pn_fileInfo
            // 
            pn_fileInfo.Controls.Add(tc_fileInfo);
            pn_fileInfo.Location = new System.Drawing.Point(480, 386);
            pn_fileInfo.Margin = new System.Windows.Forms.Padding(0);
            pn_fileInfo.Name = "pn_fileInfo";
            pn_fileInfo.Size = new System.Drawing.Size(581, 145);
            pn_fileInfo.TabIndex = 4;
            // 
            // tc_fileInfo
            // 
            tc_fileInfo.Controls.Add(tp_blockInfo);
            tc_fileInfo.Controls.Add(tp_transactionInfo);
            tc_fileInfo.Controls.Add(tp_fileInfo);
            tc_fileInfo.Controls.Add(tp_currentInfo);
            tc_fileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tc_fileInfo.Location = new System.Drawing.Point(0, 0);
            tc_fileInfo.Name = "tc_fileInfo";
            tc_fileInfo.SelectedIndex = 0;
            tc_fileInfo.Size = new System.Drawing.Size(581, 145);
            tc_fileInfo.TabIndex = 2;
            // 
            // tp_transactionInfo
            // 
            tp_transactionInfo.Controls.Add(tb_transactionInfo);
            tp_transactionInfo.Location = new System.Drawing.Point(4, 22);
            tp_transactionInfo.Name = "tp_transactionInfo";
            tp_transactionInfo.Size = new System.Drawing.Size(573, 119);
            tp_transactionInfo.TabIndex = 1;
            tp_transactionInfo.Text = "트랜잭션 정보";
            tp_transactionInfo.UseVisualStyleBackColor = true;
            // 
            // tb_transactionInfo
            // 
            tb_transactionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tb_transactionInfo.Location = new System.Drawing.Point(0, 0);
            tb_transactionInfo.Multiline = true;
            tb_transactionInfo.Name = "tb_transactionInfo";
            tb_transactionInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tb_transactionInfo.Size = new System.Drawing.Size(573, 119);
            tb_transactionInfo.TabIndex = 1;
            // 
            // tp_fileInfo
            // 
            tp_fileInfo.Controls.Add(tb_fileInfo);
            tp_fileInfo.Location = new System.Drawing.Point(4, 22);
            tp_fileInfo.Name = "tp_fileInfo";
            tp_fileInfo.Size = new System.Drawing.Size(573, 119);
            tp_fileInfo.TabIndex = 2;
            tp_fileInfo.Text = "파일 정보";
            tp_fileInfo.UseVisualStyleBackColor = true;
            // 
            // tb_fileInfo
            // 
            tb_fileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tb_fileInfo.Location = new System.Drawing.Point(0, 0);
            tb_fileInfo.Multiline = true;
            tb_fileInfo.Name = "tb_fileInfo";
            tb_fileInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tb_fileInfo.Size = new System.Drawing.Size(573, 119);
            tb_fileInfo.TabIndex = 1;
            // 
            // tp_currentInfo
            // 
            tp_currentInfo.Controls.Add(tb_currentInfo);
            tp_currentInfo.Location = new System.Drawing.Point(4, 22);
            tp_currentInfo.Name = "tp_currentInfo";
            tp_currentInfo.Padding = new System.Windows.Forms.Padding(3);
            tp_currentInfo.Size = new System.Drawing.Size(573, 119);
            tp_currentInfo.TabIndex = 3;
            tp_currentInfo.Text = "최신 정보";
            tp_currentInfo.UseVisualStyleBackColor = true;
            // 
            // tb_currentInfo
            // 
            tb_currentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tb_currentInfo.Location = new System.Drawing.Point(3, 3);
            tb_currentInfo.Multiline = true;
            tb_currentInfo.Name = "tb_currentInfo";
            tb_currentInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tb_currentInfo.Size = new System.Drawing.Size(567, 113);
            tb_currentInfo.TabIndex = 2;
            // 
            // pn_pathViewer
            // 
            pn_pathViewer.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            pn_pathViewer.Controls.Add(lb_filePath);
            pn_pathViewer.Location = new System.Drawing.Point(480, 531);
            pn_pathViewer.Margin = new System.Windows.Forms.Padding(0);
            pn_pathViewer.Name = "pn_pathViewer";
            pn_pathViewer.Size = new System.Drawing.Size(581, 17);
            pn_pathViewer.TabIndex = 5;
            // 
            // lb_filePath
            // 
            lb_filePath.AutoSize = true;
            lb_filePath.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            lb_filePath.Location = new System.Drawing.Point(6, 3);
            lb_filePath.Name = "lb_filePath";
            lb_filePath.Size = new System.Drawing.Size(85, 13);
            lb_filePath.TabIndex = 0;
            lb_filePath.Text = "보안디스크\\";
            // 
            // pn_address
            // 
            pn_address.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_address.Controls.Add(btn_newGroup);
            pn_address.Controls.Add(btn_newUser);
            pn_address.Controls.Add(btn_explanAddress);
            pn_address.Controls.Add(pb_myAddress);
            pn_address.Location = new System.Drawing.Point(1061, 0);
            pn_address.Margin = new System.Windows.Forms.Padding(0);
            pn_address.Name = "pn_address";
            pn_address.Size = new System.Drawing.Size(289, 37);
            pn_address.TabIndex = 6;
            // 
            // btn_newGroup
            // 
            btn_newGroup.FlatAppearance.BorderSize = 0;
            btn_newGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_newGroup.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_newGroup.Image = Properties.Resources.그룹추가1;
            btn_newGroup.Location = new System.Drawing.Point(165, 5);
            btn_newGroup.Name = "btn_newGroup";
            btn_newGroup.Size = new System.Drawing.Size(74, 26);
            btn_newGroup.TabIndex = 22;
            btn_newGroup.UseVisualStyleBackColor = true;
            btn_newGroup.Click += btn_newGroup_Click;
            // 
            // btn_newUser
            // 
            btn_newUser.FlatAppearance.BorderSize = 0;
            btn_newUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_newUser.ForeColor = System.Drawing.Color.FromArgb(244, 245, 246);
            btn_newUser.Image = Properties.Resources.사용자추가1;
            btn_newUser.Location = new System.Drawing.Point(77, 5);
            btn_newUser.Name = "btn_newUser";
            btn_newUser.Size = new System.Drawing.Size(84, 26);
            btn_newUser.TabIndex = 21;
            btn_newUser.UseVisualStyleBackColor = true;
            btn_newUser.Click += Btn_newUser_Click;
            // 
            // btn_explanAddress
            // 
            btn_explanAddress.BackColor = System.Drawing.Color.Transparent;
            btn_explanAddress.FlatAppearance.BorderSize = 0;
            btn_explanAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_explanAddress.ForeColor = System.Drawing.Color.Transparent;
            btn_explanAddress.Image = Properties.Resources.도움말;
            btn_explanAddress.Location = new System.Drawing.Point(258, 8);
            btn_explanAddress.Name = "btn_explanAddress";
            btn_explanAddress.Size = new System.Drawing.Size(20, 20);
            btn_explanAddress.TabIndex = 18;
            btn_explanAddress.UseVisualStyleBackColor = false;
            btn_explanAddress.Click += btn_explanAddress_Click;
            // 
            // pb_myAddress
            // 
            pb_myAddress.Image = Properties.Resources.나의_주소록;
            pb_myAddress.Location = new System.Drawing.Point(7, 11);
            pb_myAddress.Name = "pb_myAddress";
            pb_myAddress.Size = new System.Drawing.Size(63, 13);
            pb_myAddress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pb_myAddress.TabIndex = 17;
            pb_myAddress.TabStop = false;
            // 
            // panel10
            // 
            panel10.Controls.Add(tc_addressList);
            panel10.Location = new System.Drawing.Point(1061, 37);
            panel10.Margin = new System.Windows.Forms.Padding(0);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(289, 511);
            panel10.TabIndex = 7;
            // 
            // tc_addressList
            // 
            tc_addressList.Controls.Add(tabPage3);
            tc_addressList.Controls.Add(tabPage4);
            tc_addressList.Dock = System.Windows.Forms.DockStyle.Fill;
            tc_addressList.Location = new System.Drawing.Point(0, 0);
            tc_addressList.Name = "tc_addressList";
            tc_addressList.SelectedIndex = 0;
            tc_addressList.Size = new System.Drawing.Size(289, 511);
            tc_addressList.TabIndex = 1;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(btn_wbaddress_close);
            tabPage3.Controls.Add(ltv_address);
            tabPage3.Controls.Add(wb_address);
            tabPage3.Controls.Add(btn_addressTab);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(281, 485);
            tabPage3.TabIndex = 0;
            tabPage3.Text = "주소록";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // btn_wbaddress_close
            // 
            btn_wbaddress_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_wbaddress_close.ForeColor = System.Drawing.Color.Transparent;
            btn_wbaddress_close.Image = Properties.Resources.wb_close;
            btn_wbaddress_close.Location = new System.Drawing.Point(251, 13);
            btn_wbaddress_close.Name = "btn_wbaddress_close";
            btn_wbaddress_close.Size = new System.Drawing.Size(18, 18);
            btn_wbaddress_close.TabIndex = 32;
            btn_wbaddress_close.UseVisualStyleBackColor = true;
            btn_wbaddress_close.Visible = false;
            btn_wbaddress_close.Click += btn_wbaddress_close_Click;
            // 
            // ltv_address
            // 
            ltv_address.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_address.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_address.Location = new System.Drawing.Point(3, 3);
            ltv_address.Name = "ltv_address";
            ltv_address.Size = new System.Drawing.Size(275, 479);
            ltv_address.TabIndex = 1;
            // 
            // wb_address
            // 
            wb_address.Dock = System.Windows.Forms.DockStyle.Fill;
            wb_address.Location = new System.Drawing.Point(3, 3);
            wb_address.MinimumSize = new System.Drawing.Size(20, 20);
            wb_address.Name = "wb_address";
            wb_address.ScrollBarsEnabled = false;
            wb_address.Size = new System.Drawing.Size(275, 479);
            wb_address.TabIndex = 31;
            wb_address.Visible = false;
            // 
            // btn_addressTab
            // 
            btn_addressTab.FlatAppearance.BorderSize = 0;
            btn_addressTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_addressTab.ForeColor = System.Drawing.Color.Transparent;
            btn_addressTab.Image = Properties.Resources.영역닫기;
            btn_addressTab.Location = new System.Drawing.Point(0, 218);
            btn_addressTab.Name = "btn_addressTab";
            btn_addressTab.Size = new System.Drawing.Size(10, 27);
            btn_addressTab.TabIndex = 30;
            btn_addressTab.UseVisualStyleBackColor = true;
            btn_addressTab.Visible = false;
            btn_addressTab.Click += btn_addressTab_Click;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(btn_favoriteTab);
            tabPage4.Controls.Add(ltv_favorite);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new System.Windows.Forms.Padding(3);
            tabPage4.Size = new System.Drawing.Size(281, 485);
            tabPage4.TabIndex = 1;
            tabPage4.Text = "즐겨찾기";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // btn_favoriteTab
            // 
            btn_favoriteTab.FlatAppearance.BorderSize = 0;
            btn_favoriteTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_favoriteTab.ForeColor = System.Drawing.Color.Transparent;
            btn_favoriteTab.Image = Properties.Resources.영역닫기;
            btn_favoriteTab.Location = new System.Drawing.Point(2, 218);
            btn_favoriteTab.Name = "btn_favoriteTab";
            btn_favoriteTab.Size = new System.Drawing.Size(10, 27);
            btn_favoriteTab.TabIndex = 31;
            btn_favoriteTab.UseVisualStyleBackColor = true;
            btn_favoriteTab.Click += btn_favoriteTab_Click;
            // 
            // ltv_favorite
            // 
            ltv_favorite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ltv_favorite.Dock = System.Windows.Forms.DockStyle.Fill;
            ltv_favorite.Location = new System.Drawing.Point(3, 3);
            ltv_favorite.Name = "ltv_favorite";
            ltv_favorite.Size = new System.Drawing.Size(275, 479);
            ltv_favorite.TabIndex = 1;
            // 
            // il_ltvdirViewer
            // 
            il_ltvdirViewer.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvdirViewer.ImageStream");
            il_ltvdirViewer.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvdirViewer.Images.SetKeyName(0, "링크라이홈.png");
            il_ltvdirViewer.Images.SetKeyName(1, "폴더_기본.png");
            il_ltvdirViewer.Images.SetKeyName(2, "회수함.png");
            il_ltvdirViewer.Images.SetKeyName(3, "휴지통.png");
            // 
            // il_ltvAdress
            // 
            il_ltvAdress.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvAdress.ImageStream");
            il_ltvAdress.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvAdress.Images.SetKeyName(0, "주소록_혼성.png");
            il_ltvAdress.Images.SetKeyName(1, "주소록_남성.png");
            il_ltvAdress.Images.SetKeyName(2, "주소록_여성.png");
            // 
            // il_ltvFileList
            // 
            il_ltvFileList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvFileList.ImageStream");
            il_ltvFileList.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvFileList.Images.SetKeyName(0, "폴더_기본.png");
            il_ltvFileList.Images.SetKeyName(1, "파일_doc.png");
            il_ltvFileList.Images.SetKeyName(2, "파일_hwp.png");
            il_ltvFileList.Images.SetKeyName(3, "파일_ppt.png");
            il_ltvFileList.Images.SetKeyName(4, "파일_pptx.png");
            il_ltvFileList.Images.SetKeyName(5, "파일_xls.png");
            il_ltvFileList.Images.SetKeyName(6, "파일_xlsx.png");
            il_ltvFileList.Images.SetKeyName(7, "파일_txt.png");
            il_ltvFileList.Images.SetKeyName(8, "파일_jpeg.png");
            il_ltvFileList.Images.SetKeyName(9, "파일_jpg.png");
            il_ltvFileList.Images.SetKeyName(10, "파일_png.png");
            il_ltvFileList.Images.SetKeyName(11, "파일_html.png");
            il_ltvFileList.Images.SetKeyName(12, "파일_zip.png");
            il_ltvFileList.Images.SetKeyName(13, "파일_확장자없음.png");
            // 
            // il_ltvmyPCDirectory
            // 
            il_ltvmyPCDirectory.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvmyPCDirectory.ImageStream");
            il_ltvmyPCDirectory.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvmyPCDirectory.Images.SetKeyName(0, "내pc.png");
            il_ltvmyPCDirectory.Images.SetKeyName(1, "드라이브.png");
            il_ltvmyPCDirectory.Images.SetKeyName(2, "폴더_기본.png");
            // 
            // pn_main
            // 
            pn_main.Controls.Add(pn_menu);
            pn_main.Controls.Add(pn_fileListMenu);
            pn_main.Controls.Add(panel10);
            pn_main.Controls.Add(pn_fileList);
            pn_main.Controls.Add(pn_dirViewer);
            pn_main.Controls.Add(pn_address);
            pn_main.Controls.Add(pn_dirListHeader);
            pn_main.Controls.Add(pn_fileInfo);
            pn_main.Controls.Add(pn_pathViewer);
            pn_main.Controls.Add(flowLayoutPanel1);
            pn_main.Controls.Add(pn_fileListHeader);
            pn_main.Location = new System.Drawing.Point(0, 43);
            pn_main.Margin = new System.Windows.Forms.Padding(0);
            pn_main.Name = "pn_main";
            pn_main.Size = new System.Drawing.Size(1350, 558);
            pn_main.TabIndex = 3;
            // 
            // pn_fileListMenu
            // 
            pn_fileListMenu.BackColor = System.Drawing.Color.FromArgb(244, 245, 246);
            pn_fileListMenu.Controls.Add(pn_sendFileManagement);
            pn_fileListMenu.Location = new System.Drawing.Point(480, 37);
            pn_fileListMenu.Name = "pn_fileListMenu";
            pn_fileListMenu.Size = new System.Drawing.Size(580, 83);
            pn_fileListMenu.TabIndex = 8;
            // 
            // pn_sendFileManagement
            // 
            pn_sendFileManagement.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pn_sendFileManagement.AutoSize = true;
            pn_sendFileManagement.BackgroundImage = Properties.Resources.배포관리_파일관리_버튼영역;
            pn_sendFileManagement.Controls.Add(btn_filelistMenuSend);
            pn_sendFileManagement.Controls.Add(btn_delDistFile);
            pn_sendFileManagement.Controls.Add(btn_delFile);
            pn_sendFileManagement.Controls.Add(btn_delFolder);
            pn_sendFileManagement.Controls.Add(btn_delAllDistFile);
            pn_sendFileManagement.Controls.Add(btn_returnFile);
            pn_sendFileManagement.Controls.Add(btn_returnAllFile);
            pn_sendFileManagement.Location = new System.Drawing.Point(5, -1);
            pn_sendFileManagement.Name = "pn_sendFileManagement";
            pn_sendFileManagement.Size = new System.Drawing.Size(570, 84);
            pn_sendFileManagement.TabIndex = 0;
            // 
            // btn_delDistFile
            // 
            btn_delDistFile.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delDistFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_delDistFile.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delDistFile.Image = Properties.Resources.삭제2;
            btn_delDistFile.Location = new System.Drawing.Point(245, 18);
            btn_delDistFile.Margin = new System.Windows.Forms.Padding(0);
            btn_delDistFile.Name = "btn_delDistFile";
            btn_delDistFile.Size = new System.Drawing.Size(57, 59);
            btn_delDistFile.TabIndex = 8;
            btn_delDistFile.UseVisualStyleBackColor = false;
            btn_delDistFile.Click += btn_delDistFile_Click;
            // 
            // btn_delAllDistFile
            // 
            btn_delAllDistFile.AutoSize = true;
            btn_delAllDistFile.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delAllDistFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_delAllDistFile.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_delAllDistFile.Image = Properties.Resources.전체삭제2;
            btn_delAllDistFile.Location = new System.Drawing.Point(169, 18);
            btn_delAllDistFile.Name = "btn_delAllDistFile";
            btn_delAllDistFile.Size = new System.Drawing.Size(57, 59);
            btn_delAllDistFile.TabIndex = 8;
            btn_delAllDistFile.UseVisualStyleBackColor = false;
            btn_delAllDistFile.Click += btn_delAllDistFile_Click;
            // 
            // btn_returnFile
            // 
            btn_returnFile.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_returnFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_returnFile.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_returnFile.Image = Properties.Resources.회수2;
            btn_returnFile.Location = new System.Drawing.Point(95, 18);
            btn_returnFile.Name = "btn_returnFile";
            btn_returnFile.Size = new System.Drawing.Size(56, 59);
            btn_returnFile.TabIndex = 8;
            btn_returnFile.UseVisualStyleBackColor = false;
            btn_returnFile.Click += btn_returnFile_Click;
            // 
            // btn_returnAllFile
            // 
            btn_returnAllFile.AutoSize = true;
            btn_returnAllFile.BackColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_returnAllFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_returnAllFile.ForeColor = System.Drawing.Color.FromArgb(237, 240, 245);
            btn_returnAllFile.Image = Properties.Resources.전체회수2;
            btn_returnAllFile.Location = new System.Drawing.Point(20, 18);
            btn_returnAllFile.Name = "btn_returnAllFile";
            btn_returnAllFile.Size = new System.Drawing.Size(57, 59);
            btn_returnAllFile.TabIndex = 8;
            btn_returnAllFile.UseVisualStyleBackColor = false;
            btn_returnAllFile.Click += btn_returnAllFile_Click;
            // 
            // pn_prisma
            // 
            pn_prisma.Location = new System.Drawing.Point(0, 43);
            pn_prisma.Margin = new System.Windows.Forms.Padding(0);
            pn_prisma.Name = "pn_prisma";
            pn_prisma.Size = new System.Drawing.Size(1350, 558);
            pn_prisma.TabIndex = 34;
            // 
            // il_ltvAddress
            // 
            il_ltvAddress.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvAddress.ImageStream");
            il_ltvAddress.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvAddress.Images.SetKeyName(0, "주소록_혼성.png");
            il_ltvAddress.Images.SetKeyName(1, "주소록_남성.png");
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            복원ToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            contextMenuStrip1.Size = new System.Drawing.Size(99, 26);
            // 
            // 복원ToolStripMenuItem
            // 
            복원ToolStripMenuItem.Name = "복원ToolStripMenuItem";
            복원ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            복원ToolStripMenuItem.Text = "복원";
            복원ToolStripMenuItem.Click += 복원ToolStripMenuItem_Click;
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tscb_PWM,
            tsmi_customPWM});
            contextMenuStrip2.Name = "contextMenuStrip2";
            contextMenuStrip2.Size = new System.Drawing.Size(191, 53);
            // 
            // tscb_PWM
            // 
            tscb_PWM.Items.AddRange(new object[] {
            "Text",
            "Image",
            "Text + Image",
            "QR Code"});
            tscb_PWM.Name = "tscb_PWM";
            tscb_PWM.Size = new System.Drawing.Size(121, 23);
            tscb_PWM.SelectedIndexChanged += tscb_PWM_SelectedIndexChanged;
            // 
            // tsmi_customPWM
            // 
            tsmi_customPWM.Name = "tsmi_customPWM";
            tsmi_customPWM.Size = new System.Drawing.Size(190, 22);
            tsmi_customPWM.Text = "프린트 워터마크 수정";
            tsmi_customPWM.Click += tsmi_customPWM_Click;
            // 
            // il_ltvsendFile
            // 
            il_ltvsendFile.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvsendFile.ImageStream");
            il_ltvsendFile.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvsendFile.Images.SetKeyName(0, "주소록_남성.png");
            // 
            // il_ltvCRTRACE
            // 
            il_ltvCRTRACE.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("il_ltvCRTRACE.ImageStream");
            il_ltvCRTRACE.TransparentColor = System.Drawing.Color.Transparent;
            il_ltvCRTRACE.Images.SetKeyName(0, "폴더_기본.png");
            il_ltvCRTRACE.Images.SetKeyName(1, "파일_doc.png");
            il_ltvCRTRACE.Images.SetKeyName(2, "파일_hwp.png");
            il_ltvCRTRACE.Images.SetKeyName(3, "파일_ppt.png");
            il_ltvCRTRACE.Images.SetKeyName(4, "파일_pptx.png");
            il_ltvCRTRACE.Images.SetKeyName(5, "파일_xls.png");
            il_ltvCRTRACE.Images.SetKeyName(6, "파일_xlsx.png");
            il_ltvCRTRACE.Images.SetKeyName(7, "파일_txt.png");
            il_ltvCRTRACE.Images.SetKeyName(8, "파일_jpeg.png");
            il_ltvCRTRACE.Images.SetKeyName(9, "파일_jpg.png");
            il_ltvCRTRACE.Images.SetKeyName(10, "파일_png.png");
            il_ltvCRTRACE.Images.SetKeyName(11, "파일_html.png");
            il_ltvCRTRACE.Images.SetKeyName(12, "파일_zip.png");
            il_ltvCRTRACE.Images.SetKeyName(13, "파일_확장자없음.png");
            // 
            // fileListMenuStrip
            // 
            fileListMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            ChangeNameStripMenuItem});
            fileListMenuStrip.Name = "fileListMenuStrip";
            fileListMenuStrip.Size = new System.Drawing.Size(127, 26);
            // 
            // ChangeNameStripMenuItem
            // 
            ChangeNameStripMenuItem.Name = "ChangeNameStripMenuItem";
            ChangeNameStripMenuItem.Size = new System.Drawing.Size(126, 22);
            ChangeNameStripMenuItem.Text = "이름 변경";
            ChangeNameStripMenuItem.Click += ChangeNameStripMenuItem_Click;
            // 
            // lorreBexMainForm_new
            // 
            AllowDrop = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1350, 601);
            Controls.Add(pn_main);
            Controls.Add(pn_header);
            Controls.Add(pn_prisma);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "lorreBexMainForm_new";
            Text = "lorreBexMainForm_new";
            Activated += LorreBexMainForm_new_Activated;
            FormClosing += lorreBexMainForm_new_FormClosing;
            Load += lorreBexMainForm_new_Load;
            Shown += lorreBexMainForm_new_Shown;
            tp_blockInfo.ResumeLayout(false);
            tp_blockInfo.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            pn_header.ResumeLayout(false);
            pn_header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_profile)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            pn_menu.ResumeLayout(false);
            pn_menu.PerformLayout();
            pn_CDOUTFileShare.ResumeLayout(false);
            pn_CDINFileShare.ResumeLayout(false);
            pn_input.ResumeLayout(false);
            pn_export.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pb_newMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pb_walletSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pb_useDate)).EndInit();
            pn_dirListHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pb_dirList)).EndInit();
            pn_dirViewer.ResumeLayout(false);
            tc_dirViewer.ResumeLayout(false);
            tp_allFile.ResumeLayout(false);
            tp_myPCDirectory.ResumeLayout(false);
            tp_myPCDirectory.PerformLayout();
            tp_sendFile.ResumeLayout(false);
            tp_receiveFile.ResumeLayout(false);
            tp_CRTRACE.ResumeLayout(false);
            pn_fileListHeader.ResumeLayout(false);
            pn_fileListHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pb_fileList)).EndInit();
            pn_fileList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            pn_fileInfo.ResumeLayout(false);
            tc_fileInfo.ResumeLayout(false);
            tp_transactionInfo.ResumeLayout(false);
            tp_transactionInfo.PerformLayout();
            tp_fileInfo.ResumeLayout(false);
            tp_fileInfo.PerformLayout();
            tp_currentInfo.ResumeLayout(false);
            tp_currentInfo.PerformLayout();
            pn_pathViewer.ResumeLayout(false);
            pn_pathViewer.PerformLayout();
            pn_address.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pb_myAddress)).EndInit();
            panel10.ResumeLayout(false);
            tc_addressList.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            pn_main.ResumeLayout(false);
            pn_fileListMenu.ResumeLayout(false);
            pn_fileListMenu.PerformLayout();
            pn_sendFileManagement.ResumeLayout(false);
            pn_sendFileManagement.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            contextMenuStrip2.ResumeLayout(false);
            fileListMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
