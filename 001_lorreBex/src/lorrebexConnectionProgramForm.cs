using System;
using System.Drawing;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex
{
    /// <summary>
    /// Registers the program that opens files of an extension for this user (5250
    /// "checkconnectProc"); FileRunProc reads it back with "getConnectProcValue".
    /// </summary>
    public class lorrebexConnectionProgramForm : Form
    {
        private TextBox tb_extension;
        private TextBox tb_program;

        public lorrebexConnectionProgramForm()
        {
            Label lb_ext = new Label { Text = "확장자", Location = new Point(12, 15), Size = new Size(70, 20) };
            tb_extension = new TextBox { Location = new Point(90, 12), Size = new Size(100, 23) };
            Label lb_prog = new Label { Text = "연결프로그램", Location = new Point(12, 48), Size = new Size(78, 20) };
            tb_program = new TextBox { Location = new Point(90, 45), Size = new Size(250, 23) };
            Button btn_find = new Button { Text = "찾기", Location = new Point(346, 44), Size = new Size(60, 25) };
            Button btn_ok = new Button { Text = "등록", Location = new Point(220, 82), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "닫기", Location = new Point(316, 82), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_find.Click += (s, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        tb_program.Text = dialog.FileName;
                    }
                }
            };
            tb_extension.Leave += (s, e) => showRegistered();
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] { lb_ext, tb_extension, lb_prog, tb_program, btn_find, btn_ok, btn_cancel });
            CancelButton = btn_cancel;
            ClientSize = new Size(418, 122);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "연결프로그램 등록";
        }

        private string extension()
        {
            string m_ext = tb_extension.Text.Trim().ToLower();
            return m_ext.Length == 0 || m_ext.StartsWith(".") ? m_ext : "." + m_ext;
        }

        private void showRegistered()
        {
            if (extension().Length == 0)
            {
                return;
            }
            string m_value = new ipcTool().sendMessage(new ipcStruct { cmd = "getConnectProcValue", appPropertyData = Program.g_appPropertyData, registryKey = extension() });
            if (!string.IsNullOrEmpty(m_value))
            {
                tb_program.Text = m_value != "none Msg" ? m_value : string.Empty;
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (extension().Length < 2 || tb_program.Text.Trim().Length == 0)
            {
                MessageBox.Show("확장자와 연결프로그램을 입력하세요.", "링크라이");
                return;
            }
            string m_result = new ipcTool().sendMessage(new ipcStruct
            {
                cmd = "checkconnectProc",
                appPropertyData = Program.g_appPropertyData,
                registryKey = extension(),
                registryValue = tb_program.Text.Trim()
            });
            if (m_result == "success")
            {
                MessageBox.Show(extension() + " 연결프로그램이 등록되었습니다.", "링크라이");
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show("연결프로그램 등록에 실패했습니다.", "링크라이");
        }
    }
}
