/*
 * Declares the same packed layout as lorrebexMsgRegExp_U1 under its own type name. The two stay
 * interchangeable at the byte level only while every SizeConst and the field order are identical
 * in both, so a change to one must be made to the other.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// This layout matches lorrebexMsgRegExp_U1 field for field: 5808 bytes with the default ANSI
    /// character set. Fields marshal in order without padding, so a reorder or resize moves every
    /// later offset.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U2
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;
        /// <summary>
        /// The six USER_LOGIN strings start at offset 2432, after EDW_ID and the six USER_COPYRIGHT
        /// strings, and they use the same six sizes in the same order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_DP_NAME = string.Empty;
        /// <summary>
        /// MESSAGE_CODE begins at offset 4736, after thirteen strings totalling 2432 plus 2304
        /// bytes; with SizeConst 8 it holds at most seven characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;
        /// <summary>
        /// CODE_KIND sits at offset 4776 and marshals as a four-byte integer; its initializer gives
        /// 0 for a new instance.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND = 0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        /// <summary>
        /// FILE_ACT is the last field, at offset 5804, so its four bytes end the record.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
    }
}
