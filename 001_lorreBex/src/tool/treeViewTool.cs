/*
 * Rebuilds a TreeView from rows returned by the named query "selectTB_FileJoinDirectory",
 * splitting each row's directory and file name on backslashes and merging the segments into one
 * node hierarchy. Each node's Tag marks its kind ("drive" for the top segment, "folder" for middle
 * segments, the file name code for files), and its Name holds a directory or file index. After a
 * rebuild, expansion is restored from a dictionary keyed by node FullPath. getCheckedNodes gathers
 * copies of checked file nodes, and CheckAllChildNodes pushes one check state down a subtree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace lorreBex.tool
{
    class treeViewTool
    {
        public object ExpDataset { get; private set; }

        /// <summary>
        /// TreeView更新
        /// </summary>
        /// <param name="_treeView">更新するTreeView</param>
        /// <param name="type"></param>
        /// <param name="m_IsNodeExpend"></param>
        public void updateTreeView(TreeView _treeView, int type, Dictionary<string, bool> m_IsNodeExpend)
        {
            //全ノードを破棄
            _treeView.Nodes.Clear();

            //パラメータ
            tbSqlStruct lorrebexParam = new tbSqlStruct();
            // The query is picked by name through queryType; each returned row supplies
            // DI_DIRNAME, FI_FILENAME, FI_IDX, DI_IDX and FI_FILENAMECODE, which are used below.
            lorrebexParam.queryType = "selectTB_FileJoinDirectory";

            //sql接続
            sqlTool sqlT = new sqlTool();
            // A null result is treated as a failed query and falls through to the placeholder root
            // further down.
            List<tbSqlStruct> m_result = sqlT.sendQuery(lorrebexParam, "");

            //取得できたら
            if (m_result != null)
            {
                //0件であれば、ダミーノード追加
                if (m_result.Count == 0)
                {
                    //ノード追加
                    AddString(_treeView, "lorreBexDriver:\\", 0, 0, "");
                }
                //1件以上あれば、ドライブをAdd
                else
                {
                    // Rows are added in result order, and AddString merges paths into nodes that
                    // already exist, so rows sharing a directory prefix end up under one branch.
                    foreach (var i in m_result)
                    {
                        // A row with returnVal 0 adds the placeholder root and ends the loop, so
                        // later rows are skipped while rows added before it stay in the tree.
                        if (i.returnVal == 0)
                        {
                            AddString(_treeView, "lorreBexDriver:\\", 0, 0, "");
                            //ループ抜け
                            break;
                        }
                        else
                        {
                            // Directory and file name are joined with no separator, so the split
                            // relies on DI_DIRNAME ending in a backslash; for example "X:\a\" +
                            // "b.txt" gives the segments X:, a, b.txt.
                            AddString(_treeView, i.DI_DIRNAME + i.FI_FILENAME, i.FI_IDX, i.DI_IDX, i.FI_FILENAMECODE);
                        }
                    }
                }
            }
            //sql実行エラーの時点でダミーノード
            else
            {
                // The placeholder splits into the single segment "lorreBexDriver:", which becomes
                // a drive node with Name "0".
                AddString(_treeView, "lorreBexDriver:\\", 0, 0, "");
            }


            //lorrebexルートの展開
            if (_treeView.Nodes.Count > 0)
            {
                // Only the first top-level node is expanded here. Saved expansion is restored only
                // when the dictionary holds more than one entry, so a single saved entry is
                // ignored.
                _treeView.Nodes[0].Expand();

                //展開していたか参照
                if (m_IsNodeExpend.Count > 1)
                {
                    //展開ノード列挙
                    _treeView.BeginUpdate();
                    //拡張列挙
                    NodeExpender(_treeView.Nodes, m_IsNodeExpend);
                    // Closes the paint suspension opened before NodeExpender, so the tree redraws
                    // once after all saved expansions are applied.
                    _treeView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// TreeView作成用サブプロシージャ
        /// </summary>
        /// <param name="_treeView">対象TreeView</param>
        /// <param name="_name">Add対象文字</param>
        /// <param name="_FI_IDX">ファイル index</param>
        /// <param name="_DI_IDX">ディレクトリ index</param>
        private void AddString(TreeView _treeView, string _name, long _FI_IDX, long _DI_IDX, string _FI_FILENAMECODE)
        {
            // RemoveEmptyEntries drops the empty pieces left by leading, trailing or doubled
            // backslashes. An empty name yields no segments and adds nothing.
            string[] _temp = _name.Split(new Char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

            // p_node is the node for the previous segment; while it is null, lookups and additions
            // happen at the TreeView's top level.
            TreeNode p_node = null;
            TreeNodeCollection Coll;

            for (int i = 0; i < _temp.Length; i++)
            {
                Coll = null;

                if (p_node == null)
                    Coll = _treeView.Nodes;
                else
                    Coll = p_node.Nodes;

                // An existing node is reused as is, so its image, Tag and Name keep the values
                // from the row that first created it.
                p_node = FindNode(Coll, _temp[i]);

                if (p_node == null)
                {
                    p_node = Coll.Add(_temp[i]);
                    p_node.Name = _temp[i];//nameにフォルダ名

                    //ルート判定
                    if (i == 0)
                    {
                        // The first segment always becomes a drive node, even in a one-segment
                        // path, and its Name holds the directory index.
                        p_node.ImageIndex = 0;                  //画像 index
                        p_node.SelectedImageIndex = 0;          //画像 index
                        p_node.Tag = "drive";                   //リンク文字列
                        p_node.Name = _DI_IDX.ToString();       //ディレクトリ index
                        p_node.Expand();
                    }
                    //ファイル判定
                    else if (i == _temp.Length - 1 && _FI_IDX > 0)
                    {
                        // The last segment is a file only when the file index is positive; with
                        // FI_IDX 0 it becomes a folder. getCheckedChildNodes relies on this Tag
                        // not being "drive" or "folder".
                        p_node.ImageIndex = 2;                  //画像 index
                        p_node.SelectedImageIndex = 2;          //画像 index
                        p_node.Tag = _FI_FILENAMECODE;          //リンク文字列
                        p_node.Name = _FI_IDX.ToString();       //ファイル index
                    }
                    else
                    {
                        // Every middle segment of one path receives the same DI_IDX from its row,
                        // so the folders along that path share one directory index.
                        p_node.ImageIndex = 1;                  //画像 index
                        p_node.SelectedImageIndex = 1;          //画像 index
                        p_node.Tag = "folder";                  //リンク文字列
                        p_node.Name = _DI_IDX.ToString();       //ディレクトリ index
                    }
                }
            }
        }

        /// <summary>
        /// ノード検索
        /// </summary>
        /// <param name="nodes">ノード</param>
        /// <param name="p">検索対象のフォルダ名</param>
        /// <returns>検索結果のノード</returns>
        private TreeNode FindNode(TreeNodeCollection nodes, string p)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                // Matching ignores case by lowercasing both sides, and the first match wins.
                if (nodes[i].Text.ToLower() == p.ToLower())
                {
                    return nodes[i];
                }
            }
            // Null tells AddString to create the segment's node.
            return null;
        }

        /// <summary>
        /// チェックが付いているノードを処理する
        /// </summary>
        /// <param name="m_sourceNode">起点のノード</param>
        public TreeNodeCollection getCheckedNodes(TreeNode m_sourceNode)
        {
            // The collection starts empty and receives copies of the checked file nodes, because
            // a node already in the tree cannot be added to a second collection.
            TreeNodeCollection tnc = new TreeNode().Nodes;

            // The start node itself is never tested; only its descendants are.
            getCheckedChildNodes(m_sourceNode, ref tnc);

            return tnc;
        }

        /// <summary>
        /// チェックが付いているノードを処理する
        /// </summary>
        /// <param name="m_sourceNode">起点のノード</param>
        private void getCheckedChildNodes(TreeNode m_sourceNode, ref TreeNodeCollection m_returnList)
        {
            //m_returnListは参照型変数のためコレクションの削除指定はこちらでは行われない。

            foreach (TreeNode tn in m_sourceNode.Nodes)
            {
                // Tag must be non-null, or ToString throws. Nodes built by AddString always set
                // one.
                if ((tn.Checked == true) && tn.Tag.ToString().Equals("drive") == false && tn.Tag.ToString().Equals("folder") == false)
                {
                    // A clone is added because a TreeNode can belong to only one collection.
                    // Recursion still visits every child, whether or not the parent was added.
                    m_returnList.Add((TreeNode)tn.Clone());
                }
                //子があれば処理を実施
                getCheckedChildNodes(tn, ref m_returnList);
            }
        }

        /// <summary>
        /// 子ノードのチェックを有効化する
        /// </summary>
        /// <param name="treeNode">起点のノード</param>
        public void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                // Each descendant is set, not only direct children. Setting Checked raises the
                // TreeView's check events for every node reached.
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }


        /// <summary>
        /// 展開するノードを列挙する
        /// </summary>
        /// <param name="_nodes"></param>
        private void NodeExpender(TreeNodeCollection _nodes, Dictionary<string, bool> m_IsNodeExpend)
        {
            //展開済みノードをの列挙
            foreach (TreeNode tn in _nodes)
            {
                //現状存在しないノードの場合 true or false
                if (m_IsNodeExpend.ContainsKey(tn.FullPath) && m_IsNodeExpend[tn.FullPath])
                {
                    // Entries with a false value, and paths that no longer exist, are skipped.
                    // NodeIndexMapper finds this same node in _nodes, so the following Expand acts
                    // on tn again.
                    tn.Expand();
                    //フルパスで検索はできないのでノードインデックスに置き換え
                    int index = NodeIndexMapper(_nodes, tn.FullPath);
                    //ノードインデックスを参照し展開されているノードのインデックスを取得
                    _nodes[index].Expand();
                }
                // Recursion visits every node that has children, expanded or not, so a saved child
                // can be expanded under a collapsed parent.
                if (tn.Nodes.Count > 0)
                {
                    //子があれば処理を実施
                    NodeExpender(tn.Nodes, m_IsNodeExpend);
                }
            }
        }

        /// <summary>
        /// treenodeフルパスからノードインデックスに置き換え
        /// </summary>
        /// <param name="_nodes"></param>
        /// <param name="tarPath"></param>
        /// <returns></returns>
        public int NodeIndexMapper(TreeNodeCollection _nodes, string tarPath)
        {
            // Returns the 0-based position of the first node whose FullPath exactly equals
            // tarPath, with case mattering.
            int index = 0;
            foreach (TreeNode tn in _nodes)
            {
                if (tarPath.Equals(tn.FullPath))
                {
                    return index;
                }
                index += 1;
            }
            // A miss also returns 0, which cannot be told apart from a match at the first
            // position.
            return 0;

        }
    }
}
