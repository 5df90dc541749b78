using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

namespace lorreBex.userControls
{
    /// <summary>
    /// Container that invokes external applications
    /// </summary>
    class prismaContainer : System.Windows.Forms.Panel
    {
        #region Fields
        private bool created = false;
        /// <summary>
        /// Handle to associated window
        /// </summary>
        IntPtr appWin = IntPtr.Zero;

        string exeName = String.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name of the executable to launch
        /// </summary>
        [CategoryAttribute("Data"),
        DescriptionAttribute("Name of the executable to launch"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ExeName
        {
            get
            {
                return exeName;
            }
            set
            {
                exeName = value;
            }
        }
        #endregion

        private int m_Width;
        private IntPtr m_Handle;
        private int m_Height;
        public prismaContainer(string _exeName, int _width, IntPtr _Handle, int _height)
        {
            exeName = _exeName;
            m_Width = _width;
            m_Handle = _Handle;
            m_Height = _height;
        }
        #region Methods

        /// <summary>
        /// Invokes the external process
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The helper is launched once, on the first visibility change, so hiding and showing
            // the panel does not start it again.
            if (!created)
            {
                created = true;
                appWin = IntPtr.Zero;
                try
                {
                    // The helper receives the viewer path, the host handle and the size given to
                    // the constructor, not the panel's current size; later size changes reach the
                    // viewer only through OnResize.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = @"C:\PrismaAppInvoker.exe",
                        Arguments = $@"""C:\PrismaMint.exe"" {m_Handle} {m_Width} {m_Height}",
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
                    });
                }
                catch (Exception _e)
                {
                    // A failed launch is shown to the user and not retried, because created is
                    // already true.
                    MessageBox.Show(this, _e.Message, "Error");
                }
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Closes the external process on control destroy
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Only this branch and OnResize act on appWin, and only when it is non-zero; in the
            // code shown it is only ever set to zero.
            if (appWin != IntPtr.Zero)
            {
                // 0x10 is WM_CLOSE, posted so the window closes asynchronously; the one-second
                // sleep blocks the UI thread so it has time to exit before the handle goes away.
                PostMessage(appWin, 0x10, 0, IntPtr.Zero);
                System.Threading.Thread.Sleep(1000);
                appWin = IntPtr.Zero;
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Resizes the external process
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            if (appWin != IntPtr.Zero)
            {
                // Fills the panel by placing the embedded window at the origin with the panel's
                // current client size.
                MoveWindow(appWin, 0, 0, this.Width, this.Height, true);
            }
            base.OnResize(e);
        }
        #endregion

        #region API
        [DllImport("user32", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern long GetWindowThreadProcessId(long hWnd, long lpdwProcessId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongA", SetLastError = true)]
        private static extern long GetWindowLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongA", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetWindowPos(IntPtr hwnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool PostMessage(IntPtr hWnd, UInt32 msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Wraps a raw handle without owning it: false means disposing this wrapper never closes
        /// the handle.
        /// </summary>
        private class waitHandle : System.Threading.WaitHandle
        {
            [DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
            public static extern int WaitForSingleObject(Microsoft.Win32.SafeHandles.SafeWaitHandle handle, int milliseconds);

            public waitHandle(IntPtr handle)
            {
                this.SafeWaitHandle = new Microsoft.Win32.SafeHandles.SafeWaitHandle(handle, false);
            }
        }

        const int GWL_STYLE = -16;
        const int WS_VISIBLE = 0x10000000;
        const int WM_CLOSE = 0x0010;
        #endregion
    }
}
