using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace lorreBex
{
    /// <summary>
    /// Settings: auto-login for this account, the programs that open each file type, and the
    /// password change (userPasswordChange to the login server; asyncReceiveClient applies the
    /// answer and logs the agent out).
    /// </summary>
    public class lorreBexPreferencesForm : Form
    {
        private CheckBox chk_autoLogin;
        private TextBox tb_curPw;
        private TextBox tb_newPw;
        private TextBox tb_newPwConfirm;

        public lorreBexPreferencesForm()
        {
            Label lb_user = new Label { Text = "계정 : " + Program.g_appPropertyData, Location = new Point(12, 12), Size = new Size(330, 20) };
            chk_autoLogin = new CheckBox { Text = "자동 로그인", Location = new Point(12, 36), Size = new Size(200, 22), Checked = lorreBexLoginForm.savedAutoLoginID() == Program.g_appPropertyData };
            chk_autoLogin.CheckedChanged += (s, e) => lorreBexLoginForm.saveAutoLoginID(chk_autoLogin.Checked ? Program.g_appPropertyData : string.Empty);
            Button btn_connectProc = new Button { Text = "연결프로그램 설정", Location = new Point(12, 64), Size = new Size(150, 28) };
            btn_connectProc.Click += (s, e) =>
            {
                using (lorrebexConnectionProgramForm form = new lorrebexConnectionProgramForm())
                {
                    form.Owner = this;
                    form.ShowDialog();
                }
            };
            GroupBox gb_pw = new GroupBox { Text = "비밀번호 변경", Location = new Point(12, 102), Size = new Size(330, 140) };
            tb_curPw = new TextBox { PasswordChar = '*', Location = new Point(120, 22), Size = new Size(195, 23) };
            tb_newPw = new TextBox { PasswordChar = '*', Location = new Point(120, 52), Size = new Size(195, 23) };
            tb_newPwConfirm = new TextBox { PasswordChar = '*', Location = new Point(120, 82), Size = new Size(195, 23) };
            Button btn_pw = new Button { Text = "변경", Location = new Point(225, 108), Size = new Size(90, 26) };
            btn_pw.Click += btn_pw_Click;
            gb_pw.Controls.AddRange(new Control[] {
                new Label { Text = "현재 비밀번호", Location = new Point(10, 25), Size = new Size(105, 20) }, tb_curPw,
                new Label { Text = "새 비밀번호", Location = new Point(10, 55), Size = new Size(105, 20) }, tb_newPw,
                new Label { Text = "새 비밀번호 확인", Location = new Point(10, 85), Size = new Size(105, 20) }, tb_newPwConfirm, btn_pw });
            Button btn_close = new Button { Text = "닫기", Location = new Point(252, 252), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lb_user, chk_autoLogin, btn_connectProc, gb_pw, btn_close });
            CancelButton = btn_close;
            ClientSize = new Size(354, 292);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "환경 설정";
        }

        private void btn_pw_Click(object sender, EventArgs e)
        {
            if (tb_newPw.Text.Length == 0 || tb_newPw.Text != tb_newPwConfirm.Text)
            {
                MessageBox.Show("새 비밀번호가 일치하지 않습니다.", "링크라이");
                return;
            }
            using (SHA256 sha = SHA256.Create())
            {
                Program.g_passwordHash = sha.ComputeHash(Encoding.UTF8.GetBytes(tb_curPw.Text));
                Program.g_newPasswordHash = sha.ComputeHash(Encoding.UTF8.GetBytes(tb_newPw.Text));
            }
            Program.g_asyncSendClient.Send(loServSignal.userPasswordChange, null);
            tb_curPw.Text = tb_newPw.Text = tb_newPwConfirm.Text = string.Empty;
            MessageBox.Show("비밀번호 변경을 요청했습니다.", "링크라이");
        }
    }
}
