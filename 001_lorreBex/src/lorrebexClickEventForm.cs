using System;
using System.Linq;
using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// Fills the main window's info tabs for the file clicked ("filenamecode:name"): block header
    /// history, the file's transactions (block history) and its file information, all from 5117.
    /// The work is done on creation; nothing is shown.
    /// </summary>
    public class lorrebexClickEventForm : Form
    {
        public lorrebexClickEventForm(string _codeAndName, lorreBexMainForm_new _owner)
        {
            int split = _codeAndName.IndexOf(':');
            string m_fileNameCode = split >= 0 ? _codeAndName.Substring(0, split) : _codeAndName;
            string m_fileName = split >= 0 ? _codeAndName.Substring(split + 1) : string.Empty;
            try
            {
                string blockInfo = Program.g_quadaLioControllTool.blockHeaderHistroy(m_fileNameCode);
                string transactionInfo = string.Join(Environment.NewLine,
                    Program.g_quadaLioControllTool.getBlockHistory(m_fileNameCode).Select(x => x.Key + " : " + x.Value));
                string fileInfo = Program.g_quadaLioControllTool.fileInfoFI_FILENAMECODE(m_fileNameCode, m_fileName);
                _owner.BeginInvoke((MethodInvoker)delegate
                {
                    _owner.tb_blockInfo.Text = blockInfo;
                    _owner.tb_transactionInfo.Text = transactionInfo;
                    _owner.tb_fileInfo.Text = m_fileName + Environment.NewLine + fileInfo;
                });
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[lorrebexClickEventForm] 파일 정보 조회 실패 : " + ex.Message);
            }
        }
    }
}
