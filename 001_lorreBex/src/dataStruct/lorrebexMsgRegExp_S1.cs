/*
 * Declares a record that the interop marshaler maps to one fixed native block. Sequential fields,
 * one-byte packing and fixed ANSI string buffers give every field a fixed offset. The first 4780
 * bytes hold an ID, two 2304-byte user blocks, a message code and date, and CODE_KIND. Only the
 * tail after them is particular to this record.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// There is no FILE_NAME: two ints follow CODE_KIND, then a 1024-byte FILE_SECU_RESULT. The
    /// offsets are FILE_ACT 4780, FILE_SEUC_ACT 4784 and FILE_SECU_RESULT 4788, for 5812 bytes.
    /// That matches lorrebexMsgRegExp_U17 in size but not in fields past 4780.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S1
    {
        /// <summary>
        /// Offset 0. Under the default ANSI char set, each ByValTStr field takes exactly SizeConst
        /// bytes whatever the string's length, so this one is 128 bytes.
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

        /// <summary>
        /// The login user block repeats the same six sizes, from 2432 to 4736.
        /// </summary>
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
        /// Ends the shared prefix at 4780. Each int here already sits on a 4-byte boundary, so Pack
        /// = 1 neither adds nor removes padding.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;

        /// <summary>
        /// The last field: 1023 characters plus a terminator, ending the record at 5812.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_SECU_RESULT = string.Empty;
    }
}
