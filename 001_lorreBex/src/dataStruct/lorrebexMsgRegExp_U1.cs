/*
 * Describes one fixed-size, byte-packed message record for marshaling. Each string marshals as an
 * inline character buffer of its SizeConst length, and each int as four bytes, in declaration
 * order. The first sixteen fields repeat the header of the other records in this namespace, and
 * FILE_NAME and FILE_ACT follow it.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U1
    {
        /// <summary>
        /// With ByValTStr, a longer string is cut to SizeConst minus one characters when marshaled,
        /// which leaves room for the terminating null; EDW_ID, for example, keeps at most 127.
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
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND = 0;
        /// <summary>
        /// FILE_NAME starts at offset 4780, because the fifteen header strings take 4776 bytes and
        /// CODE_KIND takes four more.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        /// <summary>
        /// FILE_ACT has no initializer, so a new instance holds 0, the same as CODE_KIND.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
    }
}
