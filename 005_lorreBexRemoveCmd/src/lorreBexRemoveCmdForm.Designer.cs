using System.ComponentModel;
using System.Windows.Forms;

namespace lorreBexRemoveCmd
{
    partial class lorreBexRemoveCmdForm
    {
        private IContainer components = null;

        private Panel pn_main;
        private Panel pn_top;
        private Panel panel1;
        private Panel pn_guideTime;
        private Panel panel2;
        private Button btn_lorreBexRemove;
        private RadioButton rb_vhdPreservation;
        private RadioButton rb_vhdDelete;
        private Panel panel3;
        private ProgressBar pbar_file;
        private Label lb_persent;
        private Label lb_filename;
        private TextBox textBox1;
        private Panel pn_deleteSuccess;
        private Button btn_complate;
        private Label lb_deleteSuccess;
        private Panel panel4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lorreBexRemoveCmdForm));
            this.pn_main = new System.Windows.Forms.Panel();
            this.pn_deleteSuccess = new System.Windows.Forms.Panel();
            this.btn_complate = new System.Windows.Forms.Button();
            this.lb_deleteSuccess = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lb_filename = new System.Windows.Forms.Label();
            this.lb_persent = new System.Windows.Forms.Label();
            this.pbar_file = new System.Windows.Forms.ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_lorreBexRemove = new System.Windows.Forms.Button();
            this.rb_vhdPreservation = new System.Windows.Forms.RadioButton();
            this.rb_vhdDelete = new System.Windows.Forms.RadioButton();
            this.pn_guideTime = new System.Windows.Forms.Panel();
            this.pn_top = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pn_main.SuspendLayout();
            this.pn_deleteSuccess.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pn_top.SuspendLayout();
            this.SuspendLayout();
            this.pn_main.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pn_main.BackgroundImage")));
            this.pn_main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pn_main.Controls.Add(this.pn_deleteSuccess);
            this.pn_main.Controls.Add(this.textBox1);
            this.pn_main.Controls.Add(this.panel3);
            this.pn_main.Controls.Add(this.panel2);
            this.pn_main.Controls.Add(this.pn_guideTime);
            this.pn_main.Controls.Add(this.pn_top);
            this.pn_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_main.Location = new System.Drawing.Point(0, 0);
            this.pn_main.Margin = new System.Windows.Forms.Padding(0);
            this.pn_main.Name = "pn_main";
            this.pn_main.Size = new System.Drawing.Size(630, 648);
            this.pn_main.TabIndex = 106;
            // 
            // pn_deleteSuccess
            // 
            this.pn_deleteSuccess.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pn_deleteSuccess.BackgroundImage")));
            this.pn_deleteSuccess.Controls.Add(this.btn_complate);
            this.pn_deleteSuccess.Controls.Add(this.lb_deleteSuccess);
            this.pn_deleteSuccess.Location = new System.Drawing.Point(113, 182);
            this.pn_deleteSuccess.Name = "pn_deleteSuccess";
            this.pn_deleteSuccess.Size = new System.Drawing.Size(400, 400);
            this.pn_deleteSuccess.TabIndex = 200;
            this.pn_deleteSuccess.Visible = false;
            this.pn_deleteSuccess.Paint += new System.Windows.Forms.PaintEventHandler(this.Pn_deleteSuccess_Paint);
            // 
            // btn_complate
            // 
            this.btn_complate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_complate.BackgroundImage")));
            this.btn_complate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_complate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_complate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_complate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_complate.Location = new System.Drawing.Point(152, 314);
            this.btn_complate.Name = "btn_complate";
            this.btn_complate.Size = new System.Drawing.Size(98, 35);
            this.btn_complate.TabIndex = 0;
            this.btn_complate.Text = "완료";
            this.btn_complate.UseVisualStyleBackColor = true;
            this.btn_complate.Click += new System.EventHandler(this.Btn_complate_Click);
            // 
            // lb_deleteSuccess
            // 
            this.lb_deleteSuccess.Location = new System.Drawing.Point(0, 150);
            this.lb_deleteSuccess.Name = "lb_deleteSuccess";
            this.lb_deleteSuccess.Size = new System.Drawing.Size(400, 40);
            this.lb_deleteSuccess.Text = "lorreBex 제거가 완료되었습니다.";
            this.lb_deleteSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(14, 325);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(604, 312);
            this.textBox1.TabIndex = 106;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lb_filename);
            this.panel3.Controls.Add(this.lb_persent);
            this.panel3.Controls.Add(this.pbar_file);
            this.panel3.Location = new System.Drawing.Point(14, 206);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(604, 110);
            this.panel3.TabIndex = 105;
            // 
            // lb_filename
            // 
            this.lb_filename.Location = new System.Drawing.Point(32, 16);
            this.lb_filename.Name = "lb_filename";
            this.lb_filename.Size = new System.Drawing.Size(557, 16);
            this.lb_filename.TabIndex = 6;
            this.lb_filename.Text = "파일 제거 진행도";
            // 
            // lb_persent
            // 
            this.lb_persent.BackColor = System.Drawing.Color.Transparent;
            this.lb_persent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lb_persent.Location = new System.Drawing.Point(270, 70);
            this.lb_persent.Name = "lb_persent";
            this.lb_persent.Size = new System.Drawing.Size(52, 21);
            this.lb_persent.TabIndex = 5;
            this.lb_persent.Text = "0%";
            this.lb_persent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbar_file
            // 
            this.pbar_file.Location = new System.Drawing.Point(34, 44);
            this.pbar_file.Name = "pbar_file";
            this.pbar_file.Size = new System.Drawing.Size(555, 23);
            this.pbar_file.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbar_file.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_lorreBexRemove);
            this.panel2.Controls.Add(this.rb_vhdPreservation);
            this.panel2.Controls.Add(this.rb_vhdDelete);
            this.panel2.Location = new System.Drawing.Point(14, 88);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(604, 110);
            this.panel2.TabIndex = 104;
            // 
            // btn_lorreBexRemove
            // 
            this.btn_lorreBexRemove.Location = new System.Drawing.Point(469, 67);
            this.btn_lorreBexRemove.Name = "btn_lorreBexRemove";
            this.btn_lorreBexRemove.Size = new System.Drawing.Size(122, 31);
            this.btn_lorreBexRemove.TabIndex = 2;
            this.btn_lorreBexRemove.Text = "전자지갑 제거";
            this.btn_lorreBexRemove.UseVisualStyleBackColor = true;
            this.btn_lorreBexRemove.Click += new System.EventHandler(this.Btn_lorreBexRemove_Click);
            // 
            // rb_vhdPreservation
            // 
            this.rb_vhdPreservation.AutoSize = true;
            this.rb_vhdPreservation.Location = new System.Drawing.Point(36, 52);
            this.rb_vhdPreservation.Name = "rb_vhdPreservation";
            this.rb_vhdPreservation.Size = new System.Drawing.Size(196, 16);
            this.rb_vhdPreservation.TabIndex = 1;
            this.rb_vhdPreservation.Text = "lorreBex 전자지갑 등록 파일 보존";
            this.rb_vhdPreservation.UseVisualStyleBackColor = true;
            // 
            // rb_vhdDelete
            // 
            this.rb_vhdDelete.AutoSize = true;
            this.rb_vhdDelete.Checked = true;
            this.rb_vhdDelete.Location = new System.Drawing.Point(36, 21);
            this.rb_vhdDelete.Name = "rb_vhdDelete";
            this.rb_vhdDelete.Size = new System.Drawing.Size(196, 16);
            this.rb_vhdDelete.TabIndex = 0;
            this.rb_vhdDelete.TabStop = true;
            this.rb_vhdDelete.Text = "lorreBex 전자지갑 등록 파일 삭제";
            this.rb_vhdDelete.UseVisualStyleBackColor = true;
            // 
            // pn_guideTime
            // 
            this.pn_guideTime.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pn_guideTime.Location = new System.Drawing.Point(0, 75);
            this.pn_guideTime.Margin = new System.Windows.Forms.Padding(0);
            this.pn_guideTime.Name = "pn_guideTime";
            this.pn_guideTime.Size = new System.Drawing.Size(630, 5);
            this.pn_guideTime.TabIndex = 103;
            // 
            // pn_top
            // 
            this.pn_top.BackColor = System.Drawing.Color.Transparent;
            this.pn_top.Controls.Add(this.panel4);
            this.pn_top.Controls.Add(this.panel1);
            this.pn_top.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pn_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_top.Location = new System.Drawing.Point(0, 0);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(630, 77);
            this.pn_top.TabIndex = 102;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Location = new System.Drawing.Point(14, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(105, 39);
            this.panel4.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(534, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(84, 41);
            this.panel1.TabIndex = 102;
            // 
            // lorreBexRemoveCmdForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(630, 648);
            this.Controls.Add(this.pn_main);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "lorreBexRemoveCmdForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lorreBex Install";
            this.pn_main.ResumeLayout(false);
            this.pn_main.PerformLayout();
            this.pn_deleteSuccess.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pn_top.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
