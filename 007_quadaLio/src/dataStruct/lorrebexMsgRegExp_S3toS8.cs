/*
 * Describes six record types that the interop marshaler copies to and from flat byte buffers, with
 * each field laid out in declaration order and no padding between fields. All six share a
 * 4788-byte prefix made of fifteen fixed-width text fields followed by three 32-bit integers.
 * lorrebexMsgRegExp_S3 and S4 end in a 1024-byte result text, while S5 through S8 end in a
 * four-byte count instead. Code that reads a buffer must therefore choose the type whose tail
 * matches it. None of the types reads or writes a buffer itself; they only describe the layout.
 */
using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// No CharSet is given, so the Ansi default applies and each SizeConst below is a byte count.
    /// The record is 4788 + 1024 = 5812 bytes, the value Marshal.SizeOf reports. Pack = 1 allows no
    /// padding. The integers start at 4776, which is already a multiple of four, so nothing changes
    /// here; but if MESSAGE_CODE shrank from 8 to 6, they would start at 4774 instead of being
    /// padded to 4776. Serializable affects only .NET serialization, not this layout.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S3
    {
        /// <summary>
        /// Offset 0. ByValTStr counts the terminating null inside SizeConst, so at most 127
        /// characters survive; a longer value is cut when marshaled out.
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
        /// Offset 4736; at most seven characters fit once the null is counted.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;
        /// <summary>
        /// Offset 4744. It is copied as text only, so the marshaler neither checks nor converts any
        /// date format.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;
        /// <summary>
        /// Offset 4776, the first of three 4-byte signed integers written in the machine's byte
        /// order; FILE_ACT follows at 4780 and FILE_SEUC_ACT at 4784. New instances leave all three
        /// at 0.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;
        /// <summary>
        /// Offset 4788, the final 1024 bytes; a value of 1024 characters or more loses its tail so
        /// that the null still fits.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_SECU_RESULT = string.Empty;
    }

    /// <summary>
    /// Same layout as lorrebexMsgRegExp_S3, byte for byte. Any change to one must be repeated in
    /// the other, or the two types stop matching the same buffer.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S4
    {
        /// <summary>
        /// Because S4 is a distinct type, an S4 instance cannot be cast to S3 even though the bytes
        /// match; a buffer must be marshaled into whichever of the two the caller needs.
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
        /// These integers sit at 4776, 4780 and 4784 as in S3, and Marshal.SizeOf on this type also
        /// gives 5812.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_SECU_RESULT = string.Empty;
    }

    /// <summary>
    /// Matches lorrebexMsgRegExp_S3 up to FILE_SEUC_ACT, but ends in a four-byte count instead of
    /// the 1024-character result buffer. The record is therefore 4776 + 16 = 4792 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S5
    {
        /// <summary>
        /// Every text width here must equal its counterpart in S3. Changing one would shift the
        /// three integers and the count away from the offsets 4776 to 4788 that readers of S3 and
        /// S5 share.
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
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
        /// <summary>
        /// Offset 4784; up to and including this field, S5 and S3 agree byte for byte.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;
        /// <summary>
        /// The count sits at offset 4788, where lorrebexMsgRegExp_S3 begins FILE_SECU_RESULT.
        /// Reading one record type with the other misreads this field.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SECU_RESULT_CNT;
    }

    /// <summary>
    /// Same layout as lorrebexMsgRegExp_S5, 4792 bytes. Keep the two identical.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S6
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
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;
        /// <summary>
        /// Bytes 4788 to 4791. With Pack = 1 nothing follows, so Marshal.SizeOf gives exactly 4792.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SECU_RESULT_CNT;
    }

    /// <summary>
    /// Same layout as lorrebexMsgRegExp_S5, 4792 bytes. Keep the two identical.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S7
    {
        /// <summary>
        /// Marshal.PtrToStructure reads 4792 bytes from the given pointer into this type, so the
        /// source memory must hold at least that many bytes.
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
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;
        /// <summary>
        /// A plain int, so the marshaler applies no range check; any 32-bit value, negatives
        /// included, is copied as is.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SECU_RESULT_CNT;
    }

    /// <summary>
    /// Same layout as lorrebexMsgRegExp_S5, 4792 bytes. Keep the two identical.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_S8
    {
        /// <summary>
        /// EDW_ID fills the first 128 bytes in all six types, so it reads the same from a buffer
        /// whichever type is chosen.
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
        public int CODE_KIND;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT;
        /// <summary>
        /// This count occupies the same four bytes as the counts in S5, S6 and S7, so a record
        /// written through any of them reads back unchanged through any other.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SECU_RESULT_CNT;
    }
}
