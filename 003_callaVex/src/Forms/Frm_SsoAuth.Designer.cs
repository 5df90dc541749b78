namespace callaVex.Forms
{
    partial class Frm_SsoAuth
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.lb_guide = new System.Windows.Forms.Label();
            this.btn_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_guide
            // 
            this.lb_guide.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.lb_guide.Location = new System.Drawing.Point(12, 20);
            this.lb_guide.Name = "lb_guide";
            this.lb_guide.Size = new System.Drawing.Size(356, 60);
            this.lb_guide.TabIndex = 0;
            this.lb_guide.Text = "브라우저에서 네이버 로그인을 진행해주세요.\n인증이 끝나면 이 창은 닫힙니다.";
            this.lb_guide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(140, 95);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(100, 30);
            this.btn_close.TabIndex = 1;
            this.btn_close.Text = "닫기";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.Btn_close_Click);
            // 
            // Frm_SsoAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 140);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.lb_guide);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_SsoAuth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "소셜 인증";
            this.Shown += new System.EventHandler(this.Frm_SsoAuth_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_guide;
        private System.Windows.Forms.Button btn_close;
    }
}
