/*
 * Defines four classes whose layout is fixed for marshaling, so that each one maps field by field
 * onto a flat block of native memory. They have no methods and pass data only through their public
 * fields. Sequential layout with Pack = 1 places every field directly after the one before it, in
 * declaration order. No CharSet is set, so the default Ansi character set applies, and each
 * string's SizeConst is then its width in bytes. The byte offsets given in the comments below are
 * worked out on that basis, and they double if the character set is changed to Unicode.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// Declaration order is the wire order, so moving, adding or resizing any field shifts every
    /// offset after it. The layout is EDW_ID, then the USER_COPYRIGHT, USER_LOGIN,
    /// MESSAGE/CODE_KIND, USER_EXPORT_REQ and USER_EXPORT_RCV blocks, then FILE_NAME and
    /// FILE_EXPORT_ACT. The total is 128 + 4 × 2304 + 44 + 1024 + 4 = 10416 bytes. Serializable
    /// lets runtime serializers copy instances as well.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_E1
    {
        /// <summary>
        /// Offset 0, 128 bytes wide. A ByValTStr field is written as a fixed, null-terminated
        /// character array, so at most 127 characters fit and longer values are cut off when
        /// marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;
        /// <summary>
        /// Starts the USER_COPYRIGHT block at offset 128. Its six fields are 640, 512, 64, 512, 64
        /// and 512 bytes wide, 2304 bytes in all, and each *_AU_ID, *_AU_NAME, *_COMPANY_CODE,
        /// *_CO_COMPANY, *_DP_CD and *_DP_NAME block below keeps exactly this pattern.
        /// </summary>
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
        /// Starts the USER_LOGIN block at offset 128 + 2304 = 2432.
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
        /// <summary>
        /// Offset 4736, and 8 bytes leave room for at most 7 characters before the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        /// <summary>
        /// Offset 4744. It is held as a 32-byte string, so no date parsing or formatting happens
        /// during marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;
        /// <summary>
        /// Offset 4776. Marshaled as a 4-byte signed integer. Because 4776 is a multiple of 4, Pack
        /// = 1 adds no padding here, but it would keep the field unpadded if an earlier string
        /// width changed.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;
        /// <summary>
        /// Starts the USER_EXPORT_REQ block at offset 4780, right after the 4-byte CODE_KIND.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_REQ_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_DP_NAME = string.Empty;
        /// <summary>
        /// Starts the USER_EXPORT_RCV block at offset 7084. Of the four classes, only this one has
        /// it, and it sits where the other three place FILE_NAME.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_RCV_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_RCV_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_RCV_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_RCV_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_RCV_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_RCV_DP_NAME = string.Empty;
        /// <summary>
        /// Offset 9388, 1024 bytes wide, so a name of up to 1023 characters survives marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        /// <summary>
        /// Last field, at offset 10412. It ends the block at byte 10416, which is the size a native
        /// buffer must have to hold one instance.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_EXPORT_ACT;
    }

    /// <summary>
    /// Shares the first 7084 bytes with the first class. After USER_EXPORT_REQ it continues with
    /// FILE_NAME, FILE_APPRO_TYPE, the USER_EXPORT_APPR block and FILE_EXPORT_ACT: 7084 + 1024 + 4
    /// + 2304 + 4 = 10420 bytes. Because the sizes and tails differ, a buffer filled from one class
    /// must be read back with the same class.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_E2
    {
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
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_REQ_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_DP_NAME = string.Empty;
        /// <summary>
        /// Offset 7084, not 9388 as in the first class. Read through the wrong class, the bytes of
        /// a file name would land in the USER_EXPORT_RCV or USER_EXPORT_APPR fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        /// <summary>
        /// Offset 8108, a 4-byte signed integer that separates FILE_NAME from the USER_EXPORT_APPR
        /// block.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_APPRO_TYPE;
        /// <summary>
        /// Starts the USER_EXPORT_APPR block at offset 8112, with the same 2304-byte six-field
        /// pattern as the other user blocks.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_APPR_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_APPR_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_APPR_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_DP_NAME = string.Empty;
        /// <summary>
        /// Offset 10416, so this class ends at byte 10420, four bytes longer than the first class
        /// because of FILE_APPRO_TYPE.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_EXPORT_ACT;
    }

    /// <summary>
    /// Has the same field names, types, widths and order as the second class, so its marshaled form
    /// is byte-for-byte the same 10420-byte layout. The two are set apart only by their .NET type,
    /// and a change to one needs the same change here to keep them matching.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_E3
    {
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
        /// Same offset 4776 as in every class here, so code that only needs CODE_KIND can read it
        /// at one position whichever class wrote the block.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_REQ_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_DP_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        /// <summary>
        /// Offset 8108, as in the second class.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_APPRO_TYPE;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_APPR_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_APPR_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_APPR_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_DP_NAME = string.Empty;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_EXPORT_ACT;
    }

    /// <summary>
    /// Repeats the layout of the second and third classes: 10420 bytes, with FILE_NAME at 7084,
    /// FILE_APPRO_TYPE at 8108, the USER_EXPORT_APPR block at 8112 and FILE_EXPORT_ACT at 10416.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_E4
    {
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
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_REQ_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_REQ_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_REQ_DP_NAME = string.Empty;
        /// <summary>
        /// Offset 7084. As in the other three classes, at most 1023 characters are kept.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_APPRO_TYPE;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_EXPORT_APPR_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_APPR_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_EXPORT_APPR_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_EXPORT_APPR_DP_NAME = string.Empty;
        /// <summary>
        /// Ends the block at byte 10420. A field added after it grows the size but leaves every
        /// earlier offset unchanged, whereas one inserted earlier moves all the offsets after it.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_EXPORT_ACT;
    }
}
