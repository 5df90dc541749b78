/*
 * Declares a 5812-byte record with sequential, one-byte-packed fields: an ID, two 2304-byte user
 * blocks, a message code and date, CODE_KIND, then a 1024-byte FILE_NAME and two ints. The order
 * of the fields and their SizeConst values fix every offset the native side reads. Changing a size
 * or moving a field shifts every field after it.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U17
    {
        /// <summary>
        /// Each string becomes a fixed ANSI buffer of SizeConst bytes, and a shorter value still
        /// fills the whole buffer. The initializers keep a new instance free of null strings.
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
        /// MESSAGE_CODE sits at 4736 and MESSAGE_DATE at 4744, after 128 + 2 × 2304 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;


        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;


        /// <summary>
        /// Starts at 4780, right after CODE_KIND, and ends at 5804.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;

        /// <summary>
        /// FILE_COPYRIGHT at 5804 and FILE_ACT at 5808 close the record at 5812.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COPYRIGHT;

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;


    }
}
