/*
 * Defines a flat record of text fields and four 64-bit integers that is meant to be marshaled as
 * one contiguous unmanaged block. Sequential layout with Pack = 1 places each field directly after
 * the one before it with no padding, so every byte offset is fixed by the order of declaration and
 * the SizeConst values. Each string is stored inline as a fixed-length character buffer rather
 * than as a pointer. When the record is marshaled, text longer than its buffer is cut to fit and
 * still leaves room for the terminating null.
 */
using System;
using System.Runtime.InteropServices;

namespace raltaVik.dataStruct
{
    /// <summary>
    /// Serializable lets the same object also go through .NET serialization, separately from the
    /// fixed unmanaged layout defined by the attribute below.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ipcStruct
    {
        /// <summary>
        /// With the default Ansi character set, each ByValTStr field takes SizeConst bytes. So cmd
        /// spans offsets 0 to 29 and appPropertyData begins at offset 30. A cmd of 30 or more
        /// characters keeps only its first 29.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string cmd = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string appPropertyData = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string applicationPath = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string appPropertyDataHash = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string registryKey = string.Empty;
        /// <summary>
        /// registryValue holds up to 1023 characters, far more than registryKey, which holds up to
        /// 29.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string registryValue = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string lorreBexEdition = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string vhdName = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string vhdPath = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string vhdSize = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string userName = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string fileFullPath = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string folderFullPath = string.Empty;

        /// <summary>
        /// Changing any SizeConst moves the offsets of every later field, and anything else that
        /// reads this layout must agree with it byte for byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_MAC = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINPWHASH = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINDATE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string AU_AUTOLOGIN = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_PW_HASH = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string AU_PIN = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string NP_WORKIP = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string NP_WORKPORT = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string FI_COPYRIGHT_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_FILESIZE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_DI_IDX = string.Empty;
        /// <summary>
        /// FI_FILENAME and FI_FILENAME_VIEW each reserve 1024 characters, so every instance carries
        /// these buffers in full even when the names are short.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME_VIEW = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE_OLD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_SERVER_REGISTER = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string preTokenHexData = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string NP_RCP_AU_PK = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_RCP_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_COMMAND = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_AGENT_SEND_VERSION = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string NT_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string NT_STAT = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string targetProcId = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string targetProcMainWindowTitle = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string targetProcMainWindowHandle = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string privateKey = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string publicKey = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_COPYRIGHT = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_COPYRIGHTHASH = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string fileHash = string.Empty;
        /// <summary>
        /// TRANSACTION is the largest buffer and accounts for most of the record's size. It holds
        /// up to 8999 characters, and anything longer is truncated when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9000)]
        public string TRANSACTION = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string certUrl = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string certPwd = string.Empty;

        /// <summary>
        /// UnmanagedType.I8 marshals the value as an 8-byte signed integer. Because Pack = 1, it
        /// starts immediately after the last byte of certPwd's 256-byte buffer, with no alignment
        /// gap.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long DI_IDX = 0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string DI_DIRNAME = string.Empty;
        [MarshalAs(UnmanagedType.I8)]
        public long DI_SUPER_IDX = 0;
        [MarshalAs(UnmanagedType.I8)]
        public long DI_ROOT_IDX = 0;
        /// <summary>
        /// DI_REGDATE is text, not a number, and keeps at most 15 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DI_REGDATE = string.Empty;
        /// <summary>
        /// DI_LEVEL is the last field. The total marshaled size is the sum of all SizeConst values
        /// plus 8 bytes for each of the four long fields, which is the figure Marshal.SizeOf
        /// reports for this class.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long DI_LEVEL = 0;
    }

}
