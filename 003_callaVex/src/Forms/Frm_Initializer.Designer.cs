namespace callaVex.Forms
{
    partial class Frm_Initializer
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
            this.pn_main = new System.Windows.Forms.Panel();
            this.pn_result = new System.Windows.Forms.Panel();
            this.lb_result = new System.Windows.Forms.Label();
            this.btn_finish = new System.Windows.Forms.Button();
            this.pn_result.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_main
            // 
            this.pn_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_main.Location = new System.Drawing.Point(0, 0);
            this.pn_main.Name = "pn_main";
            this.pn_main.Size = new System.Drawing.Size(622, 556);
            this.pn_main.TabIndex = 0;
            // 
            // pn_result
            // 
            this.pn_result.BackColor = System.Drawing.Color.White;
            this.pn_result.Controls.Add(this.btn_finish);
            this.pn_result.Controls.Add(this.lb_result);
            this.pn_result.Location = new System.Drawing.Point(0, 0);
            this.pn_result.Name = "pn_result";
            this.pn_result.Size = new System.Drawing.Size(622, 556);
            this.pn_result.TabIndex = 1;
            this.pn_result.Visible = false;
            // 
            // lb_result
            // 
            this.lb_result.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_result.Font = new System.Drawing.Font("맑은 고딕", 12F);
            this.lb_result.Location = new System.Drawing.Point(3, 220);
            this.lb_result.Name = "lb_result";
            this.lb_result.Size = new System.Drawing.Size(616, 60);
            this.lb_result.TabIndex = 0;
            this.lb_result.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_finish
            // 
            this.btn_finish.Location = new System.Drawing.Point(261, 495);
            this.btn_finish.Name = "btn_finish";
            this.btn_finish.Size = new System.Drawing.Size(100, 33);
            this.btn_finish.TabIndex = 1;
            this.btn_finish.Text = "확인";
            this.btn_finish.UseVisualStyleBackColor = true;
            this.btn_finish.Click += new System.EventHandler(this.Btn_finish_Click);
            // 
            // Frm_Initializer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(622, 556);
            this.Controls.Add(this.pn_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frm_Initializer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lorreBex Install Manager";
            this.Load += new System.EventHandler(this.Frm_Initializer_Load);
            this.pn_result.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pn_main;
        private System.Windows.Forms.Panel pn_result;
        private System.Windows.Forms.Label lb_result;
        private System.Windows.Forms.Button btn_finish;
    }
}
