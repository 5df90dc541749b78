using lorreBex.action;
using lorreBex.dataStruct;
using lorreBex.tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        /// <summary>
        /// Handles every drop on the folder tree. A drop of desktop files imports them into the
        /// target folder. Any other drop is an in-app move of a tree node or a list item. The
        /// branch is chosen by whether reading the file-drop data throws, not by an explicit format
        /// check.
        /// </summary>
        private void ltv_dirViewer_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode m_selectNode = null;
            ListViewItem m_selectItem = null;
            TreeNode m_targetNode = null;

            string m_fileNameView = String.Empty;
            string m_dirName = String.Empty;
            string m_selectNode_Tag = String.Empty;
            int m_sourceDI_IDX = 0;
            int m_sourceTarget_FI_IDX = 0;
            int m_targetDI_IDX = 0;
            int m_targetDI_SUPER_IDX = 0;
            int m_targetDI_LEVEL = 0;
            int m_targetDI_ROOT_IDX = 0;
            int m_selectDI_SUPER_IDX_ORG = 0;
            int m_targetDI_SUPER_IDX_ORG = 0;

            directorynodeObject m_selectFileInfo = new directorynodeObject();
            directorynodeObject m_selectDirInfo = new directorynodeObject();
            directorynodeObject m_targetInfo = new directorynodeObject();

            List<directorynodeObject> m_childDirList = new List<directorynodeObject>();

            // Both collections are reloaded on every drop, so the node lookups below match the
            // current stored tree and not a cached one.
            m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder);
            m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder);

            // Drop coordinates come in screen space and must be converted before GetNodeAt can
            // hit-test the tree.
            Point point = ltv_dirViewer.PointToClient(new Point(e.X, e.Y));

            List<string> m_selectFolderPath_List = new List<string>();
            List<string> m_selectFilePath_List = new List<string>();

            //CD-IN -> DIR/Folder 파일인풋

            try
            {
                // 복수개의 파일을 가져온다.
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                // For an in-app drag there is no FileDrop data, so filenames is null and this loop
                // throws. That exception is what sends control to the outer catch and the internal
                // move logic, so nothing that can throw for a real file drop should run before
                // this point.
                foreach (var filename in filenames)
                {
                    // Dropped paths are split into files and folders. Only the file list is passed
                    // on below, so dropped folders are collected but do not take part in the
                    // import.
                    if (File.Exists(filename))
                    {
                        m_selectFilePath_List.Add(filename);
                    }
                    else if (Directory.Exists(filename))
                    {
                        m_selectFolderPath_List.Add(filename);
                    }
                }
                // This inner try keeps failures in resolving the target inside the file-drop path.
                // Without it they would reach the outer catch and be run as an in-app move.
                try
                {
                    // GetNodeAt returns null when the drop lands on empty space. The Tag access
                    // then throws, and the catch below logs it and returns.
                    m_targetNode = ltv_dirViewer.GetNodeAt(point.X, point.Y);
                    m_selectNode_Tag = m_targetNode.Tag.ToString();

                    // File and ReturnBox nodes never accept drops, so the drop is ignored without
                    // a message.
                    if (m_selectNode_Tag == "File" || m_selectNode_Tag == "ReturnBox")
                        return;

                    if (m_selectNode_Tag == "ReceiveFile")
                    {
                        MessageBox.Show("받은파일함으로는 이동이 불가능합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        return;
                    }
                    //cd-in/out 파일 input
                    else if (m_selectNode_Tag == "SendFile")
                    {
                        // The send box accepts dropped files only in the CDIN and CDOUT editions.
                        // In any other edition the drop is ignored with no message.
                        if (Program.g_lorreBexEdition == "CDIN" || Program.g_lorreBexEdition == "CDOUT")
                        {
                            // Tree node names hold the directory index as text, so nodes are
                            // matched to collection entries by comparing that string.
                            m_targetInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetNode.Name);
                            m_targetDI_IDX = m_targetInfo.NODE_DI_IDX;


                            //선택한 파일경로리스트, directory idx 전송 시작
                            try
                            {
                                // Failures here are logged and swallowed so a failed cross-domain
                                // import never reaches the outer catch.
                                CDFileInput(m_selectFilePath_List, m_targetDI_IDX);
                            }
                            catch (Exception ex)
                            {
                                Program.g_lorreBexLogger.WriteLine("[ltv_dirViewer_DragDrop] 로컬 crossdomain 파일 추가오류: " + ex.Message + ex.StackTrace);
                            }
                        }
                    }
                    else
                    {
                        m_targetInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetNode.Name);
                        m_targetDI_IDX = m_targetInfo.NODE_DI_IDX;
                        // The import is started by constructing the input form. The instance is
                        // not kept or shown here.
                        new lorrebexFileInputForm(m_selectFilePath_List, m_targetDI_IDX);
                    }
                }
                catch
                {
                    // This covers a null target node as well as a target name with no matching
                    // collection entry. Both end the drop with only a log line.
                    Program.g_lorreBexLogger.WriteLine("[ltv_dirViewer_DragDrop] 로컬드래그앤드랍 목적지 정보가 정확하지 않아서 return함");
                    return;
                }

            }
            catch
            {

                // This is the in-app drag path. The inner try first tries the dragged tree node.
                // If that throws, for example because g_selectedDragNode is null, its catch falls
                // back to the dragged list item.
                try
                {
                    var m_sqlTool = new sqlTool();

                    try
                    {
                        // 폴더 드래그 앤 드롭 로직.
                        m_selectNode = g_selectedDragNode;
                        // With no tree node being dragged, m_selectNode is null and this line
                        // throws. That is how control moves to the list-item branch, so this
                        // lookup has to come before any side effect.
                        m_selectDirInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectNode.Name);

                        m_targetNode = ltv_dirViewer.GetNodeAt(point.X, point.Y);
                        m_selectNode_Tag = m_targetNode.Tag.ToString();

                        // The same target rules as a file drop apply: File and ReturnBox nodes are
                        // never drop targets.
                        if (m_selectNode_Tag == "File" || m_selectNode_Tag == "ReturnBox")
                            return;

                        m_targetInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetNode.Name);

                        if (m_targetNode != null)
                        {
                            // Drive nodes are tree roots and can never be moved. Only Drive,
                            // Folder and Recycle Bin nodes accept a moved folder.
                            if (m_selectNode.Tag.ToString() != "Drive")
                            {
                                if (m_targetInfo.NODE_TAG.ToString() == "Drive" || m_targetInfo.NODE_TAG.ToString() == "Folder" || m_targetInfo.NODE_TAG.ToString() == "Recycle Bin")
                                {
                                    //선택한 노드가 폴더일때
                                    if (m_selectNode.Tag.ToString() == "Folder")
                                    {
                                        m_selectFileInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectNode.Name);
                                        m_dirName = m_selectFileInfo.NODE_DI_DIRNAME;
                                        m_sourceDI_IDX = m_selectFileInfo.NODE_DI_IDX;
                                        m_targetDI_IDX = m_targetInfo.NODE_DI_IDX;
                                        m_targetDI_ROOT_IDX = m_targetInfo.NODE_DI_ROOT_IDX;
                                        m_targetDI_SUPER_IDX = m_targetInfo.NODE_DI_SUPER_IDX;
                                        m_targetDI_LEVEL = m_targetInfo.NODE_DI_LEVEL;

                                        // Dropping a folder onto itself does nothing.
                                        if (m_sourceDI_IDX == m_targetDI_IDX)
                                            return;
                                        // A move where both source and target have root index 3 is
                                        // ignored without a prompt.
                                        if (m_selectDirInfo.NODE_DI_ROOT_IDX == 3 && m_targetInfo.NODE_DI_ROOT_IDX == 3)
                                            return;

                                        // A move from root 3 to root 1 goes ahead only after the
                                        // user confirms the restore. Declining leaves the folder
                                        // unchanged.
                                        if (m_selectDirInfo.NODE_DI_ROOT_IDX == 3 && m_targetInfo.NODE_DI_ROOT_IDX == 1)//복원을 해야 할때
                                        {
                                            if (MessageBox.Show("폴더를 복원하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                                return;
                                        }
                                        else if (m_selectDirInfo.NODE_DI_ROOT_IDX == 1 && m_targetInfo.NODE_DI_ROOT_IDX == 3)
                                        {
                                            // A move from root 1 to root 3 needs a delete
                                            // confirmation. The folder's current parent is kept in
                                            // SUPER_IDX_ORG so the update can store where it came
                                            // from. For every other move this value stays 0.
                                            if (MessageBox.Show("폴더를 삭제하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                m_selectDI_SUPER_IDX_ORG = m_selectDirInfo.NODE_DI_SUPER_IDX;
                                            }
                                            else
                                                return;
                                        }

                                        // The target's parent chain is checked so a folder is
                                        // never moved under one of its own descendants. The target
                                        // itself equal to the source was already excluded above.
                                        if (checkChildFolder(m_sourceDI_IDX, m_targetDI_SUPER_IDX))
                                        {
                                            dataStruct.tbSqlStruct tbSQLStruct = new dataStruct.tbSqlStruct();
                                            // A folder with the same name directly under the
                                            // target blocks the move. The name is checked under
                                            // the target index, not under the target's parent.
                                            tbSQLStruct.queryType = "selectDupTB_DIRECTORY";
                                            tbSQLStruct.DI_DIRNAME = m_dirName;
                                            tbSQLStruct.DI_SUPER_IDX = m_targetDI_IDX;
                                            tbSQLStruct.searchOption = 1;
                                            sqlTool sqlStringChecker = new sqlTool();
                                            // 선택한 폴더 밑에 같은 이름의 폴더가 없을경우 우측 코드 이동
                                            if (sqlStringChecker.sendQuery(tbSQLStruct).Count() == 0)
                                            {
                                                // Direct children of the source are counted from the
                                                // in-memory collection. The update variant and its
                                                // expected row count depend on this number.
                                                foreach (directorynodeObject directoryinfo in m_directoryNodeCollection)
                                                {
                                                    if (directoryinfo.NODE_DI_SUPER_IDX == m_sourceDI_IDX)
                                                    {
                                                        m_childDirList.Add(directoryinfo);
                                                    }
                                                }
                                                // With children, the update is treated as successful
                                                // only when the query returns as many rows as the
                                                // direct children counted above. For example, a
                                                // folder with 3 subfolders needs exactly 3 rows
                                                // back.
                                                if (m_childDirList.Count > 0)
                                                {
                                                    tbSQLStruct = new dataStruct.tbSqlStruct();
                                                    tbSQLStruct.queryType = "updateTB_DIRECTORYPlusChild";
                                                    tbSQLStruct.DI_IDX = m_sourceDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX = m_targetDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX_ORG = m_selectDI_SUPER_IDX_ORG;
                                                    tbSQLStruct.DI_ROOT_IDX = m_targetDI_ROOT_IDX;
                                                    // The moved folder sits one level below its new
                                                    // parent. For example, a target at level 2 puts the
                                                    // folder at level 3.
                                                    tbSQLStruct.DI_LEVEL = m_targetDI_LEVEL + 1;
                                                    tbSQLStruct.searchOption = 1;
                                                    sqlTool sqlToolPlusChild = new sqlTool();
                                                    if (sqlToolPlusChild.sendQuery(tbSQLStruct).Count == m_childDirList.Count)
                                                    {
                                                        // The drag state is cleared only on success, before
                                                        // the view is redrawn. On failure the failure is
                                                        // only logged and the drag state is kept.
                                                        g_selectedDragNode = null;
                                                        UpdateMainView();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                        return;
                                                    }
                                                }
                                                else if (m_childDirList.Count == 0)
                                                {
                                                    tbSQLStruct = new dataStruct.tbSqlStruct();
                                                    tbSQLStruct.queryType = "updateTB_DIRECTORY";
                                                    tbSQLStruct.DI_IDX = m_sourceDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX = m_targetDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX_ORG = m_selectDI_SUPER_IDX_ORG;
                                                    tbSQLStruct.DI_ROOT_IDX = m_targetDI_ROOT_IDX;
                                                    tbSQLStruct.DI_LEVEL = m_targetDI_LEVEL + 1;
                                                    tbSQLStruct.searchOption = 1;
                                                    sqlTool sqlTool = new sqlTool();
                                                    // A childless folder updates a single row, so the
                                                    // move succeeds only when exactly one row comes
                                                    // back.
                                                    if (sqlTool.sendQuery(tbSQLStruct).Count == 1)
                                                    {
                                                        g_selectedDragNode = null;
                                                        UpdateMainView();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                        return;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A name clash on a folder move offers no rename and
                                                // stops the move.
                                                MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // checkChildFolder returned false, meaning the target
                                            // lies below the source folder.
                                            MessageBox.Show("대상 폴더는 원본 폴더의 하위 폴더이므로 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            return;
                                        }
                                    }
                                    else
                                        return;
                                }
                                else
                                    return;
                            }
                            else
                            {
                                MessageBox.Show("최상위 드라이브는 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    catch
                    {
                        //파일 목록 드래그앤드롭 로직
                        m_selectItem = m_selectedDragItem;
                        // This is the list-view drag path. List item names are matched against
                        // both directory and file indexes, because an item can be either a folder
                        // or a file.
                        m_selectFileInfo = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectItem.Name);
                        m_selectDirInfo = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX.ToString() == m_selectItem.Name);
                        m_targetNode = ltv_dirViewer.GetNodeAt(point.X, point.Y);
                        m_selectNode_Tag = m_targetNode.Tag.ToString();

                        // The same target rules as the tree-node path apply.
                        if (m_selectNode_Tag == "File" || m_selectNode_Tag == "ReturnBox")
                            return;

                        m_targetInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetNode.Name);

                        if ((m_targetNode != null))
                        {
                            // The folder-item branch repeats the tree-node folder rules: no
                            // self-drop, confirmation for restore and delete, a descendant check
                            // and a duplicate-name check. The only difference is that it also
                            // clears m_selectedDragItem on success.
                            if (m_selectItem.Tag.ToString() != "Drive")
                            {
                                if (m_targetInfo.NODE_TAG.ToString() == "Drive" || m_targetInfo.NODE_TAG.ToString() == "Folder" || m_targetInfo.NODE_TAG.ToString() == "Recycle Bin")
                                {
                                    if (m_selectItem.Tag.ToString() == "Folder")
                                    {
                                        m_selectFileInfo = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectItem.Name);
                                        m_dirName = m_selectFileInfo.NODE_DI_DIRNAME;
                                        m_sourceDI_IDX = m_selectFileInfo.NODE_DI_IDX;
                                        m_targetDI_IDX = m_targetInfo.NODE_DI_IDX;
                                        m_targetDI_ROOT_IDX = m_targetInfo.NODE_DI_ROOT_IDX;
                                        m_targetDI_SUPER_IDX = m_targetInfo.NODE_DI_SUPER_IDX;
                                        m_targetDI_LEVEL = m_targetInfo.NODE_DI_LEVEL;

                                        if (m_sourceDI_IDX == m_targetDI_IDX)
                                            return;
                                        if (m_selectFileInfo.NODE_DI_ROOT_IDX == 3 && m_targetInfo.NODE_DI_ROOT_IDX == 3)
                                            return;

                                        if (m_selectFileInfo.NODE_DI_ROOT_IDX == 3 && m_targetInfo.NODE_DI_ROOT_IDX == 1)//복원을 해야 할때
                                        {
                                            if (MessageBox.Show("폴더를 복원하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                                return;
                                        }
                                        else if (m_selectFileInfo.NODE_DI_ROOT_IDX == 1 && m_targetInfo.NODE_DI_ROOT_IDX == 3)
                                        {
                                            if (MessageBox.Show("폴더를 삭제하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                m_selectDI_SUPER_IDX_ORG = m_selectFileInfo.NODE_DI_SUPER_IDX;
                                            }
                                            else
                                                return;
                                        }

                                        if (checkChildFolder(m_sourceDI_IDX, m_targetDI_SUPER_IDX))
                                        {
                                            dataStruct.tbSqlStruct tbSQLStruct = new dataStruct.tbSqlStruct();
                                            tbSQLStruct.queryType = "selectDupTB_DIRECTORY";
                                            tbSQLStruct.DI_DIRNAME = m_dirName;
                                            tbSQLStruct.DI_SUPER_IDX = m_targetDI_IDX;
                                            tbSQLStruct.searchOption = 1;
                                            sqlTool sqlStringChecker = new sqlTool();
                                            // 선택한 폴더 밑에 같은 이름의 폴더가 없을경우 우측 코드 이동
                                            if (sqlStringChecker.sendQuery(tbSQLStruct).Count() == 0)
                                            {
                                                foreach (directorynodeObject directoryinfo in m_directoryNodeCollection)
                                                {
                                                    if (directoryinfo.NODE_DI_SUPER_IDX == m_sourceDI_IDX)
                                                    {
                                                        m_childDirList.Add(directoryinfo);
                                                    }
                                                }
                                                if (m_childDirList.Count > 0)
                                                {
                                                    tbSQLStruct = new dataStruct.tbSqlStruct();
                                                    tbSQLStruct.queryType = "updateTB_DIRECTORYPlusChild";
                                                    tbSQLStruct.DI_IDX = m_sourceDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX = m_targetDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX_ORG = m_selectDI_SUPER_IDX_ORG;
                                                    tbSQLStruct.DI_ROOT_IDX = m_targetDI_ROOT_IDX;
                                                    tbSQLStruct.DI_LEVEL = m_targetDI_LEVEL + 1;
                                                    tbSQLStruct.searchOption = 1;
                                                    sqlTool sqlToolPlusChild = new sqlTool();
                                                    if (sqlToolPlusChild.sendQuery(tbSQLStruct).Count == m_childDirList.Count)
                                                    {
                                                        g_selectedDragNode = null;
                                                        // Both drag sources are cleared on success so a
                                                        // later drop cannot reuse a stale selection.
                                                        m_selectedDragItem = null;
                                                        UpdateMainView();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                        return;
                                                    }
                                                }
                                                else if (m_childDirList.Count == 0)
                                                {
                                                    tbSQLStruct = new dataStruct.tbSqlStruct();
                                                    tbSQLStruct.queryType = "updateTB_DIRECTORY";
                                                    tbSQLStruct.DI_IDX = m_sourceDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX = m_targetDI_IDX;
                                                    tbSQLStruct.DI_SUPER_IDX_ORG = m_selectDI_SUPER_IDX_ORG;
                                                    tbSQLStruct.DI_ROOT_IDX = m_targetDI_ROOT_IDX;
                                                    tbSQLStruct.DI_LEVEL = m_targetDI_LEVEL + 1;
                                                    tbSQLStruct.searchOption = 1;
                                                    sqlTool sqlTool = new sqlTool();
                                                    if (sqlTool.sendQuery(tbSQLStruct).Count == 1)
                                                    {
                                                        g_selectedDragNode = null;
                                                        m_selectedDragItem = null;
                                                        UpdateMainView();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                        return;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("대상 폴더는 원본 폴더의 하위 폴더이므로 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            return;
                                        }
                                    }
                                    else if (m_selectItem.Tag.ToString() == "File")
                                    {
                                        // The file branch uses the entry matched by file index for
                                        // its index and display name.
                                        m_sourceTarget_FI_IDX = m_selectDirInfo.NODE_FI_IDX;
                                        m_fileNameView = m_selectDirInfo.NODE_NAME_VIEW;
                                        m_targetDI_IDX = m_targetInfo.NODE_DI_IDX;

                                        // A file whose entry has a parent index of 3, dropped onto
                                        // a root-3 target, is ignored.
                                        if (m_selectDirInfo.NODE_DI_SUPER_IDX == 3 && m_targetInfo.NODE_DI_ROOT_IDX == 3)
                                        {
                                            return;
                                        }
                                        else if (m_targetInfo.NODE_DI_ROOT_IDX == 1)
                                        {
                                            if (m_selectDirInfo.NODE_DI_SUPER_IDX == 3 && MessageBox.Show("파일을 복원하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                                return;
                                        }
                                        else if (m_targetInfo.NODE_DI_IDX == 3)
                                        {
                                            if (MessageBox.Show("파일을 삭제하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                m_targetDI_SUPER_IDX_ORG = m_selectDirInfo.NODE_DI_IDX;
                                            }
                                            else
                                                return;
                                        }
                                        else
                                            return;

                                        // Dropping on directory index 3 updates the file without a
                                        // duplicate-name check. Every other target checks for a
                                        // file of the same name in the target first.
                                        if (m_targetInfo.NODE_DI_IDX == 3)
                                        {
                                            tbSqlStruct tbSQLStruct = new dataStruct.tbSqlStruct();
                                            tbSQLStruct.queryType = "updateTB_FILE";
                                            tbSQLStruct.FI_DI_IDX = m_targetDI_IDX;
                                            tbSQLStruct.FI_DI_IDX_ORG = m_targetDI_SUPER_IDX_ORG;
                                            tbSQLStruct.FI_IDX = m_sourceTarget_FI_IDX;
                                            tbSQLStruct.searchOption = 1;
                                            sqlTool updateTB_FILE = new sqlTool();
                                            if (updateTB_FILE.sendQuery(tbSQLStruct).Count == 1)
                                            {
                                                m_selectedDragItem = null;
                                                UpdateMainView();
                                                return;
                                            }
                                            else
                                            {
                                                Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 파일 이동 실패");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            tbSqlStruct tbSQLStruct = new dataStruct.tbSqlStruct();
                                            tbSQLStruct.queryType = "selectDupTB_FILE";
                                            tbSQLStruct.FI_FILENAME_VIEW = m_fileNameView;
                                            tbSQLStruct.FI_DI_IDX = m_targetDI_IDX;
                                            tbSQLStruct.searchOption = 1;
                                            sqlTool selectDupTB_FILE = new sqlTool();

                                            // With no file of the same display name in the target
                                            // folder, the file is moved directly. The move counts
                                            // as successful only when one row is updated.
                                            if (selectDupTB_FILE.sendQuery(tbSQLStruct).Count == 0)
                                            {
                                                tbSQLStruct = new dataStruct.tbSqlStruct();
                                                tbSQLStruct.queryType = "updateTB_FILE";
                                                tbSQLStruct.FI_DI_IDX = m_targetDI_IDX;
                                                tbSQLStruct.FI_DI_IDX_ORG = m_targetDI_SUPER_IDX_ORG;
                                                tbSQLStruct.FI_IDX = m_sourceTarget_FI_IDX;
                                                tbSQLStruct.searchOption = 1;
                                                sqlTool invalidatesqlTool = new sqlTool();
                                                if (invalidatesqlTool.sendQuery(tbSQLStruct).Count == 1)
                                                {
                                                    m_selectedDragItem = null;
                                                    UpdateMainView();
                                                    return;
                                                }
                                                else
                                                {
                                                    Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 파일 이동 실패");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // On a name clash the user may rename the file.
                                                // Declining or cancelling the rename dialog leaves
                                                // the file where it is, with no log entry.
                                                if (MessageBox.Show("대상 폴더에 이름이 동일한 파일이 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                {
                                                    using (lorreBexDuplicateChangeNameForm frmChangeName = new lorreBexDuplicateChangeNameForm(m_fileNameView, m_targetDI_IDX))
                                                    {
                                                        if (frmChangeName.ShowDialog() == DialogResult.OK)
                                                        {
                                                            // The renamed file is moved with a separate query
                                                            // that writes the new display name together with the
                                                            // new folder.
                                                            string changedName = frmChangeName.ChangedName;
                                                            tbSQLStruct = new dataStruct.tbSqlStruct();
                                                            tbSQLStruct.queryType = "updatedupTB_FILE";
                                                            tbSQLStruct.FI_FILENAME_VIEW = changedName;
                                                            tbSQLStruct.FI_DI_IDX = m_targetDI_IDX;
                                                            tbSQLStruct.FI_DI_IDX_ORG = m_targetDI_SUPER_IDX_ORG;
                                                            tbSQLStruct.FI_IDX = m_sourceTarget_FI_IDX;
                                                            tbSQLStruct.searchOption = 1;
                                                            sqlTool updatedupTB_FILE = new sqlTool();
                                                            if (updatedupTB_FILE.sendQuery(tbSQLStruct).Count == 1)
                                                            {
                                                                m_selectedDragItem = null;
                                                                UpdateMainView();
                                                                return;
                                                            }
                                                            else
                                                            {
                                                                Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 파일 이동 실패");
                                                                return;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                        return;
                                }

                            }
                            else
                            {
                                // The drive node also cannot be moved from the list view.
                                MessageBox.Show("최상위 드라이브는 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception from the list-item path ends here. This includes a missing
                    // target node or unmatched collection entries, and it is only logged.
                    Program.g_lorreBexLogger.WriteLine("파일 목록 드래그 앤 드롭 이벤트 실패 : " + ex.Message + "  " + ex.StackTrace);
                }
            }
        }


        /// <summary>
        /// Returns true when the target parent chain never reaches the source, which means the move
        /// is allowed. The walk goes up through parents until an index is not found in the folder
        /// collection. For example, with source 10 and target parent 11, where 11's parent is 10,
        /// the walk reaches 10 and returns false.
        /// </summary>
        private bool checkChildFolder(int m_selectDI_IDX, int m_targetDI_SUPER_IDX)
        {
            directorynodeObject m_parentDirInfo = new directorynodeObject();

            // Reaching the source anywhere on the chain means the target is inside the source
            // subtree.
            if (m_selectDI_IDX == m_targetDI_SUPER_IDX)
            {
                return false;
            }
            else
            {
                m_parentDirInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetDI_SUPER_IDX.ToString());

                // An index missing from the collection ends the walk as the top of the chain, so
                // the move is allowed. Recursion depth equals the target's depth in the tree.
                if (m_parentDirInfo != null)
                {
                    //재귀함수로 돌려 가장 최상단 폴더를 찾아냄.
                    return checkChildFolder(m_selectDI_IDX, m_parentDirInfo.NODE_DI_SUPER_IDX);
                }
                else
                {
                    return true;
                }

            }

        }

        /// <summary>
        /// Imports files for the cross-domain send box. The import relies on the input form's
        /// constructor. The form is given this window as owner and is disposed at once without
        /// being shown.
        /// </summary>
        private void CDFileInput(List<string> m_files, int m_targetDI_IDX)
        {
            // Exceptions from the form's constructor are logged here so the drop handler continues
            // normally.
            try
            {
                using (lorrebexFileInputForm lorrebexFileInputForm = new action.lorrebexFileInputForm(m_files, m_targetDI_IDX))
                {
                    lorrebexFileInputForm.Owner = this;
                }
            }
            catch(Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("CrossDomain 파일input 실패: " + ex.Message + ex.StackTrace);
            }
        }

    }
}
