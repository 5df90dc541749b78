using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex.buttonAction
{
    /// <summary>
    /// "보내기" of one file chosen outside the window (lorrebexTaskingProc "fileSendWithoutWindow"):
    /// the user ticks the recipients and the file goes out as lorrebexFileUploadForm sends it.
    /// </summary>
    public class lorrebexMouseClickFileUploadForm : Form
    {
        private readonly string m_fileName;
        private readonly string m_fileNameCode;
        private CheckedListBox clb_contacts;
        private List<tbSqlStruct> m_contacts;

        public lorrebexMouseClickFileUploadForm(string _fileName, string _fileNameCode)
        {
            m_fileName = _fileName;
            m_fileNameCode = _fileNameCode;
            m_contacts = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTUSER" }).Where(x => x.CU_IDX > 0).ToList();
            Label lb_file = new Label { Text = "보낼 파일 : " + _fileName, Location = new Point(12, 10), Size = new Size(300, 20) };
            clb_contacts = new CheckedListBox { Location = new Point(12, 34), Size = new Size(300, 180), CheckOnClick = true };
            foreach (tbSqlStruct contact in m_contacts)
            {
                clb_contacts.Items.Add(contact.CU_NAME + " (" + contact.CU_MAIL + ")");
            }
            Button btn_send = new Button { Text = "전송", Location = new Point(126, 222), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(222, 222), Size = new Size(90, 28) };
            btn_send.Click += btn_send_Click;
            btn_cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lb_file, clb_contacts, btn_send, btn_cancel });
            ClientSize = new Size(324, 262);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "파일 전송";
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            List<string> recipients = clb_contacts.CheckedIndices.Cast<int>().Select(i => m_contacts[i].CU_MAIL).ToList();
            if (recipients.Count == 0)
            {
                MessageBox.Show("받는 사람을 선택하세요.", "링크라이");
                return;
            }
            directorynodeObject file = new directorynodeObject { NODE_FI_FILENAMECODE = m_fileNameCode, NODE_NAME = m_fileName };
            Program.g_asyncSendClient.Send(loServSignal.fileUpload, lorrebexFileUploadForm.uploadList(new[] { file }, recipients));
            Close();
        }
    }
}
