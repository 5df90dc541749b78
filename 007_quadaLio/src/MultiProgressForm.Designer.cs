namespace quadaLio
{
    partial class MultiProgressForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lb_speed = new System.Windows.Forms.Label();
            this.lb_filename = new System.Windows.Forms.Label();
            this.lb_persent = new System.Windows.Forms.Label();
            this.pbar_file = new System.Windows.Forms.ProgressBar();
            this.pic_cancle = new System.Windows.Forms.Button();
            this.lb_durationTime = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_speed
            // 
            this.lb_speed.AutoSize = true;
            this.lb_speed.Location = new System.Drawing.Point(12, 107);
            this.lb_speed.Name = "lb_speed";
            this.lb_speed.Size = new System.Drawing.Size(47, 12);
            this.lb_speed.TabIndex = 0;
            this.lb_speed.Text = "0 Mbps";
            this.lb_speed.MouseEnter += new System.EventHandler(this.incOpacity_CommonEvent);
            this.lb_speed.MouseLeave += new System.EventHandler(this.decOpacity_CommonEvent);
            // 
            // lb_filename
            // 
            this.lb_filename.Location = new System.Drawing.Point(10, 6);
            this.lb_filename.Name = "lb_filename";
            this.lb_filename.Size = new System.Drawing.Size(245, 16);
            this.lb_filename.TabIndex = 1;
            this.lb_filename.Text = "파일명";
            this.lb_filename.Click += new System.EventHandler(this.lb_filename_Click);
            this.lb_filename.MouseEnter += new System.EventHandler(this.incOpacity_CommonEvent);
            this.lb_filename.MouseLeave += new System.EventHandler(this.decOpacity_CommonEvent);
            // 
            // lb_persent
            // 
            this.lb_persent.BackColor = System.Drawing.Color.Transparent;
            this.lb_persent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lb_persent.Location = new System.Drawing.Point(118, 56);
            this.lb_persent.Name = "lb_persent";
            this.lb_persent.Size = new System.Drawing.Size(52, 19);
            this.lb_persent.TabIndex = 2;
            this.lb_persent.Text = "100%";
            this.lb_persent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_persent.MouseEnter += new System.EventHandler(this.incOpacity_CommonEvent);
            this.lb_persent.MouseLeave += new System.EventHandler(this.decOpacity_CommonEvent);
            // 
            // pbar_file
            // 
            this.pbar_file.Location = new System.Drawing.Point(12, 30);
            this.pbar_file.Name = "pbar_file";
            this.pbar_file.Size = new System.Drawing.Size(262, 23);
            this.pbar_file.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbar_file.TabIndex = 3;
            this.pbar_file.MouseEnter += new System.EventHandler(this.incOpacity_CommonEvent);
            this.pbar_file.MouseLeave += new System.EventHandler(this.decOpacity_CommonEvent);
            // 
            // pic_cancle
            // 
            this.pic_cancle.BackColor = System.Drawing.Color.Transparent;
            this.pic_cancle.FlatAppearance.BorderSize = 0;
            this.pic_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pic_cancle.Location = new System.Drawing.Point(261, 1);
            this.pic_cancle.Name = "pic_cancle";
            this.pic_cancle.Size = new System.Drawing.Size(23, 23);
            this.pic_cancle.TabIndex = 4;
            this.pic_cancle.Text = "X";
            this.pic_cancle.UseVisualStyleBackColor = false;
            this.pic_cancle.Click += new System.EventHandler(this.pic_cancle_Click);
            this.pic_cancle.MouseEnter += new System.EventHandler(this.incOpacity_CommonEvent);
            this.pic_cancle.MouseLeave += new System.EventHandler(this.decOpacity_CommonEvent);
            // 
            // lb_durationTime
            // 
            this.lb_durationTime.AutoSize = true;
            this.lb_durationTime.Location = new System.Drawing.Point(225, 105);
            this.lb_durationTime.Name = "lb_durationTime";
            this.lb_durationTime.Size = new System.Drawing.Size(49, 12);
            this.lb_durationTime.TabIndex = 5;
            this.lb_durationTime.Text = "00:00:00";
            // 
            // MultiProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(286, 84);
            this.Controls.Add(this.lb_durationTime);
            this.Controls.Add(this.lb_persent);
            this.Controls.Add(this.pic_cancle);
            this.Controls.Add(this.pbar_file);
            this.Controls.Add(this.lb_filename);
            this.Controls.Add(this.lb_speed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "lorreBex Common Progress Window";
            this.Shown += new System.EventHandler(this.MultiProgressForm_Shown);
            this.MouseEnter += new System.EventHandler(this.incOpacity_CommonEvent);
            this.MouseLeave += new System.EventHandler(this.decOpacity_CommonEvent);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_speed;
        private System.Windows.Forms.Label lb_filename;
        private System.Windows.Forms.Label lb_persent;
        private System.Windows.Forms.ProgressBar pbar_file;
        private System.Windows.Forms.Button pic_cancle;
        private System.Windows.Forms.Label lb_durationTime;
    }
}
