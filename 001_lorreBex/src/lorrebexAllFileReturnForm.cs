using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// Recalls the file from every recipient at once; the work is done on creation (the main window
    /// then waits on the loading box).
    /// </summary>
    public class lorrebexAllFileReturnForm : Form
    {
        public lorrebexAllFileReturnForm(string _fileNameCode)
        {
            List<string> recipients = lorreBexFileReturnForm.recipientsOf(_fileNameCode);
            if (recipients.Count == 0)
            {
                Program.g_loadingStartCheck = false;
                return;
            }
            lorreBexFileReturnForm.recall(_fileNameCode, lorreBexFileReturnForm.fileNameOf(_fileNameCode), recipients);
        }
    }
}
