using System;
using System.Windows.Forms;

namespace callaVex.Forms
{
    /// <summary>
    /// 소셜(네이버) 인증 창. 열리면 브라우저로 네이버 로그인을 시작하고, 인증이 끝나면 OAuthNaver가 이 창을
    /// 닫는다. 결과는 UserDTO.AUTHTYPE으로 호출한 쪽(Uc_register)이 확인한다.
    /// </summary>
    public partial class Frm_SsoAuth : Form
    {
        private OAuth.OAuthNaver m_oAuthNaver;

        public Frm_SsoAuth()
        {
            InitializeComponent();
            this.m_oAuthNaver = new OAuth.OAuthNaver(this);
        }

        private void Frm_SsoAuth_Shown(object sender, EventArgs e)
        {
            Program.g_lorreBexLogger.WriteLine("소셜 인증 시작");
            this.m_oAuthNaver.Start();
        }

        private void Btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
