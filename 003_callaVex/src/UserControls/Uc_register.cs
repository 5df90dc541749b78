using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using callaVex.Modules;

namespace callaVex.UserControls
{
    /// <summary>
    /// 회원가입 요청시 Sso 진행여부를 진행하여 로그인을 한다. (메일, 암호, 암호확인 UI 포함)
    /// </summary>
    public partial class Uc_register : UserControl
    {
        private Modules.Mdu_esRai m_esRai;
        /// <summary>
        /// This resource set is kept to reload the designer's original images for buttons and
        /// panels.
        /// </summary>
        private ComponentResourceManager m_res = new ComponentResourceManager(typeof(Uc_register));
        public Uc_register()
        {
            InitializeComponent();
            Program.g_lorreBexLogger.WriteLine("회원가입 시작");
            // The mail label is set once at construction, so a later change to AU_ID is not shown.
            this.lb_uMail.Text = DataStruct.UserDTO.Instance.AU_ID;
            Program.g_lorreBexLogger.WriteLine("UserMail : " + DataStruct.UserDTO.Instance.AU_ID);
            this.m_esRai = new Modules.Mdu_esRai();
        }

        #region 다음

        /// <summary>
        /// 다음 버튼 눌렀을 때 일어나는 이벤트
        /// </summary>
        /// <param name="sender"> 입력할 text를 받음 </param>
        /// <param name="e"> 입력 양식이 완료된 데이터를 보냄 </param>
        private void Btn_reg_Click(object sender, EventArgs e)
        {
            // true면 버튼의 값을 체크해서 회원가입 창으로 이동함
            if (this.tb_pw.Text.Equals(this.tb_pwr.Text) && string.IsNullOrEmpty(this.tb_pw.Text) == false)
            {
                // A non-empty AUTHTYPE is the only sign here that social sign-in has finished. The
                // password check runs first, so a mismatch is reported before a missing sign-in.
                if(string.IsNullOrEmpty(DataStruct.UserDTO.Instance.AUTHTYPE) == false)
                {
                    Program.g_lorreBexLogger.WriteLine("값 검증 완료. 통신 시작");
                    // The password is written into the shared UserDTO before the server call and
                    // is not cleared afterwards.
                    DataStruct.UserDTO.Instance.AU_PASSWORD = this.tb_pw.Text;
                    Modules.Mdu_socketCon SocCon = new Modules.Mdu_socketCon();
                    // Only a result of 1 or more moves the wizard on. Any lower result leaves the
                    // user on this page with no message, and the password stays stored.
                    if (SocCon.Soc_AccountConnect() >= 1)
                    {
                        NextLogic(sender); 
                    }
                }
                else
                {
                    MessageBox.Show("소셜 인증을 진행해주세요");
                    return;
                }
            }
            else
            {
                // This is reached both when the two boxes differ and when the password box is
                // empty.
                MessageBox.Show("패스워드를 확인해주세요.");
            }
        }
        /// <summary>
        /// 다음 버튼 눌러서 서버 응답 완료 후 이벤트 발동 로직 
        /// </summary>
        /// <param name="sender">apController</param>
        private void NextLogic(object sender)
        {
            if (this.RegClick != null)
            {
                Forms.NextBtnClickEventArgs nbEventArgs = new Forms.NextBtnClickEventArgs();
                // The next wizard step is 3. Both branches below pass 3, so change them together.
                nbEventArgs.StepCnt = 3;
                Program.g_lorreBexLogger.WriteLine("회원가입 절차 완료 Next Page : " + nbEventArgs.StepCnt);
                RegClick(sender, nbEventArgs);
            }
            else
            {
                this.RegClick?.Invoke(sender, new Forms.NextBtnClickEventArgs() { StepCnt = 3 });
            }
        }


        #endregion

        #region Exit 이벤트

        /// <summary>
        /// 종료 버튼 눌렀을 때 일어나는 이벤트
        /// </summary>
        /// <param name="sender"> 종료 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 종료 버튼 이벤트 인터페이스</param>
        private void Btn_exit_Click(object sender, EventArgs e)
        {
            // This closes the whole installer, not just this step.
            Application.Exit();
        }

        #endregion

        private void Lb_exSsoOk_VisibleChanged(object sender, EventArgs e)
        {

        }

        #region Focus 적용

        private void Tb_pw_GotFocus(object sender, EventArgs e)
        {
            this.tb_pw.SelectAll();
        }

