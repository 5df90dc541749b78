/*
 * Adds to the main form a struct laid out like the Win32 COPYDATASTRUCT, for passing a string
 * message through native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace lorreBex
{
    public partial class lorreBexMainForm_new : Form
    {
        #region [전역 변수]
        // 구조체 정의(사용자 메시지 구조 정의)
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// LPStr marshals lpData as a pointer to an ANSI null-terminated string, so cbData
            /// counts ANSI bytes, not characters.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string lpData;
        }

        #endregion
    }
}
