using System;
using System.Drawing;
using System.Windows.Forms;

namespace lorreBex.buttonAction
{
    /// <summary>
    /// The modal wait box the main window shows while a job it started runs in the background
    /// (file/folder import, delete, recall, refresh). Creating it marks a job as running
    /// (Program.g_loadingStartCheck); lorrebexTaskingProc clears the mark when evleLor reports the
    /// task finished, and the folder worker when its threads are done. The box closes itself then,
    /// or after m_limitSeconds when no report comes.
    /// </summary>
    public class lorreBexLoading : Form
    {
        private readonly Timer m_timer = new Timer();
        private readonly DateTime m_created = DateTime.Now;
        private int m_limitSeconds = 30;

        public lorreBexLoading()
        {
            Program.g_loadingStartCheck = true;
            Label lb_loading = new Label { Text = "작업 중입니다. 잠시만 기다려 주세요...", TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
            Controls.Add(lb_loading);
            ClientSize = new Size(280, 70);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "링크라이";
            m_timer.Interval = 300;
            m_timer.Tick += m_timer_Tick;
            Shown += (s, e) => m_timer.Start();
            FormClosed += (s, e) => m_timer.Stop();
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            bool jobDone = Program.g_loadingStartCheck == false && Program.g_workThreadCounter <= 0;
            if (jobDone || (DateTime.Now - m_created).TotalSeconds > m_limitSeconds)
            {
                Program.g_loadingStartCheck = false;
                m_timer.Stop();
                Close();
            }
        }
    }
}
