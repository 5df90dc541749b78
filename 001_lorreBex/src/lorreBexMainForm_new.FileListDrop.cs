/*
 * Handles drops onto the file list view for two kinds of drag: paths dropped from the local file
 * system, and folders or files dragged inside the program from the directory tree or from the list
 * itself. A local drop is recognised by FileDrop data. An internal drag carries only text, so
 * reading the FileDrop data throws, and the outer catch becomes the path for moving records. That
 * path relies on state set when the drag starts: ltv_dirViewer_ItemDrag stores the dragged tree
 * node in g_selectedDragNode and clears m_selectedDragItem. The drop handler then runs
 * duplicate-name queries through sqlTool, sends update queries that change the parent index and
 * level, and calls UpdateMainView only when the returned row count matches what it expects.
 * Exceptions serve as branch selection throughout: a null target or selection throws and hands
 * control to the next candidate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using lorreBex.action;
using lorreBex.dataStruct;
using lorreBex.tool;
using File = System.IO.File;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        //로컬에서 파일목록 드래그앤드롭
        private void lv_fileList_DragDrop(object sender, DragEventArgs e)
        {
            // Holders for the drag source and drop target: m_selectNode is taken from
            // g_selectedDragNode for tree drags, m_selectItem from m_selectedDragItem for list
            // drags, and m_targetItem is the list item under the pointer.
            ListViewItem m_selectItem = null;
            TreeNode m_selectNode = null;
            ListViewItem m_targetItem = null;


            // Display name and file index of the file being moved; these are filled only in the
            // branch that moves a single file record to another folder.
            string localFileName = string.Empty;
            string localFilePath = string.Empty;
            string localFullFilePath = string.Empty;
            int localFileIdx = 0;
            // targetDir_Idx is the folder receiving the drop and selectDir_Idx is the folder being
            // moved. selectDirSuper_Idx and selectDirLevel are read from the target folder, not
            // the moved one, and feed checkChildFolder and the new level.
            int targetDir_Idx = 0;
            int selectDir_Idx = 0;
            int targetDirSuper_Idx = 0;
            int selectDirSuper_Idx = 0;
            int selectDirLevel = 0;
            // These start as empty objects and are replaced by FirstOrDefault lookups, whose
            // result depends on a control's Name matching an index.
            directorynodeObject selectNodeDirectoryStruct = new directorynodeObject();
            directorynodeObject selectDirectoryFileStruct = new directorynodeObject();
            directorynodeObject targetDirectoryFileStruct = new directorynodeObject();
            List<tbSqlStruct> m_sqlResultCollection = new List<tbSqlStruct>();
            // Direct child folders of the moved folder. Their count decides which update query is
            // sent and how many result rows count as success. The list is declared once for the
            // whole method, so both internal-drag branches add to the same list.
            List<directorynodeObject> m_sqlNodeReusltCollection = new List<directorynodeObject>();
            // e.X and e.Y are screen coordinates, but GetItemAt needs coordinates in the list
            // view's client area.
            Point clientPoint = this.lv_fileList.PointToClient(new Point(e.X, e.Y));
            // Dropped paths are split by kind: existing files go to directory_Collection and
            // existing directories to localFiles_Collection. A path that is neither is skipped
            // without notice.
            List<string> localFiles_Collection = new List<string>();
            List<string> directory_Collection = new List<string>();

            try
            {
                // For a drag started inside the program the data holds only text, so GetData
                // returns null for FileDrop and the foreach throws. That exception lands in the
                // outer catch, which handles internal moves.
                var files_Collection = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (var droppedPath in files_Collection)
                {
                    // A directory path fails File.Exists, so it is tested next with
                    // Directory.Exists.
                    if (File.Exists(droppedPath))
                    {
                        directory_Collection.Add(droppedPath);
                    }
                    else if (Directory.Exists(droppedPath))
                    {
                        localFiles_Collection.Add(droppedPath);
                    }
                }

                // The destination is tried from three sources in order: the list item under the
                // pointer, then the selected list item, then the selected tree node. A null
                // reference or failed lookup in one step throws and moves on to the next; only a
                // failure of the last one is logged.
                try
                {
                    m_targetItem = this.lv_fileList.GetItemAt(clientPoint.X, clientPoint.Y);
                    // Dropping onto a file item ends the whole operation without trying the
                    // fallbacks, because a return is not an exception.
                    if (m_targetItem.Tag.ToString() == "File")
                        return;
                    // The match is by string: the item's Name must equal the folder's NODE_DI_IDX,
                    // so a Name of "42" finds the folder with index 42.
                    targetDirectoryFileStruct = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_targetItem?.Name));

                    targetDir_Idx = targetDirectoryFileStruct.NODE_DI_IDX;

                    // The dropped file paths and the destination index go to
                    // lorrebexFileInputForm's constructor. If that constructor throws, the next
                    // fallback destination is tried with the same paths.
                    lorrebexFileInputForm lorrebexFileDragForm = new lorrebexFileInputForm(directory_Collection, targetDir_Idx);
                    return;
                }
                catch
                {
                    try
                    {
                        // This fallback applies when nothing lies under the pointer: it uses the
                        // list item that was selected before the drop.
                        if (m_selectedListViewItem.Tag.ToString() == "File")
                            return;
                        targetDirectoryFileStruct = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_selectedListViewItem?.Name));

                        targetDir_Idx = targetDirectoryFileStruct.NODE_DI_IDX;

                        lorrebexFileInputForm lorrebexFileDragForm = new lorrebexFileInputForm(directory_Collection, targetDir_Idx);
                        return;
                    }
                    catch
                    {
                        try
                        {
                            // The last fallback is the selected tree node, with the same File
                            // check and the same name-to-index lookup.
                            if (m_selectedTreeNode.Tag.ToString() == "File")
                                return;
                            targetDirectoryFileStruct = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_selectedTreeNode?.Name));

                            targetDir_Idx = targetDirectoryFileStruct.NODE_DI_IDX;

                            lorrebexFileInputForm lorrebexFileDragForm = new lorrebexFileInputForm(directory_Collection, targetDir_Idx);
                            return;
                        }
                        catch(Exception ex)
                        {
                            // Reached only when none of the three sources yields a folder; the
                            // drop is then abandoned.
                            Program.g_lorreBexLogger.WriteLine("lv_filelist 로컬 드래그앤드랍 목적지 정보가 없음: " + ex.Message + ex.StackTrace);
                            return;
                        }
                        
                    }
                }
            }
            catch
            {
                //link파일 드래그 앤 드롭--------
                m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "", 0);
                // Both collections are reloaded before the move so the lookups see current data.
                // The folder-only collection serves the moved folder, the target and the child
                // scan; the file-and-folder collection is used to find the dragged list item.
                m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, "", 0);

                // Any failure that escapes the internal-drag branches ends in the log at this
                // try's catch.
                try
                {
                    new sqlTool();

                    // The tree-drag branch is tried first. If g_selectedDragNode is null, for
                    // example after a completed move cleared it, m_selectNode.Tag throws and
                    // control passes to the list-item branch in the catch below.
                    try //트리에서 ListView로 단일 노드 drag
                    {
                        //폴더(베이스)정보 얻기
                        m_selectNode = g_selectedDragNode; // 선택한 드래그노드
                        selectNodeDirectoryStruct = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_selectNode?.Name)); //선택한 노드 얼디아이임

                        // A drop on empty space gives null here, so the Tag access throws. The
                        // list-item branch then gets the same null, and the error is logged by the
                        // outer handler.
                        m_targetItem = this.lv_fileList.GetItemAt(clientPoint.X, clientPoint.Y);

                        if (m_targetItem.Tag.ToString() == "File")
                            return;
                        targetDirectoryFileStruct = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_targetItem?.Name)); //타겟엔 노드아님 폴더만 들어있음
                        if (m_targetItem != null) //타겟 클릭 위치에 파일 혹은 폴더가 있을 경우
                        {
                            if (m_selectNode.Tag.ToString() != "Drive")
                            {
                                // Only Drive or Folder targets accept a move. Any other target
                                // tag, or a selected node tagged neither Folder nor Drive, leaves
                                // the method with no change and no message.
                                if (targetDirectoryFileStruct.NODE_TAG.ToString() == "Drive" || targetDirectoryFileStruct.NODE_TAG.ToString() == "Folder")//폴더에 한해서 이동가능
                                    if (m_selectNode.Tag.ToString() == "Folder") //선택한 노드가 폴더일 경우
                                    {
                                        var selectNodeSuper_Idx = selectNodeDirectoryStruct.NODE_DI_SUPER_IDX;
                                        var selectNodeName = selectNodeDirectoryStruct.NODE_DI_DIRNAME;
                                        selectDir_Idx = selectNodeDirectoryStruct.NODE_DI_IDX;
                                        targetDir_Idx = targetDirectoryFileStruct.NODE_DI_IDX;
                                        // These values come from the target, not the moved folder:
                                        // the target's parent index goes to checkChildFolder, and
                                        // the target's level plus one becomes the moved folder's
                                        // new level.
                                        selectDirSuper_Idx = targetDirectoryFileStruct.NODE_DI_SUPER_IDX;
                                        selectDirLevel = targetDirectoryFileStruct.NODE_DI_LEVEL;
                                        // Dropping a folder onto itself is ignored.
                                        if (selectDir_Idx == targetDir_Idx)
                                            return; //같은노드일경우 이동중지                                   
                                        bool checkAvailableMove = checkChildFolder(selectDir_Idx, selectDirSuper_Idx);  //false일 경우 원본폴더의 하위폴더임.
                                        if (checkAvailableMove)
                                        {
                                            tbSqlStruct queryStruct = new tbSqlStruct();
                                            // Duplicate check: a folder with the same DI_DIRNAME
                                            // under the target (DI_SUPER_IDX) blocks the move, and
                                            // any returned row counts as a conflict.
                                            queryStruct.queryType = "selectDupTB_DIRECTORY";
                                            queryStruct.DI_DIRNAME = selectNodeName;
                                            queryStruct.DI_SUPER_IDX = targetDir_Idx;
                                            queryStruct.searchOption = 1;
                                            sqlTool sqltool_selectDup = new sqlTool();

                                            // sendQuery returns a collection; only its Count is
                                            // used here and in the update checks below.
                                            var m_sqlResult__selectDupCollection = sqltool_selectDup.sendQuery(queryStruct);

                                            if (m_sqlResult__selectDupCollection.Count == 0)
                                            {
                                                // Scans the folder-only collection for direct
                                                // children of the moved folder, one level down;
                                                // their count picks the update query.
                                                foreach (directorynodeObject treeNode in m_directoryNodeCollection)
                                                {
                                                    if (treeNode.NODE_DI_SUPER_IDX == selectDir_Idx)
                                                    {
                                                        m_sqlNodeReusltCollection.Add(treeNode);
                                                    }
                                                }
                                                if (m_sqlNodeReusltCollection.Count > 0)
                                                {
                                                    queryStruct = new tbSqlStruct();
                                                    // This query type is sent when the folder has
                                                    // children. Success is judged by row count: with 3
                                                    // direct children the query must return exactly 3
                                                    // rows, and any other count is logged as a failure
                                                    // without refreshing the view.
                                                    queryStruct.queryType = "updateTB_DIRECTORYPlusChild";
                                                    queryStruct.DI_IDX = selectDir_Idx;
                                                    queryStruct.DI_SUPER_IDX = targetDir_Idx;
                                                    // Example: a target folder at level 2 gives the
                                                    // moved folder DI_LEVEL 3.
                                                    queryStruct.DI_LEVEL = selectDirLevel + 1;  //부모가 바뀌므로 level에도 변동 생김
                                                    queryStruct.searchOption = 1;
                                                    sqlTool sqltool_MoveUseChildDir = new sqlTool();
                                                    var m_sqlResultCollection_MoveUseChildDir = sqltool_MoveUseChildDir.sendQuery(queryStruct);

                                                    if (m_sqlResultCollection_MoveUseChildDir.Count == m_sqlNodeReusltCollection.Count)
                                                    {
                                                        //성공한 경우
                                                        g_selectedDragNode = null; //선택 노드 다시 초기화
                                                        // The view is refreshed only after a matching row
                                                        // count; on a mismatch the current view stays as it
                                                        // is and the failure goes to the log.
                                                        UpdateMainView();
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                    }
                                                }
                                                else if (m_sqlNodeReusltCollection.Count == 0)
                                                {
                                                    queryStruct = new tbSqlStruct();
                                                    // With no children, a plain update of the folder's
                                                    // parent and level is sent, and exactly one returned
                                                    // row counts as success.
                                                    queryStruct.queryType = "updateTB_DIRECTORY";
                                                    queryStruct.DI_IDX = selectDir_Idx;
                                                    queryStruct.DI_SUPER_IDX = targetDir_Idx;
                                                    queryStruct.DI_LEVEL = selectDirLevel + 1;
                                                    queryStruct.searchOption = 1;
                                                    sqlTool sqltool_MoveOnlyDir = new sqlTool();
                                                    var m_sqlResultCollection_MoveOnlyDir = sqltool_MoveOnlyDir.sendQuery(queryStruct);
                                                    if (m_sqlResultCollection_MoveOnlyDir.Count == 1)
                                                    {
                                                        //성공한 경우
                                                        g_selectedDragNode = null; //선택 노드 다시 초기화
                                                        UpdateMainView();
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                //중복된 파일명의 폴더가 존재하는 경우
                                                MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            }
                                        }
                                        else
                                        {
                                            //끌어온 폴더가 원래 있던 프폴더의 하위폴더일 경우
                                            MessageBox.Show("대상 폴더는 원본 폴더의 하위 폴더이므로 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                        }
                                    }
                            }
                            else
                            {
                                //선택한 노드가 드라이브일 경우
                                MessageBox.Show("최상위 드라이브는 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            }
                            
                        }
                    }
                    catch
                    {  //파일영역에서 단일 노드 drag
                        //폴더(베이스)정보 얻기
                        m_selectItem = m_selectedDragItem; //선택한 드래그노드
                        // The dragged item's Name is matched against both a folder index and a
                        // file index in the combined collection. Which result is used depends on
                        // whether the item's Tag is Folder or File.
                        selectNodeDirectoryStruct = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_selectItem?.Name));
                        //파일정보 얻기
                        selectDirectoryFileStruct = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX.ToString() == (m_selectItem?.Name));

                        m_targetItem = this.lv_fileList.GetItemAt(clientPoint.X, clientPoint.Y); //listview에서는 타겟이 파일일 수 있음
                        // The destination rules match the tree branch: a File target ends the
                        // method, and a null target throws through to the outer log.
                        if (m_targetItem.Tag.ToString() == "File")
                            return;
                        targetDirectoryFileStruct = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == (m_targetItem?.Name));

                        if (m_targetItem != null) //타겟 클릭 위치에 파일 혹은 폴더가 있을 경우
                        {
                            if (m_selectItem.Tag.ToString() != "Drive")
                            {
                                if (targetDirectoryFileStruct.NODE_TAG.ToString() == "Drive" || targetDirectoryFileStruct.NODE_TAG.ToString() == "Folder")//폴더에 한해서 이동가능
                                    if (m_selectItem.Tag.ToString() == "Folder") //선택한 노드가 폴더일 경우
                                    {
                                        // The folder move from the list repeats the tree-branch
                                        // steps; only the success path differs, by also clearing
                                        // m_selectedDragItem.
                                        var selectNodeSuper_Idx = selectNodeDirectoryStruct.NODE_DI_SUPER_IDX;
                                        var selectNodeName = selectNodeDirectoryStruct.NODE_DI_DIRNAME;
                                        selectDir_Idx = selectNodeDirectoryStruct.NODE_DI_IDX;
                                        targetDir_Idx = targetDirectoryFileStruct.NODE_DI_IDX;
                                        selectDirSuper_Idx = targetDirectoryFileStruct.NODE_DI_SUPER_IDX;
                                        selectDirLevel = targetDirectoryFileStruct.NODE_DI_LEVEL;
                                        if (selectDir_Idx == targetDir_Idx)
                                            return; //같은노드일경우 이동중지                                   
                                        bool checkAvailableMove = checkChildFolder(selectDir_Idx, selectDirSuper_Idx);  //false일 경우 원본폴더의 하위폴더임.
                                        if (checkAvailableMove)
                                        {
                                            tbSqlStruct queryStruct = new tbSqlStruct();
                                            queryStruct.queryType = "selectDupTB_DIRECTORY";
                                            queryStruct.DI_DIRNAME = selectNodeName;
                                            queryStruct.DI_SUPER_IDX = targetDir_Idx;
                                            queryStruct.searchOption = 1;
                                            sqlTool sqltool_selectDup = new sqlTool();

                                            var m_sqlResult__selectDupCollection = sqltool_selectDup.sendQuery(queryStruct);

                                            if (m_sqlResult__selectDupCollection.Count == 0)
                                            {
                                                // The same child scan as the tree branch, run over
                                                // the folder-only collection.
                                                foreach (directorynodeObject treeNode in m_directoryNodeCollection)
                                                {
                                                    if (treeNode.NODE_DI_SUPER_IDX == selectDir_Idx)
                                                    {
                                                        m_sqlNodeReusltCollection.Add(treeNode);
                                                    }
                                                }
                                                if (m_sqlNodeReusltCollection.Count > 0)
                                                {
                                                    queryStruct = new tbSqlStruct();
                                                    queryStruct.queryType = "updateTB_DIRECTORYPlusChild";
                                                    queryStruct.DI_IDX = selectDir_Idx;
                                                    queryStruct.DI_SUPER_IDX = targetDir_Idx;
                                                    queryStruct.DI_LEVEL = selectDirLevel + 1;  //부모가 바뀌므로 level에도 변동 생김
                                                    queryStruct.searchOption = 1;
                                                    sqlTool sqltool_MoveUseChildDir = new sqlTool();
                                                    var m_sqlResultCollection_MoveUseChildDir = sqltool_MoveUseChildDir.sendQuery(queryStruct);

                                                    if (m_sqlResultCollection_MoveUseChildDir.Count == m_sqlNodeReusltCollection.Count)
                                                    {
                                                        //성공한 경우
                                                        g_selectedDragNode = null; //선택 노드 다시 초기화
                                                        // Both drag sources are cleared so that a later drop
                                                        // cannot reuse a finished drag.
                                                        m_selectedDragItem = null;
                                                        UpdateMainView();
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                    }
                                                }
                                                else if (m_sqlNodeReusltCollection.Count == 0)
                                                {
                                                    queryStruct = new tbSqlStruct();
                                                    queryStruct.queryType = "updateTB_DIRECTORY";
                                                    queryStruct.DI_IDX = selectDir_Idx;
                                                    queryStruct.DI_SUPER_IDX = targetDir_Idx;
                                                    queryStruct.DI_LEVEL = selectDirLevel + 1;
                                                    queryStruct.searchOption = 1;
                                                    sqlTool sqltool_MoveOnlyDir = new sqlTool();
                                                    var m_sqlResultCollection_MoveOnlyDir = sqltool_MoveOnlyDir.sendQuery(queryStruct);
                                                    if (m_sqlResultCollection_MoveOnlyDir.Count == 1)
                                                    {
                                                        //성공한 경우
                                                        g_selectedDragNode = null; //선택 노드 다시 초기화
                                                        m_selectedDragItem = null;
                                                        UpdateMainView();
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                //중복된 파일명의 폴더가 존재하는 경우
                                                MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            }
                                        }
                                        else
                                        {
                                            //끌어온 폴더가 원래 있던 프폴더의 하위폴더일 경우
                                            MessageBox.Show("대상 폴더는 원본 폴더의 하위 폴더이므로 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                        }
                                    }
                                    else if (m_selectItem.Tag.ToString() == "File") //선택한 노드가 파일일 경우
                                    {
                                        

                                        // A moved file keeps its NODE_NAME_VIEW name, and that
                                        // name is checked against the files already in the target
                                        // folder.
                                        localFileIdx = selectDirectoryFileStruct.NODE_FI_IDX;
                                        localFileName = selectDirectoryFileStruct.NODE_NAME_VIEW;
                                        

                                        targetDir_Idx = targetDirectoryFileStruct.NODE_DI_IDX;

                                        tbSqlStruct queryStruct = new tbSqlStruct();
                                        // Duplicate check by display name (FI_FILENAME_VIEW)
                                        // within the target folder (FI_DI_IDX).
                                        queryStruct.queryType = "selectDupTB_FILE";
                                        queryStruct.FI_FILENAME_VIEW = localFileName;
                                        queryStruct.FI_DI_IDX = targetDir_Idx;
                                        queryStruct.searchOption = 1;
                                        sqlTool sqltool_selectDup = new sqlTool();
                                        var m_sqlResult__selectDupCollection = sqltool_selectDup.sendQuery(queryStruct);

                                        if (m_sqlResult__selectDupCollection.Count == 0)
                                        {
                                            queryStruct = new tbSqlStruct();
                                            // With no name clash only the file's folder index is
                                            // changed, and one returned row means success.
                                            queryStruct.queryType = "updateTB_FILE";
                                            queryStruct.FI_DI_IDX = targetDir_Idx;
                                            queryStruct.FI_IDX = localFileIdx;
                                            queryStruct.searchOption = 1;
                                            sqlTool sqltool_MoveOnlyDir = new sqlTool();
                                            var m_sqlResultCollection_MoveOnlyDir = sqltool_MoveOnlyDir.sendQuery(queryStruct);
                                            if (m_sqlResultCollection_MoveOnlyDir.Count == 1)
                                            {
                                                //성공한 경우
                                                m_selectedDragItem = null;
                                                UpdateMainView();
                                            }
                                            else
                                            {
                                                Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 파일 이동 실패");
                                            }
                                        }
                                        else
                                        {
                                            //중복된 파일명의 파일이 존재하는 경우
                                            if (MessageBox.Show("대상 폴더에 이름이 동일한 파일이 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            {
                                                // The rename dialog receives the old name and the
                                                // target folder, and the using block disposes it
                                                // after ShowDialog. Answering No or closing the
                                                // dialog without OK leaves the file where it was,
                                                // with nothing logged.
                                                using (lorreBexDuplicateChangeNameForm duplicateChangeNameForm = new lorreBexDuplicateChangeNameForm(localFileName, targetDir_Idx))
                                                {
                                                    if (duplicateChangeNameForm.ShowDialog() == DialogResult.OK)
                                                    {
                                                        var newName = duplicateChangeNameForm.ChangedName;

                                                        queryStruct = new tbSqlStruct();
                                                        // One query carries both the new display name and
                                                        // the new folder index; success again requires
                                                        // exactly one returned row.
                                                        queryStruct.queryType = "updatedupTB_FILE";
                                                        queryStruct.FI_FILENAME_VIEW = newName;
                                                        queryStruct.FI_DI_IDX = targetDir_Idx;
                                                        queryStruct.FI_IDX = localFileIdx;
                                                        queryStruct.searchOption = 1;
                                                        sqlTool sqltool_MoveOnlyDir = new sqlTool();
                                                        var m_sqlResultCollection_MoveOnlyDir = sqltool_MoveOnlyDir.sendQuery(queryStruct);
                                                        if (m_sqlResultCollection_MoveOnlyDir.Count == 1)
                                                        {
                                                            //성공한 경우
                                                            m_selectedDragItem = null;
                                                            UpdateMainView();
                                                        }
                                                        else
                                                        {
                                                            Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 파일 이동 실패");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                            }
                            else
                            {
                                //선택한 노드가 드라이브일 경우
                                MessageBox.Show("최상위 드라이브는 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            }
                                
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Logs the message and stack trace of any failure in the internal-drag paths,
                    // including a drop on empty space.
                    Program.g_lorreBexLogger.WriteLine("파일 목록 드래그 앤 드롭 이벤트 실패 : " + ex.Message + "  " + ex.StackTrace);
                }
            }
            
        }

        /// <summary>
        /// Starts an internal drag from the directory tree. Storing the node in g_selectedDragNode
        /// and clearing m_selectedDragItem steers lv_fileList_DragDrop into its tree branch instead
        /// of acting on a stale list selection.
        /// </summary>
        private void ltv_dirViewer_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode m_DragNode = e.Item as TreeNode;

            // Drive nodes cannot be dragged. Returning before any assignment leaves the earlier
            // drag state untouched.
            if (m_DragNode.Tag.ToString().Equals("Drive")) //드라이브는 드래그 대상 제외
            {
                return;
            }

            // 드래그시작
            //노드 선택정보 저장
            g_selectedDragNode = m_DragNode;
            m_selectedDragItem = null;

            // Only the node's Text travels as drag data, and the drop handler never reads it; it
            // uses g_selectedDragNode instead. Because the data is a string and not FileDrop, the
            // drop handler takes its internal-move path.
            string nodePath = m_DragNode.Text;

            // 데이터를 정함으로써 드래그가 시작된다.
            DoDragDrop(nodePath, DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>
        /// Sets the allowed effect when a drag enters: external file drops get All, internal drags
        /// carrying text get Move, and anything else gets None, which refuses the drop.
        /// </summary>
        private void ltv_dirViewer_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Inside this branch FileDrop is already known to be present, so the
                    // conditional resolves to All.
                    e.Effect = (e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None);
                    string[] fileListInfo = (string[])e.Data.GetData(DataFormats.FileDrop);

                }
                else if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.Text))
                {
                    // 리스트에서 노드(drag된 대상)가 끌려오면 실행됨. 끌려온 위치에 목적지정보를 띄워줌 (목적지 아이콘으로 변경하거나, 클릭한 위치 인식해주기)
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch(Exception ex)
            {
                // An exception here is only logged; the effect keeps whatever was assigned before
                // the failure.
                Program.g_lorreBexLogger.WriteLine("ltv_dirViewer_DragEnter실패: " + ex.Message + ex.StackTrace);
            }
            
        }
    }
}
