using System;
using System.Drawing;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex
{
    /// <summary>
    /// Asks for a new name when a file (or folder) of that name is already in the target folder.
    /// OK only with a name that is free there; ChangedName holds it.
    /// </summary>
    public class lorreBexDuplicateChangeNameForm : Form
    {
        private readonly long m_super_DI_IDX;
        private readonly bool m_isFolder;
        private TextBox tb_name;

        public string ChangedName { get; private set; } = string.Empty;

        public lorreBexDuplicateChangeNameForm(string _name, long _super_DI_IDX, bool _isFolder = false)
        {
            m_super_DI_IDX = _super_DI_IDX;
            m_isFolder = _isFolder;
            Label lb_info = new Label { Text = "새 이름을 입력하세요.", Location = new Point(12, 12), Size = new Size(300, 20) };
            tb_name = new TextBox { Text = _name, Location = new Point(12, 36), Size = new Size(300, 23) };
            Button btn_ok = new Button { Text = "확인", Location = new Point(126, 70), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(222, 70), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] { lb_info, tb_name, btn_ok, btn_cancel });
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            ClientSize = new Size(324, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "이름 변경";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string m_name = tb_name.Text.Trim();
            if (m_name.Length == 0 || m_name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || m_name.Contains("\\"))
            {
                MessageBox.Show("사용할 수 없는 이름입니다.", "링크라이");
                return;
            }
            if (isDuplicate(m_name))
            {
                MessageBox.Show("이미 존재하는 이름입니다. 다른 이름을 입력해주세요.", "링크라이");
                return;
            }
            ChangedName = m_name;
            DialogResult = DialogResult.OK;
            Close();
        }

        private bool isDuplicate(string m_name)
        {
            tbSqlStruct query = new tbSqlStruct();
            query.searchOption = 1;
            if (m_isFolder)
            {
                query.queryType = "selectDupTB_DIRECTORY";
                query.DI_DIRNAME = m_name;
                query.DI_SUPER_IDX = m_super_DI_IDX;
            }
            else
            {
                query.queryType = "selectDupTB_FILE";
                query.FI_FILENAME = m_name;
                query.FI_FILENAME_VIEW = m_name;
                query.FI_DI_IDX = m_super_DI_IDX;
            }
            return new sqlTool().sendQuery(query).Count != 0;
        }
    }
}
