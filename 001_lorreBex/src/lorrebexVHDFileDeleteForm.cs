using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorreBex.tool;

namespace lorreBex
{
    /// <summary>
    /// Deletes files from the secure disk: 5117 "deleteFile" removes the stored file, its header
    /// and its DB row. The work is done on creation (the main window then waits on the loading
    /// box, which this clears).
    /// </summary>
    public class lorrebexVHDFileDeleteForm : Form
    {
        public lorrebexVHDFileDeleteForm(directorynodeObject _fileNode)
            : this(new List<directorynodeObject> { _fileNode })
        {
        }

        public lorrebexVHDFileDeleteForm(List<directorynodeObject> _fileNodes)
        {
            foreach (directorynodeObject node in _fileNodes)
            {
                if (node == null || node.IS_DIRECTORY || string.IsNullOrEmpty(node.NODE_FI_FILENAMECODE))
                {
                    continue;
                }
                if (Program.g_quadaLioControllTool.deleteFile(node.NODE_FI_FILENAMECODE, "1") < 0)
                {
                    Program.g_lorreBexLogger.WriteLine("[lorrebexVHDFileDeleteForm] 파일 삭제 실패 : " + node.NODE_NAME);
                }
            }
            Program.g_loadingStartCheck = false;
        }
    }
}
