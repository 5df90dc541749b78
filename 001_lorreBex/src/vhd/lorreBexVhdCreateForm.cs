using System;
using System.Drawing;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex.vhd
{
    /// <summary>
    /// Creates the user's wallet (the secure disk) when none exists: the user picks its size, the
    /// agent service (5250 "vhd create") makes and mounts it. OK only when the service answers
    /// "success".
    /// </summary>
    public class lorreBexVhdCreateForm : Form
    {
        private ComboBox cb_size;
        private Button btn_create;
        private Button btn_cancel;

        public lorreBexVhdCreateForm()
        {
            Label lb_info = new Label { Text = "사용할 전자지갑(보안디스크)이 없습니다.\n지갑 크기를 선택하고 생성하세요.", Location = new Point(15, 12), Size = new Size(300, 36) };
            Label lb_size = new Label { Text = "크기(MB)", Location = new Point(15, 60), Size = new Size(70, 20) };
            cb_size = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 57), Size = new Size(120, 23) };
            cb_size.Items.AddRange(new object[] { "300", "500", "1000", "2000" });
            cb_size.SelectedIndex = 0;
            btn_create = new Button { Text = "생성", Location = new Point(90, 95), Size = new Size(90, 28) };
            btn_cancel = new Button { Text = "취소", Location = new Point(190, 95), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_create.Click += btn_create_Click;
            Controls.AddRange(new Control[] { lb_info, lb_size, cb_size, btn_create, btn_cancel });
            AcceptButton = btn_create;
            CancelButton = btn_cancel;
            ClientSize = new Size(320, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "전자지갑 생성";
        }

        private void btn_create_Click(object sender, EventArgs e)
        {
            ipcStruct param = new ipcStruct();
            param.cmd = "vhd create";
            param.registryKey = Program.g_appPropertyData;
            // A name of its own: an earlier wallet the user chose not to use (checkVhd) stays as it is.
            // 28 characters: ipcStruct.vhdName carries 29.
            param.vhdName = "LorreBexDisk" + DateTime.Now.ToString("yyMMddHHmmss") + ".vhd";
            param.vhdPath = "C:\\";
            param.vhdSize = cb_size.SelectedItem.ToString();
            param.userName = Program.g_curWindowsUserName;
            string createResult = new ipcTool().sendMessage(param);
            if (createResult.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("지갑 생성이 완료되었습니다.");
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            Program.g_lorreBexLogger.WriteLine("[실패] 지갑 생성에 실패했습니다. (" + createResult + ")");
            MessageBox.Show("지갑 생성에 실패했습니다. 디스크 용량을 확인해주세요.", "링크라이");
        }
    }
}
