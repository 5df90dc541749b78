using lorreBex.tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex.userControls
{
    class lorreBexTreeView : TreeView
    {


        /// <summary>
        /// Rebuilds the whole tree from the node records of the given type; the empty string is
        /// passed through as the lookup filter.
        /// </summary>
        public void SpreadAddressTreeView(NodeViewType _nType)
        {

            var nodeCollections = new nodeObjTool().GetNodeObjCollection(_nType, "");
            SynchronizeAddressNodeView(nodeCollections);
        }


        private List<nodeObject> SynchronizeAddressNodeView(List<nodeObject> nodeCollection)
        {
            try
            {
                // Both branches queue the same rebuild with BeginInvoke, so the tree is always
                // filled later on the UI thread and never during this call.
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.Nodes.Clear();
                        // AppendAddressNode returns null when there are no records or no roots,
                        // which leaves the tree empty after the clear.
                        AppendAddressNode(nodeCollection, "")?.ForEach(x =>
                        {
                            this.Nodes.Add(x);
                        });
                        Refresh();
                        // Only the first root is expanded; any other roots stay collapsed.
                        if (this.Nodes.Count > 0) this.Nodes[0].ExpandAll();
                    }));
                }
                else
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.Nodes.Clear();
                        AppendAddressNode(nodeCollection, "")?.ForEach(x =>
                        {
                            this.Nodes.Add(x);
                        });
                        Refresh();
                        if (this.Nodes.Count > 0) this.Nodes[0].ExpandAll();
                    }));
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SynchronizeNodeView] error : " + ex.Message);
            }

            // Returns the same list it was given, before the queued rebuild has run.
            return nodeCollection;
        }


        /// <summary>
        /// Builds the child nodes of parent by recursion, where a record is a child when its
        /// NODE_SUPERNODE equals the parent's NODE_NAME; roots are found with parent "". A cycle in
        /// these links recurses until the stack overflows.
        /// </summary>
        private List<TreeNode> AppendAddressNode(List<nodeObject> nodeCollection, string parent)
        {
            List<nodeObject> _objLst = new List<nodeObject>();
            List<TreeNode> _treeNodeLst = new List<TreeNode>();

            try
            {
                if (nodeCollection == null || nodeCollection.Count == 0)
                {
                    // An empty or null collection is logged and turned into a null result by the
                    // catch below.
                    throw new Exception("[Error] AppendNode");
                }

                nodeCollection.ForEach(x =>
                {
                    // A record with a null NODE_SUPERNODE throws here, which aborts the whole
                    // level and returns null.
                    if (x.NODE_SUPERNODE.Equals(parent))
                    {
                        _objLst.Add(x);
                    }
                });

                if (_objLst.Count() < 1) return null;

                foreach (var _objNode in _objLst)
                {
                    var node = new TreeNode()
                    {
                        Text = _objNode.NODE_TEXT,
                        Name = _objNode.NODE_MAIL,
                        Tag = _objNode.NODE_TAG,
                        ImageIndex = _objNode.NODE_IMGIDX,
                        SelectedImageIndex = _objNode.NODE_IMGIDX
                    };

                    AppendAddressNode(nodeCollection, _objNode?.NODE_NAME)?.ForEach(x =>
                    {
                        if (x != null) node.Nodes.Add(x);
                    });
                    _treeNodeLst.Add(node);
                }
                return _treeNodeLst;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]AppendNode" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Depth-first search by node Name: each level's own keys are checked before descending,
        /// and the first match wins. Returns null when nothing matches.
        /// </summary>
        public TreeNode FindNode(TreeNodeCollection nodes, string key)
        {
            if (nodes[key] != null)
                return nodes[key];

            foreach (TreeNode child in nodes)
            {
                TreeNode returnNode = FindNode(child.Nodes, key);
                if (returnNode != null)
                    return returnNode;
            }
            return null;
        }


    }
}
