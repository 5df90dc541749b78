/*
 * Declares a packed record for the interop marshaler in which each string is an inline fixed-width
 * ANSI array and each integer takes four bytes, so offsets follow only from field order and
 * SizeConst values. If a buffer of this record were read through lorrebexMsgRegExp_U18, the first
 * four bytes of FILE_RUN_PROC would be taken as FILE_COPYRIGHT.
 */
using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// The header matches lorrebexMsgRegExp_U18 through FILE_NAME. This record then puts a
    /// 128-character FILE_RUN_PROC where U18 has an int, so its total is 5936 bytes rather than
    /// 5812.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U20
    {

        /// <summary>
        /// Every string defaults to String.Empty, which marshals as a leading null, so an unset
        /// field reads back as empty.
        /// </summary>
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

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public String MESSAGE_CODE = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String MESSAGE_DATE = String.Empty;

        /// <summary>
        /// CODE_KIND is the only integer in the shared header and sits at offset 4776.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 CODE_KIND = new int();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String FILE_NAME = String.Empty;

        /// <summary>
        /// FILE_RUN_PROC spans 5804 to 5931 and holds at most 127 characters, since the last slot
        /// takes the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String FILE_RUN_PROC = String.Empty;

        /// <summary>
        /// FILE_ACT sits at 5932, not at 5808 as in lorrebexMsgRegExp_U18, because the 128-byte
        /// FILE_RUN_PROC comes first.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_ACT = new int();
    }
}