        private void Tb_pwr_GotFocus(object sender, EventArgs e)
        {
            this.tb_pwr.SelectAll();
        }

        /// <summary>
        /// A mouse click places the caret after the box gains focus, so the text is selected again
        /// here.
        /// </summary>
        private void Tb_pwr_MouseClick(object sender, MouseEventArgs e)
        {
            this.tb_pwr.SelectAll();
        }

        private void Tb_pw_MouseClick(object sender, MouseEventArgs e)
        {
            this.tb_pw.SelectAll();
        }

        #endregion

        #region SSO 인증 버튼

        /// <summary>
        /// SSO 인증을 진행하는 버튼
        /// 인증 성공 시 해당 버튼 이미지 성공 image로 변경되며, SSO 인증에 성공했음을 뜻함.
        /// </summary>
        /// <param name="sender">SSO인증 버튼</param>
        /// <param name="e">SSO 인증 버튼</param>
        private void Btn_Sso_Click(object sender, EventArgs e)
        {
            Forms.Frm_SsoAuth ssoAuthFrm = new Forms.Frm_SsoAuth();
            ssoAuthFrm.FormClosed += Sso_FormClosed;    // Sso 폼 이벤트 핸들러
            // ShowDialog blocks, and FormClosed fires before it returns. The button state is
            // updated before this handler exits.
            ssoAuthFrm.ShowDialog();
        }

        private void Sso_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the dialog without setting AUTHTYPE leaves the button as it was, so sign-in
            // can be tried again.
            if (string.IsNullOrEmpty(DataStruct.UserDTO.Instance.AUTHTYPE) == false)
            {
                // pictureBox1 is hidden and only holds the success image. Disabling the button
                // stops a second sign-in.
                this.btn_Sso.BackgroundImage = this.pictureBox1.BackgroundImage;
                this.btn_Sso.Enabled = false;
                this.btn_Sso.Update();
                this.btn_Sso.Refresh();
            }
        }

        #endregion

        #region TextBox 이벤트

        /// <summary>
        /// 암호설정 Touched 텍스트 이동
        /// </summary>
        /// <param name="sender">text가 입력된 Textbox</param>
        /// <param name="e">TextChanged</param>
        private void Tb_pw_TextChanged(object sender, EventArgs e)
        {
            // The Focused check keeps the hint hidden while the box is being edited, even after
            // the text is cleared.
            if (this.tb_pw.TextLength > 0 || this.tb_pw.Focused)
                this.lb_exPw.Visible = false;
            else
                this.lb_exPw.Visible = true;
        }
        /// <summary>
        /// 암호설정 Touched 텍스트 클릭 시 커서 이동
        /// </summary>
        /// <param name="sender">온클릭 이벤트</param>
        /// <param name="e">온클릭</param>
        private void Lb_exPw_Click(object sender, EventArgs e)
        {
            this.tb_pw.Focus();
        }
        /// <summary>
        /// 암호설정 Touched 텍스트 클릭 시 커서 이동
        /// </summary>
        /// <param name="sender">온클릭 이벤트</param>
        /// <param name="e">온클릭</param>
        private void Pn_pw_Click(object sender, EventArgs e)
        {
            this.tb_pw.Focus();
        }

        /// <summary>
        /// 암호확인 Touched 텍스트 이동
        /// </summary>
        /// <param name="sender">text가 입력된 Textbox</param>
        /// <param name="e">TextChanged</param>
        private void Tb_pwr_TextChanged(object sender, EventArgs e)
        {
            if (this.tb_pwr.TextLength > 0 || this.tb_pwr.Focused)
                this.lb_exPwr.Visible = false;
            else
                this.lb_exPwr.Visible = true;

            // Two empty boxes count as matching, so the warning stays hidden until the
            // confirmation differs.
            if (this.tb_pw.Text.Equals(this.tb_pwr.Text))
            {
                this.lb_err.Visible = false;
                this.pic_err.Visible = false;
            }
            else
            {
                this.lb_err.Visible = true;
                this.pic_err.Visible = true;
            }
        }
        /// <summary>
        /// 암호확인 Touched 텍스트 클릭 시 커서 이동
        /// </summary>
        /// <param name="sender">온클릭 이벤트</param>
        /// <param name="e">온클릭</param>
        private void Lb_exPwr_Click(object sender, EventArgs e)
        {
            this.tb_pwr.Focus();
        }
        /// <summary>
        /// 암호확인 Touched 텍스트 클릭 시 커서 이동
        /// </summary>
        /// <param name="sender">온클릭 이벤트</param>
        /// <param name="e">온클릭</param>
        private void Pn_pwr_Click(object sender, EventArgs e)
        {
            this.tb_pwr.Focus();
        }
        #endregion
        #region 텍스트 박스 border

