using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// No CharSet is set, so the strings marshal as ANSI and each SizeConst is also a byte count,
    /// which the offsets rely on.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U18
    {

        /// <summary>
        /// ByValTStr keeps the last slot for a terminating null, so at most 127 characters of this
        /// value are written.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String EDW_ID = String.Empty ;
        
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

        [MarshalAs(UnmanagedType.I4)]
        public Int32 CODE_KIND = new int();

        /// <summary>
        /// FILE_NAME covers bytes 4780 to 5803, FILE_COPYRIGHT follows at 5804, and FILE_ACT at
        /// 5808.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String FILE_NAME = String.Empty;
        
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_COPYRIGHT = new int();
        
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_ACT = new int();
    }
}
