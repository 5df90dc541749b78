using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// Deletes the copies of a sent file at the recipients the user ticks.
    /// </summary>
    public class lorreBexFileDeleteForm : lorreBexFileReturnForm
    {
        public lorreBexFileDeleteForm(string _fileNameCode, string _fileName) : base(_fileNameCode, _fileName)
        {
            Text = "배포 파일 삭제";
            Controls.OfType<Label>().First().Text = "삭제할 수신자를 선택하세요 : " + _fileName;
            Controls.OfType<Button>().First().Text = "삭제";
        }

        protected override void run(List<string> _recipients)
        {
            deleteDistributed(m_fileNameCode, _recipients);
        }
    }
}
