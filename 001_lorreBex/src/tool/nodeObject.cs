/*
 * Two plain property holders for tree nodes: nodeObject carries a node's parent, depth, text,
 * name, mail, tag, icon and folder flag, and contactTagObj carries contact data that can be
 * attached to a node.
 */
namespace lorreBex.tool
{
    public class nodeObject
    {
        /// <summary>
        /// Every property starts with a non-null default: empty strings, zero, false, and a fresh
        /// object as NODE_TAG.
        /// </summary>
        public nodeObject()
        {
            NODE_SUPERNODE = string.Empty;
            NODE_DEPT = 0;
            NODE_TEXT = string.Empty;
            NODE_NAME = string.Empty;
            NODE_MAIL = string.Empty;
            NODE_TAG = new object();
            NODE_IMGIDX = 0;
            IS_DIRECTORY = false;
        }

        public string NODE_SUPERNODE { get; set; }
        public int NODE_DEPT { get; set; }
        public string NODE_TEXT { get; set; }
        public string NODE_NAME { get; set; }
        public string NODE_MAIL { get; set; }
        public object NODE_TAG { get; set; }
        public int NODE_IMGIDX { get; set; }
        public bool IS_DIRECTORY { get; set; }
    }

    /// <summary>
    /// Has no constructor, so its string properties start as null and its numbers at zero.
    /// </summary>
    public class contactTagObj
    {
        public string mail { get; set; }
        public int level { get; set; }
        public string levelName { get; set; }
        public int CU_IDX { get; set; }
        public NodeInteractType nodeType { get; set; }
    }
}
