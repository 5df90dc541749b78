/*
 * Two plain data holders. directorynodeObject's constructor gives every property a non-null start
 * value: empty strings, zero ints, a fresh object for NODE_TAG, and false for IS_DIRECTORY.
 * directoryFileTagObj has no constructor, so its properties keep the language defaults.
 */
using System;
using System.Windows.Forms;


namespace lorreBex.tool
{
    public class directorynodeObject
    {
        /// <summary>
        /// Each property is set here so a caller can read any string or NODE_TAG on a new node
        /// without a null check. NODE_TAG gets its own new object rather than null, so two fresh
        /// nodes never share a tag instance.
        /// </summary>
        public directorynodeObject() {

            this.NODE_DI_DIRNAME = string.Empty;
            this.NODE_DI_SUPER_IDX = 0;
            this.NODE_SORT_SUPER_IDX = 0;
            this.NODE_DI_ROOT_IDX = 0;
            this.NODE_DI_LEVEL = 0;
            this.NODE_NAME = string.Empty;
            this.NODE_NAME_VIEW = string.Empty;
            this.NODE_DI_IDX = 0;
            this.NODE_DI_SUPER_IDX_ORG = 0;
            this.NODE_FI_IDX = 0;
            this.NODE_FI_DI_IDX_ORG = 0;
            this.NODE_FI_FILENAMECODE = string.Empty;
            this.NODE_TAG = new object();
            this.NODE_IMGIDX = 0;
            this.NODE_TEXT = string.Empty;
            this.IS_DIRECTORY = false;
        }

        public string NODE_DI_DIRNAME
        {
            get;
            set;
        }

        public int NODE_DI_SUPER_IDX
        {
            get;
            set;
        }

        public int NODE_SORT_SUPER_IDX
        {
            get;
            set;
        }

        public int NODE_DI_ROOT_IDX
        {
            get;
            set;
        }

        public int NODE_DI_LEVEL
        {
            get;
            set;
        }

        public string NODE_NAME
        {
            get;
            set;
        }

        public string NODE_NAME_VIEW
        {
            get;
            set;
        }

        public int NODE_DI_IDX
        {
            get;
            set;
        }

        public int NODE_DI_SUPER_IDX_ORG
        {
            get;
            set;
        }

        public int NODE_FI_IDX
        {
            get;
            set;
        }

        public int NODE_FI_DI_IDX_ORG
        {
            get;
            set;
        }

        public string NODE_FI_FILENAMECODE
        {
            get;
            set;
        }

        public object NODE_TAG
        {
            get;
            set;
        }

        public int NODE_IMGIDX
        {
            get;
            set;
        }

        public string NODE_TEXT
        {
            get;
            set;
        }

        /// <summary>
        /// IS_DIRECTORY is false by default, so a node counts as a file entry until a caller sets
        /// it to true.
        /// </summary>
        public bool IS_DIRECTORY
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Without a constructor, filenameCode starts as null, unlike NODE_FI_FILENAMECODE on
    /// directorynodeObject. FI_IDX starts at 0, and both enum properties start at their underlying
    /// value 0.
    /// </summary>
    public class directoryFileTagObj
    {

        public string filenameCode {
            get;
            set;
        }

        public int FI_IDX
        {
            get;
            set;
        }

        public directoryNodeType nodeType
        {
            get;
            set;
        }

        public directoryNodeInteractType Type {
            get;
            set;
        }
    }
}
