using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// Deletes the copies of a sent file at every recipient; the work is done on creation.
    /// </summary>
    public class lorrebexAllFileDeleteForm : Form
    {
        public lorrebexAllFileDeleteForm(string _fileNameCode)
        {
            List<string> recipients = lorreBexFileReturnForm.recipientsOf(_fileNameCode);
            if (recipients.Count == 0)
            {
                Program.g_loadingStartCheck = false;
                return;
            }
            lorreBexFileReturnForm.deleteDistributed(_fileNameCode, recipients);
        }
    }
}
