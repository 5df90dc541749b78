/*
 * Maps a sequential, one-byte-packed record to fixed native offsets so it can be marshaled as a
 * single block. Strings take fixed ANSI buffers and ints take four bytes each. Changing a field's
 * order or SizeConst moves every field after it.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// This is the 5812-byte layout of lorrebexMsgRegExp_U17 again. Each string buffer keeps one
    /// byte for the terminator, so a value of exactly SizeConst characters loses its last
    /// character.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U19
    {
        /// <summary>
        /// Offset 0. Every string starts as Empty, so a field left unset holds an empty string
        /// rather than null when the record is marshaled.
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
        /// Starts at 4736. An 8-byte buffer holds at most 7 characters, because the terminator
        /// takes one.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;


        /// <summary>
        /// Starts at 4776 and ends the 4780-byte prefix that the other lorrebexMsgRegExp records
        /// here share.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;


        /// <summary>
        /// FILE_NAME spans 4780 to 5804, so the longest name that fits is 1023 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;

        /// <summary>
        /// FILE_COPYRIGHT at 5804 and FILE_ACT at 5808 fill the last eight bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COPYRIGHT;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;


    }
}
