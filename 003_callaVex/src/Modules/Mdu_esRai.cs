/*
 * Groups UI helpers around three jobs: reading and starting a Windows service through one shared
 * ServiceController, a one-second countdown on a WinForms timer, and two visual effects. The
 * effects are a background thread that brightens a label's text to white and a color-matrix
 * scaling of a button image. GetraltaVik and raltaVikRun both go through ServiceStatusCheck, which
 * writes the text form of the status into RaltaVikStatus before callers read it. Fading must run
 * before FadeStart or ChangeOpacity, since both read the m_label it sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;
using System.ServiceProcess;

namespace callaVex.Modules
{
    public class Mdu_esRai
    {
        // lorreBex를 확인하기 위한 전역변수
        private string RaltaVikStatus;
        /// <summary>
        /// Bound to a fixed service name when the object is built. Reading Status throws when no
        /// such service exists, and ServiceStatusCheck turns that into false.
        /// </summary>
        private ServiceController m_serviceController = new ServiceController("veltaTor lorreBex Agent Service"); // 서비스 이름

        // 글씨 그라데이션 리액션 변수
        private Label m_label;
        /// <summary>
        /// Channel step per pass in FadeStart; a channel above 170 gets one more.
        /// </summary>
        private int m_fadeRate = 1;
        private Thread m_fade;

        // 타이머를 구현하기 위한 변수들
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private int m_remain;
        /// <summary>
        /// Milliseconds, used both as the timer tick period and as the wait slice in raltaVikRun.
        /// </summary>
        private int m_interval = 1000;
        private delegate void ChangeOpacityDelegate(Color cObj);

        /// <summary>
        /// Returns the status word set by ServiceStatusCheck, or "Not Installed" when reading the
        /// service status throws.
        /// </summary>
        public string GetraltaVik()
        {
            Program.g_lorreBexLogger.WriteLine("서비스 상태 호출");
            //아래에서 true로 반환시 RaltaVikStatus에 를 가져옴
            if (ServiceStatusCheck())
                return RaltaVikStatus;
            //아닐경우 Not Installed 반환
            else
                return "Not Installed";
        }

        public void raltaVikRun()
        {
            try
            {
                Program.g_lorreBexLogger.WriteLine("서비스를 시작합니다.");
                // Any exception from Start or the wait loop reaches the outer empty catch, so
                // neither result message is logged in that case.
                m_serviceController.Start();
                // Waits in one-second slices until Running. After each timeout the status is
                // refreshed, so a service that has stopped ends the loop instead of waiting on.
                while (true)
                {
                    try
                    {
                        m_serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(m_interval));
                        break;
                    }
                    catch (System.ServiceProcess.TimeoutException)
                    {
                        m_serviceController.Refresh();
                        if (m_serviceController.Status == ServiceControllerStatus.Stopped)
                            break;
                    }
                }
                // The status is read again after the loop, and success is logged only when its
                // text is "Running"; a service that stopped or is still starting logs failure.
                if (ServiceStatusCheck() && RaltaVikStatus.Equals("Running"))
                {
                    Program.g_lorreBexLogger.WriteLine("lorreBex가 정상적으로 실행중입니다.");
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("lorreBex 실행에 실패했습니다.");
                }
            }
            catch { }
        }

        //서비스 설치 상태 확인 검사 함수
        private bool ServiceStatusCheck()
        {
            try
            {
                // Maps each ServiceControllerStatus to one English word; ContinuePending and
                // PausePending both fall through to "Changing".
                switch (m_serviceController.Status)
                {
                    case ServiceControllerStatus.Running:
                        // 실행중
                        RaltaVikStatus = "Running";
                        break;
                    case ServiceControllerStatus.Stopped:
                        // 중지됨
                        RaltaVikStatus = "Stopped";
                        break;
                    case ServiceControllerStatus.Paused:
                        // 일시중지됨
                        RaltaVikStatus = "Paused";
                        break;
                    case ServiceControllerStatus.StopPending:
                        // 중지 하는 중
                        RaltaVikStatus = "Stopping";
                        break;
                    case ServiceControllerStatus.StartPending:
                        // 시작 하는 중
                        RaltaVikStatus = "Starting";
                        break;
                    default:
                        // 계속보류중, 일시중지보류중
                        RaltaVikStatus = "Changing";
                        break;
                }
                Program.g_lorreBexLogger.Write("서비스 상태 : " + RaltaVikStatus);
                return true;
            }
            catch
            {
                Program.g_lorreBexLogger.Write("서비스가 존재하지 않습니다.");
                return false;
            }
        }

        /// <summary>
        /// Sets the label color, using Invoke to move to the UI thread when called from the fade
        /// thread. Any exception aborts the fade thread.
        /// </summary>
        private void ChangeOpacity(Color cObj)
        {
            try
            {
                if (m_label.InvokeRequired)
                {
                    ChangeOpacityDelegate d = new ChangeOpacityDelegate(ChangeOpacity);
                    m_label.Invoke(d, new object[] { cObj });
                }
                else
                {
                    m_label.ForeColor = cObj;
                }
            }
            catch { m_fade.Abort(); }
        }

        /// <summary>
        /// Starts a countdown of _sec seconds and returns 0. While a countdown is running it
        /// returns the seconds left without restarting. Example: TimerGetorStart(5) returns 0, and
        /// a call two ticks later returns 3.
        /// </summary>
        public int TimerGetorStart(int _sec)
        {
            if (m_timer != null)
                if (m_timer.Enabled)
                    return m_remain;
            m_remain = _sec;
            m_timer.Interval = m_interval;     // Elapsed event 실행 주기를 설정한다.
            m_timer.Tick += new EventHandler(Timer_Tick);   // Elapsed event Handler 함수를 연결한다.
            m_timer.Start();                   // Timer 기능을 시작시킨다.
            return 0;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // At zero the handler is detached and the timer disposed. One extra tick passes at
            // zero, so a 5-second count takes six ticks to stop.
            if (m_remain == 0)
            {
                m_timer.Stop();  // Timer 기능을 멈춘다
                m_timer.Tick -= new EventHandler(Timer_Tick);
                m_timer.Dispose();
                return;
            }
            m_remain -= 1;
        }

        /// <summary>
        /// Stores the label and runs FadeStart on a new thread, so the UI thread keeps handling
        /// input while the text brightens.
        /// </summary>
        public void Fading(ref Label _lb)
        {
            m_label = _lb;
            ThreadStart ts = new ThreadStart(FadeStart);
            m_fade = new Thread(ts);
            m_fade.Start();
        }

        private void FadeStart()
        {
            Color _tempColor = Color.FromArgb(0);
            int _temp;

            // Loops until the label color equals opaque white. Each pass raises R, G and B by
            // m_fadeRate, or by two once a channel is above 170, caps them at 255, applies the
            // color and sleeps 3 ms. Example: a channel at 171 goes to 173 in one pass.
            while (!m_label.ForeColor.Equals(Color.FromArgb(255, 255, 255)))
            {
                _tempColor = m_label.ForeColor;
                if (m_label.ForeColor.R < 255)
                {
                    _temp = _tempColor.R + m_fadeRate;
                    if (m_label.ForeColor.R > 170)
                        _temp += 1;
                    if (_temp > 255)
                        _temp = 255;
                    // Alpha is set to 255 here, so the color compared in the loop condition can
                    // match opaque white.
                    _tempColor = Color.FromArgb(255, _temp, _tempColor.G, _tempColor.B);
                }
                if (m_label.ForeColor.G < 255)
                {
                    _temp = _tempColor.G + m_fadeRate;
                    if (m_label.ForeColor.G > 170)
                        _temp += 1;
                    if (_temp > 255)
                        _temp = 255;
                    _tempColor = Color.FromArgb(255, _tempColor.R, _temp, _tempColor.B);
                }
                if (m_label.ForeColor.B < 255)
                {
                    _temp = _tempColor.B + m_fadeRate;
                    if (m_label.ForeColor.B > 170)
                        _temp += 1;
                    if (_temp > 255)
                        _temp = 255;
                    _tempColor = Color.FromArgb(255, _tempColor.R, _tempColor.G, _temp);
                }
                ChangeOpacity(_tempColor);
                Thread.Sleep(3);
            }
            if (m_label.ForeColor.Equals(Color.FromArgb(255, 255, 255)))
            {
                ChangeOpacity(Color.FromArgb(255, 255, 255));
            }
        }

        /// <summary>
        /// Replaces the button's background with a brightness-scaled copy. The copy is built from
        /// the current image, so repeated calls multiply: 0.5 twice gives 0.25 of the first image.
        /// </summary>
        public void ChangeUiOpacity(ref Button _btn, double _target)
        {
            Image origImg = _btn.BackgroundImage;
            _btn.BackgroundImage = (Image)Brightness(origImg, (float)_target);
        }

        private Bitmap Brightness(Image image, float brightness)
        {
            // 원본 해상도의 이미지를 만든다.
            float b = brightness;
            // Diagonal matrix that scales R, G and B by b and keeps alpha. Factors above 1
            // brighten, factors below 1 darken, and results are clipped to the color range.
            ColorMatrix cm = new ColorMatrix(new float[][]
            {
                new float[]{b, 0, 0, 0, 0},
                new float[]{0, b, 0, 0, 0},
                new float[]{0, 0, b, 0, 0},
                new float[]{0, 0, 0, 1, 0},
                new float[]{0, 0, 0, 0, 1}
            });

            ImageAttributes imgast = new ImageAttributes();
            imgast.SetColorMatrix(cm);

            // Upper-left, upper-right and lower-left corners of the destination, so the image is
            // drawn at the same size as the source rect.
            Point[] points =
            {
                new Point(0, 0),
                new Point(image.Width, 0),
                new Point(0, image.Height)
            };
            Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);

            Bitmap dstbmp = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(dstbmp))
            {
                g.DrawImage(image, points, rect, GraphicsUnit.Pixel, imgast);
            }
            return dstbmp;
        }
    }
}
