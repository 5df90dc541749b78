/*
 * Defines a smaller fixed-size record made of seven short text fields, a file name code, a file
 * size, the RQL_ columns and an agentSendVersion string. It is marshaled sequentially with Pack =
 * 1, so offsets follow declaration order without padding. Worked size: four 32-byte fields (128
 * bytes), three 256-byte fields (768) and one 128-byte field (128) bring FI_SIZE to offset 1024.
 * Adding the remaining fields gives 2848 bytes in all.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly, unlike the public
    /// tbSqlStruct.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    class transBlockStruct
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string to_datetime = string.Empty;/// 일시 PK
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string to_nanotime = string.Empty;/// 나노초 PK
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string to_code = string.Empty;/// 전송코드
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string to_level = string.Empty;/// 전송레벨
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string to_from = string.Empty;/// 출발지
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string to_to = string.Empty;/// 도착지
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string to_user = string.Empty;/// 유저명
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string td_filenamecode = string.Empty;/// 파일명코드
        [MarshalAs(UnmanagedType.I8)]
        public long FI_SIZE;/// 파일크기
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_REQ_ID = string.Empty;/// `RQL_REQ_ID`   CHAR(255)
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_CLASSIFICATION;/// `RQL_CLASSIFICATION`   BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_APPROVER = string.Empty;/// `RQL_APPROVER` NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_DRAFTER = string.Empty;/// `RQL_DRAFTER`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_REGDATE = string.Empty;/// `RQL_REGDATE`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_STATE;/// `RQL_STATE`   BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_ORDER;/// `RQL_ORDER`   INT
        /// <summary>
        /// The 512-byte reason buffer keeps up to 511 characters, the same limit as RQL_REASON in
        /// tbSqlStruct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string RQL_REASON = string.Empty;/// `RQL_REASON`  NVARCHAR(511)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string agentSendVersion = string.Empty;
    }
}
