/*
 * Declares a packed sequential record for the interop marshaler whose bytes 0 to 9387 follow
 * lorrebexMsgRegExp_U32. After that come a file name, two 64-bit numbers and a run of fixed-width
 * text fields. Strings are inline ANSI arrays sized by SizeConst, and integers take four or eight
 * bytes according to their MarshalAs type. Pack = 1 leaves no padding, so the record totals 11968
 * bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// This record shares the header and FROM/TO user blocks of lorrebexMsgRegExp_U32, with
    /// identical offsets up to 9388. After that it carries the file and approval fields in place of
    /// FILE_COPYRIGHT and FILE_SHARE_ACT.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U34
    {

        /// <summary>
        /// Each ByValTStr width includes the terminating null, so EDW_ID carries at most 127
        /// characters.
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

        [MarshalAs(UnmanagedType.I4)]
        public Int32 CODE_KIND = new int();

        /// <summary>
        /// The FROM block occupies 4780 to 7083, directly after CODE_KIND.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public String USER_FROM_AU_ID = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_FROM_AU_NAME = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_FROM_COMPANY_CODE = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_FROM_CO_COMPANY = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_FROM_DP_CD = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_FROM_DP_NAME = String.Empty;

        /// <summary>
        /// The TO block spans 7084 to 9388, the same as in lorrebexMsgRegExp_U32.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public String USER_TO_AU_ID = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_TO_AU_NAME = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_TO_COMPANY_CODE = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_TO_CO_COMPANY = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String USER_TO_DP_CD = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String USER_TO_DP_NAME = String.Empty;

        /// <summary>
        /// FILE_NAME starts at 9388, four bytes earlier than in lorrebexMsgRegExp_U32, because no
        /// FILE_COPYRIGHT comes before it here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String FILE_NAME = String.Empty;

        /// <summary>
        /// FILE_SIZE is marshaled as I8, eight bytes at 10412 to 10419, and the int literal 0
        /// widens to a long zero. Offset 10412 is not a multiple of eight, so without Pack = 1 this
        /// field could be padded forward.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FILE_SIZE = new int();

        /// <summary>
        /// FILE_RQL_REQ_ID spans 10420 to 10675.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String FILE_RQL_REQ_ID = String.Empty;

        /// <summary>
        /// FILE_CLASSIFICATION is another eight-byte field, at 10676, which is also not eight-byte
        /// aligned and relies on Pack = 1.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FILE_CLASSIFICATION = new int();

        /// <summary>
        /// FILE_APPROVER, FILE_DRAFTER and FILE_REGDATE take 256 bytes each, together spanning
        /// 10684 to 11451. FILE_REGDATE is stored as text, not as a number.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String FILE_APPROVER = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String FILE_DRAFTER = String.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String FILE_REGDATE = String.Empty;

        /// <summary>
        /// FILE_REASON is the widest text field after FILE_NAME, 512 bytes starting at 11452.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String FILE_REASON = String.Empty;

        /// <summary>
        /// FILE_ACT ends the record at 11964 to 11967, an offset that differs from FILE_ACT in
        /// lorrebexMsgRegExp_U18 (5808) and lorrebexMsgRegExp_U20 (5932).
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_ACT = new int();
    }
}
