namespace callaVex.UserControls
{
    partial class Uc_register
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Uc_register));
            this.lb_uMail = new System.Windows.Forms.Label();
            this.lb_exPwr = new System.Windows.Forms.Label();
            this.lb_exPw = new System.Windows.Forms.Label();
            this.tb_pwr = new System.Windows.Forms.TextBox();
            this.tb_pw = new System.Windows.Forms.TextBox();
            this.btn_exit = new System.Windows.Forms.Button();
            this.btn_reg = new System.Windows.Forms.Button();
            this.btn_Sso = new System.Windows.Forms.Button();
            this.pn_pw = new System.Windows.Forms.Panel();
            this.pn_pwr = new System.Windows.Forms.Panel();
            this.pic_err = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lb_err = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pn_pw.SuspendLayout();
            this.pn_pwr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_err)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_uMail
            // 
            this.lb_uMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_uMail.BackColor = System.Drawing.Color.Transparent;
            this.lb_uMail.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lb_uMail.Location = new System.Drawing.Point(3, 257);
            this.lb_uMail.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lb_uMail.Name = "lb_uMail";
            this.lb_uMail.Size = new System.Drawing.Size(616, 20);
            this.lb_uMail.TabIndex = 16;
            this.lb_uMail.Text = "user@sample.example";
            this.lb_uMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_exPwr
            // 
            this.lb_exPwr.AutoSize = true;
            this.lb_exPwr.BackColor = System.Drawing.Color.Transparent;
            this.lb_exPwr.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lb_exPwr.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lb_exPwr.Location = new System.Drawing.Point(14, 11);
            this.lb_exPwr.Margin = new System.Windows.Forms.Padding(0);
            this.lb_exPwr.Name = "lb_exPwr";
            this.lb_exPwr.Size = new System.Drawing.Size(81, 12);
            this.lb_exPwr.TabIndex = 4;
            this.lb_exPwr.Text = "비밀번호 확인";
            this.lb_exPwr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_exPwr.Click += new System.EventHandler(this.Lb_exPwr_Click);
            // 
            // lb_exPw
            // 
            this.lb_exPw.AutoSize = true;
            this.lb_exPw.BackColor = System.Drawing.Color.Transparent;
            this.lb_exPw.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lb_exPw.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lb_exPw.Location = new System.Drawing.Point(14, 11);
            this.lb_exPw.Margin = new System.Windows.Forms.Padding(0);
            this.lb_exPw.Name = "lb_exPw";
            this.lb_exPw.Size = new System.Drawing.Size(53, 12);
            this.lb_exPw.TabIndex = 3;
            this.lb_exPw.Text = "비밀번호";
            this.lb_exPw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_exPw.Click += new System.EventHandler(this.Lb_exPw_Click);
            // 
            // tb_pwr
            // 
            this.tb_pwr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_pwr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tb_pwr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_pwr.Font = new System.Drawing.Font("굴림", 12F);
            this.tb_pwr.Location = new System.Drawing.Point(16, 7);
            this.tb_pwr.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.tb_pwr.MaxLength = 30;
            this.tb_pwr.Name = "tb_pwr";
            this.tb_pwr.PasswordChar = '*';
            this.tb_pwr.Size = new System.Drawing.Size(245, 19);
            this.tb_pwr.TabIndex = 16;
            this.tb_pwr.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Tb_pwr_MouseClick);
            this.tb_pwr.TextChanged += new System.EventHandler(this.Tb_pwr_TextChanged);
            this.tb_pwr.Enter += new System.EventHandler(this.Tb_pwr_Enter);
            this.tb_pwr.Leave += new System.EventHandler(this.Tb_pwr_Leave);
            // 
            // tb_pw
            // 
            this.tb_pw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.tb_pw.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tb_pw.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_pw.Font = new System.Drawing.Font("굴림", 12F);
            this.tb_pw.Location = new System.Drawing.Point(16, 7);
            this.tb_pw.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.tb_pw.MaxLength = 30;
            this.tb_pw.Name = "tb_pw";
            this.tb_pw.PasswordChar = '*';
            this.tb_pw.Size = new System.Drawing.Size(245, 19);
            this.tb_pw.TabIndex = 15;
            this.tb_pw.WordWrap = false;
            this.tb_pw.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Tb_pw_MouseClick);
            this.tb_pw.TextChanged += new System.EventHandler(this.Tb_pw_TextChanged);
            this.tb_pw.Enter += new System.EventHandler(this.Tb_pw_Enter);
            this.tb_pw.GotFocus += new System.EventHandler(this.Tb_pw_GotFocus);
            this.tb_pw.Leave += new System.EventHandler(this.Tb_pw_Leave);
            // 
            // btn_exit
            // 
            this.btn_exit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_exit.BackgroundImage")));
            this.btn_exit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_exit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_exit.FlatAppearance.BorderSize = 0;
            this.btn_exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_exit.Location = new System.Drawing.Point(489, 495);
            this.btn_exit.Margin = new System.Windows.Forms.Padding(0);
            this.btn_exit.MaximumSize = new System.Drawing.Size(100, 33);
            this.btn_exit.MinimumSize = new System.Drawing.Size(100, 33);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(100, 33);
            this.btn_exit.TabIndex = 3;
            this.btn_exit.UseVisualStyleBackColor = true;
            this.btn_exit.Click += new System.EventHandler(this.Btn_exit_Click);
            this.btn_exit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_exit_MouseDown);
            this.btn_exit.MouseEnter += new System.EventHandler(this.Btn_exit_MouseEnter);
            this.btn_exit.MouseLeave += new System.EventHandler(this.Btn_exit_MouseLeave);
            // 
            // btn_reg
            // 
            this.btn_reg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_reg.BackgroundImage")));
            this.btn_reg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_reg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_reg.FlatAppearance.BorderSize = 0;
            this.btn_reg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_reg.Location = new System.Drawing.Point(381, 495);
            this.btn_reg.Margin = new System.Windows.Forms.Padding(0);
            this.btn_reg.MaximumSize = new System.Drawing.Size(100, 33);
            this.btn_reg.MinimumSize = new System.Drawing.Size(100, 33);
            this.btn_reg.Name = "btn_reg";
            this.btn_reg.Size = new System.Drawing.Size(100, 33);
            this.btn_reg.TabIndex = 2;
            this.btn_reg.UseVisualStyleBackColor = true;
            this.btn_reg.Click += new System.EventHandler(this.Btn_reg_Click);
            this.btn_reg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_reg_MouseDown);
            this.btn_reg.MouseEnter += new System.EventHandler(this.Btn_reg_MouseEnter);
            this.btn_reg.MouseLeave += new System.EventHandler(this.Btn_reg_MouseLeave);
            // 
            // btn_Sso
            // 
            this.btn_Sso.BackColor = System.Drawing.Color.Transparent;
            this.btn_Sso.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Sso.BackgroundImage")));
            this.btn_Sso.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Sso.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Sso.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_Sso.FlatAppearance.BorderSize = 0;
            this.btn_Sso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Sso.Location = new System.Drawing.Point(166, 392);
            this.btn_Sso.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Sso.Name = "btn_Sso";
            this.btn_Sso.Size = new System.Drawing.Size(289, 34);
            this.btn_Sso.TabIndex = 19;
            this.btn_Sso.UseVisualStyleBackColor = false;
            this.btn_Sso.Click += new System.EventHandler(this.Btn_Sso_Click);
            this.btn_Sso.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn_Sso_MouseDown);
            this.btn_Sso.MouseEnter += new System.EventHandler(this.Btn_Sso_MouseEnter);
            this.btn_Sso.MouseLeave += new System.EventHandler(this.Btn_Sso_MouseLeave);
            // 
            // pn_pw
            // 
            this.pn_pw.BackColor = System.Drawing.Color.White;
            this.pn_pw.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pn_pw.BackgroundImage")));
            this.pn_pw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pn_pw.Controls.Add(this.lb_exPw);
            this.pn_pw.Controls.Add(this.tb_pw);
            this.pn_pw.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.pn_pw.Location = new System.Drawing.Point(170, 293);
            this.pn_pw.Name = "pn_pw";
            this.pn_pw.Size = new System.Drawing.Size(280, 32);
            this.pn_pw.TabIndex = 20;
            this.pn_pw.Click += new System.EventHandler(this.Pn_pw_Click);
            // 
            // pn_pwr
            // 
            this.pn_pwr.BackColor = System.Drawing.Color.White;
            this.pn_pwr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pn_pwr.BackgroundImage")));
            this.pn_pwr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pn_pwr.Controls.Add(this.pic_err);
            this.pn_pwr.Controls.Add(this.lb_exPwr);
            this.pn_pwr.Controls.Add(this.tb_pwr);
            this.pn_pwr.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.pn_pwr.Location = new System.Drawing.Point(170, 331);
            this.pn_pwr.Name = "pn_pwr";
            this.pn_pwr.Size = new System.Drawing.Size(280, 32);
            this.pn_pwr.TabIndex = 21;
            this.pn_pwr.Click += new System.EventHandler(this.Pn_pwr_Click);
            // 
            // pic_err
            // 
            this.pic_err.BackColor = System.Drawing.Color.Transparent;
            this.pic_err.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_err.Image = ((System.Drawing.Image)(resources.GetObject("pic_err.Image")));
            this.pic_err.Location = new System.Drawing.Point(250, 5);
            this.pic_err.Name = "pic_err";
            this.pic_err.Size = new System.Drawing.Size(22, 23);
            this.pic_err.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_err.TabIndex = 17;
            this.pic_err.TabStop = false;
            this.pic_err.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(30, 564);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(571, 81);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lb_err
            // 
            this.lb_err.BackColor = System.Drawing.Color.Transparent;
            this.lb_err.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lb_err.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lb_err.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(147)))), ((int)(((byte)(150)))));
            this.lb_err.Location = new System.Drawing.Point(170, 365);
            this.lb_err.Margin = new System.Windows.Forms.Padding(0);
            this.lb_err.Name = "lb_err";
            this.lb_err.Size = new System.Drawing.Size(280, 17);
            this.lb_err.TabIndex = 16;
            this.lb_err.Text = "비밀번호가 일치하지 않습니다.";
            this.lb_err.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_err.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(166, 562);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(289, 32);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // Uc_register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lb_err);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pn_pwr);
            this.Controls.Add(this.pn_pw);
            this.Controls.Add(this.btn_Sso);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.btn_reg);
            this.Controls.Add(this.lb_uMail);
            this.DoubleBuffered = true;
            this.Name = "Uc_register";
            this.Size = new System.Drawing.Size(622, 556);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Uc_register_MouseClick);
            this.pn_pw.ResumeLayout(false);
            this.pn_pw.PerformLayout();
            this.pn_pwr.ResumeLayout(false);
            this.pn_pwr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_err)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_exPwr;
        private System.Windows.Forms.Label lb_exPw;
        private System.Windows.Forms.TextBox tb_pw;
        private System.Windows.Forms.TextBox tb_pwr;
        private System.Windows.Forms.Label lb_uMail;
        private System.Windows.Forms.Button btn_exit;
        private System.Windows.Forms.Button btn_reg;
        private System.Windows.Forms.Button btn_Sso;
        private System.Windows.Forms.Panel pn_pw;
        private System.Windows.Forms.Panel pn_pwr;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pic_err;
        private System.Windows.Forms.Label lb_err;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
