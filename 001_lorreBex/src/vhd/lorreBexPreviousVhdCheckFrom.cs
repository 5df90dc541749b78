using System;
using System.Drawing;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex.vhd
{
    /// <summary>
    /// Takes back the wallet an earlier install left (the path the service's "previous vhd check"
    /// answered): 5250 "vhd mount" with that disk makes it the user's registered disk again. OK only
    /// when the mount succeeds.
    /// </summary>
    public class lorreBexPreviousVhdCheckFrom : Form
    {
        private readonly string m_previousVhd;

        public lorreBexPreviousVhdCheckFrom(string _previousVhd)
        {
            m_previousVhd = _previousVhd;
            Label lb_info = new Label { Text = "이전 전자지갑 : " + _previousVhd + "\n이 지갑을 다시 연결합니다.", Location = new Point(15, 12), Size = new Size(330, 40) };
            Button btn_ok = new Button { Text = "연결", Location = new Point(150, 62), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(250, 62), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] { lb_info, btn_ok, btn_cancel });
            AcceptButton = btn_ok;
            CancelButton = btn_cancel;
            ClientSize = new Size(355, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "이전 전자지갑";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            int split = m_previousVhd.LastIndexOf('\\');
            ipcStruct param = new ipcStruct();
            param.cmd = "vhd mount";
            param.vhdPath = split >= 0 ? m_previousVhd.Substring(0, split + 1) : string.Empty;
            param.vhdName = split >= 0 ? m_previousVhd.Substring(split + 1) : m_previousVhd;
            param.userName = Program.g_curWindowsUserName;
            if (new ipcTool().sendMessage(param).Equals("success"))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show("vhd 마운트에 실패했습니다.", "링크라이");
        }
    }
}
