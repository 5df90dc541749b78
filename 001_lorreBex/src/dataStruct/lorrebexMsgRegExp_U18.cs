/*
 * Describes a fixed binary record that the interop marshaler converts to and from a native buffer.
 * Each string is a fixed ANSI buffer and each int takes four bytes. The ID, user and message
 * fields come first, then CODE_KIND, FILE_NAME and two ints. The type has no members or logic
 * beyond its fields and layout attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// Field for field this is the layout of lorrebexMsgRegExp_U17: 5812 bytes with no padding. The
    /// native reader goes by offset, so a change here breaks the exchange unless the native
    /// definition changes with it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U18
    {
        /// <summary>
        /// With the default ANSI char set, SizeConst counts bytes, so this buffer is 128 bytes and
        /// the next field starts at 128.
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

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;


        /// <summary>
        /// CODE_KIND sits at 4776. Like every int here it falls on a 4-byte boundary, so the
        /// one-byte packing causes no shift.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;


        /// <summary>
        /// Runs 1024 bytes from 4780 to 5804, so at most 1023 characters fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COPYRIGHT;
        /// <summary>
        /// FILE_ACT at 5808 takes the final four bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;


    }
}
