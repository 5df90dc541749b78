/*
 * Declares a packed, sequential record that the interop marshaler copies field by field into a
 * fixed buffer with no gaps between fields. Strings become inline, null-terminated ANSI arrays and
 * integers become four-byte values, so a field's offset is the sum of the widths before it.
 */
using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// The field order and widths match lorrebexMsgRegExp_U18, so both marshal to 5812 bytes. A
    /// size change made in one of the two is not carried to the other.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U19
    {

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String EDW_ID = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public String USER_COPYRIGHT_AU_ID = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_COPYRIGHT_AU_NAME = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_COPYRIGHT_COMPANY_CODE = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_COPYRIGHT_CO_COMPANY = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_COPYRIGHT_DP_CD = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_COPYRIGHT_DP_NAME = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public String USER_LOGIN_AU_ID = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_LOGIN_AU_NAME = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_LOGIN_COMPANY_CODE = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_LOGIN_CO_COMPANY = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_LOGIN_DP_CD = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_LOGIN_DP_NAME = String.Empty;

        /// <summary>
        /// MESSAGE_CODE has 8 slots, one of them kept for the null, so codes longer than seven
        /// characters are cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public String MESSAGE_CODE = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String MESSAGE_DATE = String.Empty;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 CODE_KIND = new int();

        /// <summary>
        /// FILE_NAME runs from 4780 to 5803, leaving 1023 usable characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String FILE_NAME = String.Empty;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_COPYRIGHT = new int();

        /// <summary>
        /// FILE_ACT is the last four bytes, 5808 to 5811.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_ACT = new int();
    }
}
