/*
 * Covers three areas of the main form. unEnabledUI and EnabledUI switch the same set of controls
 * off and on. The local-disk browser builds a "내 PC" tree of ready drives and fills folders on
 * expand, using a placeholder child. On selection it turns the tree path into a disk path and
 * lists that folder's subfolders and files in lv_myPCdirectory. The send-file view shows users as
 * tree roots; selecting one loads that user's sent files into lv_sendFile, and left-clicking a
 * file queries its send record, prints its state in tb_currentInfo and constructs the ledger form
 * for it. Selection is tracked in the shared fields m_selectedTreeNode and m_selectedListViewItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {

        #region 서브루틴 관련 2

        /// <summary>
        /// Disables every action button, the file list and the folder tree panel. EnabledUI turns
        /// on exactly the same controls, so a control added to one method must be added to the
        /// other, or it stays locked or unlocked after a round trip.
        /// </summary>
        private void unEnabledUI()
        {
            btn_fileCopyInput.Enabled = false;
            btn_fileCopyDeleteInput.Enabled = false;
            btn_folderCopyInput.Enabled = false;
            btn_folderCopyDeleteInput.Enabled = false;

            btn_fileCopyexport.Enabled = false;
            btn_fileCopyDeleteExport.Enabled = false;
            btn_folderCopyExport.Enabled = false;
            btn_folderCopyDeleteExport.Enabled = false;

            btn_leftMenuSend.Enabled = false;

            btn_copyRightRequest.Enabled = false;
            btn_currentCopyRightOperation.Enabled = false;

            lv_fileList.Enabled = false;
            pn_dirViewer.Enabled = false;

            btn_newFile.Enabled = false;
            btn_newFolder.Enabled = false;

            btn_refresh.Enabled = false;
            btn_returnAllFile.Enabled = false;
            btn_returnFile.Enabled = false;
            btn_delAllDistFile.Enabled = false;
            btn_delDistFile.Enabled = false;
            btn_delFile.Enabled = false;
            btn_delFolder.Enabled = false;

            btn_filelistMenuSend.Enabled = false;

            btn_newUser.Enabled = false;
            btn_newGroup.Enabled = false;

            btn_extService.Enabled = false;

            btn_setting.Enabled = false;
        }

        private void EnabledUI()
        {
            btn_fileCopyInput.Enabled = true;
            btn_fileCopyDeleteInput.Enabled = true;
            btn_folderCopyInput.Enabled = true;
            btn_folderCopyDeleteInput.Enabled = true;

            btn_fileCopyexport.Enabled = true;
            btn_fileCopyDeleteExport.Enabled = true;
            btn_folderCopyExport.Enabled = true;
            btn_folderCopyDeleteExport.Enabled = true;

            btn_leftMenuSend.Enabled = true;

            btn_copyRightRequest.Enabled = true;
            btn_currentCopyRightOperation.Enabled = true;
                        
            lv_fileList.Enabled = true;
            pn_dirViewer.Enabled = true;

            btn_newFile.Enabled = true;
            btn_newFolder.Enabled = true;

            btn_refresh.Enabled = true;
            btn_returnAllFile.Enabled = true;
            btn_returnFile.Enabled = true;
            btn_delAllDistFile.Enabled = true;
            btn_delDistFile.Enabled = true;
            btn_delFile.Enabled = true;
            btn_delFolder.Enabled = true;
            
            btn_filelistMenuSend.Enabled = true;
            
            btn_newUser.Enabled = true;
            btn_newGroup.Enabled = true;
            
            btn_extService.Enabled = true;
            
            btn_setting.Enabled = true;
        }

        /// <summary>
        /// Builds the "내 PC" root with one child per drive that reports ready; a drive that is not
        /// ready, such as an empty removable drive, is left out. Each drive gets the "\\"
        /// placeholder so that it can be expanded.
        /// </summary>
        private void myPCDirectory()
        {
            try
            {
                ltv_myPCDirectory.BeginInvoke((MethodInvoker)delegate ()
                {
                    ltv_myPCDirectory.ImageList = il_ltvmyPCDirectory;
                });

                m_curPath = "내 PC";
                label1.Text = m_curPath;
                // FullPath joins node texts with this separator, and
                // ltv_myPCDirectory_BeforeExpand and ViewDirectoryList rely on it when they cut
                // off the "내 PC" prefix.
                ltv_myPCDirectory.PathSeparator = Path.DirectorySeparatorChar.ToString();
                TreeNode node = ltv_myPCDirectory.Nodes.Add(m_curPath);
                node.ImageIndex = 0;

                foreach (string s in Directory.GetLogicalDrives())
                {
                    DriveInfo d = new DriveInfo(s);

                    if (d.IsReady)
                    {
                        TreeNode cNode = node.Nodes.Add(s);

                        cNode.Nodes.Add("\\");

                        // Fixed drives get image 1; every other ready drive gets image 2, the same
                        // image used for folders.
                        if (d.DriveType == DriveType.Fixed)
                            cNode.ImageIndex = 1;
                        else
                            cNode.ImageIndex = 2;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]myPCDirectory" + ex.Message + ex.StackTrace);
                return;
            }
        }

        private void ltv_myPCDirectory_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Only a node still holding its single placeholder is read from disk, so each
                // folder is listed once; the root, whose children are drives, never matches.
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text.Equals("\\"))
                {
                    // The placeholder is removed before the disk is read. If GetDirectories fails,
                    // for example on access denied, the node stays empty and, with no children
                    // left, is not retried on later expands.
                    e.Node.Nodes.Clear();

                    // FullPath starts with "내 PC\\". Dropping everything up to the first backslash
                    // leaves the disk path. For example, "내 PC\\C:\\\\Users" becomes
                    // "C:\\\\Users": the drive text "C:\\" plus the tree separator "\\" produce a
                    // doubled separator, which is made single (Linux reads "//" as a network path).
                    string[] dirs = Directory.GetDirectories(e.Node.FullPath.Substring(e.Node.FullPath.IndexOf(Path.DirectorySeparatorChar) + 1).Replace(new string(Path.DirectorySeparatorChar, 2), Path.DirectorySeparatorChar.ToString()));

                    foreach (string dir in dirs)
                    {
                        // The child text is only the last path segment, so FullPath builds up the
                        // disk path one level at a time.
                        TreeNode cNode = e.Node.Nodes.Add(dir.Substring(dir.LastIndexOf(Path.DirectorySeparatorChar) + 1));

                        cNode.Nodes.Add("\\");
                        cNode.ImageIndex = 2;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_myPCDirectory_BeforeExpand" + ex.Message + ex.StackTrace);
                return;
            }
        }

        private void ltv_myPCDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            int nodeImgIdx = 0;

            try
            {
                nodeImgIdx = e.Node.ImageIndex;
                // Copies the normal icon to the selected icon so the node looks the same while
                // selected.
                e.Node.SelectedImageIndex = nodeImgIdx;
                SelectTreeView(e.Node);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_myPCDirectory_AfterSelect" + ex.Message + ex.StackTrace);
                return;
            }
        }

        private void lv_myPCdirectoryResize()
        {
            try
            {
                pn_sendFileManagement.Visible = false;
                pn_fileListMenu.Visible = false;
                pn_fileList.Size = new Size(580, 349);
                pn_fileList.Location = new Point(480, 37);
                lv_myPCdirectory.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("파일목록 resize 실패" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// TreeView Select
        /// </summary>
        /// <param name="node"></param>
        private void SelectTreeView(TreeNode node)
        {
            try
            {
                if (node.FullPath == null)
                {
                    Program.g_lorreBexLogger.WriteLine("empth node.FullPath");
                    return;
                }

                // The path still starts with "내 PC" here; ViewDirectoryList strips it.
                string path = node.FullPath;

                ViewDirectoryList(path);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]SelectTreeView" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// ListView를 업데이트 
        /// </summary>
        /// <param name="path"></param>
        private void ViewDirectoryList(string path)
        {
            // Lists the subfolders of the chosen folder first, then its files. Any m_thread that
            // is still running is aborted before the list is rebuilt.
            int fileIconIdx = 0;
            if (m_thread != null && m_thread.IsAlive)
                m_thread.Abort();

            string tmpPath = path;
            // Only tree paths under "내 PC" are converted; any other path, including the bare root
            // text "내 PC", is shown and listed as it is.
            if (path.IndexOf("내 PC" + Path.DirectorySeparatorChar) == 0)
            {
                tmpPath = path.Substring(path.IndexOf(Path.DirectorySeparatorChar) + 1);
                // The doubled separator left by the drive node is removed. For example,
                // "C:\\\\Users" is shown as "C:\\Users" ("//home" as "/home"; Linux reads "//" as a
                // network path). A bare drive such as "C:\\" is left as it is.
                label1.Text = tmpPath = tmpPath.Replace(new string(Path.DirectorySeparatorChar, 2), Path.DirectorySeparatorChar.ToString());
                // m_curPath takes the converted path, so it matches what label1 shows.
                m_curPath = label1.Text;
            }
            else
            {
                label1.Text = path;
                m_curPath = path;
            }

            try
            {
                // Items.Clear runs directly on the calling thread, while the image list is set
                // through BeginInvoke.
                lv_myPCdirectory.Items.Clear();
                lv_myPCdirectory.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_myPCdirectory.LargeImageList = il_ltvFileList;
                });

                foreach (string dir in Directory.GetDirectories(tmpPath))
                {
                    DirectoryInfo di = new DirectoryInfo(dir);
                    // The columns are name, last write time, type and size; folders show the type
                    // text "파일 폴더" and no size.
                    ListViewItem lvitem = new ListViewItem(new string[] { di.Name, di.LastWriteTime.ToString(), "파일 폴더", "" });

                    lvitem.Tag = "Folder";

                    lv_myPCdirectory.Items.Add(lvitem);

                    lvitem.ImageIndex = 0;
                }

                foreach (string file in Directory.GetFiles(tmpPath))
                {
                    FileInfo fi = new FileInfo(file);
                    // The size is whole units of 1000 bytes plus one, using integer division: 0
                    // bytes shows "1KB", 999 shows "1KB", 1000 shows "2KB" and 2500 shows "3KB".
                    ListViewItem lvitem = new ListViewItem(new string[] { fi.Name, fi.LastWriteTime.ToString(), fi.Extension, (fi.Length / 1000 + 1) + "KB" });

                    lvitem.Tag = "File";

                    lv_myPCdirectory.Items.Add(lvitem);

                    // The icon index is chosen from the file name by getFileExtension.
                    fileIconIdx = getFileExtension(fi.Name);

                    lvitem.ImageIndex = fileIconIdx;
                }
            }
            catch (Exception ex)
            {
                // On a failure, the items added before it stay in the list; only the message is
                // logged, without the stack trace.
                Program.g_lorreBexLogger.WriteLine("ViewDirectoryList : " + ex.Message);
            }
        }

        #endregion

        #region 메뉴 "파일 - 메일로 보내기"
        /// <summary>
        /// "파일 - 메일로 보내기"
        /// </summary>
        private void sendFileView()
        {
            try
            {
                // Loads the user list with view type sendFileUser and index 0, then hands it to
                // AppendSendUserNode.
                List<sendReceiveFileNodeObject> m_sendUserNodeCollection = new sendReceiveNodeObjTool().GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.sendFileUser, 0);
                AppendSendUserNode(m_sendUserNodeCollection);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]sendFile" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// AppendSendUserNode
        /// </summary>
        /// <param name="m_sendUserNodeCollection"></param>
        private void AppendSendUserNode(List<sendReceiveFileNodeObject> m_sendUserNodeCollection)
        {
            // The tree is cleared at once, so after an empty or failed load it stays empty.
            ltv_sendFile.Nodes.Clear();
            ltv_sendFile.BeginInvoke((MethodInvoker)delegate ()
            {
                ltv_sendFile.ImageList = il_ltvsendFile;
            });

            List<sendReceiveFileNodeObject> _sendUserList = new List<sendReceiveFileNodeObject>();
            TreeNode node = new TreeNode();

            TreeNode dirNode = new TreeNode();

            try
            {
                // A null or empty collection is turned into an exception so that the catch logs
                // it.
                if (m_sendUserNodeCollection == null || m_sendUserNodeCollection.Count == 0)
                {
                    throw new System.Exception("[Error] AppendSendReceiveFileNode");
                }

                foreach (sendReceiveFileNodeObject nodeObj in m_sendUserNodeCollection)
                {
                    _sendUserList.Add(nodeObj);
                }

                if (_sendUserList.Count() < 1)
                {
                    return;
                }

                foreach (sendReceiveFileNodeObject nodeObj in _sendUserList)
                {
                    // Each user becomes a root node named by NODE_FS_CU_IDX, which
                    // NavigateSendFileBrowser parses back as the user index.
                    dirNode = new TreeNode
                    {
                        Text = nodeObj.NODE_FS_CU_USERNAME,
                        Name = nodeObj.NODE_FS_CU_IDX.ToString(),
                        Tag = nodeObj.NODE_TAG,
                        ImageIndex = nodeObj.NODE_IMGIDX,
                        SelectedImageIndex = nodeObj.NODE_IMGIDX
                    };

                    ltv_sendFile.Nodes.Add(dirNode);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AppendSendReceiveFileNode]sendFile 없어서 catch로 빠짐" + ex.Message + ex.StackTrace);
                return;
            }
        }

        private void ltv_sendFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Same selection rule as the folder tree: a tree selection clears the list
                // selection, and lv_sendFile_MouseClick does the reverse.
                m_selectedTreeNode = e.Node;
                m_selectedListViewItem = null;

                NavigateSendFileBrowser(e.Node);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_dirViewer_AfterSelect" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// NavigateSendFileBrowser
        /// </summary>
        /// <param name="node">선택된 Node</param>
        public void NavigateSendFileBrowser(TreeNode node)
        {
            string treeTag = string.Empty;
            int nodeName = 0;
            List<sendReceiveFileNodeObject> sendFileOBJ = new List<sendReceiveFileNodeObject>();

            try
            {
                lv_sendFile.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_sendFile.Clear();
                });
                lv_sendFile.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_sendFile.LargeImageList = il_ltvFileList;
                });

                // The node name must be numeric; otherwise int.Parse throws, the catch logs it and
                // the list stays cleared.
                nodeName = int.Parse(node.Name);

                // Loads that user's sent files with view type sendFile.
                sendFileOBJ = new sendReceiveNodeObjTool().GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.sendFile, nodeName);

                foreach (sendReceiveFileNodeObject fileNode in sendFileOBJ)
                {
                    treeTag = fileNode.NODE_TAG.ToString();

                    // The item's Name holds NODE_FS_IDX, the key that lv_sendFile_MouseClick sends
                    // as FS_IDX in its query.
                    ListViewItem nodeItem = new ListViewItem
                    {
                        Text = fileNode.NODE_FI_NAME_VIEW,
                        Name = fileNode.NODE_FS_IDX.ToString(),
                        ImageIndex = fileNode.NODE_IMGIDX,
                        Tag = fileNode.NODE_TAG.ToString()
                    };

                    // Each loop pass declares its own nodeItem, so every queued add uses the right
                    // item.
                    lv_sendFile.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lv_sendFile.Items.Add(nodeItem);
                    });

                    Program.g_lorreBexLogger.WriteLine("[NavigateSendFileBrowser] node Item : " + nodeItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateSendFileBrowser" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Same tall layout as lv_fileListResize, applied to lv_sendFile.
        /// </summary>
        private void lv_sendFileResize()
        {
            try
            {
                pn_sendFileManagement.Visible = false;
                pn_fileListMenu.Visible = false;
                pn_fileList.Size = new Size(580, 349);
                pn_fileList.Location = new Point(480, 37);
                lv_sendFile.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("파일목록 resize 실패" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only a left click with a selection does anything; the first selected item becomes the
        /// current item and the tree selection is dropped.
        /// </summary>
        private void lv_sendFile_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != (MouseButtons.Left))
            {
                return;
            }

            try
            {
                ListView lv = (ListView)sender;
                if (lv.SelectedItems.Count > 0)
                {
                    m_selectedListViewItem = lv.SelectedItems[0];
                    m_selectedTreeNode = null;

                    directorynodeObject fileInfo = new directorynodeObject();
                    sendReceiveFileNodeObject sendSelectedFileOBJ = new sendReceiveFileNodeObject();

                    #region sql 호출
                    tbSqlStruct sqlObject = new tbSqlStruct();
                    sqlTool _sqlTool = new sqlTool();
                    // Fetches the send record of the clicked item by the FS_IDX parsed from its
                    // Name, with searchOption 1.
                    sqlObject.queryType = "selectTB_FILESENDER";
                    sqlObject.FS_IDX = int.Parse(m_selectedListViewItem.Name);
                    sqlObject.searchOption = 1;

                    List<tbSqlStruct> _sqlObjectLst = _sqlTool.sendQuery(sqlObject, "");

                    #endregion

                    #region 파일 정보 textBox에 출력
                    tb_currentInfo.Text = "";

                    // An empty query result throws at [0]. That error is logged here, but the same
                    // [0] read further down is then caught and logged by the outer catch, and the
                    // click does nothing more.
                    try
                    {
                        tb_currentInfo.Text = "최신 정보" + Environment.NewLine;
                        tb_currentInfo.Text += "파일 발송 날짜: " + _sqlObjectLst[0].FS_SEND_TIME + Environment.NewLine;

                        // Each flag field is compared with 1: a value of 1 prints the done text
                        // plus its time, and any other value prints the not-done text.
                        if (_sqlObjectLst[0].FS_RCV_STATE == 1) //수신했으면
                        {
                            tb_currentInfo.Text += "파일 수신 상태: 수신함" + Environment.NewLine;
                            tb_currentInfo.Text += "파일 수신 날짜: " + _sqlObjectLst[0].FS_RCV_TIME + Environment.NewLine;
                        }
                        else
                        {
                            tb_currentInfo.Text += "파일 수신 상태: 수신하지 않음" + Environment.NewLine;
                        }

                        if (_sqlObjectLst[0].FS_DEL_FILE == 1) //삭제 요청
                        {
                            tb_currentInfo.Text += "파일 삭제 요청: 요청함" + Environment.NewLine;
                            tb_currentInfo.Text += "파일 삭제 요청 날짜: " + _sqlObjectLst[0].FS_DEL_FILE_TIME + Environment.NewLine;
                        }
                        else
                        {
                            tb_currentInfo.Text += "파일 삭제 요청: 요청하지 않음" + Environment.NewLine;
                        }

                        if (_sqlObjectLst[0].FS_MOD_FILE == 1) //수정 요청
                        {
                            tb_currentInfo.Text += "파일 수정: 수정함" + Environment.NewLine;
                            tb_currentInfo.Text += "파일 수정 날짜: " + _sqlObjectLst[0].FS_MOD_FILE_TIME + Environment.NewLine;

                        }
                        else
                        {
                            tb_currentInfo.Text += "파일 수정: 수정하지 않음" + Environment.NewLine;
                        }

                        if (_sqlObjectLst[0].FS_RETURN_FILE == 1) //회수 요청
                        {
                            tb_currentInfo.Text += "파일 회수 요청: 회수요청함" + Environment.NewLine;
                            tb_currentInfo.Text += "파일 회수 요청 날짜: " + _sqlObjectLst[0].FS_RETURN_FILE_TIME + Environment.NewLine;

                        }
                        else
                        {
                            tb_currentInfo.Text += "파일 회수 요청: 회수요청하지 않음" + Environment.NewLine;
                        }

                        // A forced deletion prints both a start and an end time, taken from
                        // FS_DEL_SEND_FILE_START and FS_DEL_SEND_FILE_END.
                        if (_sqlObjectLst[0].FS_DEL_SEND_FILE == 1) //강제 삭제 요청
                        {
                            tb_currentInfo.Text += "파일 강제 삭제 요청: 삭제 요청함" + Environment.NewLine;
                            tb_currentInfo.Text += "파일 강제 삭제 요청 날짜: " + _sqlObjectLst[0].FS_DEL_SEND_FILE_START + Environment.NewLine;
                            tb_currentInfo.Text += "파일 강제 삭제 수행 날짜: " + _sqlObjectLst[0].FS_DEL_SEND_FILE_END + Environment.NewLine;
                        }
                        else
                        {
                            tb_currentInfo.Text += "파일 강제 삭제 요청: 삭제 요청하지 않음" + Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("최신 정보 가져오지 못함: " + ex.Message + ex.StackTrace);
                    }

                    #endregion


                    // Only items tagged "sendFile" look up a file. For any other tag, fileInfo
                    // stays the new object made above, and its fields are passed on as they are.
                    if (m_selectedListViewItem.Tag.ToString() == "sendFile")
                    {
                        // The file is looked up in whatever folder list was loaded last. If it is
                        // not there, fileInfo becomes null and the ledger step below throws into
                        // the outer catch, which logs it.
                        fileInfo = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == _sqlObjectLst[0].FS_FI_IDX);
                    }

                    #region 파일 분산원장 hlbc 정보 가져오기
                    // The three ledger text boxes are emptied before the ledger form is
                    // constructed.
                    tb_transactionInfo.Text = "";
                    tb_blockInfo.Text = "";
                    tb_fileInfo.Text = "";


                    StringBuilder resultStr = new StringBuilder();

                    if (m_selectedListViewItem.Tag == null)
                    {
                        tb_transactionInfo.Text = "분산원장 획득 실패";
                        tb_blockInfo.Text = "블록정보 획득 실패";
                        tb_fileInfo.Text = "파일정보 획득 실패";
                        return;
                    }
                    else
                    {
                        string VFI_NAME = fileInfo.NODE_FI_FILENAMECODE;
                        string VFI_NAME_VIEW = fileInfo.NODE_NAME;
                        // The form receives the file-name code and the display name joined by a
                        // colon, plus this form; for example, code "X1" and name "a.txt" give
                        // "X1:a.txt". The new form is not kept in any field here.
                        lorrebexClickEventForm Trans = new lorrebexClickEventForm(VFI_NAME + ":" + VFI_NAME_VIEW, this);
                    }


                    #endregion
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]lv_sendFile_MouseClick" + ex.Message + ex.StackTrace);
            }

        }
        #endregion
    }
}
