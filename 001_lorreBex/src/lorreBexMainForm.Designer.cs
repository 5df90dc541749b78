using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace lorreBex
{
    public partial class lorreBexMainForm : Form
    {
        /// <summary>
        /// Builds the main window's controls; layout is suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lorreBexMainForm));
            this.tp_blockInfo = new System.Windows.Forms.TabPage();
            this.tb_blockInfo = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.hsc_bottom = new System.Windows.Forms.HScrollBar();
            this.pn_header = new System.Windows.Forms.Panel();
            this.btn_search = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_minus = new System.Windows.Forms.Button();
            this.btn_setting = new System.Windows.Forms.Button();
            this.btn_extService = new System.Windows.Forms.Button();
            this.tb_searchBox = new System.Windows.Forms.TextBox();
            this.lb_userName = new System.Windows.Forms.Label();
            this.pb_profile = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pn_menu = new System.Windows.Forms.Panel();
            this.btn_menuTab = new System.Windows.Forms.Button();
            this.btn_editFileCopyright = new System.Windows.Forms.Button();
            this.btn_printWatermark = new System.Windows.Forms.Button();
            this.btn_delAllDistFile = new System.Windows.Forms.Button();
            this.btn_delDistFile = new System.Windows.Forms.Button();
            this.btn_returnAllFile = new System.Windows.Forms.Button();
            this.btn_delFolder = new System.Windows.Forms.Button();
            this.btn_connectProc = new System.Windows.Forms.Button();
            this.btn_delFile = new System.Windows.Forms.Button();
            this.pb_distManage = new System.Windows.Forms.PictureBox();
            this.pb_secuManage = new System.Windows.Forms.PictureBox();
            this.pb_folderMange = new System.Windows.Forms.PictureBox();
            this.pn_fileManage = new System.Windows.Forms.PictureBox();
            this.btn_approval = new System.Windows.Forms.Button();
            this.btn_exportFile = new System.Windows.Forms.Button();
            this.btn_returnFile = new System.Windows.Forms.Button();
            this.btn_addFolder = new System.Windows.Forms.Button();
            this.btn_addFile = new System.Windows.Forms.Button();
            this.btn_send = new System.Windows.Forms.Button();
            this.lb_newMessage = new System.Windows.Forms.Label();
            this.pb_newMessage = new System.Windows.Forms.PictureBox();
            this.lb_walletSize = new System.Windows.Forms.Label();
            this.pb_walletSize = new System.Windows.Forms.PictureBox();
            this.lb_useDate = new System.Windows.Forms.Label();
            this.pb_useDate = new System.Windows.Forms.PictureBox();
            this.pn_dirListHeader = new System.Windows.Forms.Panel();
            this.btn_explanDirList = new System.Windows.Forms.Button();
            this.pb_dirList = new System.Windows.Forms.PictureBox();
            this.pn_dirViewer = new System.Windows.Forms.Panel();
            this.tc_dirViewer = new System.Windows.Forms.TabControl();
            this.tp_allFile = new System.Windows.Forms.TabPage();
            this.ltv_dirViewer = new lorreBex.userControls.lorreBexTreeView();
            this.tp_myPCDirectory = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ltv_myPCDirectory = new lorreBex.userControls.lorreBexTreeView();
            this.tp_sendFile = new System.Windows.Forms.TabPage();
            this.ltv_sendFile = new lorreBex.userControls.lorreBexTreeView();
            this.tp_receiveFile = new System.Windows.Forms.TabPage();
            this.ltv_receiveFile = new lorreBex.userControls.lorreBexTreeView();
            this.il_tpdirViewer = new System.Windows.Forms.ImageList(this.components);
            this.pn_fileListHeader = new System.Windows.Forms.Panel();
            this.chk_fileListOnly = new System.Windows.Forms.CheckBox();
            this.btn_newFolder = new System.Windows.Forms.Button();
            this.btn_newFile = new System.Windows.Forms.Button();
            this.btn_refresh = new System.Windows.Forms.Button();
            this.btn_explanFileList = new System.Windows.Forms.Button();
            this.pb_fileList = new System.Windows.Forms.PictureBox();
            this.pn_fileList = new System.Windows.Forms.Panel();
            this.lv_fileList = new System.Windows.Forms.ListView();
            this.button1 = new System.Windows.Forms.Button();
            this.lv_myPCdirectory = new System.Windows.Forms.ListView();
            this.btn_fileListTab = new System.Windows.Forms.Button();
            this.pn_fileInfo = new System.Windows.Forms.Panel();
            this.tc_fileInfo = new System.Windows.Forms.TabControl();
            this.tp_transactionInfo = new System.Windows.Forms.TabPage();
            this.tb_transactionInfo = new System.Windows.Forms.TextBox();
            this.tp_fileInfo = new System.Windows.Forms.TabPage();
            this.tb_fileInfo = new System.Windows.Forms.TextBox();
            this.pn_pathViewer = new System.Windows.Forms.Panel();
            this.lb_filePath = new System.Windows.Forms.Label();
            this.pn_address = new System.Windows.Forms.Panel();
            this.btn_newGroup = new System.Windows.Forms.Button();
            this.btn_newUser = new System.Windows.Forms.Button();
            this.btn_explanAddress = new System.Windows.Forms.Button();
            this.pb_myAddress = new System.Windows.Forms.PictureBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.tc_addressList = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btn_addressTab = new System.Windows.Forms.Button();
            this.ltv_address = new lorreBex.userControls.lorreBexTreeView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btn_favoriteTab = new System.Windows.Forms.Button();
            this.ltv_favorite = new lorreBex.userControls.lorreBexTreeView();
            this.il_ltvdirViewer = new System.Windows.Forms.ImageList(this.components);
            this.il_ltvAdress = new System.Windows.Forms.ImageList(this.components);
            this.il_ltvFileList = new System.Windows.Forms.ImageList(this.components);
            this.il_ltvmyPCDirectory = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.pn_prisma = new System.Windows.Forms.Panel();
            this.il_ltvAddress = new System.Windows.Forms.ImageList(this.components);
            this.tp_blockInfo.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pn_header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_profile)).BeginInit();
            this.pn_menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_distManage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_secuManage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_folderMange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_fileManage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_newMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_walletSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_useDate)).BeginInit();
            this.pn_dirListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dirList)).BeginInit();
            this.pn_dirViewer.SuspendLayout();
            this.tc_dirViewer.SuspendLayout();
            this.tp_allFile.SuspendLayout();
            this.tp_myPCDirectory.SuspendLayout();
            this.tp_sendFile.SuspendLayout();
            this.tp_receiveFile.SuspendLayout();
            this.pn_fileListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_fileList)).BeginInit();
            this.pn_fileList.SuspendLayout();
            this.pn_fileInfo.SuspendLayout();
            this.tc_fileInfo.SuspendLayout();
            this.tp_transactionInfo.SuspendLayout();
            this.tp_fileInfo.SuspendLayout();
            this.pn_pathViewer.SuspendLayout();
            this.pn_address.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_myAddress)).BeginInit();
            this.panel10.SuspendLayout();
            this.tc_addressList.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tp_blockInfo
            // 
            this.tp_blockInfo.Controls.Add(this.tb_blockInfo);
            this.tp_blockInfo.Location = new System.Drawing.Point(4, 22);
            this.tp_blockInfo.Name = "tp_blockInfo";
            this.tp_blockInfo.Size = new System.Drawing.Size(573, 119);
            this.tp_blockInfo.TabIndex = 0;
            this.tp_blockInfo.Text = "블록 정보";
            this.tp_blockInfo.UseVisualStyleBackColor = true;
            // 
            // tb_blockInfo
            // 
            this.tb_blockInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_blockInfo.Location = new System.Drawing.Point(0, 0);
            this.tb_blockInfo.Multiline = true;
            this.tb_blockInfo.Name = "tb_blockInfo";
            this.tb_blockInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_blockInfo.Size = new System.Drawing.Size(573, 119);
            this.tb_blockInfo.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.hsc_bottom);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 548);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1350, 10);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // hsc_bottom
            // 
            this.hsc_bottom.Location = new System.Drawing.Point(0, 0);
            this.hsc_bottom.Name = "hsc_bottom";
            this.hsc_bottom.Size = new System.Drawing.Size(1350, 10);
            this.hsc_bottom.TabIndex = 0;
            // 
            // pn_header
            // 
            this.pn_header.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
            this.pn_header.Controls.Add(this.btn_search);
            this.pn_header.Controls.Add(this.btn_close);
            this.pn_header.Controls.Add(this.btn_minus);
            this.pn_header.Controls.Add(this.btn_setting);
            this.pn_header.Controls.Add(this.btn_extService);
            this.pn_header.Controls.Add(this.tb_searchBox);
            this.pn_header.Controls.Add(this.lb_userName);
            this.pn_header.Controls.Add(this.pb_profile);
            this.pn_header.Controls.Add(this.panel1);
            this.pn_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_header.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.pn_header.Location = new System.Drawing.Point(0, 0);
            this.pn_header.Margin = new System.Windows.Forms.Padding(0);
            this.pn_header.Name = "pn_header";
            this.pn_header.Size = new System.Drawing.Size(1350, 43);
            this.pn_header.TabIndex = 0;
            this.pn_header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_dragzone_MouseDown);
            this.pn_header.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel_dragzone_MouseMove);
            this.pn_header.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Panel_dragzone_MouseUp);
            // 
            // btn_search
            // 
            this.btn_search.FlatAppearance.BorderSize = 0;
            this.btn_search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_search.ForeColor = System.Drawing.Color.Transparent;
            this.btn_search.Image = global::lorreBex.Properties.Resources._02_1icon_검색아이콘;
            this.btn_search.Location = new System.Drawing.Point(290, 16);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(12, 12);
            this.btn_search.TabIndex = 25;
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // btn_close
            // 
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.ForeColor = System.Drawing.Color.Transparent;
            this.btn_close.Image = global::lorreBex.Properties.Resources._06x;
            this.btn_close.Location = new System.Drawing.Point(1322, 13);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(15, 15);
            this.btn_close.TabIndex = 24;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_minus
            // 
            this.btn_minus.FlatAppearance.BorderSize = 0;
            this.btn_minus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_minus.ForeColor = System.Drawing.Color.Transparent;
            this.btn_minus.Image = global::lorreBex.Properties.Resources._05_;
            this.btn_minus.Location = new System.Drawing.Point(1295, 12);
            this.btn_minus.Name = "btn_minus";
            this.btn_minus.Size = new System.Drawing.Size(15, 15);
            this.btn_minus.TabIndex = 23;
            this.btn_minus.UseVisualStyleBackColor = true;
            this.btn_minus.Click += new System.EventHandler(this.btn_minus_Click);
            // 
            // btn_setting
            // 
            this.btn_setting.FlatAppearance.BorderSize = 0;
            this.btn_setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_setting.ForeColor = System.Drawing.Color.Transparent;
            this.btn_setting.Image = global::lorreBex.Properties.Resources._04시스템설정;
            this.btn_setting.Location = new System.Drawing.Point(1206, 11);
            this.btn_setting.Name = "btn_setting";
            this.btn_setting.Size = new System.Drawing.Size(68, 17);
            this.btn_setting.TabIndex = 22;
            this.btn_setting.UseVisualStyleBackColor = true;
            this.btn_setting.Click += new System.EventHandler(this.btn_setting_Click);
            // 
            // btn_extService
            // 
            this.btn_extService.FlatAppearance.BorderSize = 0;
            this.btn_extService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_extService.ForeColor = System.Drawing.Color.Transparent;
            this.btn_extService.Image = global::lorreBex.Properties.Resources._03부가서비스;
            this.btn_extService.Location = new System.Drawing.Point(1132, 10);
            this.btn_extService.Name = "btn_extService";
            this.btn_extService.Size = new System.Drawing.Size(68, 17);
            this.btn_extService.TabIndex = 21;
            this.btn_extService.UseVisualStyleBackColor = true;
            this.btn_extService.Click += new System.EventHandler(this.btn_extService_Click);
            // 
            // tb_searchBox
            // 
            this.tb_searchBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.tb_searchBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_searchBox.Location = new System.Drawing.Point(134, 15);
            this.tb_searchBox.Name = "tb_searchBox";
            this.tb_searchBox.Size = new System.Drawing.Size(172, 14);
            this.tb_searchBox.TabIndex = 2;
            this.tb_searchBox.WordWrap = false;
            // 
            // lb_userName
            // 
            this.lb_userName.AutoSize = true;
            this.lb_userName.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
            this.lb_userName.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lb_userName.Location = new System.Drawing.Point(48, 13);
            this.lb_userName.Name = "lb_userName";
            this.lb_userName.Size = new System.Drawing.Size(79, 18);
            this.lb_userName.TabIndex = 1;
            this.lb_userName.Text = "lorreBexUser";
            // 
            // pb_profile
            // 
            this.pb_profile.Image = global::lorreBex.Properties.Resources._01프로필아이콘;
            this.pb_profile.InitialImage = null;
            this.pb_profile.Location = new System.Drawing.Point(15, 6);
            this.pb_profile.Margin = new System.Windows.Forms.Padding(0);
            this.pb_profile.Name = "pb_profile";
            this.pb_profile.Size = new System.Drawing.Size(30, 30);
            this.pb_profile.TabIndex = 0;
            this.pb_profile.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.panel1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.panel1.Location = new System.Drawing.Point(134, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(172, 23);
            this.panel1.TabIndex = 26;
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseClick);
            // 
            // pn_menu
            // 
            this.pn_menu.BackColor = System.Drawing.Color.White;
            this.pn_menu.Controls.Add(this.btn_menuTab);
            this.pn_menu.Controls.Add(this.btn_editFileCopyright);
            this.pn_menu.Controls.Add(this.btn_printWatermark);
            this.pn_menu.Controls.Add(this.btn_delAllDistFile);
            this.pn_menu.Controls.Add(this.btn_delDistFile);
            this.pn_menu.Controls.Add(this.btn_returnAllFile);
            this.pn_menu.Controls.Add(this.btn_delFolder);
            this.pn_menu.Controls.Add(this.btn_connectProc);
            this.pn_menu.Controls.Add(this.btn_delFile);
            this.pn_menu.Controls.Add(this.pb_distManage);
            this.pn_menu.Controls.Add(this.pb_secuManage);
            this.pn_menu.Controls.Add(this.pb_folderMange);
            this.pn_menu.Controls.Add(this.pn_fileManage);
            this.pn_menu.Controls.Add(this.btn_approval);
            this.pn_menu.Controls.Add(this.btn_exportFile);
            this.pn_menu.Controls.Add(this.btn_returnFile);
            this.pn_menu.Controls.Add(this.btn_addFolder);
            this.pn_menu.Controls.Add(this.btn_addFile);
            this.pn_menu.Controls.Add(this.btn_send);
            this.pn_menu.Controls.Add(this.lb_newMessage);
            this.pn_menu.Controls.Add(this.pb_newMessage);
            this.pn_menu.Controls.Add(this.lb_walletSize);
            this.pn_menu.Controls.Add(this.pb_walletSize);
            this.pn_menu.Controls.Add(this.lb_useDate);
            this.pn_menu.Controls.Add(this.pb_useDate);
            this.pn_menu.Location = new System.Drawing.Point(0, 0);
            this.pn_menu.Margin = new System.Windows.Forms.Padding(0);
            this.pn_menu.Name = "pn_menu";
            this.pn_menu.Size = new System.Drawing.Size(190, 548);
            this.pn_menu.TabIndex = 0;
            // 
            // btn_menuTab
            // 
            this.btn_menuTab.FlatAppearance.BorderSize = 0;
            this.btn_menuTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_menuTab.ForeColor = System.Drawing.Color.Transparent;
            this.btn_menuTab.Image = global::lorreBex.Properties.Resources._14영역닫기;
            this.btn_menuTab.Location = new System.Drawing.Point(180, 273);
            this.btn_menuTab.Name = "btn_menuTab";
            this.btn_menuTab.Size = new System.Drawing.Size(10, 27);
            this.btn_menuTab.TabIndex = 29;
            this.btn_menuTab.UseVisualStyleBackColor = true;
            this.btn_menuTab.Click += new System.EventHandler(this.btn_menuTab_Click);
            // 
            // btn_editFileCopyright
            // 
            this.btn_editFileCopyright.FlatAppearance.BorderSize = 0;
            this.btn_editFileCopyright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_editFileCopyright.ForeColor = System.Drawing.Color.Transparent;
            this.btn_editFileCopyright.Image = global::lorreBex.Properties.Resources._13_2파일권한설정;
            this.btn_editFileCopyright.Location = new System.Drawing.Point(31, 495);
            this.btn_editFileCopyright.Name = "btn_editFileCopyright";
            this.btn_editFileCopyright.Size = new System.Drawing.Size(61, 15);
            this.btn_editFileCopyright.TabIndex = 28;
            this.btn_editFileCopyright.UseVisualStyleBackColor = true;
            this.btn_editFileCopyright.Click += new System.EventHandler(this.btn_editFileCopyright_Click);
            // 
            // btn_printWatermark
            // 
            this.btn_printWatermark.FlatAppearance.BorderSize = 0;
            this.btn_printWatermark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_printWatermark.ForeColor = System.Drawing.Color.Transparent;
            this.btn_printWatermark.Image = global::lorreBex.Properties.Resources._13_1출력물워터마크;
            this.btn_printWatermark.Location = new System.Drawing.Point(31, 474);
            this.btn_printWatermark.Name = "btn_printWatermark";
            this.btn_printWatermark.Size = new System.Drawing.Size(69, 15);
            this.btn_printWatermark.TabIndex = 27;
            this.btn_printWatermark.UseVisualStyleBackColor = true;
            this.btn_printWatermark.Click += new System.EventHandler(this.btn_printWatermark_Click);
            // 
            // btn_delAllDistFile
            // 
            this.btn_delAllDistFile.FlatAppearance.BorderSize = 0;
            this.btn_delAllDistFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_delAllDistFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_delAllDistFile.Image = global::lorreBex.Properties.Resources._12_3모든배포파일제거;
            this.btn_delAllDistFile.Location = new System.Drawing.Point(31, 421);
            this.btn_delAllDistFile.Name = "btn_delAllDistFile";
            this.btn_delAllDistFile.Size = new System.Drawing.Size(80, 15);
            this.btn_delAllDistFile.TabIndex = 26;
            this.btn_delAllDistFile.UseVisualStyleBackColor = true;
            this.btn_delAllDistFile.Click += new System.EventHandler(this.btn_delAllDistFile_Click);
            // 
            // btn_delDistFile
            // 
            this.btn_delDistFile.FlatAppearance.BorderSize = 0;
            this.btn_delDistFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_delDistFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_delDistFile.Image = global::lorreBex.Properties.Resources._12_2배포파일제거;
            this.btn_delDistFile.Location = new System.Drawing.Point(31, 400);
            this.btn_delDistFile.Name = "btn_delDistFile";
            this.btn_delDistFile.Size = new System.Drawing.Size(61, 15);
            this.btn_delDistFile.TabIndex = 25;
            this.btn_delDistFile.UseVisualStyleBackColor = true;
            this.btn_delDistFile.Click += new System.EventHandler(this.btn_delDistFile_Click);
            // 
            // btn_returnAllFile
            // 
            this.btn_returnAllFile.FlatAppearance.BorderSize = 0;
            this.btn_returnAllFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_returnAllFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_returnAllFile.Image = global::lorreBex.Properties.Resources._12_1모든배포파일회수1;
            this.btn_returnAllFile.Location = new System.Drawing.Point(31, 379);
            this.btn_returnAllFile.Name = "btn_returnAllFile";
            this.btn_returnAllFile.Size = new System.Drawing.Size(80, 15);
            this.btn_returnAllFile.TabIndex = 24;
            this.btn_returnAllFile.UseVisualStyleBackColor = true;
            this.btn_returnAllFile.Click += new System.EventHandler(this.btn_returnAllFile_Click);
            // 
            // btn_delFolder
            // 
            this.btn_delFolder.FlatAppearance.BorderSize = 0;
            this.btn_delFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_delFolder.ForeColor = System.Drawing.Color.Transparent;
            this.btn_delFolder.Image = global::lorreBex.Properties.Resources._11_1폴더삭제;
            this.btn_delFolder.Location = new System.Drawing.Point(31, 328);
            this.btn_delFolder.Name = "btn_delFolder";
            this.btn_delFolder.Size = new System.Drawing.Size(40, 15);
            this.btn_delFolder.TabIndex = 23;
            this.btn_delFolder.UseVisualStyleBackColor = true;
            this.btn_delFolder.Click += new System.EventHandler(this.btn_delFolder_Click);
            // 
            // btn_connectProc
            // 
            this.btn_connectProc.FlatAppearance.BorderSize = 0;
            this.btn_connectProc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_connectProc.ForeColor = System.Drawing.Color.Transparent;
            this.btn_connectProc.Image = global::lorreBex.Properties.Resources._10_2연결프로그램관리;
            this.btn_connectProc.Location = new System.Drawing.Point(31, 279);
            this.btn_connectProc.Name = "btn_connectProc";
            this.btn_connectProc.Size = new System.Drawing.Size(80, 15);
            this.btn_connectProc.TabIndex = 22;
            this.btn_connectProc.UseVisualStyleBackColor = true;
            this.btn_connectProc.Click += new System.EventHandler(this.btn_connectProc_Click);
            // 
            // btn_delFile
            // 
            this.btn_delFile.FlatAppearance.BorderSize = 0;
            this.btn_delFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_delFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_delFile.Image = global::lorreBex.Properties.Resources._10_1파일삭제;
            this.btn_delFile.Location = new System.Drawing.Point(31, 258);
            this.btn_delFile.Name = "btn_delFile";
            this.btn_delFile.Size = new System.Drawing.Size(40, 15);
            this.btn_delFile.TabIndex = 21;
            this.btn_delFile.UseVisualStyleBackColor = true;
            this.btn_delFile.Click += new System.EventHandler(this.btn_delFile_Click);
            // 
            // pb_distManage
            // 
            this.pb_distManage.Image = global::lorreBex.Properties.Resources._12배포관리;
            this.pb_distManage.Location = new System.Drawing.Point(12, 355);
            this.pb_distManage.Name = "pb_distManage";
            this.pb_distManage.Size = new System.Drawing.Size(66, 18);
            this.pb_distManage.TabIndex = 17;
            this.pb_distManage.TabStop = false;
            // 
            // pb_secuManage
            // 
            this.pb_secuManage.Image = global::lorreBex.Properties.Resources._13보안관리;
            this.pb_secuManage.Location = new System.Drawing.Point(12, 450);
            this.pb_secuManage.Name = "pb_secuManage";
            this.pb_secuManage.Size = new System.Drawing.Size(66, 18);
            this.pb_secuManage.TabIndex = 16;
            this.pb_secuManage.TabStop = false;
            // 
            // pb_folderMange
            // 
            this.pb_folderMange.Image = global::lorreBex.Properties.Resources._11폴더관리;
            this.pb_folderMange.Location = new System.Drawing.Point(12, 304);
            this.pb_folderMange.Name = "pb_folderMange";
            this.pb_folderMange.Size = new System.Drawing.Size(66, 18);
            this.pb_folderMange.TabIndex = 15;
            this.pb_folderMange.TabStop = false;
            // 
            // pn_fileManage
            // 
            this.pn_fileManage.Image = global::lorreBex.Properties.Resources._10파일관리;
            this.pn_fileManage.Location = new System.Drawing.Point(12, 234);
            this.pn_fileManage.Name = "pn_fileManage";
            this.pn_fileManage.Size = new System.Drawing.Size(66, 18);
            this.pn_fileManage.TabIndex = 14;
            this.pn_fileManage.TabStop = false;
            // 
            // btn_approval
            // 
            this.btn_approval.FlatAppearance.BorderSize = 0;
            this.btn_approval.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_approval.ForeColor = System.Drawing.Color.Transparent;
            this.btn_approval.Image = global::lorreBex.Properties.Resources._09전자결재;
            this.btn_approval.Location = new System.Drawing.Point(119, 154);
            this.btn_approval.Name = "btn_approval";
            this.btn_approval.Size = new System.Drawing.Size(50, 57);
            this.btn_approval.TabIndex = 13;
            this.btn_approval.UseVisualStyleBackColor = true;
            this.btn_approval.Click += new System.EventHandler(this.btn_approval_Click);
            // 
            // btn_exportFile
            // 
            this.btn_exportFile.FlatAppearance.BorderSize = 0;
            this.btn_exportFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_exportFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_exportFile.Image = global::lorreBex.Properties.Resources._08파일반출;
            this.btn_exportFile.Location = new System.Drawing.Point(63, 154);
            this.btn_exportFile.Name = "btn_exportFile";
            this.btn_exportFile.Size = new System.Drawing.Size(50, 57);
            this.btn_exportFile.TabIndex = 12;
            this.btn_exportFile.UseVisualStyleBackColor = true;
            this.btn_exportFile.Click += new System.EventHandler(this.btn_exportFile_Click);
            // 
            // btn_returnFile
            // 
            this.btn_returnFile.FlatAppearance.BorderSize = 0;
            this.btn_returnFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_returnFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_returnFile.Image = global::lorreBex.Properties.Resources._07배포파일회수;
            this.btn_returnFile.Location = new System.Drawing.Point(5, 154);
            this.btn_returnFile.Name = "btn_returnFile";
            this.btn_returnFile.Size = new System.Drawing.Size(58, 57);
            this.btn_returnFile.TabIndex = 11;
            this.btn_returnFile.UseVisualStyleBackColor = true;
            this.btn_returnFile.Click += new System.EventHandler(this.btn_returnFile_Click);
            // 
            // btn_addFolder
            // 
            this.btn_addFolder.FlatAppearance.BorderSize = 0;
            this.btn_addFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_addFolder.ForeColor = System.Drawing.Color.Transparent;
            this.btn_addFolder.Image = global::lorreBex.Properties.Resources._06폴더추가;
            this.btn_addFolder.Location = new System.Drawing.Point(119, 91);
            this.btn_addFolder.Name = "btn_addFolder";
            this.btn_addFolder.Size = new System.Drawing.Size(50, 57);
            this.btn_addFolder.TabIndex = 10;
            this.btn_addFolder.UseVisualStyleBackColor = true;
            this.btn_addFolder.Click += new System.EventHandler(this.btn_addFolder_Click);
            // 
            // btn_addFile
            // 
            this.btn_addFile.FlatAppearance.BorderSize = 0;
            this.btn_addFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_addFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_addFile.Image = global::lorreBex.Properties.Resources._05파일추가;
            this.btn_addFile.Location = new System.Drawing.Point(63, 91);
            this.btn_addFile.Name = "btn_addFile";
            this.btn_addFile.Size = new System.Drawing.Size(50, 57);
            this.btn_addFile.TabIndex = 9;
            this.btn_addFile.UseVisualStyleBackColor = true;
            this.btn_addFile.Click += new System.EventHandler(this.btn_addFile_Click);
            // 
            // btn_send
            // 
            this.btn_send.FlatAppearance.BorderSize = 0;
            this.btn_send.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_send.ForeColor = System.Drawing.Color.Transparent;
            this.btn_send.Image = global::lorreBex.Properties.Resources._04파일전송;
            this.btn_send.Location = new System.Drawing.Point(7, 91);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(50, 57);
            this.btn_send.TabIndex = 8;
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // lb_newMessage
            // 
            this.lb_newMessage.Font = new System.Drawing.Font("굴림", 8F);
            this.lb_newMessage.Location = new System.Drawing.Point(88, 62);
            this.lb_newMessage.Name = "lb_newMessage";
            this.lb_newMessage.Size = new System.Drawing.Size(72, 17);
            this.lb_newMessage.TabIndex = 7;
            this.lb_newMessage.Text = "0건";
            this.lb_newMessage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pb_newMessage
            // 
            this.pb_newMessage.Image = global::lorreBex.Properties.Resources._03신규수신;
            this.pb_newMessage.InitialImage = null;
            this.pb_newMessage.Location = new System.Drawing.Point(12, 62);
            this.pb_newMessage.Margin = new System.Windows.Forms.Padding(0);
            this.pb_newMessage.Name = "pb_newMessage";
            this.pb_newMessage.Size = new System.Drawing.Size(61, 17);
            this.pb_newMessage.TabIndex = 6;
            this.pb_newMessage.TabStop = false;
            // 
            // lb_walletSize
            // 
            this.lb_walletSize.Font = new System.Drawing.Font("굴림", 8F);
            this.lb_walletSize.Location = new System.Drawing.Point(88, 36);
            this.lb_walletSize.Name = "lb_walletSize";
            this.lb_walletSize.Size = new System.Drawing.Size(72, 17);
            this.lb_walletSize.TabIndex = 5;
            this.lb_walletSize.Text = "0/300 G";
            this.lb_walletSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pb_walletSize
            // 
            this.pb_walletSize.Image = global::lorreBex.Properties.Resources._02지갑용량;
            this.pb_walletSize.InitialImage = null;
            this.pb_walletSize.Location = new System.Drawing.Point(13, 37);
            this.pb_walletSize.Margin = new System.Windows.Forms.Padding(0);
            this.pb_walletSize.Name = "pb_walletSize";
            this.pb_walletSize.Size = new System.Drawing.Size(61, 17);
            this.pb_walletSize.TabIndex = 3;
            this.pb_walletSize.TabStop = false;
            // 
            // lb_useDate
            // 
            this.lb_useDate.AutoSize = true;
            this.lb_useDate.Font = new System.Drawing.Font("굴림", 8F);
            this.lb_useDate.Location = new System.Drawing.Point(WM_COPYDATA, 10);
            this.lb_useDate.Name = "lb_useDate";
            this.lb_useDate.Size = new System.Drawing.Size(113, 11);
            this.lb_useDate.TabIndex = 2;
            this.lb_useDate.Text = "2024-02-05  15:24:01";
            // 
            // pb_useDate
            // 
            this.pb_useDate.Image = global::lorreBex.Properties.Resources._01최근사용일;
            this.pb_useDate.InitialImage = null;
            this.pb_useDate.Location = new System.Drawing.Point(7, 8);
            this.pb_useDate.Margin = new System.Windows.Forms.Padding(0);
            this.pb_useDate.Name = "pb_useDate";
            this.pb_useDate.Size = new System.Drawing.Size(66, 14);
            this.pb_useDate.TabIndex = 1;
            this.pb_useDate.TabStop = false;
            // 
            // pn_dirListHeader
            // 
            this.pn_dirListHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.pn_dirListHeader.Controls.Add(this.btn_explanDirList);
            this.pn_dirListHeader.Controls.Add(this.pb_dirList);
            this.pn_dirListHeader.Location = new System.Drawing.Point(190, 0);
            this.pn_dirListHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pn_dirListHeader.Name = "pn_dirListHeader";
            this.pn_dirListHeader.Size = new System.Drawing.Size(290, 37);
            this.pn_dirListHeader.TabIndex = 0;
            // 
            // btn_explanDirList
            // 
            this.btn_explanDirList.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanDirList.FlatAppearance.BorderSize = 0;
            this.btn_explanDirList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanDirList.ForeColor = System.Drawing.Color.Transparent;
            this.btn_explanDirList.Image = global::lorreBex.Properties.Resources.도움말;
            this.btn_explanDirList.Location = new System.Drawing.Point(261, 8);
            this.btn_explanDirList.Name = "btn_explanDirList";
            this.btn_explanDirList.Size = new System.Drawing.Size(20, 20);
            this.btn_explanDirList.TabIndex = 16;
            this.btn_explanDirList.UseVisualStyleBackColor = false;
            this.btn_explanDirList.Click += new System.EventHandler(this.btn_explanDirList_Click);
            // 
            // pb_dirList
            // 
            this.pb_dirList.Image = global::lorreBex.Properties.Resources._01나의전자지갑디렉토리목록;
            this.pb_dirList.Location = new System.Drawing.Point(13, 10);
            this.pb_dirList.Name = "pb_dirList";
            this.pb_dirList.Size = new System.Drawing.Size(141, 13);
            this.pb_dirList.TabIndex = 15;
            this.pb_dirList.TabStop = false;
            // 
            // pn_dirViewer
            // 
            this.pn_dirViewer.AllowDrop = true;
            this.pn_dirViewer.Controls.Add(this.tc_dirViewer);
            this.pn_dirViewer.Location = new System.Drawing.Point(190, 37);
            this.pn_dirViewer.Margin = new System.Windows.Forms.Padding(0);
            this.pn_dirViewer.Name = "pn_dirViewer";
            this.pn_dirViewer.Size = new System.Drawing.Size(290, 511);
            this.pn_dirViewer.TabIndex = 1;
            // 
            // tc_dirViewer
            // 
            this.tc_dirViewer.AllowDrop = true;
            this.tc_dirViewer.Controls.Add(this.tp_allFile);
            this.tc_dirViewer.Controls.Add(this.tp_myPCDirectory);
            this.tc_dirViewer.Controls.Add(this.tp_sendFile);
            this.tc_dirViewer.Controls.Add(this.tp_receiveFile);
            this.tc_dirViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_dirViewer.ImageList = this.il_tpdirViewer;
            this.tc_dirViewer.Location = new System.Drawing.Point(0, 0);
            this.tc_dirViewer.Name = "tc_dirViewer";
            this.tc_dirViewer.SelectedIndex = 0;
            this.tc_dirViewer.Size = new System.Drawing.Size(290, 511);
            this.tc_dirViewer.TabIndex = 0;
            this.tc_dirViewer.SelectedIndexChanged += new System.EventHandler(this.tc_dirViewer_SelectedIndexChanged);
            // 
            // tp_allFile
            // 
            this.tp_allFile.AllowDrop = true;
            this.tp_allFile.Controls.Add(this.ltv_dirViewer);
            this.tp_allFile.ImageIndex = 0;
            this.tp_allFile.Location = new System.Drawing.Point(4, 23);
            this.tp_allFile.Name = "tp_allFile";
            this.tp_allFile.Padding = new System.Windows.Forms.Padding(3);
            this.tp_allFile.Size = new System.Drawing.Size(282, 484);
            this.tp_allFile.TabIndex = 0;
            this.tp_allFile.Text = "보안디스크";
            this.tp_allFile.UseVisualStyleBackColor = true;
            // 
            // ltv_dirViewer
            // 
            this.ltv_dirViewer.AllowDrop = true;
            this.ltv_dirViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ltv_dirViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltv_dirViewer.Location = new System.Drawing.Point(3, 3);
            this.ltv_dirViewer.Name = "ltv_dirViewer";
            this.ltv_dirViewer.Size = new System.Drawing.Size(276, 478);
            this.ltv_dirViewer.TabIndex = 0;
            this.ltv_dirViewer.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.ltv_dirViewer_BeforeExpand);
            this.ltv_dirViewer.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ltv_dirViewer_ItemDrag);
            this.ltv_dirViewer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ltv_dirViewer_AfterSelect);
            this.ltv_dirViewer.DragDrop += new System.Windows.Forms.DragEventHandler(this.ltv_dirViewer_DragDrop);
            this.ltv_dirViewer.DragEnter += new System.Windows.Forms.DragEventHandler(this.ltv_dirViewer_DragEnter);
            // 
            // tp_myPCDirectory
            // 
            this.tp_myPCDirectory.Controls.Add(this.label1);
            this.tp_myPCDirectory.Controls.Add(this.ltv_myPCDirectory);
            this.tp_myPCDirectory.ImageIndex = 1;
            this.tp_myPCDirectory.Location = new System.Drawing.Point(4, 23);
            this.tp_myPCDirectory.Name = "tp_myPCDirectory";
            this.tp_myPCDirectory.Padding = new System.Windows.Forms.Padding(3);
            this.tp_myPCDirectory.Size = new System.Drawing.Size(282, 484);
            this.tp_myPCDirectory.TabIndex = 2;
            this.tp_myPCDirectory.Text = "내 PC함";
            this.tp_myPCDirectory.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "내 PC";
            this.label1.Visible = false;
            // 
            // ltv_myPCDirectory
            // 
            this.ltv_myPCDirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ltv_myPCDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltv_myPCDirectory.Location = new System.Drawing.Point(3, 3);
            this.ltv_myPCDirectory.Name = "ltv_myPCDirectory";
            this.ltv_myPCDirectory.Size = new System.Drawing.Size(276, 478);
            this.ltv_myPCDirectory.TabIndex = 0;
            this.ltv_myPCDirectory.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.ltv_myPCDirectory_BeforeExpand);
            this.ltv_myPCDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ltv_myPCDirectory_AfterSelect);
            // 
            // tp_sendFile
            // 
            this.tp_sendFile.Controls.Add(this.ltv_sendFile);
            this.tp_sendFile.ImageIndex = 2;
            this.tp_sendFile.Location = new System.Drawing.Point(4, 23);
            this.tp_sendFile.Name = "tp_sendFile";
            this.tp_sendFile.Padding = new System.Windows.Forms.Padding(3);
            this.tp_sendFile.Size = new System.Drawing.Size(282, 484);
            this.tp_sendFile.TabIndex = 1;
            this.tp_sendFile.Text = "보낸 파일함";
            this.tp_sendFile.UseVisualStyleBackColor = true;
            // 
            // ltv_sendFile
            // 
            this.ltv_sendFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ltv_sendFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltv_sendFile.Location = new System.Drawing.Point(3, 3);
            this.ltv_sendFile.Name = "ltv_sendFile";
            this.ltv_sendFile.Size = new System.Drawing.Size(276, 478);
            this.ltv_sendFile.TabIndex = 1;
            // 
            // tp_receiveFile
            // 
            this.tp_receiveFile.Controls.Add(this.ltv_receiveFile);
            this.tp_receiveFile.ImageIndex = 2;
            this.tp_receiveFile.Location = new System.Drawing.Point(4, 23);
            this.tp_receiveFile.Name = "tp_receiveFile";
            this.tp_receiveFile.Padding = new System.Windows.Forms.Padding(3);
            this.tp_receiveFile.Size = new System.Drawing.Size(282, 484);
            this.tp_receiveFile.TabIndex = 3;
            this.tp_receiveFile.Text = "받은 파일함";
            this.tp_receiveFile.UseVisualStyleBackColor = true;
            // 
            // ltv_receiveFile
            // 
            this.ltv_receiveFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ltv_receiveFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltv_receiveFile.Location = new System.Drawing.Point(3, 3);
            this.ltv_receiveFile.Margin = new System.Windows.Forms.Padding(0);
            this.ltv_receiveFile.Name = "ltv_receiveFile";
            this.ltv_receiveFile.Size = new System.Drawing.Size(276, 478);
            this.ltv_receiveFile.TabIndex = 0;
            // 
            // il_tpdirViewer
            // 
            this.il_tpdirViewer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_tpdirViewer.ImageStream")));
            this.il_tpdirViewer.TransparentColor = System.Drawing.Color.Transparent;
            this.il_tpdirViewer.Images.SetKeyName(0, "링크라이홈.png");
            this.il_tpdirViewer.Images.SetKeyName(1, "내pc.png");
            this.il_tpdirViewer.Images.SetKeyName(2, "폴더_기본.png");
            // 
            // pn_fileListHeader
            // 
            this.pn_fileListHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.pn_fileListHeader.Controls.Add(this.chk_fileListOnly);
            this.pn_fileListHeader.Controls.Add(this.btn_newFolder);
            this.pn_fileListHeader.Controls.Add(this.btn_newFile);
            this.pn_fileListHeader.Controls.Add(this.btn_refresh);
            this.pn_fileListHeader.Controls.Add(this.btn_explanFileList);
            this.pn_fileListHeader.Controls.Add(this.pb_fileList);
            this.pn_fileListHeader.Location = new System.Drawing.Point(480, 0);
            this.pn_fileListHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pn_fileListHeader.Name = "pn_fileListHeader";
            this.pn_fileListHeader.Size = new System.Drawing.Size(581, 37);
            this.pn_fileListHeader.TabIndex = 2;
            // 
            // chk_fileListOnly
            // 
            this.chk_fileListOnly.AutoSize = true;
            this.chk_fileListOnly.Location = new System.Drawing.Point(191, 11);
            this.chk_fileListOnly.Name = "chk_fileListOnly";
            this.chk_fileListOnly.Size = new System.Drawing.Size(88, 16);
            this.chk_fileListOnly.TabIndex = 7;
            this.chk_fileListOnly.Text = "파일만 출력";
            this.chk_fileListOnly.UseVisualStyleBackColor = true;
            // 
            // btn_newFolder
            // 
            this.btn_newFolder.FlatAppearance.BorderSize = 0;
            this.btn_newFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_newFolder.ForeColor = System.Drawing.Color.Transparent;
            this.btn_newFolder.Image = global::lorreBex.Properties.Resources._04새폴더;
            this.btn_newFolder.Location = new System.Drawing.Point(135, 9);
            this.btn_newFolder.Name = "btn_newFolder";
            this.btn_newFolder.Size = new System.Drawing.Size(50, 20);
            this.btn_newFolder.TabIndex = 21;
            this.btn_newFolder.UseVisualStyleBackColor = true;
            this.btn_newFolder.Click += new System.EventHandler(this.btn_newFolder_Click);
            // 
            // btn_newFile
            // 
            this.btn_newFile.FlatAppearance.BorderSize = 0;
            this.btn_newFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_newFile.ForeColor = System.Drawing.Color.Transparent;
            this.btn_newFile.Image = global::lorreBex.Properties.Resources._03새파일;
            this.btn_newFile.Location = new System.Drawing.Point(82, 9);
            this.btn_newFile.Name = "btn_newFile";
            this.btn_newFile.Size = new System.Drawing.Size(50, 20);
            this.btn_newFile.TabIndex = 20;
            this.btn_newFile.UseVisualStyleBackColor = true;
            this.btn_newFile.Click += new System.EventHandler(this.btn_newFile_Click);
            // 
            // btn_refresh
            // 
            this.btn_refresh.FlatAppearance.BorderSize = 0;
            this.btn_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh.ForeColor = System.Drawing.Color.Transparent;
            this.btn_refresh.Image = global::lorreBex.Properties.Resources._02새로고침;
            this.btn_refresh.Location = new System.Drawing.Point(61, 10);
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new System.Drawing.Size(15, 15);
            this.btn_refresh.TabIndex = 19;
            this.btn_refresh.UseVisualStyleBackColor = true;
            this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
            // 
            // btn_explanFileList
            // 
            this.btn_explanFileList.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanFileList.FlatAppearance.BorderSize = 0;
            this.btn_explanFileList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanFileList.ForeColor = System.Drawing.Color.Transparent;
            this.btn_explanFileList.Image = global::lorreBex.Properties.Resources.도움말;
            this.btn_explanFileList.Location = new System.Drawing.Point(557, 8);
            this.btn_explanFileList.Name = "btn_explanFileList";
            this.btn_explanFileList.Size = new System.Drawing.Size(20, 20);
            this.btn_explanFileList.TabIndex = 18;
            this.btn_explanFileList.UseVisualStyleBackColor = false;
            this.btn_explanFileList.Click += new System.EventHandler(this.btn_explanFileList_Click);
            // 
            // pb_fileList
            // 
            this.pb_fileList.Image = global::lorreBex.Properties.Resources._01파일목록;
            this.pb_fileList.Location = new System.Drawing.Point(8, 10);
            this.pb_fileList.Name = "pb_fileList";
            this.pb_fileList.Size = new System.Drawing.Size(47, 13);
            this.pb_fileList.TabIndex = 17;
            this.pb_fileList.TabStop = false;
            // 
            // pn_fileList
            // 
            this.pn_fileList.AllowDrop = true;
            this.pn_fileList.Controls.Add(this.lv_fileList);
            this.pn_fileList.Controls.Add(this.button1);
            this.pn_fileList.Controls.Add(this.lv_myPCdirectory);
            this.pn_fileList.Controls.Add(this.btn_fileListTab);
            this.pn_fileList.Location = new System.Drawing.Point(480, 37);
            this.pn_fileList.Margin = new System.Windows.Forms.Padding(0);
            this.pn_fileList.Name = "pn_fileList";
            this.pn_fileList.Size = new System.Drawing.Size(581, 349);
            this.pn_fileList.TabIndex = 3;
            // 
            // lv_fileList
            // 
            this.lv_fileList.AllowDrop = true;
            this.lv_fileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_fileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_fileList.HideSelection = false;
            this.lv_fileList.Location = new System.Drawing.Point(0, 0);
            this.lv_fileList.Name = "lv_fileList";
            this.lv_fileList.Size = new System.Drawing.Size(581, 349);
            this.lv_fileList.TabIndex = 0;
            this.lv_fileList.UseCompatibleStateImageBehavior = false;
            this.lv_fileList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lv_fileList_ItemDrag);
            this.lv_fileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv_fileList_DragDrop);
            this.lv_fileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv_fileList_DragEnter);
            this.lv_fileList.DoubleClick += new System.EventHandler(this.lv_fileList_DoubleClick);
            this.lv_fileList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lv_fileList_MouseClick);
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Transparent;
            this.button1.Image = global::lorreBex.Properties.Resources.영역닫기;
            this.button1.Location = new System.Drawing.Point(572, 240);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(10, 27);
            this.button1.TabIndex = 33;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // lv_myPCdirectory
            // 
            this.lv_myPCdirectory.AllowDrop = true;
            this.lv_myPCdirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_myPCdirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_myPCdirectory.HideSelection = false;
            this.lv_myPCdirectory.Location = new System.Drawing.Point(0, 0);
            this.lv_myPCdirectory.Name = "lv_myPCdirectory";
            this.lv_myPCdirectory.Size = new System.Drawing.Size(581, 349);
            this.lv_myPCdirectory.TabIndex = 32;
            this.lv_myPCdirectory.UseCompatibleStateImageBehavior = false;
            this.lv_myPCdirectory.DoubleClick += new System.EventHandler(this.lv_myPCdirectory_DoubleClick);
            // 
            // btn_fileListTab
            // 
            this.btn_fileListTab.FlatAppearance.BorderSize = 0;
            this.btn_fileListTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fileListTab.ForeColor = System.Drawing.Color.Transparent;
            this.btn_fileListTab.Image = global::lorreBex.Properties.Resources.영역닫기_상;
            this.btn_fileListTab.Location = new System.Drawing.Point(276, 339);
            this.btn_fileListTab.Name = "btn_fileListTab";
            this.btn_fileListTab.Size = new System.Drawing.Size(27, 10);
            this.btn_fileListTab.TabIndex = 31;
            this.btn_fileListTab.UseVisualStyleBackColor = true;
            this.btn_fileListTab.Click += new System.EventHandler(this.btn_fileListTab_Click);
            // 
            // pn_fileInfo
            // 
            this.pn_fileInfo.Controls.Add(this.tc_fileInfo);
            this.pn_fileInfo.Location = new System.Drawing.Point(480, 386);
            this.pn_fileInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pn_fileInfo.Name = "pn_fileInfo";
            this.pn_fileInfo.Size = new System.Drawing.Size(581, 145);
            this.pn_fileInfo.TabIndex = 4;
            // 
            // tc_fileInfo
            // 
            this.tc_fileInfo.Controls.Add(this.tp_blockInfo);
            this.tc_fileInfo.Controls.Add(this.tp_transactionInfo);
            this.tc_fileInfo.Controls.Add(this.tp_fileInfo);
            this.tc_fileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_fileInfo.Location = new System.Drawing.Point(0, 0);
            this.tc_fileInfo.Name = "tc_fileInfo";
            this.tc_fileInfo.SelectedIndex = 0;
            this.tc_fileInfo.Size = new System.Drawing.Size(581, 145);
            this.tc_fileInfo.TabIndex = 2;
            // 
            // tp_transactionInfo
            // 
            this.tp_transactionInfo.Controls.Add(this.tb_transactionInfo);
            this.tp_transactionInfo.Location = new System.Drawing.Point(4, 22);
            this.tp_transactionInfo.Name = "tp_transactionInfo";
            this.tp_transactionInfo.Size = new System.Drawing.Size(573, 119);
            this.tp_transactionInfo.TabIndex = 1;
            this.tp_transactionInfo.Text = "트랜잭션 정보";
            this.tp_transactionInfo.UseVisualStyleBackColor = true;
            // 
            // tb_transactionInfo
            // 
            this.tb_transactionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_transactionInfo.Location = new System.Drawing.Point(0, 0);
            this.tb_transactionInfo.Multiline = true;
            this.tb_transactionInfo.Name = "tb_transactionInfo";
            this.tb_transactionInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_transactionInfo.Size = new System.Drawing.Size(573, 119);
            this.tb_transactionInfo.TabIndex = 1;
            // 
            // tp_fileInfo
            // 
            this.tp_fileInfo.Controls.Add(this.tb_fileInfo);
            this.tp_fileInfo.Location = new System.Drawing.Point(4, 22);
            this.tp_fileInfo.Name = "tp_fileInfo";
            this.tp_fileInfo.Size = new System.Drawing.Size(573, 119);
            this.tp_fileInfo.TabIndex = 2;
            this.tp_fileInfo.Text = "파일 정보";
            this.tp_fileInfo.UseVisualStyleBackColor = true;
            // 
            // tb_fileInfo
            // 
            this.tb_fileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_fileInfo.Location = new System.Drawing.Point(0, 0);
            this.tb_fileInfo.Multiline = true;
            this.tb_fileInfo.Name = "tb_fileInfo";
            this.tb_fileInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_fileInfo.Size = new System.Drawing.Size(573, 119);
            this.tb_fileInfo.TabIndex = 1;
            // 
            // pn_pathViewer
            // 
            this.pn_pathViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
            this.pn_pathViewer.Controls.Add(this.lb_filePath);
            this.pn_pathViewer.Location = new System.Drawing.Point(480, 531);
            this.pn_pathViewer.Margin = new System.Windows.Forms.Padding(0);
            this.pn_pathViewer.Name = "pn_pathViewer";
            this.pn_pathViewer.Size = new System.Drawing.Size(581, 17);
            this.pn_pathViewer.TabIndex = 5;
            // 
            // lb_filePath
            // 
            this.lb_filePath.AutoSize = true;
            this.lb_filePath.Font = new System.Drawing.Font("굴림", 7F, System.Drawing.FontStyle.Bold);
            this.lb_filePath.Location = new System.Drawing.Point(6, 3);
            this.lb_filePath.Name = "lb_filePath";
            this.lb_filePath.Size = new System.Drawing.Size(31, 10);
            this.lb_filePath.TabIndex = 0;
            this.lb_filePath.Text = "R: \\";
            // 
            // pn_address
            // 
            this.pn_address.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.pn_address.Controls.Add(this.btn_newGroup);
            this.pn_address.Controls.Add(this.btn_newUser);
            this.pn_address.Controls.Add(this.btn_explanAddress);
            this.pn_address.Controls.Add(this.pb_myAddress);
            this.pn_address.Location = new System.Drawing.Point(1061, 0);
            this.pn_address.Margin = new System.Windows.Forms.Padding(0);
            this.pn_address.Name = "pn_address";
            this.pn_address.Size = new System.Drawing.Size(289, 37);
            this.pn_address.TabIndex = 6;
            // 
            // btn_newGroup
            // 
            this.btn_newGroup.FlatAppearance.BorderSize = 0;
            this.btn_newGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_newGroup.ForeColor = System.Drawing.Color.Transparent;
            this.btn_newGroup.Image = global::lorreBex.Properties.Resources._02주소록추가;
            this.btn_newGroup.Location = new System.Drawing.Point(147, 6);
            this.btn_newGroup.Name = "btn_newGroup";
            this.btn_newGroup.Size = new System.Drawing.Size(66, 20);
            this.btn_newGroup.TabIndex = 22;
            this.btn_newGroup.UseVisualStyleBackColor = true;
            this.btn_newGroup.Click += new System.EventHandler(this.btn_newGroup_Click);
            // 
            // btn_newUser
            // 
            this.btn_newUser.FlatAppearance.BorderSize = 0;
            this.btn_newUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_newUser.ForeColor = System.Drawing.Color.Transparent;
            this.btn_newUser.Image = global::lorreBex.Properties.Resources._02주소록추가;
            this.btn_newUser.Location = new System.Drawing.Point(71, 6);
            this.btn_newUser.Name = "btn_newUser";
            this.btn_newUser.Size = new System.Drawing.Size(66, 20);
            this.btn_newUser.TabIndex = 21;
            this.btn_newUser.UseVisualStyleBackColor = true;
            this.btn_newUser.Click += new System.EventHandler(this.Btn_newUser_Click);
            // 
            // btn_explanAddress
            // 
            this.btn_explanAddress.BackColor = System.Drawing.Color.Transparent;
            this.btn_explanAddress.FlatAppearance.BorderSize = 0;
            this.btn_explanAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_explanAddress.ForeColor = System.Drawing.Color.Transparent;
            this.btn_explanAddress.Image = global::lorreBex.Properties.Resources.도움말;
            this.btn_explanAddress.Location = new System.Drawing.Point(255, 8);
            this.btn_explanAddress.Name = "btn_explanAddress";
            this.btn_explanAddress.Size = new System.Drawing.Size(20, 20);
            this.btn_explanAddress.TabIndex = 18;
            this.btn_explanAddress.UseVisualStyleBackColor = false;
            this.btn_explanAddress.Click += new System.EventHandler(this.btn_explanAddress_Click);
            // 
            // pb_myAddress
            // 
            this.pb_myAddress.Image = global::lorreBex.Properties.Resources._01나의주소록;
            this.pb_myAddress.Location = new System.Drawing.Point(7, 10);
            this.pb_myAddress.Name = "pb_myAddress";
            this.pb_myAddress.Size = new System.Drawing.Size(58, 13);
            this.pb_myAddress.TabIndex = 17;
            this.pb_myAddress.TabStop = false;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.tc_addressList);
            this.panel10.Location = new System.Drawing.Point(1061, 37);
            this.panel10.Margin = new System.Windows.Forms.Padding(0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(289, 511);
            this.panel10.TabIndex = 7;
            // 
            // tc_addressList
            // 
            this.tc_addressList.Controls.Add(this.tabPage3);
            this.tc_addressList.Controls.Add(this.tabPage4);
            this.tc_addressList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_addressList.Location = new System.Drawing.Point(0, 0);
            this.tc_addressList.Name = "tc_addressList";
            this.tc_addressList.SelectedIndex = 0;
            this.tc_addressList.Size = new System.Drawing.Size(289, 511);
            this.tc_addressList.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btn_addressTab);
            this.tabPage3.Controls.Add(this.ltv_address);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(281, 485);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "주소록";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btn_addressTab
            // 
            this.btn_addressTab.FlatAppearance.BorderSize = 0;
            this.btn_addressTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_addressTab.ForeColor = System.Drawing.Color.Transparent;
            this.btn_addressTab.Image = global::lorreBex.Properties.Resources.영역닫기;
            this.btn_addressTab.Location = new System.Drawing.Point(0, 218);
            this.btn_addressTab.Name = "btn_addressTab";
            this.btn_addressTab.Size = new System.Drawing.Size(10, 27);
            this.btn_addressTab.TabIndex = 30;
            this.btn_addressTab.UseVisualStyleBackColor = true;
            this.btn_addressTab.Click += new System.EventHandler(this.btn_addressTab_Click);
            // 
            // ltv_address
            // 
            this.ltv_address.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ltv_address.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltv_address.Location = new System.Drawing.Point(3, 3);
            this.ltv_address.Name = "ltv_address";
            this.ltv_address.Size = new System.Drawing.Size(275, 479);
            this.ltv_address.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btn_favoriteTab);
            this.tabPage4.Controls.Add(this.ltv_favorite);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(281, 485);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "즐겨찾기";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btn_favoriteTab
            // 
            this.btn_favoriteTab.FlatAppearance.BorderSize = 0;
            this.btn_favoriteTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_favoriteTab.ForeColor = System.Drawing.Color.Transparent;
            this.btn_favoriteTab.Image = global::lorreBex.Properties.Resources.영역닫기;
            this.btn_favoriteTab.Location = new System.Drawing.Point(2, 218);
            this.btn_favoriteTab.Name = "btn_favoriteTab";
            this.btn_favoriteTab.Size = new System.Drawing.Size(10, 27);
            this.btn_favoriteTab.TabIndex = 31;
            this.btn_favoriteTab.UseVisualStyleBackColor = true;
            this.btn_favoriteTab.Click += new System.EventHandler(this.btn_favoriteTab_Click);
            // 
            // ltv_favorite
            // 
            this.ltv_favorite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ltv_favorite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltv_favorite.Location = new System.Drawing.Point(3, 3);
            this.ltv_favorite.Name = "ltv_favorite";
            this.ltv_favorite.Size = new System.Drawing.Size(275, 479);
            this.ltv_favorite.TabIndex = 1;
            // 
            // il_ltvdirViewer
            // 
            this.il_ltvdirViewer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_ltvdirViewer.ImageStream")));
            this.il_ltvdirViewer.TransparentColor = System.Drawing.Color.Transparent;
            this.il_ltvdirViewer.Images.SetKeyName(0, "링크라이홈.png");
            this.il_ltvdirViewer.Images.SetKeyName(1, "폴더_기본.png");
            // 
            // il_ltvAdress
            // 
            this.il_ltvAdress.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_ltvAdress.ImageStream")));
            this.il_ltvAdress.TransparentColor = System.Drawing.Color.Transparent;
            this.il_ltvAdress.Images.SetKeyName(0, "주소록_혼성.png");
            this.il_ltvAdress.Images.SetKeyName(1, "주소록_남성.png");
            this.il_ltvAdress.Images.SetKeyName(2, "주소록_여성.png");
            // 
            // il_ltvFileList
            // 
            this.il_ltvFileList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_ltvFileList.ImageStream")));
            this.il_ltvFileList.TransparentColor = System.Drawing.Color.Transparent;
            this.il_ltvFileList.Images.SetKeyName(0, "폴더_기본.png");
            this.il_ltvFileList.Images.SetKeyName(1, "파일_doc.png");
            this.il_ltvFileList.Images.SetKeyName(2, "파일_hwp.png");
            this.il_ltvFileList.Images.SetKeyName(3, "파일_ppt.png");
            this.il_ltvFileList.Images.SetKeyName(4, "파일_pptx.png");
            this.il_ltvFileList.Images.SetKeyName(5, "파일_xls.png");
            this.il_ltvFileList.Images.SetKeyName(6, "파일_xlsx.png");
            this.il_ltvFileList.Images.SetKeyName(7, "파일_txt.png");
            this.il_ltvFileList.Images.SetKeyName(8, "파일_jpeg.png");
            this.il_ltvFileList.Images.SetKeyName(9, "파일_jpg.png");
            this.il_ltvFileList.Images.SetKeyName(10, "파일_png.png");
            this.il_ltvFileList.Images.SetKeyName(11, "파일_html.png");
            this.il_ltvFileList.Images.SetKeyName(12, "파일_zip.png");
            this.il_ltvFileList.Images.SetKeyName(13, "파일_확장자없음.png");
            // 
            // il_ltvmyPCDirectory
            // 
            this.il_ltvmyPCDirectory.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_ltvmyPCDirectory.ImageStream")));
            this.il_ltvmyPCDirectory.TransparentColor = System.Drawing.Color.Transparent;
            this.il_ltvmyPCDirectory.Images.SetKeyName(0, "내pc.png");
            this.il_ltvmyPCDirectory.Images.SetKeyName(1, "드라이브.png");
            this.il_ltvmyPCDirectory.Images.SetKeyName(2, "폴더_기본.png");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pn_menu);
            this.panel2.Controls.Add(this.panel10);
            this.panel2.Controls.Add(this.pn_dirViewer);
            this.panel2.Controls.Add(this.pn_address);
            this.panel2.Controls.Add(this.pn_dirListHeader);
            this.panel2.Controls.Add(this.pn_fileInfo);
            this.panel2.Controls.Add(this.pn_pathViewer);
            this.panel2.Controls.Add(this.pn_fileList);
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Controls.Add(this.pn_fileListHeader);
            this.panel2.Location = new System.Drawing.Point(0, 43);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1350, 558);
            this.panel2.TabIndex = 3;
            // 
            // pn_prisma
            // 
            this.pn_prisma.Location = new System.Drawing.Point(0, 43);
            this.pn_prisma.Margin = new System.Windows.Forms.Padding(0);
            this.pn_prisma.Name = "pn_prisma";
            this.pn_prisma.Size = new System.Drawing.Size(1350, 558);
            this.pn_prisma.TabIndex = 34;
            // 
            // il_ltvAddress
            // 
            this.il_ltvAddress.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_ltvAddress.ImageStream")));
            this.il_ltvAddress.TransparentColor = System.Drawing.Color.Transparent;
            this.il_ltvAddress.Images.SetKeyName(0, "주소록_혼성.png");
            this.il_ltvAddress.Images.SetKeyName(1, "주소록_남성.png");
            // 
            // lorreBexMainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 601);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pn_header);
            this.Controls.Add(this.pn_prisma);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "lorreBexMainForm";
            this.Text = "lorreBexMainForm_new";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.lorreBexMainForm_FormClosing);
            this.Load += new System.EventHandler(this.LorreBexMainForm_Load);
            this.Shown += new System.EventHandler(this.lorreBexMainForm_Shown);
            this.tp_blockInfo.ResumeLayout(false);
            this.tp_blockInfo.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pn_header.ResumeLayout(false);
            this.pn_header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_profile)).EndInit();
            this.pn_menu.ResumeLayout(false);
            this.pn_menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_distManage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_secuManage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_folderMange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_fileManage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_newMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_walletSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_useDate)).EndInit();
            this.pn_dirListHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_dirList)).EndInit();
            this.pn_dirViewer.ResumeLayout(false);
            this.tc_dirViewer.ResumeLayout(false);
            this.tp_allFile.ResumeLayout(false);
            this.tp_myPCDirectory.ResumeLayout(false);
            this.tp_myPCDirectory.PerformLayout();
            this.tp_sendFile.ResumeLayout(false);
            this.tp_receiveFile.ResumeLayout(false);
            this.pn_fileListHeader.ResumeLayout(false);
            this.pn_fileListHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_fileList)).EndInit();
            this.pn_fileList.ResumeLayout(false);
            this.pn_fileInfo.ResumeLayout(false);
            this.tc_fileInfo.ResumeLayout(false);
            this.tp_transactionInfo.ResumeLayout(false);
            this.tp_transactionInfo.PerformLayout();
            this.tp_fileInfo.ResumeLayout(false);
            this.tp_fileInfo.PerformLayout();
            this.pn_pathViewer.ResumeLayout(false);
            this.pn_pathViewer.PerformLayout();
            this.pn_address.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_myAddress)).EndInit();
            this.panel10.ResumeLayout(false);
            this.tc_addressList.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
