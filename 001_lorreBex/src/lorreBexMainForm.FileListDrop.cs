/*
 * Handles drag and drop onto the form's file list view and the start and entry of drags on the
 * directory tree. A drag from outside the program carries FileDrop data; the dropped files are
 * passed to lorrebexFileInputForm together with the index of the folder they land on. A drag
 * started from the tree carries only the node's text, so the drop handler falls through to a
 * branch that moves a folder or file inside the stored directory hierarchy by sending update
 * queries through sqlTool. The drag source is read from the shared fields g_selectedDragNode (set
 * by the tree's ItemDrag handler) and m_selectedDragItem. Both are cleared after a successful
 * move, and then UpdateMainView is called. The tree's DragEnter handler picks the allowed effect
 * from the data formats on offer.
 */
using lorreBex.action;
using lorreBex.dataStruct;
using lorreBex.tool;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;

using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using DataFormats = System.Windows.Forms.DataFormats;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using ListViewItem = System.Windows.Forms.ListViewItem;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using TreeNode = System.Windows.Forms.TreeNode;
namespace lorreBex
{
    public partial class lorreBexMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Drop handler for the file list. The branch that runs is chosen by exceptions rather than
        /// flags: the outer try handles drops of files from outside the program, and its catch
        /// handles drags that started inside the form. Within each branch, further nested try
        /// blocks serve as fallbacks for finding the drop target or the drag source. Every path
        /// ends in a return after at most one action, with failures logged or shown in a message
        /// box.
        /// </summary>
        private void lv_fileList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            ListViewItem m_selectItem = null;
            TreeNode m_selectNode = null;
            ListViewItem m_targetItem = null;
            string directoryName = string.Empty;
            // These indices are read from the source and target nodes. targetsuperIdx holds the
            // destination folder index in the file-drop branch, but holds the target's parent
            // index in the move branch.
            int selectoriginIdx = 0;
            int selecttargetIdx = 0;
            int targetsuperIdx = 0;
            int targetsuperLevel = 0;

            // These new instances are only defaults; the FirstOrDefault lookups below replace
            // them.
            directorynodeObject selectoriginNode = new directorynodeObject();
            directorynodeObject selectFileOriginNode = new directorynodeObject();
            directorynodeObject selecttargetNode = new directorynodeObject();
            // Holds the direct children of a folder being moved. It decides between the
            // single-folder and with-children update queries, and its count is the row count that
            // the with-children query must return.
            List<directorynodeObject> m_childFolderCollection = new List<directorynodeObject>();
            // 드롭 대상의 좌표를 가져옴
            Point dropPoint = lv_fileList.PointToClient(new Point(e.X, e.Y));

            //파일/폴더 구분
            List<string> m_directoryList = new List<string>();
            List<string> m_fileList = new List<string>();

