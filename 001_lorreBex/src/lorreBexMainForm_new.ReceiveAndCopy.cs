/*
 * Drives the received-files view and the main form's file and folder buttons. The receive tree
 * lists senders. Selecting one fills the list view with that sender's received files. Clicking a
 * file queries its receiver record, shows its delete and recall status, and then opens
 * lorrebexClickEventForm. The fields m_selectedTreeNode and m_selectedListViewItem hold the last
 * selection, and each selection handler here sets one and clears the other. Most button handlers
 * wrap a modal form or message in unEnabledUI and EnabledUI, and import and export work only under
 * the path rooted at "보안디스크", resolving the target folder through the directory-node collection
 * and getDI_IDX.
 */
using lorreBex.action;
using lorreBex.buttonAction;
using lorreBex.dataStruct;
using lorreBex.tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static lorreBex.tool.sqlTool;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        #region receive file
        /// <summary>
        /// Loads sender nodes with view type receiveFileUser and index 0 and hands them to
        /// AppendReceiveUserNode. A failure while loading is logged and leaves the tree as it was,
        /// since the clear happens only inside AppendReceiveUserNode.
        /// </summary>
        private void receiveFileView()
        {
            try
            {
                sendReceiveNodeObjTool _sendReceiveNodeObjTool = new sendReceiveNodeObjTool();

                //수신자 노드 셋팅
                List<sendReceiveFileNodeObject> m_receiveUserNodeCollection = _sendReceiveNodeObjTool.GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.receiveFileUser, 0);
                AppendReceiveUserNode(m_receiveUserNodeCollection);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]sendFile" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds ltv_receiveFile with one root node per sender. Each node's Name holds
        /// NODE_FR_CU_IDX as text, and NavigateReceiveFileBrowser parses it back with int.Parse, so
        /// it has to stay a plain integer string. The tree is cleared first, so a null or empty
        /// list leaves it empty: the throw below goes straight to the catch, which only logs.
        /// </summary>
        private void AppendReceiveUserNode(List<sendReceiveFileNodeObject> m_receiveUserNodeCollection)
        {
            ltv_receiveFile.Nodes.Clear();
            // Queued with BeginInvoke, so the assignment runs later on the control's thread and
            // may take effect after the nodes below are added.
            ltv_receiveFile.BeginInvoke(new MethodInvoker(() => { ltv_receiveFile.ImageList = il_ltvsendFile; }));
            List<sendReceiveFileNodeObject> m_sendReceiveFileNodeCollection = new List<sendReceiveFileNodeObject>();
            TreeNode nodeItem = new TreeNode();
            try
            {
                if (m_receiveUserNodeCollection == null || m_receiveUserNodeCollection.Count == 0)
                    throw new Exception("[Error] AppendReceiveUserNode");

                foreach (sendReceiveFileNodeObject sendReceiveFileNodeIter in m_receiveUserNodeCollection)
                {
                    m_sendReceiveFileNodeCollection.Add(sendReceiveFileNodeIter);
                }
                
                int m_sendReceiveFileNodeCollectionCnt = m_sendReceiveFileNodeCollection.Count();
                if (m_sendReceiveFileNodeCollectionCnt < 1 )
                {
                    return;
                }

                foreach (sendReceiveFileNodeObject directoryNodeItem in m_sendReceiveFileNodeCollection)
                {
                    // Text shows the sender name, Name carries the sender index and Tag the node
                    // type. Using the same index for ImageIndex and SelectedImageIndex keeps the
                    // icon unchanged when a node is selected.
                    nodeItem = new TreeNode()
                    {
                        Text = directoryNodeItem.NODE_FR_CU_USERNAME,
                        Name = directoryNodeItem.NODE_FR_CU_IDX.ToString(),
                        Tag = directoryNodeItem.NODE_TAG,
                        ImageIndex = directoryNodeItem.NODE_IMGIDX,
                        SelectedImageIndex = directoryNodeItem.NODE_IMGIDX
                    }
                        ;

                    ltv_receiveFile.Nodes.Add(nodeItem);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AppendReceiveUserNode]Receive user없어서 catch로 빠짐" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Records the tree node as the current selection and clears the list-view selection, so
        /// later code sees only one of the two set, then fills the file list for that sender.
        /// </summary>
        private void ltv_receiveFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // 선택된 노드를 확인합니다.
            try
            {
                m_selectedTreeNode = e.Node;
                m_selectedListViewItem = null;
                NavigateReceiveFileBrowser(e.Node);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_dirViewer_AfterSelect" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills lv_receiveFile with the files received from the sender whose index is stored in
        /// node.Name. The clear, the image list and each item are posted with BeginInvoke, and
        /// posted delegates run in the order posted, so the clear lands before the adds. For
        /// example, a node named "12" queries receiveFile entries for index 12 and adds one icon
        /// item per row. A non-numeric name makes int.Parse throw after the clear is already
        /// queued, and the catch only logs, so the list ends up empty.
        /// </summary>
        public void NavigateReceiveFileBrowser(TreeNode node)
        {
            string nodeFullPath = string.Empty;
            int NODE_FR_CU_IDX = 0;
            List<sendReceiveFileNodeObject> m_receiveFileNodeCollection = new List<sendReceiveFileNodeObject>();

            try
            {
                lv_receiveFile.BeginInvoke(new MethodInvoker(() => { lv_receiveFile.Clear(); }));
                lv_receiveFile.BeginInvoke(new MethodInvoker(() => { lv_receiveFile.LargeImageList = il_ltvFileList; }));

                NODE_FR_CU_IDX = int.Parse( node.Name);
                sendReceiveNodeObjTool _sendReceiveNodeObjTool = new sendReceiveNodeObjTool();
                m_receiveFileNodeCollection = _sendReceiveNodeObjTool.GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.receiveFile, NODE_FR_CU_IDX);

                foreach (sendReceiveFileNodeObject receiveFileNodeIter in m_receiveFileNodeCollection)
                {
                    string NODE_TAG = receiveFileNodeIter.NODE_TAG.ToString();

                    // Name takes NODE_FR_IDX, the receiver-record index that
                    // lv_receiveFile_MouseClick parses for its TB_FILERECEIVER query. Tag takes
                    // the node type text that the click handler compares with "receiveFile".
                    ListViewItem nodeItem = new ListViewItem()
                    {
                        Text = receiveFileNodeIter.NODE_FI_NAME_VIEW,
                        Name = receiveFileNodeIter.NODE_FR_IDX.ToString(),
                        ImageIndex = receiveFileNodeIter.NODE_IMGIDX,
                        Tag = receiveFileNodeIter.NODE_TAG.ToString()
                    };

                    // nodeItem is declared inside the loop, so each closure captures its own item
                    // and every posted delegate adds a different one.
                    lv_receiveFile.BeginInvoke(new MethodInvoker(() => { lv_receiveFile.Items.Add(nodeItem); }));
                    Program.g_lorreBexLogger.WriteLine("[NavigateReceiveFileBrowser] node Item : "+nodeItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateReceiveFileBrowser" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Switches the file panel to the receive layout: the send-management panel and file-list
        /// menu are hidden, pn_fileList gets a fixed 580 by 349 size at (480, 37), and
        /// lv_receiveFile fills it.
        /// </summary>
        private void lv_receiveFileResize()
        {
            try
            {
                
                pn_sendFileManagement.Visible = false;
                pn_fileListMenu.Visible = false;
                pn_fileList.Size = new System.Drawing.Size(580, 349);
                pn_fileList.Location = new System.Drawing.Point(480, 37);

                lv_receiveFile.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("파일목록 resize 실패" + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Handles left clicks only, and only when an item is selected. It makes that item the
        /// current selection, reads its receiver record, writes the delete and recall request
        /// states to tb_currentInfo, and constructs lorrebexClickEventForm from the file code and
        /// name. Any exception outside the inner status block reaches the empty catch at the end
        /// and is dropped without logging.
        /// </summary>
        private void lv_receiveFile_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            try
            {
                ListView receiveFileList = (ListView)sender;
                if (receiveFileList.SelectedItems.Count > 0)
                {
                    m_selectedListViewItem = receiveFileList.SelectedItems[0];
                    m_selectedTreeNode = null;

                    directorynodeObject selectedFile = new directorynodeObject();
                    sendReceiveFileNodeObject selectdreceiveFile = new sendReceiveFileNodeObject();
                    tbSqlStruct sqlStruct = new tbSqlStruct();
                    sqlTool _sqlTool = new sqlTool();

                    sqlStruct.queryType = "selectTB_FILERECEIVER";
                    // The item's Name is the NODE_FR_IDX set in NavigateReceiveFileBrowser, so the
                    // result is expected to hold that one record, and only row 0 is read below.
                    sqlStruct.FR_IDX = int.Parse(m_selectedListViewItem.Name);
                    sqlStruct.searchOption = 1; //해당 IDX조회
                    List<tbSqlStruct> _sqlObjectLst = _sqlTool.sendQuery(sqlStruct, "");

                    tb_currentInfo.Text = "";
                    // 최신 정보 획득
                    try
                    {
                        // An empty result throws on the index below. The inner catch logs it, the
                        // box keeps only the heading line, and the click handling continues.
                        tb_currentInfo.Text = "최신 정보" + Environment.NewLine;
                        // A flag of 1 adds the request state and its date, and any other value
                        // reports the request as not made. The recall block below follows the same
                        // rule with FR_RCV_RETURN_FILE and FR_RCV_RETURNE_DATE.
                        if (_sqlObjectLst[0].FR_RCV_DEL_FILE == 1)
                        {
                            tb_currentInfo.Text += "수신 파일 삭제 요청 상태: 삭제 요청함" + Environment.NewLine;
                            tb_currentInfo.Text += "수신 파일 삭제 날짜: " + _sqlObjectLst[0].FR_RCV_DEL_DATE + Environment.NewLine;
                        }
                        else
                            tb_currentInfo.Text += "수신 파일 삭제 요청 상태: 요청되지 않음" + Environment.NewLine;

                        if(_sqlObjectLst[0].FR_RCV_RETURN_FILE == 1)
                        {
                            tb_currentInfo.Text += "수신 파일 회수 요청 상태: 회수 요청함" + Environment.NewLine;
                            tb_currentInfo.Text += "수신 파일 회수 날짜: " + _sqlObjectLst[0].FR_RCV_RETURNE_DATE + Environment.NewLine;
                        }
                        else
                            tb_currentInfo.Text += "수신 파일 회수 요청 상태: 요청되지 않음" + Environment.NewLine;
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("최신 정보 가져오지 못함: " + ex.Message + ex.StackTrace);
                    }



                    // selectedFile is replaced only for items tagged "receiveFile" (the received
                    // list's tag). Otherwise it keeps the empty object created above.
                    if (m_selectedListViewItem.Tag.ToString() == "receiveFile")
                    {
                        // Matches the record's FR_FI_IDX against the file nodes already loaded in
                        // m_directoryFileNodeCollection. With no match FirstOrDefault returns
                        // null, and the field reads below then throw into the silent outer catch.
                        selectedFile = System.Linq.Enumerable.FirstOrDefault(m_directoryFileNodeCollection, x => x.NODE_FI_IDX == _sqlObjectLst[0].FR_FI_IDX);
                    }

                    /////////////////////////블록체인 트랜잭션, 인증서 정보가져오기
                    tb_transactionInfo.Text = "";
                    tb_blockInfo.Text = "";
                    tb_fileInfo.Text = "";
                    StringBuilder sb = new StringBuilder();

                    if (m_selectedListViewItem.Tag == null)
                    {
                        tb_transactionInfo.Text = "분산원장 획득 실패";
                        tb_blockInfo.Text = "블록정보 획득 실패";
                        tb_fileInfo.Text = "파일정보 획득 실패";
                        return;
                    }

                    string orgFilecode = selectedFile.NODE_FI_FILENAMECODE;

                    string newFileName = selectedFile.NODE_NAME;
                                  

                    // The first argument joins the file code and name with a colon; for example,
                    // code "A1" and name "x.txt" give "A1:x.txt". The form also receives this main
                    // form.
                    lorrebexClickEventForm lcf = new lorrebexClickEventForm(orgFilecode + ":" + newFileName,this);
                }
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// Maps a file name's extension to an icon index: 1 through 12 for .doc, .hwp, .ppt, .pptx,
        /// .xls, .xlsx, .txt, .jpeg, .jpg, .png, .html and .zip, and 13 for anything else. Only
        /// all-lower or all-upper spellings match, so "a.PPTX" gives 4 but "a.Pptx" gives 13, as
        /// does a name with no extension. The value 0 is never returned.
        /// </summary>
        private int getFileExtension(String filename)
        {
            // FileInfo.Extension includes the leading dot and takes only the last extension, so
            // "a.tar.zip" gives ".zip" and index 12.
            FileInfo f = new FileInfo(filename);
            String extension = f.Extension;
            int iconImage = 0;
            if (extension == ".doc" || extension == ".DOC")
            {
                iconImage = 1;
            }
            else if (extension == ".hwp" || extension == ".HWP")
            {
                iconImage = 2;
            }
            else if (extension == ".ppt" || extension == ".PPT")
            {
                iconImage = 3;
            }
            else if (extension == ".pptx" || extension == ".PPTX")
            {
                iconImage = 4;
            }
            else if (extension == ".xls" || extension == ".XLS")
            {
                iconImage = 5;
            }
            else if (extension == ".xlsx" || extension == ".XLSX")
            {
                iconImage = 6;
            }
            else if (extension == ".txt" || extension == ".TXT")
            {
                iconImage = 7;
            }
            else if (extension == ".jpeg" || extension == ".JPEG")
            {
                iconImage = 8;
            }
            else if (extension == ".jpg" || extension == ".JPG")
            {
                iconImage = 9;
            }
            else if (extension == ".png" || extension == ".PNG")
            {
                iconImage = 10;
            }
            else if (extension == ".html" || extension == ".HTML")
            {
                iconImage = 11;
            }
            else if (extension == ".zip" || extension == ".ZIP")
            {
                iconImage = 12;
            }
            else
                iconImage = 13;

            return iconImage;
        }

        #region LEFT 버튼 초기화
        /// <summary>
        /// Disables the main UI while the upload dialog is open, then re-enables it and calls
        /// checkExplainForm. The catch re-enables as well, so an exception from the dialog does not
        /// leave the form disabled.
        /// </summary>
        private void btn_leftMenuSend_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            try
            {

                using (lorrebexFileUploadForm uploadForm = new lorrebexFileUploadForm())
                {
                    uploadForm.Owner = this;
                    uploadForm.ShowDialog();
                }
                EnabledUI();

                checkExplainForm();//마우스 설명 Form Check
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_leftMenuSend_Click: " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }

        /// <summary>
        /// Opens the approval list form modally with arguments 3 and 1; btn_approvalWait_Click
        /// differs only in passing 4 and 2. Neither calls unEnabledUI, and ShowDialog blocks input
        /// to the owner while the form is open.
        /// </summary>
        private void btn_approvalRequest_Click(object sender, EventArgs e)
        {
            try
            {
                using (lorreBexApprovalListForm approvalForm = new lorreBexApprovalListForm(3, 1))
                {
                    approvalForm.Owner = this;
                    approvalForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_approval_Click(전자결제): " + ex.Message + ex.StackTrace);
            }
        }

        private void btn_approvalWait_Click(object sender, EventArgs e)
        {
            try
            {
                using (lorreBexApprovalListForm approvalListForm = new lorreBexApprovalListForm(4, 2))
                {
                    approvalListForm.Owner = this;
                    approvalListForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_approval_Click(전자결제): " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Follows the same disable, modal dialog, re-enable pattern as the send button, here for
        /// the permission request list. Btn_copyRightRequest_Click repeats it for the permission
        /// request form.
        /// </summary>
        private void btn_currentCopyRightOperation_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            try
            {
                using (lorrebexPermissionRequestListForm lorrebexPermissionRequestListForm = new lorrebexPermissionRequestListForm())
                {
                    lorrebexPermissionRequestListForm.Owner = this;
                    lorrebexPermissionRequestListForm.ShowDialog();
                }
                EnabledUI();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_leftMenuSend_Click: " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }

        private void Btn_approvalLineManagement_Click(object sender, EventArgs e)
        {
            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
        }

        private void Btn_copyRightRequest_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            try
            {
                using (lorrebexPermissionRequestForm lorrebexPermissionRequestForm = new lorrebexPermissionRequestForm())
                {
                    lorrebexPermissionRequestForm.Owner = this;
                    lorrebexPermissionRequestForm.ShowDialog();
                }
                EnabledUI();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_leftMenuSend_Click: " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }
        #endregion

        #region 목록 버튼 초기화 및 삽입
        /// <summary>
        /// Imports files into the folder shown in lb_filePath, which must start with "보안디스크\". The
        /// remainder after that prefix names the target: empty means the root folder itself, and
        /// otherwise getDI_IDX resolves it, with 0 taken as failure. Example: "보안디스크\docs\reports"
        /// gives root "보안디스크" and path "docs\reports", which is passed to getDI_IDX along with the
        /// root's DI_IDX.
        /// </summary>
        private void btn_fileCopyInput_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            m_lorreBexLoading = new lorreBexLoading();
            string m_completePath = string.Empty;
            string m_Path = string.Empty;
            string m_rootFolderName = string.Empty;
            int m_selectDI_IDX = 0;
            int m_SUPER_IDX = 0;
            string m_selectedListViewItemName = string.Empty;

            m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "", 0);

            try
            {
                m_completePath = lb_filePath.Text;
                m_rootFolderName = m_completePath.Split('\\')[0];

                // Splitting on backslash keeps the first segment, so a bare "보안디스크" matches here
                // too. It then fails the StartsWith test below, which requires the trailing
                // separator.
                if (m_rootFolderName == "보안디스크")
                {
                    // If no level-0 node has the root name, FirstOrDefault returns null and
                    // reading NODE_DI_IDX throws into the catch, which logs and re-enables.
                    m_selectDI_IDX = Enumerable.FirstOrDefault(m_directoryNodeCollection, x => x.NODE_DI_DIRNAME == m_rootFolderName && x.NODE_DI_LEVEL == 0).NODE_DI_IDX;

                    if (m_completePath.StartsWith(m_rootFolderName + "\\"))
                    {
                        m_Path = m_completePath.Substring(m_rootFolderName.Length + 1);
                    }
                    else
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: 폴더 경로 확인 필요");
                        EnabledUI();
                        return;
                    }

                    if (m_Path == "")
                    {//최상단 폴더에 넣어야 할 경우
                        // The input form is only constructed here, not kept or shown. The modal
                        // loading dialog that follows blocks this handler until it closes; then
                        // the UI is re-enabled and the view refreshed.
                        new lorrebexFileInputForm(m_selectDI_IDX);

                        m_lorreBexLoading.StartPosition = FormStartPosition.CenterParent;
                        m_lorreBexLoading.ShowDialog();
                        EnabledUI();

                        UpdateMainView();
                    }
                    else
                    {//최상단이 아닌 경로에 하위 폴더가 있는 경우
                        // getDI_IDX receives the path below the root together with the root's
                        // index; a result of 0 stops the import and is logged.
                        m_SUPER_IDX = getDI_IDX(m_Path, m_selectDI_IDX);
                        if (m_SUPER_IDX == 0)
                        {
                            Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: 파일 추가할 폴더 DI_IDX  잘못가져옴 getDI_IDX() 함수 확인 필요");
                            EnabledUI();
                            return;
                        }
                        new lorrebexFileInputForm(m_SUPER_IDX);

                        m_lorreBexLoading.StartPosition = FormStartPosition.CenterParent;
                        m_lorreBexLoading.ShowDialog();
                        EnabledUI();

                        UpdateMainView();
                    }// 하위 폴더 끝
                }//폴더가 보안디스크안에 있는 경우 끝
                else
                {
                    MessageBox.Show("해당 경로는 파일을 추가할 수 없는 위치입니다. 위치를 다시 선택해주십시오.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    EnabledUI();
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: " + ex.Message + ex.StackTrace);
                EnabledUI();
                return;
            }

            // Reached only when no branch returned, which is after a successful import, so the
            // view is refreshed a second time.
            UpdateMainView();
        }

        /// <summary>
        /// Only the notice message runs between unEnabledUI and EnabledUI, so the form stays
        /// disabled until the message box is closed. btn_folderCopyDeleteInput_Click, the export
        /// delete handlers and btn_newFile_Click have the same shape.
        /// </summary>
        private void btn_fileCopyDeleteInput_Click(object sender, EventArgs e)
        {
            unEnabledUI();

            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");

            EnabledUI();
        }

        /// <summary>
        /// Adds a folder under the folder shown in lb_filePath, using the same "보안디스크" root rule
        /// and path split as btn_fileCopyInput_Click. Here the folder input form is shown modally
        /// with the target index and its NODE_DI_LEVEL. The loading dialog opens after it closes,
        /// with no start position set.
        /// </summary>
        private void btn_folderCopyInput_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            m_lorreBexLoading = new lorreBexLoading();
            int m_selectDI_IDX = 0;
            int m_level;
            int m_SUPER_IDX = 0;
            string m_completePath = String.Empty;
            string m_Path = string.Empty;
            string m_rootFolderName = string.Empty;

            directorynodeObject nodeItem = new directorynodeObject();

            try
            {
                // This reload is inside the try, so a failure here is logged as a folder
                // registration error and the UI is re-enabled.
                m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "", 0);

                m_completePath = lb_filePath.Text;
                m_rootFolderName = m_completePath.Split('\\')[0];

                if (m_rootFolderName == "보안디스크")
                {
                    nodeItem = Enumerable.FirstOrDefault(m_directoryNodeCollection, x => x.NODE_DI_DIRNAME == m_rootFolderName && x.NODE_DI_LEVEL == 0);
                    m_SUPER_IDX = nodeItem.NODE_DI_IDX;

                    if (m_completePath.StartsWith(m_rootFolderName + "\\"))
                    {
                        m_Path = m_completePath.Substring(m_rootFolderName.Length + 1);
                    }
                    else
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: 폴더 경로 확인 필요");
                        EnabledUI();
                        return;
                    }

                    if (m_Path == "")
                    {//최상단 폴더에 파일을 넣는 경우
                        // Looks the node up again by the root's index to read its level, so the
                        // form receives both that index and the level of the node holding it.
                        nodeItem = Enumerable.FirstOrDefault(m_directoryNodeCollection, x => x.NODE_DI_IDX == m_SUPER_IDX);
                        m_selectDI_IDX = nodeItem.NODE_DI_IDX;
                        m_level = nodeItem.NODE_DI_LEVEL;

                        using (lorreBexFolderInputForm lorreBexFolderInputForm = new lorreBexFolderInputForm(m_selectDI_IDX, m_level))
                        {
                            lorreBexFolderInputForm.Owner = this;
                            lorreBexFolderInputForm.ShowDialog();
                        }

                        m_lorreBexLoading.ShowDialog();
                        EnabledUI();

                        UpdateMainView();
                    }
                    else
                    {//하위 폴더에 파일을 넣는 경우
                        // Here the super index is the root's, and it is passed to getDI_IDX with
                        // the relative path; a result of 0 is logged and ends the handler.
                        m_selectDI_IDX = getDI_IDX(m_Path, m_SUPER_IDX);
                        if (m_selectDI_IDX == 0)
                        {
                            Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: 파일 추가할 폴더 DI_IDX  잘못가져옴 getDI_IDX() 함수 확인 필요");
                            EnabledUI();
                            return;
                        }
                        // The resolved index is looked up again to read its level. A missing node
                        // makes FirstOrDefault return null, and the catch handles the resulting
                        // exception.
                        nodeItem = Enumerable.FirstOrDefault(m_directoryNodeCollection, x => x.NODE_DI_IDX == m_selectDI_IDX);
                        m_selectDI_IDX = nodeItem.NODE_DI_IDX;
                        m_level = nodeItem.NODE_DI_LEVEL;

                        using (lorreBexFolderInputForm lorreBexFolderInputForm = new lorreBexFolderInputForm(m_selectDI_IDX, m_level))
                        {
                            lorreBexFolderInputForm.Owner = this;
                            lorreBexFolderInputForm.ShowDialog();
                        }

                        m_lorreBexLoading.ShowDialog();
                        EnabledUI();

                        UpdateMainView();
                    }
                }
                else
                {
                    MessageBox.Show("해당 경로는 폴더를 추가할 수 없는 위치입니다. 위치를 다시 선택해주십시오.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    EnabledUI();
                    return;
                }

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("폴더 등록 실패: " + ex.Message + ex.StackTrace);

                EnabledUI();
            }
        }

        private void btn_folderCopyDeleteInput_Click(object sender, EventArgs e)
        {
            unEnabledUI();

            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");

            EnabledUI();
        }
        #endregion


        #region 우 버튼 초기화 및 삽입
        private void btn_fileCopyexport_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            m_lorreBexLoading = new lorreBexLoading();
            try
            {
                string m_selectedListViewItemName = string.Empty;
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }

                ListViewItem selectedFile = lv_fileList.SelectedItems[0];
                // A folder item's Name is its folder index, which is no file index: the tag is
                // checked before the file lookup.
                if (selectedFile.Tag == null)
                {
                    EnabledUI();
                    return;
                }
                else if (selectedFile.Tag.ToString() == "Folder")
                {
                    MessageBox.Show("잘못된 항목을 선택했습니다.");
                    EnabledUI();
                    return;
                }
                // Name is parsed as a file index and matched against
                // m_directoryFileNodeCollection. A non-numeric Name or no match throws into the
                // catch, which logs and re-enables.
                directorynodeObject item = Enumerable.FirstOrDefault(m_directoryFileNodeCollection, x => x.NODE_FI_IDX == int.Parse(selectedFile.Name));

                string orgFilecode = item.NODE_FI_FILENAMECODE;
                string fileIndex = item.NODE_FI_IDX.ToString();
                // The exported name comes from the item's displayed text, while the stored file is
                // identified by its filename code.
                string newFileName = selectedFile.Text;

                if (Program.g_quadaLioControllTool.getFileCopyright(item.NODE_FI_FILENAMECODE) == Program.g_appPropertyData)
                {
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                    folderDialog.Description = "반출 경로"; // 폴더 선택 창에 표시될 설명입니다.
                    // Cancelling the folder dialog skips fileExport. On both the OK and cancel
                    // paths, g_loadingStartCheck is reset and the loading dialog is shown before
                    // the UI is re-enabled.
                    if (folderDialog.ShowDialog() == DialogResult.OK)
                    {
                        string selectedPath = folderDialog.SelectedPath;
                        Program.g_lorreBexLogger.WriteLine("선택한 폴더 경로: " + selectedPath);

                        Program.g_quadaLioControllTool.fileExport(newFileName, orgFilecode, selectedPath, "1");
                    }
                    Program.g_loadingStartCheck = false;
                    m_lorreBexLoading.ShowDialog();

                    EnabledUI();
                    return;
                }
                else
                {
                    // Reached when getFileCopyright's result differs from g_appPropertyData; from
                    // here the contract's EXPORT flag decides, and the export steps repeat those
                    // of the branch above.
                    smartContractTool _smartContractTool = new smartContractTool();
                    if (_smartContractTool.smartContactLoader(item.NODE_FI_FILENAMECODE).EXPORT == 1)
                    {
                        FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                        folderDialog.Description = "반출 경로"; // 폴더 선택 창에 표시될 설명입니다.
                        if (folderDialog.ShowDialog() == DialogResult.OK)
                        {
                            string selectedPath = folderDialog.SelectedPath;
                            Program.g_lorreBexLogger.WriteLine("선택한 폴더 경로: " + selectedPath);

                            Program.g_quadaLioControllTool.fileExport(newFileName, orgFilecode, selectedPath, "1");
                        }
                        Program.g_loadingStartCheck = false;
                        m_lorreBexLoading.ShowDialog();

                        EnabledUI();
                        return;
                    }
                    else
                    {
                        MessageBox.Show("반출 권한이 없습니다. 저작권 변경을 요청해주세요.");
                        EnabledUI();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_exportFile_Click(파일 반출): " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }

        private void btn_fileCopyDeleteExport_Click(object sender, EventArgs e)
        {
            unEnabledUI();

            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");

            EnabledUI();
        }

        private void btn_folderCopyExport_Click(object sender, EventArgs e)
        {
            unEnabledUI();

            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");

            EnabledUI();
        }

        private void btn_folderCopyDeleteExport_Click(object sender, EventArgs e)
        {
            unEnabledUI();

            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");

            EnabledUI();
        }
        #endregion

        #region [회수 폴더 생성]
        /// <summary>
        /// Creates a recall folder row named Program.g_vhdName followed by fileName, at level 1
        /// with super and root index 1. For example, "V_" and "doc" give "V_doc". A duplicate query
        /// under super index 1 runs first, and with no match the row is inserted directly. On a
        /// match the user may pick a new name in lorreBexDuplicateChangeNameForm, which this method
        /// inserts as returned without querying for duplicates again; answering No or cancelling
        /// inserts nothing.
        /// </summary>
        public void recallFolderCreate(String fileName)
        {
            List<tbSqlStruct> objLst = new List<tbSqlStruct>();
            string newDupFile = string.Empty;
            try
            { 
                newDupFile = Program.g_vhdName + fileName;
                tbSqlStruct sqlStruct = new tbSqlStruct();
                sqlStruct.queryType = "selectDupTB_DIRECTORY";
                sqlStruct.DI_DIRNAME = newDupFile;
                sqlStruct.DI_SUPER_IDX = 1;
                sqlStruct.searchOption = 1;
                
                sqlTool _sqlTool = new sqlTool();
                // An empty result list means no directory with that name exists under index 1.
                if (_sqlTool.sendQuery(sqlStruct, "").Count == 0)// null이면
                {
                    sqlStruct = new tbSqlStruct();
                    sqlStruct.queryType = "insertTB_DIRECTORY";
                    sqlStruct.DI_SUPER_IDX = 1;
                    sqlStruct.DI_ROOT_IDX = 1;
                    sqlStruct.DI_DIRNAME = newDupFile;
                    sqlStruct.DI_LEVEL = 1;

                    sqlTool _sqlTool1 = new sqlTool();
                    _sqlTool1.sendQuery(sqlStruct, "");
                }
                else
                {
                    if (MessageBox.Show("대상 위치에 이름이 동일한 회수 폴더가 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (lorreBexDuplicateChangeNameForm chDupName = new lorreBexDuplicateChangeNameForm(newDupFile, 1))
                        {
                            if (chDupName.ShowDialog() == DialogResult.OK)
                            {
                                string changedName = chDupName.ChangedName;

                                sqlStruct = new tbSqlStruct();
                                sqlStruct.queryType = "insertTB_DIRECTORY";
                                sqlStruct.DI_SUPER_IDX = 1;
                                sqlStruct.DI_ROOT_IDX = 1;
                                sqlStruct.DI_DIRNAME = changedName;
                                sqlStruct.DI_LEVEL = 1;

                                sqlTool _sqlTool1 = new sqlTool();
                                _sqlTool1.sendQuery(sqlStruct, "");
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are logged here and not rethrown, so callers get no signal that the
                // folder was not created.
                Program.g_lorreBexLogger.WriteLine("[오류] recallFolderCreate(회수폴더생성): " + ex.Message + ex.StackTrace);
            }
        }
        #endregion

        #region 새파일 버튼 클릭했을 때 (TEST시 사용하시면 됩니다.)
        private void btn_newFile_Click(object sender, EventArgs e)
        {
            unEnabledUI();

            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");

            EnabledUI();
        }
        #endregion
    }
}
