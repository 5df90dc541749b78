using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        #region [전역 변수]
        /// <summary>
        /// 단일 프로세스로 동작해야만 기능을 정상으로 보장할 수 있는 응용프로그램들
        /// </summary>
        static string[] SingleProcessApps = new[] {
            "AcroRd32.exe"
            , "firefox.exe"
        };

        static string[] DisallowedApp = new[] {
            "msedge.exe"
        };

        /// <summary>
        /// Viewer에서 처리가 가능한 이미지 확장자 목록
        /// </summary>
        static string[] imageViewerExt = new string[] {
            "jpg", "jpeg", "png", "gif", "bmp", "tiff", "webp", "svg", "eps"
        };

        // 구조체 정의(사용자 메시지 구조 정의)
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Field order must match the native COPYDATASTRUCT layout used with WM_COPYDATA, so do
            /// not reorder or insert fields.
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// Must hold the byte length of lpData after ANSI conversion, not its character count,
            /// since Korean text takes more bytes.
            /// </summary>
            public int cbData;
            /// <summary>
            /// LPStr marshals through the system ANSI code page, so characters outside it do not
            /// survive.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string lpData;
        }

        #endregion
    }
}
