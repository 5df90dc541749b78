using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// This shares its first 5804 bytes with lorrebexMsgRegExp_U17. In place of FILE_COPYRIGHT it
    /// has a 128-byte FILE_RUN_PROC, so FILE_ACT lands at 5932 and the record is 5936 bytes rather
    /// than 5812.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U20
    {
        /// <summary>
        /// Each ByValTStr field takes exactly SizeConst bytes under the default ANSI char set; this
        /// one spans 0 to 128.
        /// </summary>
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
        /// The login block spans 2432 to 4736.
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
        /// MESSAGE_CODE starts at 4736 and MESSAGE_DATE at 4744; the date buffer holds 31
        /// characters and a terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;


        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;


        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;

        /// <summary>
        /// Takes the bytes where lorrebexMsgRegExp_U17 has FILE_COPYRIGHT and FILE_ACT. A reader
        /// that uses that record's size stops 124 bytes short (5936 − 5812).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string FILE_RUN_PROC = string.Empty;

        /// <summary>
        /// 5932 is a multiple of 4, so the packing inserts no padding before this field.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;

    }
}
