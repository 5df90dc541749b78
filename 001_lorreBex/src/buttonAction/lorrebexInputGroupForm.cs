using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex.buttonAction
{
    /// <summary>
    /// "그룹 추가": a group (TB_CONTACTGROUP) in the address book, at the top or under another
    /// group; contacts are put in it with "사용자 추가".
    /// </summary>
    public class lorrebexInputGroupForm : Form
    {
        private TextBox tb_name;
        private ComboBox cb_parent;
        private tbSqlStruct[] m_groups;

        public lorrebexInputGroupForm()
        {
            m_groups = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTGROUP" }).Where(x => x.CG_IDX > 0).ToArray();
            tb_name = new TextBox { Location = new Point(90, 12), Size = new Size(220, 23) };
            cb_parent = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 44), Size = new Size(220, 23) };
            cb_parent.Items.Add("(최상위)");
            cb_parent.Items.AddRange(m_groups.Select(x => (object)x.CG_NAME).ToArray());
            cb_parent.SelectedIndex = 0;
            Button btn_ok = new Button { Text = "추가", Location = new Point(124, 78), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(220, 78), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "그룹 이름", Location = new Point(12, 15), Size = new Size(75, 20) }, tb_name,
                new Label { Text = "상위 그룹", Location = new Point(12, 47), Size = new Size(75, 20) }, cb_parent, btn_ok, btn_cancel });
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            ClientSize = new Size(324, 118);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "그룹 추가";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string m_name = tb_name.Text.Trim();
            if (m_name.Length == 0)
            {
                MessageBox.Show("그룹 이름을 입력하세요.", "링크라이");
                return;
            }
            if (m_groups.Any(x => x.CG_NAME == m_name))
            {
                MessageBox.Show("이미 있는 그룹입니다.", "링크라이");
                return;
            }
            tbSqlStruct parent = cb_parent.SelectedIndex > 0 ? m_groups[cb_parent.SelectedIndex - 1] : null;
            new sqlTool().sendQuery(new tbSqlStruct
            {
                queryType = "insertTB_CONTACTGROUP",
                CG_CODE = "G" + DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                CG_NAME = m_name,
                CG_PARENT_CODE = parent != null ? parent.CG_CODE : string.Empty,
                CG_PARENT_NAME = parent != null ? parent.CG_NAME : string.Empty,
                CG_DEPTH = parent != null ? parent.CG_DEPTH + 1 : 1,
                CG_HIDDEN = 0,
                searchOption = 1
            });
            Program.g_updateMainView?.Invoke();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
