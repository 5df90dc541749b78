/*
 * Handles the file-browser toolbar buttons of the main form: creating a folder, refreshing,
 * recalling and removing distributed files, deleting a file, uploading, and toggling help pages.
 * Most handlers follow the same pattern. They disable the UI, read the first selected list-view
 * item, and look its numeric Name up in m_directoryFileNodeCollection to get the file code. They
 * then run a modal form or send requests through Program.g_asyncSendClient, and finally re-enable
 * the UI and call UpdateMainView. Every failure is logged to Program.g_lorreBexLogger rather than
 * shown to the user, and every path that leaves early calls EnabledUI first so the form never
 * stays locked.
 */
using lorreBex.action;
using lorreBex.buttonAction;
using lorreBex.dataStruct;
using lorreBex.tool;
using lorreBex.userControls;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        /// <summary>
        /// Creates a subfolder under the folder shown in lb_filePath. Creation is allowed only when
        /// that path starts with the fixed root name compared below. The node it resolves gives the
        /// parent index, root index and level passed to lorreBexNewFolderForm.
        /// </summary>
        private void btn_newFolder_Click(object sender, EventArgs e)
        {
            //폴더 생성기능
            unEnabledUI();
            // Defaults for the values resolved below; 0 is used as the "not found" value, which
            // getDI_IDX also returns on failure.
            int m_selectDI_IDX = 0;
            int m_DI_LEVEL = 0;
            int m_DI_SUPER_IDX = 0;
            string m_FOLDER_PATH = string.Empty;
            string m_DI_DIRNAME = string.Empty;
            string m_rootFolderName = string.Empty;
            directorynodeObject m_directorynodeObject = new directorynodeObject();
            int m_DI_ROOT_IDX = 0;
            
            try
            {
                // Rebuilds the folder-only node collection first, so the lookups below see folders
                // created since the last load.
                m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder);
                try
                {
                    m_FOLDER_PATH = lb_filePath.Text;
                    // The first backslash-separated segment is the root. For "X\Docs\Sub" the root
                    // is "X" and, if X is the accepted root, the relative name becomes "Docs\Sub".
                    m_rootFolderName = m_FOLDER_PATH.Split('\\')[0];
                    if (m_rootFolderName == "보안디스크")
                    {
                        // The root node is the level-0 node with that name; if none exists,
                        // FirstOrDefault yields null and the property read throws into the catch
                        // below.
                        m_directorynodeObject = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_DIRNAME == m_rootFolderName && x.NODE_DI_LEVEL == 0);
                        m_DI_SUPER_IDX = m_directorynodeObject.NODE_DI_IDX;
                        // A path equal to the bare root ("X" with no backslash) fails this test
                        // and ends in the error branch. Only "X\" or deeper continues.
                        if (m_FOLDER_PATH.StartsWith(m_rootFolderName + "\\"))
                        {
                            m_DI_DIRNAME = m_FOLDER_PATH.Substring(m_rootFolderName.Length + 1);
                        }
                        else
                        {
                            Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: 폴더 경로 확인 필요");
                            EnabledUI();
                            return;
                        }

                        // An empty relative name comes only from a path of exactly "X\", meaning
                        // the root itself is the parent.
                        if (m_DI_DIRNAME == "") // 보안보라를 선택한 경우
                        {
                            // Looks up the same root node again by its index, so its root index
                            // and level come from the collection entry.
                            m_directorynodeObject = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == m_DI_SUPER_IDX);
                            m_selectDI_IDX = m_directorynodeObject.NODE_DI_IDX;
                            m_DI_ROOT_IDX = m_directorynodeObject.NODE_DI_ROOT_IDX;
                            m_DI_LEVEL = m_directorynodeObject.NODE_DI_LEVEL;

                            // The new-folder dialog is modal, so the tree refresh below runs only
                            // after the user closes it.
                            new lorreBexNewFolderForm(m_selectDI_IDX, m_DI_ROOT_IDX, m_DI_LEVEL).ShowDialog();

                            EnabledUI();
                            // The tree is rebuilt before navigating, so the browser can open the
                            // parent node, including a folder just created beneath it.
                            InitTreeView();
                            NavigateFileBrowser(m_directorynodeObject.NODE_DI_IDX);
                        }
                        else
                        {
                            // Resolves the relative path under the root to a node index; a result
                            // of 0 is treated as a failed lookup and aborts.
                            m_selectDI_IDX = getDI_IDX(m_DI_DIRNAME, m_DI_SUPER_IDX);
                            if (m_selectDI_IDX == 0)
                            {
                                Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: 파일 추가할 폴더 DI_IDX  잘못가져옴 getDI_IDX() 함수 확인 필요");
                                EnabledUI();
                                return;
                            }

                            // Reads the root index and level from the resolved node, which become
                            // the parent for the new folder.
                            m_directorynodeObject = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == m_selectDI_IDX);
                            m_selectDI_IDX = m_directorynodeObject.NODE_DI_IDX;
                            m_DI_ROOT_IDX = m_directorynodeObject.NODE_DI_ROOT_IDX;
                            m_DI_LEVEL = m_directorynodeObject.NODE_DI_LEVEL;

                            new lorreBexNewFolderForm(m_selectDI_IDX, m_DI_ROOT_IDX, m_DI_LEVEL).ShowDialog();

                            EnabledUI();
                            InitTreeView();
                            NavigateFileBrowser(m_directorynodeObject.NODE_DI_IDX);

                        }
                    }
                    else
                    {
                        // Any path whose first segment is not the accepted root is rejected with a
                        // message on the default desktop.
                        MessageBox.Show("해당 경로는 폴더를 추가할 수 없는 위치입니다. 위치를 다시 선택해주십시오.",
                            "zenretix", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
                        EnabledUI();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Catches lookup failures such as a null node or a failed split, logs them,
                    // and unlocks the UI.
                    Program.g_lorreBexLogger.WriteLine("[오류] btn_newFolder_Click(새폴더): " + ex.Message + ex.StackTrace);
                    EnabledUI();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Outer guard, mainly for a failure while building the node collection.
                Program.g_lorreBexLogger.WriteLine("[오류] btn_newFolder_Click(새폴더): " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }

        /// <summary>
        /// Asks the server to resend data and blocks on a loading dialog until it closes, then
        /// redraws the main view.
        /// </summary>
        private void btn_refresh_Click(object sender, EventArgs e)
        {
            unEnabledUI();
            try
            {
                //새로고침
                m_lorreBexLoading = new lorreBexLoading();
                // With nothing selected, requests the whole ledger.
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    Program.g_asyncSendClient.Send(dataStruct.loServSignal.ledgerDownload, null);
                    EnabledUI();
                }
                else
                {
                    ListViewItem selectedFile = lv_fileList.SelectedItems[0];
                    string m_tag = selectedFile.Tag.ToString();
                    // A list item's Name holds the numeric file index. A non-numeric name throws
                    // FormatException, and an unknown index gives null; both land in the catch.
                    directorynodeObject m_directorynode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == Int32.Parse(selectedFile.Name));

                    string fileNameCode = m_directorynode.NODE_FI_FILENAMECODE; //파일코드 가져와짐
                    if (selectedFile.Tag == null)
                    {
                        Program.g_asyncSendClient.Send(dataStruct.loServSignal.ledgerDownload, null);
                    }
                    // For a directory entry the whole ledger is requested; the single-entry
                    // request below is sent as well.
                    if (m_directorynode.IS_DIRECTORY)
                    {
                        Program.g_asyncSendClient.Send(dataStruct.loServSignal.ledgerDownload, null);
                    }
                    // Requests the ledger row of just the selected file, identified by its file
                    // code.
                    Program.g_asyncSendClient.Send(dataStruct.loServSignal.ledgerDownloadOne, fileNameCode);
                    EnabledUI();
                }
                // These three requests go out on every refresh, whether or not an item is
                // selected.
                Program.g_asyncSendClient.Send(dataStruct.loServSignal.reFileDownload, null);
                Program.g_asyncSendClient.Send(dataStruct.loServSignal.reFileRecallDownload, null);
                Program.g_asyncSendClient.Send(dataStruct.loServSignal.exportFileDownload, null);
                // Modal: UpdateMainView below runs only once the loading dialog is closed.
                m_lorreBexLoading.ShowDialog();
                EnabledUI();
                UpdateMainView();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]btn_refresh_Click " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }

        private void btn_returnAllFile_Click(object sender, EventArgs e)
        {
            //모든 배포 회수
            unEnabledUI();
            m_lorreBexLoading = new lorreBexLoading();
            string m_fileNameCode = string.Empty; //파일코드
            string m_tag = string.Empty;

            try
            {
                // Every early return inside the try skips the UpdateMainView call at the end of
                // the method.
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }
                ListViewItem selectedFile = lv_fileList.SelectedItems[0];
                m_tag = selectedFile.Tag.ToString();

                if (selectedFile.Tag == null)
                {
                    EnabledUI();
                    return;
                }

                // Folder rows carry the tag "Folder" and cannot be recalled.
                if (m_tag.Equals("Folder"))
                {
                    MessageBox.Show("잘못된 항목을 선택했습니다.");
                    EnabledUI();
                    return;
                }
                directorynodeObject m_directorynode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == Int32.Parse(selectedFile.Name));
                m_fileNameCode = m_directorynode.NODE_FI_FILENAMECODE; //파일코드 가져와짐
                if (Program.g_quadaLioControllTool.getRaihStructList()
                    .Where(raih => raih.dataNameCode == m_fileNameCode)
                    .Select(raih => raih.copyrightInfo).Any(copyright => copyright != Program.g_appPropertyData))
                {
                    MessageBox.Show("해당 파일을 회수할 수 없습니다. 파일에 대한 저작권자가 아니라서 회수가 불가능합니다.", "zenretix",
                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);

                    EnabledUI();
                    return;
                }
                // The recall form is constructed with the file code while the modal loading dialog
                // is shown. This handler does not call Show on the form itself.
                lorrebexAllFileReturnForm m_allFileReturn = new lorrebexAllFileReturnForm(m_fileNameCode);
                m_lorreBexLoading.ShowDialog();
                EnabledUI();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_returnAllFile_Click(모든배포파일회수): " + ex.Message + ex.StackTrace);
                EnabledUI();
                return;
            }

            // Reached only when the try completes without returning, so the view is redrawn only
            // after the recall path ran.
            UpdateMainView();
        }

        private void btn_returnFile_Click(object sender, EventArgs e)
        {
            //배포 회수
            unEnabledUI();
            string m_fileNameCode = string.Empty;
            string m_fileName = string.Empty;
            string m_tag = string.Empty;

            try
            {
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }
                ListViewItem selectedFile = lv_fileList.SelectedItems[0];
                m_tag = selectedFile.Tag.ToString();
                // The visible item text is passed to the form as the file name, next to the file
                // code.
                m_fileName = selectedFile.Text;

                if (selectedFile.Tag == null)
                {
                    EnabledUI();
                    return;
                }

                if (m_tag.Equals("Folder"))
                {
                    MessageBox.Show("잘못된 항목을 선택했습니다.");
                    EnabledUI();
                    return;
                }
                directorynodeObject m_directorynode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == Int32.Parse(selectedFile.Name));
                m_fileNameCode = m_directorynode.NODE_FI_FILENAMECODE; //파일코드 가져와짐

                if (Program.g_quadaLioControllTool.getRaihStructList()
                    .Where(raih => raih.dataNameCode == m_fileNameCode)
                    .Select(raih => raih.copyrightInfo).Any(copyright => copyright != Program.g_appPropertyData))
                {
                    MessageBox.Show("해당 파일을 회수할 수 없습니다. 파일에 대한 저작권자가 아니라서 회수가 불가능합니다.", "zenretix",
                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);

                    EnabledUI();
                    return;
                }

                // Setting Owner keeps the dialog above this form. The using block disposes it once
                // ShowDialog returns.
                using (lorreBexFileReturnForm m_fileReturn = new lorreBexFileReturnForm(m_fileNameCode, m_fileName))
                {
                    m_fileReturn.Owner = this;
                    m_fileReturn.ShowDialog();
                }
                EnabledUI();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_returnFile_Click(배포파일회수): " + ex.Message + ex.StackTrace);
                EnabledUI();
                return;
            }

            // Runs only after the dialog path; the validation failures above return before this
            // point.
            UpdateMainView();
        }

        //모든 배포파일 제거
        private void btn_delAllDistFile_Click(object sender, EventArgs e)
        {
            //배포 파일제거
            unEnabledUI();
            // Removes every distributed copy of the selected file. It validates like the recall
            // handlers, then shows the loading dialog while lorrebexAllFileDeleteForm is built.
            m_lorreBexLoading = new lorreBexLoading();
            string m_fileNameCode = string.Empty;
            string m_tag = string.Empty;

            try
            {
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }
                ListViewItem selectedFile = lv_fileList.SelectedItems[0];
                m_tag = selectedFile.Tag.ToString();

                if (selectedFile.Tag == null)
                {
                    EnabledUI();
                    return;
                }

                if (m_tag.Equals("Folder"))
                {
                    MessageBox.Show("잘못된 항목을 선택했습니다.");
                    EnabledUI();
                    return;
                }
                directorynodeObject m_directorynode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == Int32.Parse(selectedFile.Name));
                m_fileNameCode = m_directorynode.NODE_FI_FILENAMECODE; //파일코드 가져와짐

                if (Program.g_quadaLioControllTool.getRaihStructList()
                    .Where(raih => raih.dataNameCode == m_fileNameCode)
                    .Select(raih => raih.copyrightInfo).FirstOrDefault() != Program.g_appPropertyData)
                {
                    MessageBox.Show("해당 파일을 삭제할 수 없습니다. 파일에 대한 저작권자가 아니라서 삭제가 불가능합니다.", "zenretix",
                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);

                    EnabledUI();
                    return;
                }

                // Constructed with the file code while the loading dialog blocks. Like recall-all,
                // the handler does not show this form directly.
                lorrebexAllFileDeleteForm m_allFileDelete_form = new lorrebexAllFileDeleteForm(m_fileNameCode);
                m_lorreBexLoading.ShowDialog();
                EnabledUI();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_delAllDistFile_Click(모든배포파일제거): " + ex.Message + ex.StackTrace);
                EnabledUI();
                return;
            }

            // Redraws the view only after the removal path completed inside the try.
            UpdateMainView();
        }

        //배포파일제거
        private void btn_delDistFile_Click(object sender, EventArgs e)
        {
            //배포 파일제거
            unEnabledUI();
            string m_fileNameCode = string.Empty;
            string m_fileName = string.Empty;
            string m_tag = string.Empty;

            try
            {
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }
                ListViewItem selectedFile = lv_fileList.SelectedItems[0];
                m_tag = selectedFile.Tag.ToString();
                // The display text goes to the delete form alongside the file code.
                m_fileName = selectedFile.Text;

                if (selectedFile.Tag == null)
                {
                    EnabledUI();
                    return;
                }

                if (m_tag.Equals("Folder"))
                {
                    MessageBox.Show("잘못된 항목을 선택했습니다.");
                    EnabledUI();
                    return;
                }
                directorynodeObject m_directorynode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == Int32.Parse(selectedFile.Name));
                m_fileNameCode = m_directorynode.NODE_FI_FILENAMECODE; //파일코드 가져와짐

                if (Program.g_quadaLioControllTool.getRaihStructList()
                    .Where(raih => raih.dataNameCode == m_fileNameCode)
                    .Select(raih => raih.copyrightInfo).Any(copyright => copyright != Program.g_appPropertyData))
                {
                    MessageBox.Show("해당 파일을 삭제할 수 없습니다. 파일에 대한 저작권자가 아니라서 삭제가 불가능합니다.", "zenretix",
                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);

                    EnabledUI();
                    return;
                }

                // The dialog is owned by this form and disposed when the using block ends.
                using (lorreBexFileDeleteForm m_fileDelete = new lorreBexFileDeleteForm(m_fileNameCode, m_fileName))
                {
                    m_fileDelete.Owner = this;
                    m_fileDelete.ShowDialog();
                }
                EnabledUI();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_delDistFile_Click(배포파일제거): " + ex.Message + ex.StackTrace);
                EnabledUI();
                return;
            }

            UpdateMainView();
        }

        //파일 삭제 22.04.07
        private void btn_delFile_Click(object sender, EventArgs e)
        {
            //파일 제거
            unEnabledUI();
            // Deletes the selected file after a Yes/No confirmation. The deletion runs while the
            // loading dialog is modal, after which the shared selection is cleared.
            m_lorreBexLoading = new lorreBexLoading();

            try
            {
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }

                // Stored in the form-level field rather than a local, so other members of the
                // partial class see the current selection.
                m_selectedListViewItem = lv_fileList.SelectedItems[0];
                directorynodeObject m_directorynode = new directorynodeObject();

                // Folders are rejected here; only rows tagged "File" are looked up below.
                if (m_selectedListViewItem.Tag.ToString() == "Folder")
                {
                    MessageBox.Show("파일이 아닙니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnabledUI();
                    return;
                }

                if (m_selectedListViewItem.Tag.ToString() == "File")
                {
                    // Node lookup by the row's numeric Name. The resulting node supplies the name
                    // shown in the prompt and is handed whole to the delete form.
                    m_directorynode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == Int32.Parse(m_selectedListViewItem.Name));
                }

                // The prompt and both log lines use the node's NODE_NAME; closing the box without
                // Yes or No runs neither branch.
                DialogResult m_dres = MessageBox.Show(m_directorynode.NODE_NAME + " 파일 삭제를 하시겠습니까?", "파일 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (m_dres == DialogResult.Yes)
                {
                    Program.g_lorreBexLogger.WriteLine(m_directorynode.NODE_NAME + "파일 삭제를 하였습니다.");
                    // The delete form receives the whole node object, not just the file code, and
                    // is created while the loading dialog blocks.
                    lorrebexVHDFileDeleteForm m_fileDelete = new lorrebexVHDFileDeleteForm(m_directorynode);
                    m_lorreBexLoading.ShowDialog();
                    // Clears the shared selection, since the deleted row no longer belongs in the
                    // list.
                    m_selectedListViewItem = null;
                    EnabledUI();
                    UpdateMainView();
                }
                else if (m_dres == DialogResult.No)
                {
                    // Declining only logs and refreshes; nothing is deleted.
                    Program.g_lorreBexLogger.WriteLine(m_directorynode.NODE_NAME + "파일 삭제를 취소 하였습니다.");
                    EnabledUI();
                    UpdateMainView();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] btn_delFile_Click(파일 삭제): " + ex.Message + ex.StackTrace);
                EnabledUI();
                return;
            }

            UpdateMainView();
        }

        //폴더 삭제 22.05.27
        private void btn_delFolder_Click(object sender, EventArgs e)
        {
            // Locks the UI only for the duration of the modal notice, then unlocks it.
            unEnabledUI();
            MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
            EnabledUI();
        }

        //파일 업로드
        private void btn_filelistMenuSend_Click(object sender, EventArgs e)
        {
            // Opens the upload form as an owned modal dialog and redraws the main view after it
            // closes.
            unEnabledUI();
            try
            {
                using (lorrebexFileUploadForm form = new lorrebexFileUploadForm())
                {
                    form.Owner = this;
                    form.ShowDialog();
                }

                EnabledUI();
                UpdateMainView();
            }
            catch (Exception ex)
            {
                // The log tag names a different handler than this one, so search the log by that
                // text.
                Program.g_lorreBexLogger.WriteLine("[오류] btn_leftMenuSend_Click: " + ex.Message + ex.StackTrace);
                EnabledUI();
            }
        }

        //조각 설명 화면 띄우기
        private void btn_explanDirList_Click(object sender, EventArgs e)
        {
            // Toggles the current pane between its list view and a local HTML help page. The first
            // visible control, in the order tested, decides the action: list views switch to their
            // browser, browsers switch back to their list, and the PC-directory view has no help
            // page.
            try
            {
                unEnabledUI();
                // List views are tested before the browsers, so a visible list always switches to
                // help rather than closing one.
                if (ltv_dirViewer.Visible)
                {
                    ltv_dirViewer.Visible = false;
                    wb_dirViewer.Visible = true;
                    btn_wbdirViewer_close.Visible = true;
                    // Help pages live under the application's startup folder; that path is
                    // absolute, so new Uri turns it into a file URI.
                    string htmlPath = Application.StartupPath + @"\web\installinfo\html\folder\vhd.html";
                    try
                    {
                        // If the page is missing, the list view is shown again and the browser and
                        // its close button are hidden, as if nothing happened.
                        if (File.Exists(htmlPath))
                        {
                            wb_dirViewer.Navigate(new Uri(htmlPath));
                        }
                        else
                        {
                            ltv_dirViewer.Visible = true;
                            wb_dirViewer.Visible = false;
                            btn_wbdirViewer_close.Visible = false;
                            Program.g_lorreBexLogger.WriteLine("folder HTML 파일을 찾을 수 없습니다.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Navigation errors are logged here; the outer flow still reaches
                        // EnabledUI.
                        Program.g_lorreBexLogger.WriteLine("[btn_explanDirList_Click]: " + ex.Message + ex.StackTrace);
                    }
                }
                else if (ltv_myPCDirectory.Visible)
                {
                    // This view has no help page, so the handler just unlocks and leaves.
                    EnabledUI();
                    return;
                }
                else if (ltv_sendFile.Visible)
                {
                    ltv_sendFile.Visible = false;
                    wb_sendFile.Visible = true;
                    btn_sendFile_close.Visible = true;
                    // Help for the sent-files list.
                    string htmlPath = Application.StartupPath + @"\web\installinfo\html\send\sendfileuser.html";
                    try
                    {
                        if (File.Exists(htmlPath))
                        {
                            wb_sendFile.Navigate(new Uri(htmlPath));
                        }
                        else
                        {
                            ltv_sendFile.Visible = true;
                            wb_sendFile.Visible = false;
                            btn_sendFile_close.Visible = false;
                            Program.g_lorreBexLogger.WriteLine("sendfileuser HTML 파일을 찾을 수 없습니다.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[btn_explanDirList_Click]: " + ex.Message + ex.StackTrace);
                    }
                }
                else if (ltv_receiveFile.Visible)
                {
                    ltv_receiveFile.Visible = false;
                    wb_receiveFile.Visible = true;
                    btn_receiveFile_close.Visible = true;
                    // Help for the received-files list.
                    string htmlPath = Application.StartupPath + @"\web\installinfo\html\receive\receivefileuser.html";
                    try
                    {
                        if (File.Exists(htmlPath))
                        {
                            wb_receiveFile.Navigate(new Uri(htmlPath));
                        }
                        else
                        {
                            ltv_receiveFile.Visible = true;
                            wb_receiveFile.Visible = false;
                            btn_receiveFile_close.Visible = false;
                            Program.g_lorreBexLogger.WriteLine("receivefileuser HTML 파일을 찾을 수 없습니다.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[btn_explanDirList_Click]: " + ex.Message + ex.StackTrace);
                    }
                }
                else if (ltv_CRTRACE.Visible)
                {
                    ltv_CRTRACE.Visible = false;
                    wb_CRTRACE.Visible = true;
                    btn_crtrace_close.Visible = true;
                    // Help page shown for the trace list.
                    string htmlPath = Application.StartupPath + @"\web\installinfo\html\crtrace\tracefileList.html";
                    try
                    {
                        if (File.Exists(htmlPath))
                        {
                            wb_CRTRACE.Navigate(new Uri(htmlPath));
                        }
                        else
                        {
                            ltv_CRTRACE.Visible = true;
                            wb_CRTRACE.Visible = false;
                            btn_crtrace_close.Visible = false;
                            // The log text for this missing page reuses the received-files
                            // wording, so search the log by that text.
                            Program.g_lorreBexLogger.WriteLine("receivefileuser HTML 파일을 찾을 수 없습니다.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[btn_explanDirList_Click]: " + ex.Message + ex.StackTrace);
                    }
                }
                else if (wb_dirViewer.Visible)
                {
                    // From here on, a visible browser means help is open; each branch hides it
                    // with its close button and restores the list.
                    wb_dirViewer.Visible = false;
                    btn_wbdirViewer_close.Visible = false;
                    ltv_dirViewer.Visible = true;
                }
                else if (wb_sendFile.Visible)
                {
                    wb_sendFile.Visible = false;
                    btn_sendFile_close.Visible = false;
                    ltv_sendFile.Visible = true;
                }
                else if (wb_receiveFile.Visible)
                {
                    wb_receiveFile.Visible = false;
                    btn_receiveFile_close.Visible = false;
                    ltv_receiveFile.Visible = true;
                }
                else if (wb_CRTRACE.Visible)
                {
                    wb_CRTRACE.Visible = false;
                    btn_crtrace_close.Visible = false;
                    ltv_CRTRACE.Visible = true;
                }
                // Single unlock point for all branches except the PC-directory return.
                EnabledUI();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch does not call EnabledUI.
                Program.g_lorreBexLogger.WriteLine("[btn_explanDirList_Click]: " + ex.Message + ex.StackTrace);
            }
        }
    }
}
