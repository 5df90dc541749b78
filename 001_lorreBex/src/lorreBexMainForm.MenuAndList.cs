using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows.Forms;
using static lorreBex.buttonAction.lorrebexEditCopyrightForm;

namespace lorreBex
{
    using lorreBex.buttonAction;
    using lorreBex.dataStruct;
    using lorreBex.library.extensions;
    using lorreBex.tool;
    using lorreBex.userControls;
    using System.IO;
    using System.Text;

    public partial class lorreBexMainForm : Form
    {
        #region 권한변경
        private void btn_editFileCopyright_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lv_fileList.SelectedItems.Count == 0)
                {
                    //선택된 항목이 없는 경우 안내메시지 출력
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Only the first selected item is used, even when several are selected.
                ListViewItem selectedFile = this.lv_fileList.SelectedItems[0];
                var selectFileFullPath = selectedFile.Tag.ToString();

                // The list item's Name holds the file index as text. For example, Name "42"
                // matches the record whose NODE_FI_IDX is 42. If no record matches, selectedNode
                // is null and the next line throws into the catch below.
                directorynodeObject selectedNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == int.Parse(selectedFile.Name.ToString()));
                var selectFile = selectedNode.NODE_FI_FILENAMECODE;

                //선택된 항목이 없는 경우 안내메시지 출력
                if (selectedFile.Tag == null)
                {
                    return;
                }

                //선택 항목이 폴더인 경우 메시지 출력
                if (selectedNode.IS_DIRECTORY)
                {
                    MessageBox.Show("잘못된 항목을 선택했습니다.");
                    return;
                }

                // The file's NODE_FI_FILENAMECODE is the key joining the list entry to the
                // structures returned by g_quadaLioControllTool. If several entries match, only
                // the first is taken. If none match, the result is null.
                var jsonList = Program.g_quadaLioControllTool.getRaihStructList()
                    .Where(raih => raih.dataNameCode == selectFile)
                    .Select(raih => raih.copyrightInfo)
                    .FirstOrDefault();

