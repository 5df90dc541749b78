/*
 * Describes a 5812-byte record for marshaling to a native buffer with fixed offsets. It holds an
 * ID, two 2304-byte user blocks, the message fields, CODE_KIND, FILE_NAME, FILE_COPYRIGHT and
 * FILE_ACT. Sequential layout with one-byte packing and ANSI ByValTStr buffers makes each offset
 * the sum of the sizes before it.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// This is the 5812-byte layout of lorrebexMsgRegExp_U17; only the company fields use
    /// BUSINESS_NO names. Marshaling goes by position and size, not by name. The rename leaves the
    /// native layout unchanged, but anything matching fields by name finds no COMPANY_CODE here.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U38
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;

        /// <summary>
        /// Sits at 1280 and takes 64 bytes, the same slot and size as USER_COPYRIGHT_COMPANY_CODE
        /// in lorrebexMsgRegExp_U17. It holds 63 characters before the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_CO_BUSINESS_NO = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_AU_NAME = string.Empty;

        /// <summary>
        /// Starts at 3584: the login block begins at 2432, plus 640 + 512.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_CO_BUSINESS_NO = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;

        /// <summary>
        /// USER_LOGIN_DP_CD starts at 4160 and USER_LOGIN_DP_NAME at 4224, so the login block ends
        /// at 4736.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_DP_CD = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_DP_NAME = string.Empty;

        /// <summary>
        /// Starts at 4736, after 128 + 2 × 2304 bytes, and holds at most 7 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;

        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;

        /// <summary>
        /// Spans 4780 to 5804.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        /// <summary>
        /// FILE_COPYRIGHT starts at 5804, then FILE_ACT at 5808.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COPYRIGHT;

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;


    }
}
