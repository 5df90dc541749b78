using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex.buttonAction
{
    /// <summary>
    /// "사용자 추가": a contact (TB_CONTACTUSER) in the address book, optionally in a group, who can
    /// be sent files and receive them. A mail already in the book is refused.
    /// </summary>
    public class lorrebexInputUserForm : Form
    {
        private TextBox tb_mail;
        private TextBox tb_name;
        private ComboBox cb_group;
        private tbSqlStruct[] m_groups;

        public lorrebexInputUserForm()
        {
            m_groups = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTGROUP" }).Where(x => x.CG_IDX > 0).ToArray();
            tb_mail = new TextBox { Location = new Point(90, 12), Size = new Size(220, 23) };
            tb_name = new TextBox { Location = new Point(90, 44), Size = new Size(220, 23) };
            cb_group = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 76), Size = new Size(220, 23) };
            cb_group.Items.Add("(개인 사용자)");
            cb_group.Items.AddRange(m_groups.Select(x => (object)x.CG_NAME).ToArray());
            cb_group.SelectedIndex = 0;
            Button btn_ok = new Button { Text = "추가", Location = new Point(124, 110), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(220, 110), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "메일(ID)", Location = new Point(12, 15), Size = new Size(75, 20) }, tb_mail,
                new Label { Text = "이름", Location = new Point(12, 47), Size = new Size(75, 20) }, tb_name,
                new Label { Text = "그룹", Location = new Point(12, 79), Size = new Size(75, 20) }, cb_group, btn_ok, btn_cancel });
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            ClientSize = new Size(324, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "사용자 추가";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string m_mail = tb_mail.Text.Trim();
            string m_name = tb_name.Text.Trim();
            if (m_mail.IndexOf('@') < 1 || m_name.Length == 0)
            {
                MessageBox.Show("메일과 이름을 입력하세요.", "링크라이");
                return;
            }
            sqlTool tool = new sqlTool();
            if (tool.sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTUSER" }).Any(x => x.CU_MAIL.Equals(m_mail, StringComparison.OrdinalIgnoreCase)))
            {
                MessageBox.Show("이미 주소록에 있는 사용자입니다.", "링크라이");
                return;
            }
            tbSqlStruct group = cb_group.SelectedIndex > 0 ? m_groups[cb_group.SelectedIndex - 1] : null;
            tool.sendQuery(new tbSqlStruct
            {
                queryType = "insertTB_CONTACTUSER",
                CU_NAME = m_name,
                CU_EU_ID = m_mail,
                CU_MAIL = m_mail,
                CU_DEPARTMENT = group != null ? group.CG_NAME : string.Empty,
                CU_DEPARTMENTCODE = group != null ? group.CG_CODE : string.Empty,
                CU_ISEND = 1,
                CU_IRECEIVE = 1,
                searchOption = 1
            });
            Program.g_updateMainView?.Invoke();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
