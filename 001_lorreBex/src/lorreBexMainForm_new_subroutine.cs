/*
 * Drives the secure-disk folder tree and its file list. Expanding a tree node rebuilds its
 * children from m_directoryNodeCollection, matched by each node's Name, which holds its directory
 * index. Selecting a node shows its full path in lb_filePath, switches the list layout and context
 * menu by the node's tag, reloads the file list and expands the node. getFolderPath climbs parent
 * indexes recursively to build that path. The list fillers queue every ListView change on the UI
 * thread through BeginInvoke, the clear first and the adds after it, so the changes run in the
 * queued order; every method logs and swallows its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        /// <summary>
        /// Children are rebuilt on every expand, not cached: any existing child, including the "\\"
        /// placeholder, is dropped and replaced by the entries of m_directoryNodeCollection whose
        /// parent index equals this node's Name. The clear runs before the parse, so a node whose
        /// Name is not a number throws in int.Parse and the catch leaves it with no children.
        /// </summary>
        private void ltv_dirViewer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node.Nodes.Count >= 1)
                {
                    e.Node.Nodes.Clear();

                    var nodes = m_directoryNodeCollection.Where(x => x.NODE_DI_SUPER_IDX == int.Parse(e.Node.Name)).ToList();

                    TreeNode node = new TreeNode();

                    foreach (directorynodeObject dirObject in nodes)
                    {
                        if (dirObject.NODE_DI_SUPER_IDX != int.Parse(e.Node.Name))
                        {
                            continue;
                        }

                        // Name carries the directory index so that the int.Parse(node.Name) calls
                        // here and in the selection handlers can find the entry again; the icon is
                        // the same whether the node is selected or not.
                        node = new TreeNode
                        {
                            Text = dirObject.NODE_TEXT,
                            Tag = dirObject.NODE_TAG,
                            Name = dirObject.NODE_DI_IDX.ToString(),
                            ImageIndex = dirObject.NODE_IMGIDX,
                            SelectedImageIndex = dirObject.NODE_IMGIDX
                        };


                        e.Node.Nodes.Add(node);
                        // A dummy child makes the node show an expand arrow before its real
                        // children are loaded; the next expand replaces it.
                        node.Nodes.Add("\\");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_dirViewer_BeforeExpand" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// A tree selection becomes the current item and clears any list selection, so only one of
        /// the two is set at a time; the path label is updated before the list is reloaded.
        /// </summary>
        private void ltv_dirViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                m_selectedTreeNode = e.Node;
                m_selectedListViewItem = null;

                FolderPathTreeViewer(e.Node);
                FolderBrowserEvent(e.Node);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]ltv_dirViewer_AfterSelect" + ex.Message + ex.StackTrace);
                return;
            }
        }

        private void FolderBrowserEvent(TreeNode node)
        {
            directorynodeObjTool directoryInfotool = new directorynodeObjTool();

            try
            {
                m_directoryFileNodeCollection = directoryInfotool.GetDirectoryNodeObjCollection(directoryNodeViewType.SelectFileAndFolder, "", int.Parse(node.Name));
                // The layout and menu switch is skipped for the CDIN and CDOUT editions, which
                // keep whatever layout and menu they already had.
                if (Program.g_lorreBexEdition != "CDIN" && Program.g_lorreBexEdition != "CDOUT")
                {
                    // ReturnBox and Recycle Bin folders get the tall list without the send panels;
                    // only Recycle Bin gets contextMenuStrip1, and ReturnBox gets no menu. Any
                    // other tag restores the normal layout and fileListMenuStrip.
                    if (node.Tag.ToString() == "ReturnBox" || node.Tag.ToString() == "Recycle Bin")
                    {
                        lv_fileListResize();
                        if (node.Tag.ToString() == "Recycle Bin")
                        {
                            lv_fileList.ContextMenuStrip = contextMenuStrip1;
                        }
                        else
                        {
                            lv_fileList.ContextMenuStrip = null;
                        }
                    }
                    else
                    {
                        lv_fileListReturnSize();
                        lv_fileList.ContextMenuStrip = fileListMenuStrip;
                    }
                }

                // NavigateFileBrowser reloads the full file-and-folder set itself, so the
                // collection loaded above is replaced there.
                NavigateFileBrowser(int.Parse(node.Name));

                // Expanding raises BeforeExpand, which rebuilds this node's children from the
                // current collection.
                node.Expand();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]FolderBrowserEvent" + ex.Message + ex.StackTrace);
                return;
            }
        }

        private void FolderPathTreeViewer(TreeNode node)
        {
            int iNodeIDX = 0;
            string strNodeText = string.Empty;
            string strPathText = string.Empty;

            try
            {
                iNodeIDX = int.Parse(node.Name);
                strNodeText = node.Text;
                strPathText = getFolderPath(iNodeIDX, strNodeText);

                // Only a bare root name gets a trailing separator: "보안디스크" is shown as "보안디스크\\",
                // while "보안디스크\\Docs" is shown as it is.
                if (strPathText == "보안디스크")
                {
                    strPathText += "\\";
                }

                lb_filePath.Text = strPathText;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]FolderPathViewer" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Same as FolderPathTreeViewer, but it takes the index and name directly instead of
        /// reading them from a tree node.
        /// </summary>
        private void FolderPathListViewer(int m_selectDI_IDX, string m_selectDI_DIRNAME)
        {
            string strPathText = string.Empty;

            try
            {
                strPathText = getFolderPath(m_selectDI_IDX, m_selectDI_DIRNAME);

                if (strPathText == "보안디스크")
                {
                    strPathText += "\\";
                }

                lb_filePath.Text = strPathText;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]FolderPathViewer" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Prefixes parent names recursively: each call finds the node by index, finds its parent
        /// through NODE_DI_SUPER_IDX and prepends the parent's NODE_DI_DIRNAME to m_path. For
        /// example, index 5 "Docs" under index 2 "보안디스크" (whose parent 0 is absent) gives
        /// "보안디스크\\Docs" on the first call; the second call finds no parent and returns that
        /// string.
        /// </summary>
        private string getFolderPath(int m_selectDI_IDX, string m_path)
        {
            directorynodeObject m_selectedInfo = new directorynodeObject();
            directorynodeObject m_parentInfo = new directorynodeObject();
            int m_super_idx = 0;
            string superpath = string.Empty;

            try
            {
                m_selectedInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == m_selectDI_IDX);
                m_super_idx = m_selectedInfo.NODE_DI_SUPER_IDX;
                m_parentInfo = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == m_super_idx);
                // When the parent lookup finds nothing, this line throws before the null check
                // below is reached. The catch then ends the recursion with m_path, so a log entry
                // is written each time a path reaches the top.
                superpath = m_parentInfo.NODE_DI_DIRNAME + "\\" + m_path;

                if (m_parentInfo != null)
                {
                    return getFolderPath(m_super_idx, superpath);
                }
            }
            catch (Exception ex)
            {
                // Also reached when the starting index itself is missing from the collection; the
                // name passed in is then returned unchanged.
                superpath = m_path;
                Program.g_lorreBexLogger.WriteLine("getFolderPath: " + ex.Message + ex.StackTrace);
            }

            return superpath;
        }

        /// <summary>
        /// Tall layout: hides the send-management and list-menu panels, moves the list up from
        /// y=120 to y=37 and grows it from 266 to 349 px, so its bottom edge stays at 386 (37 + 349
        /// = 120 + 266).
        /// </summary>
        private void lv_fileListResize()
        {
            try
            {
                pn_sendFileManagement.Visible = false;
                pn_fileListMenu.Visible = false;
                pn_fileList.Size = new Size(580, 349);
                pn_fileList.Location = new Point(480, 37);
                lv_fileList.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("파일목록 resize 실패" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Restores the normal layout that lv_fileListResize changes; the two sizes and positions
        /// must stay paired.
        /// </summary>
        private void lv_fileListReturnSize()
        {
            try
            {
                pn_sendFileManagement.Visible = true;
                pn_fileListMenu.Visible = true;
                pn_fileList.Size = new Size(580, 266);
                pn_fileList.Location = new Point(480, 120);
                lv_fileList.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("파일목록 returnsize 실패" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// FileListView에 FileNode를 그리기
        /// </summary>
        /// <param name="_nodeName">선택된 Node Name</param>
        public void NavigateFileBrowser(int _nodeName)
        {
            string treeTag = string.Empty;
            directorynodeObjTool filenodeObjTool = new directorynodeObjTool();
            List<directorynodeObject> m_directoryCollectionLst = new List<directorynodeObject>();

            try
            {
                // ListView.Clear also removes columns. It is queued like the adds below, and
                // queued delegates run in order, so the clear lands before any item. An exception
                // inside a queued delegate is raised later on the UI thread, not in this method's
                // catch.
                lv_fileList.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_fileList.Clear();
                });
                lv_fileList.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_fileList.LargeImageList = il_ltvFileList;
                });

                // Loads every file and folder, then filters in memory to the direct children of
                // _nodeName.
                m_directoryFileNodeCollection = filenodeObjTool.GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder, "", 0);

                // The second sort becomes the main key: entries come out by NODE_DI_IDX
                // descending, and because LINQ sorting is stable, entries with equal indexes keep
                // their NODE_TEXT order.
                IOrderedEnumerable<directorynodeObject> nodes = m_directoryFileNodeCollection.Where(x => x.NODE_DI_SUPER_IDX.Equals(_nodeName)).OrderBy(x => x.NODE_TEXT).OrderByDescending(x => x.NODE_DI_IDX);

                string value;

                foreach (directorynodeObject fileNode in nodes)
                {
                    ListViewItem nodeItem;

                    value = fileNode.NODE_TAG.ToString();
                    // Files are named by their file index and show NODE_NAME_VIEW; folders are
                    // named by their directory index and use image 0; entries with any other tag
                    // are not shown.
                    if (value.Equals("File"))
                    {
                        nodeItem = new ListViewItem
                        {
                            Text = fileNode.NODE_NAME_VIEW,
                            Name = fileNode.NODE_FI_IDX.ToString(),
                            ImageIndex = fileNode.NODE_IMGIDX,
                            Tag = fileNode.NODE_TAG.ToString()
                        };
                    }
                    else if (value.Equals("Folder"))
                    {
                        nodeItem = new ListViewItem
                        {
                            Text = fileNode.NODE_TEXT,
                            Name = fileNode.NODE_DI_IDX.ToString(),
                            ImageIndex = 0,
                            Tag = fileNode.NODE_TAG.ToString()
                        };
                    }
                    else
                        continue;

                    // nodeItem is declared inside the loop, so each queued delegate captures its
                    // own item rather than the last one.
                    lv_fileList.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lv_fileList.Items.Add(nodeItem);
                    });

                    Program.g_lorreBexLogger.WriteLine("[NavigateFileBrowser] node Item : " + nodeItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateFileBrowser" + ex.Message + ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Renders a list supplied by the caller in the same way as NavigateFileBrowser, with no
        /// reload and no parent filter; file items show NODE_TEXT here rather than NODE_NAME_VIEW.
        /// </summary>
        public void NavigateSearchDirectoryBrowser(List<directorynodeObject> m_searchDirectoryList)
        {
            string fileTag = string.Empty;
            directorynodeObjTool filenodeObjTool = new directorynodeObjTool();
            List<directorynodeObject> m_directoryCollectionLst = new List<directorynodeObject>();

            try
            {
                lv_fileList.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_fileList.Clear();
                });
                lv_fileList.BeginInvoke((MethodInvoker)delegate ()
                {
                    lv_fileList.LargeImageList = il_ltvFileList;
                });

                IOrderedEnumerable<directorynodeObject> treeNode = m_searchDirectoryList.OrderBy(x => x.NODE_TEXT).OrderByDescending(x => x.NODE_DI_IDX);

                string value;
                foreach (directorynodeObject fileNode in treeNode)
                {
                    ListViewItem nodeItem;

                    value = fileNode.NODE_TAG.ToString();
                    if (value.Equals("File"))
                    {
                        nodeItem = new ListViewItem
                        {
                            Text = fileNode.NODE_TEXT,
                            Name = fileNode.NODE_FI_IDX.ToString(),
                            ImageIndex = fileNode.NODE_IMGIDX,
                            Tag = fileNode.NODE_TAG.ToString()
                        };
                    }
                    else if (value.Equals("Folder"))
                    {
                        nodeItem = new ListViewItem
                        {
                            Text = fileNode.NODE_TEXT,
                            Name = fileNode.NODE_DI_IDX.ToString(),
                            ImageIndex = 0,
                            Tag = fileNode.NODE_TAG.ToString()
                        };
                    }
                    else
                        continue;

                    lv_fileList.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lv_fileList.Items.Add(nodeItem);
                    });

                    Program.g_lorreBexLogger.WriteLine("[NavigateFileBrowser] node Item : " + nodeItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]NavigateFileBrowser" + ex.Message + ex.StackTrace);
                return;
            }
        }
    }
}
