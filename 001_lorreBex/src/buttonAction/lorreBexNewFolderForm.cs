using System;
using System.Drawing;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex.buttonAction
{
    /// <summary>
    /// "새 폴더": a TB_DIRECTORY row under the selected folder (its index, root and level), refused
    /// when a folder of that name is already there.
    /// </summary>
    public class lorreBexNewFolderForm : Form
    {
        private readonly long m_super_DI_IDX;
        private readonly long m_root_DI_IDX;
        private readonly long m_level;
        private TextBox tb_name;

        public lorreBexNewFolderForm(int _super_DI_IDX, int _root_DI_IDX, int _level)
        {
            m_super_DI_IDX = _super_DI_IDX;
            m_root_DI_IDX = _root_DI_IDX;
            m_level = _level;
            Label lb_info = new Label { Text = "새 폴더 이름", Location = new Point(12, 12), Size = new Size(300, 20) };
            tb_name = new TextBox { Text = "새 폴더", Location = new Point(12, 36), Size = new Size(300, 23) };
            Button btn_ok = new Button { Text = "만들기", Location = new Point(126, 70), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(222, 70), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] { lb_info, tb_name, btn_ok, btn_cancel });
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            ClientSize = new Size(324, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "새 폴더";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string m_name = tb_name.Text.Trim();
            if (m_name.Length == 0 || m_name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || m_name.Contains("\\"))
            {
                MessageBox.Show("사용할 수 없는 이름입니다.", "링크라이");
                return;
            }
            sqlTool tool = new sqlTool();
            if (tool.sendQuery(new tbSqlStruct { queryType = "selectDupTB_DIRECTORY", DI_DIRNAME = m_name, DI_SUPER_IDX = m_super_DI_IDX, searchOption = 1 }).Count != 0)
            {
                MessageBox.Show("이미 존재하는 폴더입니다. 다른 이름을 입력해주세요.", "링크라이");
                return;
            }
            tool.sendQuery(new tbSqlStruct
            {
                queryType = "insertTB_DIRECTORY",
                DI_DIRNAME = m_name,
                DI_SUPER_IDX = m_super_DI_IDX,
                DI_SUPER_IDX_ORG = 0,
                DI_ROOT_IDX = m_root_DI_IDX,
                DI_LEVEL = m_level + 1,
                searchOption = 1
            });
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