        private void Tb_pw_Enter(object sender, EventArgs e)
        {
            // pictureBox2 is hidden and only holds the focused border image.
            this.pn_pw.BackgroundImage = this.pictureBox2.BackgroundImage;
            this.lb_exPw.Visible = false;
        }

        private void Tb_pw_Leave(object sender, EventArgs e)
        {
            // This restores the designer's border from resources, undoing the image set on Enter.
            this.pn_pw.BackgroundImage = (Image)this.m_res.GetObject("pn_pw.BackgroundImage");

            // The focus condition is left out here, so the hint comes back only when the box is
            // empty.
            if (this.tb_pw.TextLength > 0)
                this.lb_exPw.Visible = false;
            else
                this.lb_exPw.Visible = true;
        }

        private void Tb_pwr_Enter(object sender, EventArgs e)
        {
            this.pn_pwr.BackgroundImage = this.pictureBox2.BackgroundImage;
            this.lb_exPwr.Visible = false;
        }

        private void Tb_pwr_Leave(object sender, EventArgs e)
        {
            this.pn_pwr.BackgroundImage = (Image)this.m_res.GetObject("pn_pwr.BackgroundImage");

            if (this.tb_pwr.TextLength > 0)
                this.lb_exPwr.Visible = false;
            else
                this.lb_exPwr.Visible = true;
        }

        #endregion
        #region 버튼 이벤트

        /// <summary>
        /// 버튼 클릭 효과 (눌렸을 때)
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_reg_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing uses 0.9 and hovering uses 0.95. MouseLeave reloads the designer image to
            // return to the resting look.
            this.m_esRai.ChangeUiOpacity(ref this.btn_reg, 0.9);
            this.btn_reg.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_reg_MouseEnter(object sender, EventArgs e)
        {
            this.m_esRai.ChangeUiOpacity(ref this.btn_reg, 0.95);
            this.btn_reg.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_reg_MouseLeave(object sender, EventArgs e)
        {
            // The resting image is reloaded from resources because MouseDown and MouseEnter do not
            // keep the original.
            this.btn_reg.BackgroundImage = (Image)this.m_res.GetObject("btn_reg.BackgroundImage");
            this.btn_reg.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_exit_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_esRai.ChangeUiOpacity(ref this.btn_exit, 0.9);
            this.btn_exit.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_exit_MouseEnter(object sender, EventArgs e)
        {
            this.m_esRai.ChangeUiOpacity(ref this.btn_exit, 0.95);
            this.btn_exit.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_exit_MouseLeave(object sender, EventArgs e)
        {
            this.btn_exit.BackgroundImage = (Image)this.m_res.GetObject("btn_exit.BackgroundImage");
            this.btn_exit.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_Sso_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_esRai.ChangeUiOpacity(ref this.btn_Sso, 0.9);
            this.btn_Sso.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_Sso_MouseEnter(object sender, EventArgs e)
        {
            this.m_esRai.ChangeUiOpacity(ref this.btn_Sso, 0.95);
            this.btn_Sso.Refresh();
        }

        /// <summary>
        /// 버튼 클릭 효과
        /// </summary>
        /// <param name="sender"> 해당 버튼 이벤트 인터페이스 </param>
        /// <param name="e"> 해당 버튼 이벤트 인터페이스 </param>
        private void Btn_Sso_MouseLeave(object sender, EventArgs e)
        {
            this.btn_Sso.BackgroundImage = (Image)this.m_res.GetObject("btn_Sso.BackgroundImage");
            this.btn_Sso.Refresh();
        }

        #endregion

        #region 이벤트 핸들러

        // UC 버튼 눌렀을 때 이벤트 핸들러
        public event Forms.UserNextBtnClickEventHandler RegClick;

        #endregion

        private void Uc_register_MouseClick(object sender, MouseEventArgs e)
        {
           // Clearing ActiveControl takes focus off the text boxes, which runs their Leave
           // handlers and restores borders and hints.
           this.ActiveControl = null;
        }
    }
}