            try
            {
                // When the drag came from ltv_dirViewer_ItemDrag, the data object holds text and
                // not FileDrop. GetData then gives null, and enumerating it throws, which sends
                // control to the outer catch that performs internal moves.
                foreach (string file in (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop))
                {
                    // Paths are sorted by what exists on disk at drop time. A path that is neither
                    // an existing file nor an existing directory is skipped.
                    if (System.IO.File.Exists(file))
                    {
                        // Only paths that are regular files go into the list handed to the input
                        // form.
                        m_fileList.Add(file);
                    }
                    else if (System.IO.Directory.Exists(file))
                    {
                        m_directoryList.Add(file);
                    }
                }

                // 파일첨부
                try
                {
                    //1. 파일 list view 영역에 드롭
                    m_targetItem = lv_fileList.GetItemAt(dropPoint.X, dropPoint.Y);
                    // First target guess is the list item under the cursor. If the drop point is
                    // over no item, GetItemAt returns null and reading its Name throws, which
                    // moves on to the next fallback.
                    selecttargetNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetItem.Name);
                    targetsuperIdx = selecttargetNode.NODE_DI_IDX;
                    // The input form receives the dropped file paths and the index of the folder
                    // that should receive them.
                    lorrebexFileInputForm m_lorrebexFileInputForm = new action.lorrebexFileInputForm(m_fileList, targetsuperIdx);

                }
                catch
                {
                    //2. 파일 list view 빈영역에 드롭
                    try
                    {
                        // Second fallback, for a drop on empty space in the list: the item
                        // currently selected in the list view is taken as the target folder.
                        selecttargetNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectedListViewItem.Name);
                        targetsuperIdx = selecttargetNode.NODE_DI_IDX;
                        lorrebexFileInputForm m_lorrebexFileInputForm = new action.lorrebexFileInputForm(m_fileList, targetsuperIdx);

                    }
                    catch
                    {
                        try
                        {
                            // Last fallback: the folder node selected in the tree is the target.
                            selecttargetNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectedTreeNode.Name);
                            targetsuperIdx = selecttargetNode.NODE_DI_IDX;
                            lorrebexFileInputForm m_lorrebexFileInputForm = new action.lorrebexFileInputForm(m_fileList, targetsuperIdx);

                        }
                        catch (Exception ex)
                        {
                            // With no target found in any of the three ways, the dropped files are
                            // not added; the failure is only logged.
                            Program.g_lorreBexLogger.WriteLine("lv_filelist 로컬 드래그앤드랍 목적지 정보가 없음: " + ex.Message + ex.StackTrace);
                            return;

                        }
                    }
                }
            }
            catch
            {
                // Both node caches are rebuilt through directorynodeObjTool before the move is
                // resolved. The Folder view fills m_directoryNodeCollection, which is used for
                // targets and child folders. The FileAndFolder view fills
                // m_directoryFileNodeCollection, which is used to resolve a dragged list item that
                // may be a file.
                this.m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "", 0);
                this.m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, "", 0);

                //listview 드래그 앤 드랍
                try
                {

                    var sqlTool = new sqlTool();
                    //try 트리뷰(드래그노드)에서 출발(폴더이동)
                    try
                    {
                        // A drag from the tree leaves g_selectedDragNode set. When it is null,
                        // reading Name throws and control passes to the list-view source branch in
                        // the catch below.
                        m_selectNode = g_selectedDragNode;
                        selectoriginNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectNode.Name);
                        m_targetItem = lv_fileList.GetItemAt(dropPoint.X, dropPoint.Y);
                        // Drops onto a file item are ignored; only a drive or folder item can
                        // receive a move.
                        if (m_targetItem.Tag.ToString() == "File") { return; }
                        selecttargetNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetItem.Name);
                        if (m_targetItem != null)  // 드롭한 목적지가 빈 영역이 아닐 때
                        {
                            // A dragged drive is refused with a message that top-level drives
                            // cannot be moved.
                            if (m_selectNode.Tag.ToString() != "Drive")
                            {
                                // The target node must be tagged Drive or Folder; any other tag
                                // ends the drop without action.
                                if (selecttargetNode.NODE_TAG.ToString() == "Drive" || selecttargetNode.NODE_TAG.ToString() == "Folder")
                                {
                                    // From the tree only folders are moved. A node with another
                                    // tag falls out of these blocks, and the method ends without
                                    // action.
                                    if (m_selectNode.Tag.ToString() == "Folder")
                                    {
                                        int directorySelectSuperIdx = selectoriginNode.NODE_DI_SUPER_IDX;
                                        directoryName = selectoriginNode.NODE_DI_DIRNAME;
                                        selectoriginIdx = selectoriginNode.NODE_DI_IDX;
                                        selecttargetIdx = selecttargetNode.NODE_DI_IDX;
                                        targetsuperIdx = selecttargetNode.NODE_DI_SUPER_IDX;
                                        // The moved folder becomes a child of the target, so its
                                        // new level is the target's level plus one. For example, a
                                        // target at level 2 puts the moved folder at level 3.
                                        targetsuperLevel = selecttargetNode.NODE_DI_LEVEL;
                                        // Dropping a folder onto itself does nothing.
                                        if (selectoriginIdx == selecttargetIdx) { return; }
                                        // checkChildFolder is given the source index and the
                                        // target's parent index. A false result is reported to the
                                        // user as the target lying under the source folder, and
                                        // the move is refused.
                                        if (checkChildFolder(selectoriginIdx, targetsuperIdx))
                                        {
                                            // Looks for a folder of the same name already under
                                            // the target; any returned row blocks the move.
                                            tbSqlStruct selectParam = new tbSqlStruct
                                            {
                                                queryType = "selectDupTB_DIRECTORY",
                                                DI_DIRNAME = directoryName,
                                                DI_SUPER_IDX = selecttargetIdx,
                                                searchOption = 1,
                                            };
                                            sqlTool sqlSelect = new sqlTool();
                                            var selectlist = sqlSelect.sendQuery(selectParam, "");
                                            if (selectlist.Count == 0)
                                            {
                                                // Only direct children are collected: folders whose
                                                // parent index equals the source index in the
                                                // freshly loaded folder cache.
                                                foreach (directorynodeObject item in m_directoryNodeCollection)
                                                {
                                                    if (item.NODE_DI_SUPER_IDX == selectoriginIdx)
                                                    {
                                                        m_childFolderCollection.Add(item);
                                                    }
                                                }
                                                if (m_childFolderCollection.Count > 0)
                                                {

                                                    // Moves the folder together with its children in one
                                                    // query. DI_SUPER_IDX is the new parent, and
                                                    // DI_LEVEL is the new level of the moved folder.
                                                    tbSqlStruct selectParam2 = new tbSqlStruct
                                                    {
                                                        queryType = "updateTB_DIRECTORYPlusChild",
                                                        DI_IDX = selectoriginIdx,
                                                        DI_SUPER_IDX = selecttargetIdx,
                                                        DI_LEVEL = targetsuperLevel + 1,
                                                        searchOption = 1,
                                                    };
                                                    sqlTool sqlSelect2 = new sqlTool();
                                                    var selectlist2 = sqlSelect2.sendQuery(selectParam2, "");
                                                    // Success is judged by the returned row count
                                                    // matching the number of direct children collected
                                                    // above. For example, three direct children require
                                                    // exactly three rows. Any other count is logged as a
                                                    // failed folder move, and UpdateMainView is not
                                                    // called.
                                                    if (selectlist2.Count == m_childFolderCollection.Count)
                                                    {
                                                        // Clearing the tree drag source means a later
                                                        // internal drop without a new tree drag takes the
                                                        // list-view source branch. UpdateMainView then
                                                        // refreshes the display after the change.
                                                        this.g_selectedDragNode = null;
                                                        UpdateMainView();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                        return;
                                                    }
                                                }
                                                else if (m_childFolderCollection.Count == 0)
                                                {
                                                    // A folder without children is moved with the
                                                    // single-folder update, and exactly one returned row
                                                    // counts as success.
                                                    tbSqlStruct selectParam2 = new tbSqlStruct
                                                    {
                                                        queryType = "updateTB_DIRECTORY",
                                                        DI_IDX = selectoriginIdx,
                                                        DI_SUPER_IDX = selecttargetIdx,
                                                        DI_LEVEL = targetsuperLevel + 1,
                                                        searchOption = 1,
                                                    };
                                                    sqlTool sqlSelect2 = new sqlTool();
                                                    var selectlist2 = sqlSelect2.sendQuery(selectParam2, "");
                                                    if (selectlist2.Count == 1)
                                                    {
                                                        this.g_selectedDragNode = null;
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
                                                // A folder of the same name already exists in the
                                                // target, so the move is refused and the user is
                                                // asked to use another name.
                                                System.Windows.Forms.MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                                return;
                                            }

                                        }
                                        else
                                        {
                                            // Reached when checkChildFolder returns false; the
                                            // message says the target is a sub-folder of the
                                            // source.
                                            System.Windows.Forms.MessageBox.Show("대상 폴더는 원본 폴더의 하위 폴더이므로 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            return;
                                        }
                                    }

                                }
                                else
                                {
                                    // Target tag is neither Drive nor Folder, so nothing is moved.
                                    return;
                                }

                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("최상위 드라이브는 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                return;
                            }
                        }
                        else { return; }
                    }
                    catch  //이동대상 파일목록 리스트뷰에서
                    {
                        // List-view source branch. It is reached whenever the tree branch throws,
                        // for example when no tree drag is pending or the drop lands on empty
                        // space. The dragged item's Name is matched both as a folder index and as
                        // a file index, because list items can stand for either, and the item's
                        // Tag decides which match is used.
                        m_selectItem = m_selectedDragItem;
                        selectoriginNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_selectItem.Name);
                        selectFileOriginNode = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX.ToString() == m_selectItem.Name);
                        m_targetItem = lv_fileList.GetItemAt(dropPoint.X, dropPoint.Y);
                        // As in the tree branch, dropping on a file item does nothing.
                        if (m_targetItem.Tag.ToString() == "File") { return; }

                        selecttargetNode = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX.ToString() == m_targetItem.Name);
                        if (m_targetItem != null)  // 드롭한 목적지가 빈 영역이 아닐 때
                        {
                            // Drive items in the list cannot be moved either.
                            if (m_selectItem.Tag.ToString() != "Drive")
                            {
                                // The target must be a drive or folder; other tags end the drop
                                // silently.
                                if (selecttargetNode.NODE_TAG.ToString() == "Drive" || selecttargetNode.NODE_TAG.ToString() == "Folder")
                                {
                                    // A dragged folder from the list goes through the same
                                    // self-drop, sub-folder, duplicate-name and child-count checks
                                    // as a folder dragged from the tree.
                                    if (m_selectItem.Tag.ToString() == "Folder")
                                    {
                                        int directorySelectSuperIdx = selectoriginNode.NODE_DI_SUPER_IDX;
                                        directoryName = selectoriginNode.NODE_DI_DIRNAME;
                                        selectoriginIdx = selectoriginNode.NODE_DI_IDX;
                                        selecttargetIdx = selecttargetNode.NODE_DI_IDX;
                                        targetsuperIdx = selecttargetNode.NODE_DI_SUPER_IDX;
                                        targetsuperLevel = selecttargetNode.NODE_DI_LEVEL;
                                        if (selectoriginIdx == selecttargetIdx) { return; }
                                        // As above, a false result from checkChildFolder means the
                                        // target lies under the source, and the move is refused.
                                        if (checkChildFolder(selectoriginIdx, targetsuperIdx))
                                        {
                                            tbSqlStruct selectParam = new tbSqlStruct
                                            {
                                                queryType = "selectDupTB_DIRECTORY",
                                                DI_DIRNAME = directoryName,
                                                DI_SUPER_IDX = selecttargetIdx,
                                                searchOption = 1,
                                            };
                                            sqlTool sqlSelect = new sqlTool();
                                            var selectlist = sqlSelect.sendQuery(selectParam, "");
                                            // No same-named folder under the target, so the move
                                            // can proceed.
                                            if (selectlist.Count == 0)
                                            {
                                                foreach (directorynodeObject item in m_directoryNodeCollection)
                                                {
                                                    if (item.NODE_DI_SUPER_IDX == selectoriginIdx)
                                                    {
                                                        m_childFolderCollection.Add(item);
                                                    }
                                                }
                                                if (m_childFolderCollection.Count > 0)
                                                {

                                                    tbSqlStruct selectParam2 = new tbSqlStruct
                                                    {
                                                        queryType = "updateTB_DIRECTORYPlusChild",
                                                        DI_IDX = selectoriginIdx,
                                                        DI_SUPER_IDX = selecttargetIdx,
                                                        DI_LEVEL = targetsuperLevel + 1,
                                                        searchOption = 1,
                                                    };
                                                    sqlTool sqlSelect2 = new sqlTool();
                                                    var selectlist2 = sqlSelect2.sendQuery(selectParam2, "");
                                                    // The returned row count must equal the direct-child
                                                    // count. On success, both drag-source fields are
                                                    // cleared, unlike in the tree branch, which clears
                                                    // only the node.
                                                    if (selectlist2.Count == m_childFolderCollection.Count)
                                                    {
                                                        this.g_selectedDragNode = null;
                                                        this.m_selectedDragItem = null;
                                                        UpdateMainView();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Program.g_lorreBexLogger.WriteLine("파일목록 드래그앤드랍 폴더 이동 실패");
                                                        return;
                                                    }
                                                }
                                                else if (m_childFolderCollection.Count == 0)
                                                {
                                                    tbSqlStruct selectParam2 = new tbSqlStruct
                                                    {
                                                        queryType = "updateTB_DIRECTORY",
                                                        DI_IDX = selectoriginIdx,
                                                        DI_SUPER_IDX = selecttargetIdx,
                                                        DI_LEVEL = targetsuperLevel + 1,
                                                        searchOption = 1,
                                                    };
                                                    sqlTool sqlSelect2 = new sqlTool();
                                                    var selectlist2 = sqlSelect2.sendQuery(selectParam2, "");
                                                    // A childless folder move succeeds only on exactly
                                                    // one updated row.
                                                    if (selectlist2.Count == 1)
                                                    {
                                                        this.g_selectedDragNode = null;
                                                        this.m_selectedDragItem = null;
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
                                                System.Windows.Forms.MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                                return;
                                            }

                                        }
                                        else
                                        {
                                            System.Windows.Forms.MessageBox.Show("대상 폴더는 원본 폴더의 하위 폴더이므로 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                            return;
                                        }
                                    }
                                    else if (m_selectItem.Tag.ToString() == "File")
                                    {
                                        // File move: the file keeps its name, and only its folder
                                        // index changes to the target. Before that, the target
                                        // folder is checked for a file of the same name.
                                        int nodiFileIdx = selectFileOriginNode.NODE_FI_IDX;
                                        string fileName2 = selectFileOriginNode.NODE_NAME;
                                        int ditargetidx = selecttargetNode.NODE_DI_IDX;
                                        tbSqlStruct selectParam = new tbSqlStruct
                                        {
                                            queryType = "selectDupTB_FILE",
                                            FI_FILENAME = fileName2,
                                            FI_DI_IDX = ditargetidx,
                                            searchOption = 1,
                                        };
                                        sqlTool sqlSelect = new sqlTool();
                                        var selectlist = sqlSelect.sendQuery(selectParam, "");

                                        // No clash in the target, so the file's folder index is
                                        // updated directly.
                                        if (selectlist.Count == 0)
                                        {

                                            //tbFile UPDATE 쿼리실행
                                            tbSqlStruct updateParam = new tbSqlStruct
                                            {
                                                queryType = "updateTB_FILE",
                                                FI_DI_IDX = ditargetidx,
                                                FI_IDX = nodiFileIdx,
                                                searchOption = 1,
                                            };
                                            sqlTool sqlUpdate = new sqlTool();
                                            var updatelist = sqlUpdate.sendQuery(updateParam, "");

                                            // One updated row means the file moved; anything else
                                            // is logged, and the view is not refreshed.
                                            if (updatelist.Count == 1)
                                            {

                                                this.m_selectedDragItem = null;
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
                                            // On a name clash, the user may choose to rename the
                                            // file and still move it; answering No cancels the
                                            // drop.
                                            if (System.Windows.Forms.MessageBox.Show("대상 폴더에 이름이 동일한 파일이 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) //리턴 예
                                            {
                                                // The rename form gets the original name and the
                                                // target folder index. Its ChangedName is used only
                                                // when it closes with OK. The using block disposes
                                                // the form on every path, including the early return
                                                // on cancel.
                                                using (lorreBexDuplicateChangeNameForm frm = new lorreBexDuplicateChangeNameForm(fileName2, ditargetidx))
                                                {
                                                    if (frm.ShowDialog() == DialogResult.OK)
                                                    {
                                                        var savename = frm.ChangedName;
                                                        // updatedupTB_FILE moves the file and writes the new
                                                        // name in one query, keyed by the file index.
                                                        selectParam = new tbSqlStruct
                                                        {
                                                            queryType = "updatedupTB_FILE",
                                                            FI_FILENAME = savename,
                                                            FI_DI_IDX = ditargetidx,
                                                            FI_IDX = nodiFileIdx,
                                                            searchOption = 1,
                                                        };
                                                        sqlTool sqlupdatedup = new sqlTool();
                                                        var updatelist2 = sqlupdatedup.sendQuery(selectParam, "");
                                                        // Exactly one updated row counts as a successful
                                                        // renamed move.
                                                        if (updatelist2.Count == 1)
                                                        {
                                                            this.m_selectedDragItem = null;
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
                                                        return;
                                                }
                                            }
                                            else
                                            {
                                                return; //리턴 아니오
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    return;
                                }

                            }
                            else
                            {
                                // The dragged list item is a drive, so the user is told that
                                // drives cannot be moved.
                                System.Windows.Forms.MessageBox.Show("최상위 드라이브는 이동이 불가합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                return;
                            }
                        }
                        else { return; }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from either internal branch ends here, including one thrown
                    // inside the list-view source branch itself; it is only logged.
                    Program.g_lorreBexLogger.WriteLine("파일 목록 드래그 앤 드롭 이벤트 실패 : " + ex.Message + "  " + ex.StackTrace);
                    return;

                }
            }
        }

        /// <summary>
        /// Starts an internal drag from the directory tree. Drive nodes cannot be dragged at all.
        /// The node is kept in g_selectedDragNode for the file list's drop handler, and only its
        /// display text travels in the data object. Because that data is text and not FileDrop, the
        /// drop handler treats it as an internal move.
        /// </summary>
        private void ltv_dirViewer_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode nodedragNode = e.Item as TreeNode;
            if (nodedragNode.Tag.ToString().Equals("Drive"))
            {
                return;
            }
            this.g_selectedDragNode = nodedragNode;

            // The text serves only as the drag payload; the drop handler identifies the source
            // through g_selectedDragNode, not through this string.
            string filePath = nodedragNode.Text;

            // 드래그 시작
            this.DoDragDrop(filePath, DragDropEffects.Copy | DragDropEffects.Move);

        }

        /// <summary>
        /// Sets the allowed effect while a drag is over the directory tree. File drags from outside
        /// get every effect, text data (what ltv_dirViewer_ItemDrag sends) gets Move, and anything
        /// else is refused. If reading the data object throws, the error is logged and the effect
        /// keeps its prior value.
        /// </summary>
        private void ltv_dirViewer_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                {
                    e.Effect = e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None;

                    var fromList_FilePath = (string[])e.Data.GetData(DataFormats.FileDrop);
                }
                else if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text) || e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text))
                {
                    // Text payloads come from drags started in the tree, so only Move is offered
                    // for them.
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    // Any other format is refused, so dropping it on the tree has no effect.
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("ltv_dirViewer_DragEnter실패: " + ex.Message + ex.StackTrace);
            }
        }
    }
}
