using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// This record extends the common 4780-byte header with two more six-field user blocks, a
    /// sender (FROM) and a recipient (TO), before the file fields. Because both blocks come before
    /// FILE_NAME, the file fields sit at different offsets than in lorrebexMsgRegExp_U18.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U32
    {

        /// <summary>
        /// A string longer than its width less one is truncated when marshaled, because ByValTStr
        /// always writes a terminating null.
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

        /// <summary>
        /// The login block spans 2432 to 4735, as in every variant.
        /// </summary>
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
        /// CODE_KIND ends the common header at 4780. From here on the layout departs from
        /// lorrebexMsgRegExp_U18, whose FILE_NAME starts at this offset.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 CODE_KIND = new int();

        /// <summary>
        /// The FROM block spans 4780 to 7083, so its AU_ID starts where lorrebexMsgRegExp_U18
        /// starts FILE_NAME.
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
        /// The TO block starts at 7084, right after the 2304-byte FROM block.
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
        /// This record has FILE_COPYRIGHT before FILE_NAME, which is the reverse of
        /// lorrebexMsgRegExp_U18. Field names alone do not give matching offsets across the
        /// variants.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_COPYRIGHT = new int();

        /// <summary>
        /// FILE_NAME spans 9392 to 10415, four bytes later than in lorrebexMsgRegExp_U34, which has
        /// no FILE_COPYRIGHT ahead of it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String FILE_NAME = String.Empty;

        /// <summary>
        /// FILE_SHARE_ACT is the last field, at 10416. The other variants end in FILE_ACT instead.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 FILE_SHARE_ACT = new int();

    }
}