                // The editor opens only when this == comparison holds. In every other case the
                // handler ends silently.
                if (jsonList == Program.g_appPropertyData)
                {
                    // The selected ListViewItem is handed to the dialog. Setting Owner keeps the
                    // dialog tied to this form while ShowDialog blocks until it closes.
                    using (lorrebexEditCopyrightForm frm = new lorrebexEditCopyrightForm(selectedFile))
                    {
                        frm.Owner = this;
                        frm.ShowDialog();
                    }
                }

            }
            catch (Exception eDebug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_editFileCopyright_Click(파일권한 설정): " + eDebug.Message + eDebug.StackTrace);
                return;
            }
        }
        #endregion

        /// <summary>
        /// Placeholder handler that only tells the user the feature is still in development.
        /// </summary>
        private void btn_newFile_Click(object sender, EventArgs e)
        {
            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
        }

        #region 새폴더 만들기
        /// <summary>
        /// Opens the new-folder dialog for a parent folder chosen by a chain of fallbacks. In order
        /// these are the current list selection, the current tree selection, the stored
        /// m_selectedListViewItem, the stored m_selectedTreeNode, and finally the folder with index
        /// 1. Each level relies on an exception to move on to the next one. That exception can come
        /// from an empty selection (SelectedItems[0]), a null Tag or node, a non-numeric Name, or a
        /// missing record. A "File" Tag at any level ends the handler at once instead of falling
        /// through.
        /// </summary>
        private void btn_newFolder_Click(object sender, EventArgs e)
        {
            int nodeID = 0;
            int nodeRootID = 0;
            int nodeLevel = 0;
            string nodeName = string.Empty;

            // Read before the folder collection is reloaded, so the tree's selection at click time
            // is kept for the second fallback.
            TreeNode selectedNode = ltv_dirViewer.SelectedNode;
            try
            {
                // Rebuilds the folder collection so that the index lookups below see current data.
                this.m_directoryNodeCollection =
                (new directorynodeObjTool()).GetDirectoryNodeObjCollection(directoryNodeViewType.Folder);
                try
                {
                    // Throws when nothing is selected in the list, which moves control to the
                    // tree-view fallback.
                    ListViewItem selectedItem = this.lv_fileList.SelectedItems[0];

                    if (selectedItem.Tag.ToString() == "File")
                        return;
                    directorynodeObject dirNData = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(selectedItem.Name.ToString()));

                    nodeID = dirNData.NODE_DI_IDX;
                    nodeRootID = dirNData.NODE_DI_ROOT_IDX;
                    nodeLevel = dirNData.NODE_DI_LEVEL;

                    lorreBexNewFolderForm form = new lorreBexNewFolderForm(nodeID, nodeRootID, nodeLevel);
                    form.ShowDialog();
                    NavigateFileBrowser(dirNData.NODE_DI_IDX);
                }
                catch
                {
                    // Second fallback, the node selected in ltv_dirViewer. After the dialog
                    // closes, this level refreshes with UpdateMainView rather than navigating to
                    // the folder.
                    try
                    {
                        if (selectedNode.Tag.ToString() == "File")
                            return;

                        directorynodeObject dirNData = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(selectedNode.Name.ToString()));

                        nodeID = dirNData.NODE_DI_IDX;
                        nodeRootID = dirNData.NODE_DI_ROOT_IDX;
                        nodeLevel = dirNData.NODE_DI_LEVEL;
                        lorreBexNewFolderForm form = new lorreBexNewFolderForm(nodeID, nodeRootID, nodeLevel);
                        form.ShowDialog();
                        UpdateMainView();
                    }
                    catch
                    {
                        // Third fallback, the list item stored by the last click or double-click.
                        // It may be stale if the list has been rebuilt since then.
                        try
                        {
                            if (m_selectedListViewItem.Tag.ToString() == "File")
                                return;
                            directorynodeObject dirNData = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(m_selectedListViewItem.Name.ToString()));

                            nodeID = dirNData.NODE_DI_IDX;
                            nodeRootID = dirNData.NODE_DI_ROOT_IDX;
                            nodeLevel = dirNData.NODE_DI_LEVEL;
                            lorreBexNewFolderForm form = new lorreBexNewFolderForm(nodeID, nodeRootID, nodeLevel);
                            form.ShowDialog();
                            NavigateFileBrowser(dirNData.NODE_DI_IDX);
                        }
                        catch
                        {
                            // Fourth fallback, the stored tree node.
                            try
                            {
                                if (m_selectedTreeNode.Tag.ToString() == "File")
                                    return;
                                directorynodeObject dirNData = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(m_selectedTreeNode.Name.ToString()));

                                nodeID = dirNData.NODE_DI_IDX;
                                nodeRootID = dirNData.NODE_DI_ROOT_IDX;
                                nodeLevel = dirNData.NODE_DI_LEVEL;
                                lorreBexNewFolderForm form = new lorreBexNewFolderForm(nodeID, nodeRootID, nodeLevel);
                                form.ShowDialog();
                                UpdateMainView();
                            }
                            catch
                            {
                                // Last resort: folder index 1 becomes the parent. If that record
                                // is missing, the exception reaches the outer catch and is logged.
                                directorynodeObject dirNData = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == 1);

                                nodeID = dirNData.NODE_DI_IDX;
                                nodeRootID = dirNData.NODE_DI_ROOT_IDX;
                                nodeLevel = dirNData.NODE_DI_LEVEL;
                                lorreBexNewFolderForm form = new lorreBexNewFolderForm(nodeID, nodeRootID, nodeLevel);
                                form.ShowDialog();
                                UpdateMainView();
                            }
                        }
                    }
                }
            }
            catch (Exception eDebug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_newFolder_Click(새폴더): " + eDebug.Message + eDebug.StackTrace);
            }
        }
        #endregion

        #region FileList, DirectoryList 새로고침
        /// <summary>
        /// Asks the server for fresh data, rebuilds the main view, then shows the loading dialog
        /// modally. With nothing selected, the full ledger is requested. With a selected item, the
        /// single-file ledger is requested for its file name code. The full ledger is also
        /// requested when that item is a folder or has a null Tag. The re-file, re-file recall and
        /// export downloads are requested in every case.
        /// </summary>
        private void btn_refresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.m_lorreBexLoading = new lorreBexLoading();
                #region 20240730_외부파일변경

                // Send returns a bool, but none of the results in this method are checked.
                if (this.lv_fileList.SelectedItems.Count == 0)
                {
                    bool chk_ledger = Program.g_asyncSendClient.Send(loServSignal.ledgerDownload);
                }
                else
                {
                    ListViewItem selectedFile = this.lv_fileList.SelectedItems[0];
                    var selectFileFullPath = selectedFile.Tag.ToString();

                    directorynodeObject selectedNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == int.Parse(selectedFile.Name.ToString()));
                    var selectFile = selectedNode.NODE_FI_FILENAMECODE;

                    if (selectedFile.Tag == null)
                    {
                        bool chk_ledger = Program.g_asyncSendClient.Send(loServSignal.ledgerDownload);
                    }

                    if (selectedNode.IS_DIRECTORY)
                    {
                        bool chk_ledger = Program.g_asyncSendClient.Send(loServSignal.ledgerDownload);
                    }

                    // Sent even after the full-ledger request above, so a selected folder can
                    // trigger both requests.
                    bool chk_file = Program.g_asyncSendClient.Send(loServSignal.ledgerDownloadOne, selectFile);
                }

                // These requests do not depend on the selection.
                bool chk_reFile = Program.g_asyncSendClient.Send(loServSignal.reFileDownload);
                bool chk_reFileR = Program.g_asyncSendClient.Send(loServSignal.reFileRecallDownload);

                //csv파일은 무조건 다운로드 하도록 변경함(2024-08-30)
                bool chk_export = Program.g_asyncSendClient.Send(loServSignal.exportFileDownload);
                #endregion

                // The view is rebuilt before the loading dialog appears. ShowDialog then blocks
                // this handler until that dialog closes.
                UpdateMainView();
                this.m_lorreBexLoading.ShowDialog();
            }
            catch(Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]btn_refresh_Click " + eDeBug.Message + eDeBug.StackTrace);

            }
        }
        #endregion

        #region 우클릭 메뉴
        #region 주소관리
        /// <summary>
        /// Opens the user-entry dialog and, once it closes, reinitialises the tree view so the
        /// added entry appears. Errors are logged under the name btn_newAddress_Click.
        /// </summary>
        private void btn_newUser_Click(object sender, EventArgs e)
        {
            try
            {

                using (lorrebexInputUserForm frm = new lorrebexInputUserForm())
                {
                    frm.Owner = this;
                    frm.ShowDialog();
                }

                this.InitTreeView();
            }
            catch (Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]btn_newAddress_Click " + eDeBug.Message + eDeBug.StackTrace);
            }
        }

        /// <summary>
        /// Same flow as the user entry, but for groups. The tree is rebuilt after the dialog
        /// closes.
        /// </summary>
        private void Btn_newGroup_Click(object sender, EventArgs e)
        {
            try
            {

                using (lorrebexInputGroupForm frm = new lorrebexInputGroupForm())
                {
                    frm.Owner = this;
                    frm.ShowDialog();
                }

                this.InitTreeView();
            }
            catch (Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]btn_newAddress_Click " + eDeBug.Message + eDeBug.StackTrace);
            }
        }
        #endregion

        #region 목록보기

        /// <summary>
        /// This handler and the two below only show the in-development notice.
        /// </summary>
        private void btn_explanDirList_Click(object sender, EventArgs e)
        {
            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
        }

        private void btn_explanFileList_Click(object sender, EventArgs e)
        {
            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
        }

        private void btn_explanAddress_Click(object sender, EventArgs e)
        {
            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
        }
        #endregion
        #endregion

        #region 충돌 해결
        /// <summary>
        /// These tab handlers are empty. Each click on them does nothing.
        /// </summary>
        private void btn_menuTab_Click(object sender, EventArgs e)
        {

        }

        private void btn_fileListTab_Click(object sender, EventArgs e)
        {

        }

        private void btn_addressTab_Click(object sender, EventArgs e)
        {

        }

        private void btn_favoriteTab_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region 검색
        /// <summary>
        /// Runs the search and logs any exception that SearchFile lets through.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            try
            {
                this.SearchFile();
            }
            catch (Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]btn_search_Click(검색) " + eDeBug.Message + eDeBug.StackTrace);
            }
        }
        /// <summary>
        /// Filters the main view by the text in tb_searchBox. An empty box restores the full view
        /// with UpdateMainView. Any other text, including whitespace, is sent as a LIKE-style
        /// file-name query through sqlTool, and then UpdateSearchMainView runs.
        /// </summary>
        private void SearchFile()
        {
            var searchWord = this.tb_searchBox.Text;
            try
            {
                // Only the exact empty string counts as "no search". A single space still runs the
                // query.
                if (searchWord == "")
                {
                    UpdateMainView();
                    return;
                }
                else
                {
                    try
                    {
                        // The query must run before UpdateSearchMainView is called. If sendQuery
                        // throws, the view is left unchanged and the error is logged.
                        lorreBex.tool.sqlTool query = new lorreBex.tool.sqlTool();
                        tbSqlStruct param = new tbSqlStruct();
                        param.queryType = "searchTB_FILENAMEWhereLike";

                        query.sendQuery(param, searchWord);
                        UpdateSearchMainView();
                    }
                    catch(Exception eDebug)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류]btn_newAddress_Click " + eDebug.Message + eDebug.StackTrace);
                        return;
                    }
                }
            }
            catch (Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]btn_newAddress_Click " + eDeBug.Message + eDeBug.StackTrace);
            }
        }
        #endregion

        #region 리스트뷰 더블클릭 (파일/디렉토리)
        /// <summary>
        /// Handles a double-click on exactly one list item. A "Folder" item navigates into that
        /// folder. Any other Tag is treated as a file and launched through FileRunProc with the
        /// item text, the file name code and the file index as a string.
        /// </summary>
        private void lv_fileList_DoubleClick(object sender, EventArgs e)
        {
            string pathExtensionFileCode = string.Empty;
            string thisFileCode = string.Empty;

            try
            {
                if (this.lv_fileList.SelectedItems.Count != 1)
                {
                    //선택된 항목이 두개 이상일 경우 리턴
                    return;
                }
                // Records the double-clicked item as the current selection and clears the stored
                // tree node, so later fallbacks such as the new-folder handler use this item.
                this.m_selectedListViewItem = this.lv_fileList.SelectedItems[0];
                this.m_selectedTreeNode = null;

                // Tag is compared with "Folder" exactly. A null Tag throws here and is logged.
                if (m_selectedListViewItem.Tag.ToString().Equals("Folder"))
                {
                    directorynodeObject liveNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(m_selectedListViewItem.Name.ToString()));
                    NavigateFileBrowser(liveNode.NODE_DI_IDX);
                }
                else
                {
                    // For example, a file item with Name "7" resolves to NODE_FI_IDX 7, and the
                    // value "7" is passed to FileRunProc as thisFileCode.
                    directorynodeObject liveNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == int.Parse(m_selectedListViewItem.Name.ToString()));
                    pathExtensionFileCode = liveNode.NODE_FI_FILENAMECODE;
                    //파일이 위치한 연결고리 실행
                    thisFileCode = liveNode.NODE_FI_IDX.ToString();
                    FileRunProc(m_selectedListViewItem.Text, pathExtensionFileCode, thisFileCode);
                }
            }
            catch (Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]lv_fileList_DoubleClick " + eDeBug.Message + eDeBug.StackTrace);
            }
        }
        #endregion

        #region 리스트뷰 더블클릭 (내pc - 디렉토리)
        /// <summary>
        /// Double-click in the local-PC directory list. A text containing a backslash after its
        /// first character opens Explorer on that text. Otherwise the text is appended to m_curPath
        /// and that folder is listed.
        /// </summary>
        private void lv_myPCdirectory_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                if (this.lv_myPCdirectory.SelectedItems.Count == 1)
                {
                    string path;
                    // IndexOf returns -1 when there is no backslash and 0 when the text starts
                    // with one, and neither case counts. For example, "C:\\" gives 2 and opens
                    // Explorer, while "Documents" gives -1 and is listed as m_curPath +
                    // "\\Documents".
                    if (this.lv_myPCdirectory.SelectedItems[0].Text.IndexOf("\\") > 0)
                    {
                        path = this.lv_myPCdirectory.SelectedItems[0].Text;
                        System.Diagnostics.Process.Start("explorer.exe", path);
                    }
                    else
                    {
                        path = m_curPath + "\\" + this.lv_myPCdirectory.SelectedItems[0].Text;

                        ViewDirectoryList(path);
                    }
                }
            }
            catch (Exception eDeBug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]lv_myPCdirectory_DoubleClick " + eDeBug.Message + eDeBug.StackTrace);
            }
        }
        #endregion

        #region 기타메서드
        #region 패널 클릭 searchbox 포커스

        /// <summary>
        /// Clicking the panel moves keyboard focus to the search box.
        /// </summary>
        private void Panel1_MouseClick(object sender, MouseEventArgs e)
        {
            this.tb_searchBox.Focus();
        }
        #endregion

        #region 파일 이전,다음
        /// <summary>
        /// On a left click, stores the clicked list item as the current selection and clears the
        /// stored tree node. For a file, it also resolves the file record and clears the three info
        /// text boxes. Folders return right after being stored, so their info boxes keep their old
        /// contents. Every exception is swallowed.
        /// </summary>
        private void lv_fileList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    ListView listView = (ListView)sender;
                    if (listView.SelectedItems.Count > 0)
                    {
                        this.m_selectedListViewItem = listView.SelectedItems[0];
                        this.m_selectedTreeNode = null;

                        directorynodeObject selectNode = new directorynodeObject { };
                        // A Tag that is neither "Folder" nor "File" leaves selectNode as the empty
                        // object created above.
                        if (m_selectedListViewItem.Tag.ToString() == "Folder") //팔더 선택
                        {
                            return;
                        }
                        else if (m_selectedListViewItem.Tag.ToString() == "File") //파일 선택
                        {
                            selectNode = this.m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == int.Parse(m_selectedListViewItem.Name.ToString()));
                        }

                        // The info boxes are cleared only for non-folder items.
                        this.tb_transactionInfo.Text = "";
                        this.tb_blockInfo.Text = "";
                        this.tb_fileInfo.Text = "";

                        StringBuilder sb = new StringBuilder();

                        if (m_selectedListViewItem.Tag == null)
                        {
                            this.tb_transactionInfo.Text = "분산원장 획득 실패";
                            this.tb_blockInfo.Text = "블록정보 획득 실패";
                            this.tb_fileInfo.Text = "파일정보 획득 실패";
                            return;
                        }
                        var selectFile = selectNode.NODE_FI_FILENAMECODE;
                        var fileName = selectNode.NODE_NAME;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region フォーム終了

        /// <summary>
        /// Both the minimise and close buttons hide the form, so the form instance stays alive.
        /// </summary>
        private void btn_minus_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        #endregion

        #region リスト選択用

        /// <summary>
        /// Opens the user-entry dialog without rebuilding the tree afterwards, unlike
        /// btn_newUser_Click above.
        /// </summary>
        private void Btn_newUser_Click(object sender, EventArgs e)
        {
            try
            {
                using (lorrebexInputUserForm frm = new lorrebexInputUserForm())
                {
                    frm.Owner = this;
                    frm.ShowDialog();
                }
            }
            catch (Exception eDebug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] Btn_newUser_Click: " + eDebug.Message + eDebug.StackTrace);
            }
        }

        /// <summary>
        /// Opens the group-entry dialog, again with no tree refresh afterwards.
        /// </summary>
        private void btn_newGroup_Click(object sender, EventArgs e)
        {
            try
            {
                using (lorrebexInputGroupForm frm = new lorrebexInputGroupForm())
                {
                    frm.Owner = this;
                    frm.ShowDialog();
                }
            }
            catch (Exception eDebug)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_newGroup_Click: " + eDebug.Message + eDebug.StackTrace);
            }
        }
        #endregion
        #region 드래그앤드랍 이벤트

        /// <summary>
        /// Starts a drag from the file list with the item's text as the payload and allows either
        /// Move or Copy. The item itself is kept in m_selectedDragItem so that a drop handler can
        /// find out which item was dragged.
        /// </summary>
        private void lv_fileList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Get the dragged item
            ListViewItem item = e.Item as ListViewItem;
            int oldIndex = item.ImageIndex;

            // Save the dragged item
            this.m_selectedDragItem = item;
            this.m_selectedDragItem.ImageIndex = oldIndex;

            // Provide text as the dragged data.
            string text = item.Text;
            // DoDragDrop blocks until the drag ends.
            this.DoDragDrop(text, DragDropEffects.Move | DragDropEffects.Copy);
        }

        /// <summary>
        /// Decides which drop effect the file list advertises. External file drops get All, text
        /// payloads get Move (which covers items dragged from this list, since ItemDrag sends
        /// text), and anything else gets None.
        /// </summary>
        private void lv_fileList_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Check if the dragged data contains a file
                if (e.Data.GetDataPresent(DataFormats.FileDrop) == true)
                {
                    // Show that the drop action is allowed
                    e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None;
                    // The dropped file paths are read here but not used in this handler.
                    string[] addFilesPath = (string[])e.Data.GetData(DataFormats.FileDrop);

                }
                else if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.Text))
                {
                    // Text data covers drags that start in this list, so they are shown as moves.
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception eDebug)
            {
                Program.g_lorreBexLogger.WriteLine("lv_filelist dragEnter실패: " + eDebug.Message + eDebug.StackTrace);
            }
        }

        #endregion
        #endregion
    }
}
