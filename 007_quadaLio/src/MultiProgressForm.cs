/*
 * Shows a borderless, fading progress window for one transfer at the bottom-right of the primary
 * screen's working area. In mode 1 the constructor lists visible top-level windows through user32
 * and restacks each one carrying this form's title upward from the bottom edge, then places itself
 * above them. Callers report progress through UpdateProgStat, which turns a raw count into a
 * percentage of the maximum given at construction and passes the result to setters that marshal
 * onto the UI thread. Once the window is shown, one timer fades it and closes it at 100%, and
 * another refreshes the speed and elapsed time every second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace quadaLio
{
    public partial class MultiProgressForm : Form
    {
        #region EnumFunc User32.DLL
        /// <summary>
        /// Callback shape for EnumWindows; returning true keeps the enumeration going.
        /// </summary>
        delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);
        [DllImport("USER32.DLL")]
        static extern bool EnumWindows(EnumWindowsProc enumFunc, int lParam);

        [DllImport("USER32.DLL")]
        static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("USER32.DLL")]
        static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("USER32.DLL")]
        static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("USER32.DLL")]
        static extern IntPtr GetShellWindow();

        /// <summary>
        /// Collects the handle and title of every visible top-level window with a non-empty title,
        /// skipping the shell window; keys are handles, so each window appears once.
        /// </summary>
        public static IDictionary<IntPtr, string> GetOpenWindows()
        {
            IntPtr shellWindow = GetShellWindow();
            Dictionary<IntPtr, string> lorreBexWindows = new Dictionary<IntPtr, string>();

            EnumWindows(delegate (IntPtr hWnd, int lParam)
            {
                if (hWnd == shellWindow) return true;
                if (!IsWindowVisible(hWnd)) return true;

                int length = GetWindowTextLength(hWnd);
                if (length == 0) return true;

                // Capacity matches the title length, and GetWindowText is given length + 1 so the
                // terminating null fits within its count.
                StringBuilder builder = new StringBuilder(length);
                GetWindowText(hWnd, builder, length + 1);

                lorreBexWindows[hWnd] = builder.ToString();
                return true;
            }, 0);

            return lorreBexWindows;
        }
        /// <summary>
        /// Moves existing progress windows, found by their shared title, up from the bottom of the
        /// working area one form height apart, and returns the height the new window needs. With
        /// form height h and two such windows, they go to Bottom − h and Bottom − 2h, the result is
        /// 3h, and the caller sets its top to Bottom − 3h; with none the result is h.
        /// </summary>
        private int getCurWinTopPos()
        {
            int i_posCount = 0;
            int accHeight = 0;
            Process thisProc = Process.GetCurrentProcess();
            foreach (KeyValuePair<IntPtr, string> window in GetOpenWindows())
            {
                IntPtr handle = window.Key;
                string title = window.Value;

                if (thisProc.Handle == handle) continue;
                if (title.CompareTo("lorreBex Common Progress Window") == 0)
                {
                    try
                    {
                        RECT lrdt = new RECT();
                        GetWindowRect(handle, ref lrdt);

                        // The first match resets the running height to one form height; each later
                        // match adds one more, pushing it higher.
                        if (i_posCount == 0)
                        {
                            accHeight = this.Height;
                            lrdt.top = Screen.PrimaryScreen.WorkingArea.Bottom - accHeight;
                        }
                        else
                        {
                            accHeight += this.Height;
                            lrdt.top = Screen.PrimaryScreen.WorkingArea.Bottom - accHeight;
                        }
                        // A top computed below the working area's height is put back into the
                        // lowest slot.
                        if (lrdt.top > Screen.PrimaryScreen.WorkingArea.Height)
                        {
                            lrdt.top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
                        }
                        // 0x0001 is SWP_NOSIZE, so the zero width and height are ignored and only
                        // the position changes.
                        SetWindowPos(handle, 0, lrdt.left, lrdt.top, 0, 0, 0x0001);
                        i_posCount = i_posCount + 1;
                    }
                    catch (Exception) { }
                }
            }
            // Adds one more height so the new window sits above the stacked ones.
            return accHeight + this.Height;
        }

        /// <summary>
        /// Receives GetWindowRect output; only left is read, and top is overwritten before use.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int width;
            public int height;
        }
        [DllImport("USER32.DLL")]
        public static extern int GetWindowRect(IntPtr hwnd, ref RECT lpRect);

        [DllImport("USER32.DLL")]
        public static extern int SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);

        #endregion EnumFunc User32.DLL

        #region TimerControls
        /// <summary>
        /// Runs the fade-and-close check every 300 ms; created in the Shown handler.
        /// </summary>
        private Timer m_DesOpacityTimer;
        /// <summary>
        /// Refreshes speed and elapsed time every second, measured from m_startDt.
        /// </summary>
        private Timer m_transDataTimer;
        private DateTime m_startDt;
        /// <summary>
        /// Becomes 1 after the first positive percentage is shown; from then on a reported 0 or 100
        /// is displayed as complete.
        /// </summary>
        private int m_complateCheck = 0;
        #endregion TimerControls

        /// <summary>
        /// Latest raw count from UpdateProgStat, read by the speed timer.
        /// </summary>
        private int m_curValue = 0;
        /// <summary>
        /// Denominator for the percentage; being float keeps the division in UpdateProgStat from
        /// being integer division.
        /// </summary>
        private float m_maxProgValue = 0;
        /// <summary>
        /// Highest percentage shown so far, so the display only moves forward.
        /// </summary>
        private double m_curPercent = 0;

        /// <summary>
        /// Each setter uses the same pattern: called off the UI thread, it re-invokes itself on the
        /// control's thread with the same argument; otherwise it writes the control. Exceptions are
        /// swallowed on both paths.
        /// </summary>
        private void setSpeed(double nowSpeed)
        {
            if (this.lb_speed.InvokeRequired == true)
            {
                if (lb_speed != null)
                {
                    try
                    {
                        setSpeedHandler mh = new setSpeedHandler(setSpeed);
                        lb_speed.Invoke(mh, new object[] { nowSpeed });
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                try
                {
                    // The value is divided by 1024 and rounded to one decimal, so 2560 is shown as
                    // "2.5 Mbps".
                    lb_speed.Text = Math.Round(nowSpeed / 1024, 1) + " Mbps";
                }
                catch (Exception) { }
            }
        }
        private void setPerCent(double procPercent)
        {
            if (this.lb_persent.InvokeRequired == true)
            {
                if (lb_persent != null)
                {
                    try
                    {
                        setPerCentHandler mh = new setPerCentHandler(setPerCent);
                        lb_persent.Invoke(mh, new object[] { procPercent });
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                try
                {
                    // After a positive value has been seen, 0 or 100 shows the completion text
                    // instead of a bare number.
                    if (this.m_complateCheck == 1)
                    {
                        if (procPercent == 0 || procPercent == 100)
                        {
                            lb_persent.Text = "100%";
                            lb_persent.Text = "100% 전송 요청 완료";
                        }
                        else
                        {
                            lb_persent.Text = procPercent + "%";
                        }
                    }
                    else
                    {
                        lb_persent.Text = procPercent + "%";
                    }
                }
                catch (Exception) { }
                // Set after the text is written, so the first positive value is itself shown as a
                // plain percentage.
                if (procPercent > 0) this.m_complateCheck = 1;
            }
        }
        private void setProgbar(int procPercent)
        {
            if (this.pbar_file.InvokeRequired == true)
            {
                if (pbar_file != null)
                {
                    try
                    {
                        setProgbarHandler mh = new setProgbarHandler(setProgbar);
                        pbar_file.Invoke(mh, new object[] { procPercent });
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                try
                {
                    // Mirrors the label rule; the bar keeps its default 0–100 range, and an
                    // out-of-range value throws into the empty catch.
                    if (this.m_complateCheck == 1)
                    {
                        if (procPercent == 0 || procPercent == 100)
                        {
                            pbar_file.Value = 100;
                        }
                        else
                            pbar_file.Value = procPercent;
                    }
                    else
                        pbar_file.Value = procPercent;
                }
                catch (Exception) { }

            }
        }
        private void setDurationTime(TimeSpan duTime)
        {
            if (this.lb_durationTime.InvokeRequired == true)
            {
                if (lb_durationTime != null)
                {
                    try
                    {
                        setDurationTimeHandler mh = new setDurationTimeHandler(setDurationTime);
                        lb_durationTime.Invoke(mh, new object[] { duTime });
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                try
                {
                    // Colons must be escaped in a custom TimeSpan format; hh is the hours
                    // component only, so whole days are not shown.
                    lb_durationTime.Text = duTime.ToString(@"hh\:mm\:ss");
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Converts a count to a percentage with one decimal, e.g. 512 of 2048 gives 25.0. Values
        /// not above the highest shown are ignored, so repeated or smaller counts neither redraw
        /// nor move the bar back.
        /// </summary>
        public void UpdateProgStat(int nowValue)
        {
            try
            {
                this.m_curValue = nowValue;
                double procPercent = Math.Round((nowValue / this.m_maxProgValue) * 100, 1);

                if (procPercent > this.m_curPercent)
                {
                    this.m_curPercent = procPercent;
                    // The bar gets the rounded integer, while the label keeps the one-decimal
                    // value.
                    setProgbar(Convert.ToInt32(procPercent));
                    setPerCent(this.m_curPercent);
                }
            }
            catch (Exception) { }
        }
        private int m_progMode = 1;
        private string m_lorreBexFileName = "";
        private string m_lorreBexFileFullPath = "";


        /// <summary>
        /// Mode 1 stacks above other progress windows, mode 0 places the window 200 pixels above
        /// the screen top, and mode 2 or any other value puts it on the bottom edge.
        /// </summary>
        public MultiProgressForm(string _fileName, string _fileFullPath, int _progMode, float _maxProgValue)
        {
            InitializeComponent();
            this.m_maxProgValue = _maxProgValue;
            m_progMode = _progMode;

            int ic_top = 0;
            if (m_progMode == 1)
            {
                // Runs after InitializeComponent because the stacking uses this form's Height.
                ic_top = Screen.PrimaryScreen.WorkingArea.Bottom - this.getCurWinTopPos();
            }
            lb_filename.Text = _fileName;
            lb_persent.Text = "0%";
            this.m_lorreBexFileName = _fileName;
            this.m_lorreBexFileFullPath = _fileFullPath;

            // Manual start position is needed for the Left and Top set here to apply when shown.
            this.StartPosition = FormStartPosition.Manual;
            this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width;

            if (m_progMode == 1)
            {
                this.Top = ic_top;
            }
            else if (m_progMode == 2)
            {
                this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            }
            else if (m_progMode == 0)
            {
                this.Top = -200;
            }
            else this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            this.Opacity = 1;
        }
        /// <summary>
        /// Each tick lowers opacity by 0.05 until it reaches 0.6; hovering resets it to 1,
        /// restarting the fade. Once faded and the percentage is exactly 100, it shows the final
        /// state and closes the form.
        /// </summary>
        protected void OnTimer_Alive(Object obj, EventArgs ea)
        {
            if (this.Opacity > 0.6) this.Opacity -= 0.05;
            else
            {
                if (this.m_curPercent == 100)
                {
                    pbar_file.Value = 100;
                    lb_persent.Text = "100% 전송 요청 완료";

                    try
                    {
                        GC.Collect();
                        this.Close();
                        this.Dispose();
                    }
                    catch (Exception) { }
                }
            }
        }
        /// <summary>
        /// Speed is the count divided by elapsed milliseconds, e.g. 5,120,000 after 2000 ms gives
        /// 2560, shown as 2.5 Mbps.
        /// </summary>
        private void OnTimer_TransData(object sender, EventArgs e)
        {
            TimeSpan cv_timeSpan = DateTime.Now - this.m_startDt;

            try
            {
                double dur_msec = this.m_curValue / cv_timeSpan.TotalMilliseconds;
                this.setSpeed(dur_msec);
                this.setDurationTime(cv_timeSpan);

            }
            catch (Exception) { }

        }
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        /// <summary>
        /// Hover handlers are wired to the form and every control except the duration label.
        /// </summary>
        private void incOpacity_CommonEvent(object sender, EventArgs e)
        {
            this.Opacity = 1.0f;
        }
        private void decOpacity_CommonEvent(object sender, EventArgs e)
        {
            this.Opacity = 0.6f;
        }
        private void pic_close_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        private void pic_cancle_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        /// <summary>
        /// Timers start on Shown, so elapsed time and speed count from display, not from
        /// construction.
        /// </summary>
        private void MultiProgressForm_Shown(object sender, EventArgs e)
        {
            this.m_DesOpacityTimer = new Timer();
            this.m_DesOpacityTimer.Interval = 300;
            this.m_DesOpacityTimer.Tick += new EventHandler(this.OnTimer_Alive);
            this.m_DesOpacityTimer.Enabled = true;

            this.m_startDt = DateTime.Now;
            this.m_transDataTimer = new Timer();
            this.m_transDataTimer.Interval = 1000;
            this.m_transDataTimer.Tick += new EventHandler(this.OnTimer_TransData);
            this.m_transDataTimer.Enabled = true;
        }
        /// <summary>
        /// Shows the given form modally, blocking until it closes, then disposes it.
        /// </summary>
        public void progressWinShow(object _multiProgressForm)
        {
            ((MultiProgressForm)_multiProgressForm).ShowDialog();
            ((MultiProgressForm)_multiProgressForm).Dispose();
            _multiProgressForm = null;
        }
        /// <summary>
        /// Delegate types the setters use to re-invoke themselves on the UI thread.
        /// </summary>
        public delegate void setSpeedHandler(double workFileName);
        public delegate void setPerCentHandler(double procPercent);
        public delegate void setProgbarHandler(int procPercent);
        public delegate void setDurationTimeHandler(TimeSpan duTime);

        private void lb_filename_Click(object sender, EventArgs e)
        {

        }
    }
}
