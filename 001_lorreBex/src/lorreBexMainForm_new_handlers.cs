using lorreBex.dataStruct;
using lorreBex.tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// Handlers the Designer wires that the other pieces do not hold: the help pages' close and
    /// next-page buttons, the file list's keys and rename menu, the recycle bin's restore menu,
    /// and the recursive part of the distribution trace tree.
    /// </summary>
    public partial class lorreBexMainForm_new : Form
    {
        #region 도움말 닫기
        private void btn_wbdirViewer_close_Click(object sender, EventArgs e)
        {
            wb_dirViewer.Visible = false;
            btn_wbdirViewer_close.Visible = false;
            ltv_dirViewer.Visible = true;
        }

        private void Btn_sendFile_close_Click(object sender, EventArgs e)
        {
            wb_sendFile.Visible = false;
            btn_sendFile_close.Visible = false;
            ltv_sendFile.Visible = true;
        }

        private void Btn_receiveFile_close_Click(object sender, EventArgs e)
        {
            wb_receiveFile.Visible = false;
            btn_receiveFile_close.Visible = false;
            ltv_receiveFile.Visible = true;
        }

        private void Btn_crtrace_close_Click(object sender, EventArgs e)
        {
            wb_CRTRACE.Visible = false;
            btn_crtrace_close.Visible = false;
            ltv_CRTRACE.Visible = true;
        }

        private void btn_wbaddress_close_Click(object sender, EventArgs e)
        {
            wb_address.Visible = false;
            btn_wbaddress_close.Visible = false;
            ltv_address.Visible = true;
        }

        /// <summary>
        /// Closes whichever file-list help page is open (file list, its second page, sent,
        /// received, trace) and shows its list again.
        /// </summary>
        private void Btn_fileListWebClose_Click(object sender, EventArgs e)
        {
            if (wb_fileList.Visible || pictureBox1.Visible)
            {
                wb_fileList.Visible = false;
                pictureBox1.Visible = false;
                btn_nextPage.Visible = false;
                lv_fileList.Visible = true;
            }
            else if (wb_sendFileList.Visible)
            {
                wb_sendFileList.Visible = false;
                lv_sendFile.Visible = true;
            }
            else if (wb_receiveFileList.Visible)
            {
                wb_receiveFileList.Visible = false;
                lv_receiveFile.Visible = true;
            }
            else if (wb_traceUserList.Visible)
            {
                wb_traceUserList.Visible = false;
                ltv_Trace.Visible = true;
            }
            btn_fileListWebClose.Visible = false;
        }

        /// <summary>
        /// File-list help, page 2: the picture of the file list.
        /// </summary>
        private void Btn_nextPage_Click(object sender, EventArgs e)
        {
            wb_fileList.Visible = false;
            btn_nextPage.Visible = false;
            pictureBox1.Visible = true;
            pictureBox1.BringToFront();
            btn_fileListWebClose.Visible = true;
            btn_fileListWebClose.BringToFront();
        }

        /// <summary>
        /// A click on the help picture ends the help and shows the file list again.
        /// </summary>
        private void PictureBox1_Click(object sender, EventArgs e)
        {
            pictureBox1.Visible = false;
            btn_fileListWebClose.Visible = false;
            lv_fileList.Visible = true;
        }
        #endregion

        #region 파일목록 키 / 이름 변경 / 복원
        /// <summary>
        /// F2 renames, Delete deletes the selected file, Enter opens it.
        /// </summary>
        private void lv_fileList_KeyDown(object sender, KeyEventArgs e)
        {
            if (lv_fileList.SelectedItems.Count == 0)
            {
                return;
            }
            m_selectedListViewItem = lv_fileList.SelectedItems[0];
            if (e.KeyCode == Keys.F2)
            {
                ChangeNameStripMenuItem_Click(sender, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Delete && m_selectedListViewItem.Tag.ToString() == "File")
            {
                btn_delFile_Click(sender, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                lv_fileList_DoubleClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// "이름 변경": a file gets a new display name in its folder (updatedupTB_FILE), a folder a
        /// new name under its parent (updatedupDI_DIRNAME); the dialog refuses a name already
        /// there.
        /// </summary>
        private void ChangeNameStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    return;
                }
                ListViewItem item = lv_fileList.SelectedItems[0];
                tbSqlStruct query = new tbSqlStruct();
                if (item.Tag.ToString() == "File")
                {
                    directorynodeObject fileNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.IS_DIRECTORY == false && x.NODE_FI_IDX == int.Parse(item.Name));
                    if (fileNode == null)
                    {
                        return;
                    }
                    using (lorreBexDuplicateChangeNameForm form = new lorreBexDuplicateChangeNameForm(fileNode.NODE_NAME_VIEW, fileNode.NODE_DI_SUPER_IDX))
                    {
                        form.Owner = this;
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        query.queryType = "updatedupTB_FILE";
                        query.FI_FILENAME_VIEW = form.ChangedName;
                        query.FI_DI_IDX = fileNode.NODE_DI_SUPER_IDX;
                        query.FI_IDX = fileNode.NODE_FI_IDX;
                    }
                }
                else if (item.Tag.ToString() == "Folder")
                {
                    directorynodeObject dirNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.IS_DIRECTORY && x.NODE_DI_IDX == int.Parse(item.Name));
                    // The root (level 0) and the fixed boxes under it keep their names.
                    if (dirNode == null || dirNode.NODE_DI_LEVEL == 0 || dirNode.NODE_DI_IDX <= 3)
                    {
                        return;
                    }
                    using (lorreBexDuplicateChangeNameForm form = new lorreBexDuplicateChangeNameForm(dirNode.NODE_DI_DIRNAME, dirNode.NODE_DI_SUPER_IDX, true))
                    {
                        form.Owner = this;
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        query.queryType = "updatedupDI_DIRNAME";
                        query.DI_DIRNAME = form.ChangedName;
                        query.DI_SUPER_IDX = dirNode.NODE_DI_SUPER_IDX;
                        query.DI_IDX = dirNode.NODE_DI_IDX;
                    }
                }
                else
                {
                    return;
                }
                query.searchOption = 1;
                if (new sqlTool().sendQuery(query).Count != 1)
                {
                    Program.g_lorreBexLogger.WriteLine("[ChangeNameStripMenuItem_Click] 이름 변경 실패");
                }
                UpdateMainView();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] ChangeNameStripMenuItem_Click: " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// "복원" in the recycle bin: moves the selected file or folder back to where it was
        /// deleted from (FI_DI_IDX_ORG / DI_SUPER_IDX_ORG), the reverse of dropping it on the bin.
        /// </summary>
        private void 복원ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lv_fileList.SelectedItems.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("선택한 항목을 복원하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                List<directorynodeObject> folders = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder);
                foreach (ListViewItem item in lv_fileList.SelectedItems)
                {
                    tbSqlStruct query = new tbSqlStruct();
                    int expected = 1;
                    if (item.Tag.ToString() == "File")
                    {
                        directorynodeObject fileNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.IS_DIRECTORY == false && x.NODE_FI_IDX == int.Parse(item.Name));
                        if (fileNode == null)
                        {
                            continue;
                        }
                        // A file whose folder no longer exists goes back to the root.
                        int target = folders.Any(x => x.NODE_DI_IDX == fileNode.NODE_FI_DI_IDX_ORG && x.NODE_DI_ROOT_IDX == 1) ? fileNode.NODE_FI_DI_IDX_ORG : 1;
                        if (new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectDupTB_FILE", FI_FILENAME_VIEW = fileNode.NODE_NAME_VIEW, FI_DI_IDX = target, searchOption = 1 }).Count() != 0)
                        {
                            MessageBox.Show(fileNode.NODE_NAME_VIEW + " : 복원할 폴더에 이름이 동일한 파일이 이미 있습니다.", "링크라이");
                            continue;
                        }
                        query.queryType = "updateTB_FILE";
                        query.FI_DI_IDX = target;
                        query.FI_DI_IDX_ORG = 0;
                        query.FI_IDX = fileNode.NODE_FI_IDX;
                    }
                    else if (item.Tag.ToString() == "Folder")
                    {
                        directorynodeObject dirNode = folders.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(item.Name));
                        if (dirNode == null)
                        {
                            continue;
                        }
                        directorynodeObject parent = folders.FirstOrDefault(x => x.NODE_DI_IDX == dirNode.NODE_DI_SUPER_IDX_ORG && x.NODE_DI_ROOT_IDX == 1)
                            ?? folders.FirstOrDefault(x => x.NODE_DI_IDX == 1);
                        if (new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectDupTB_DIRECTORY", DI_DIRNAME = dirNode.NODE_DI_DIRNAME, DI_SUPER_IDX = parent.NODE_DI_IDX, searchOption = 1 }).Count() != 0)
                        {
                            MessageBox.Show(dirNode.NODE_DI_DIRNAME + " : 복원할 위치에 이름이 동일한 폴더가 이미 있습니다.", "링크라이");
                            continue;
                        }
                        expected = folders.Count(x => x.NODE_DI_SUPER_IDX == dirNode.NODE_DI_IDX);
                        query.queryType = expected > 0 ? "updateTB_DIRECTORYPlusChild" : "updateTB_DIRECTORY";
                        expected = Math.Max(expected, 1);
                        query.DI_IDX = dirNode.NODE_DI_IDX;
                        query.DI_SUPER_IDX = parent.NODE_DI_IDX;
                        query.DI_SUPER_IDX_ORG = 0;
                        query.DI_ROOT_IDX = parent.NODE_DI_ROOT_IDX;
                        query.DI_LEVEL = parent.NODE_DI_LEVEL + 1;
                    }
                    else
                    {
                        continue;
                    }
                    query.searchOption = 1;
                    if (new sqlTool().sendQuery(query).Count != expected)
                    {
                        Program.g_lorreBexLogger.WriteLine("[복원] 복원 실패 : " + item.Text);
                    }
                }
                UpdateMainView();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 복원ToolStripMenuItem_Click: " + ex.Message + ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Adds, under a trace node, the rows one level deeper whose SUPERID is that node's ID,
        /// and recurses into each.
        /// </summary>
        private void AddChildNodes(List<sendReceiveFileNodeObject> m_collection, TreeNode m_parent)
        {
            foreach (sendReceiveFileNodeObject childNode in m_collection.Where(x => x.NODE_CTR_SUPERID == m_parent.Text && x.NODE_CTR_LEVEL == m_parent.Level + 1).ToList())
            {
                TreeNode m_sub = new TreeNode
                {
                    Text = childNode.NODE_CTR_NEXTID,
                    Tag = childNode.NODE_TAG,
                    Name = childNode.NODE_CTR_IDX.ToString(),
                    ImageIndex = childNode.NODE_IMGIDX,
                    SelectedImageIndex = childNode.NODE_IMGIDX
                };
                m_parent.Nodes.Add(m_sub);
                AddChildNodes(m_collection, m_sub);
            }
        }
    }
}
