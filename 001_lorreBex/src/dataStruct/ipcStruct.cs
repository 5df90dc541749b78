/*
 * Defines a flat, fixed-size record of string and 64-bit integer fields that is meant to be
 * marshalled into one byte block and back. Each string is an inline character buffer of a set
 * length. Pack = 1 keeps the fields back to back with no padding, so the byte size is the sum of
 * the SizeConst values plus eight for each Int64. The class uses the default ANSI character set,
 * so each buffer slot is one byte. The sending and receiving sides must use this exact field order
 * and these sizes, because adding, removing or resizing any field moves the offset of every field
 * after it.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct 
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ipcStruct
    {
        /// <summary>
        /// ByValTStr keeps one slot for the terminating null, so only 29 characters of a 30-slot
        /// field survive marshalling. Longer text is cut off without any error.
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
        /// A 1024-slot buffer holds up to 1023 characters. This one field adds 1024 bytes to every
        /// marshalled record, even when it holds an empty string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string registryValue = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string lorreBexEdition = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string vhdName = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string vhdPath = string.Empty;

        /// <summary>
        /// The size is carried as text, not as a number, so the sending and receiving sides must
        /// agree on how it is formatted and parsed.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string vhdSize = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string userName = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string fileFullPath = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string folderFullPath = string.Empty;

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

        /// <summary>
        /// Like FI_DI_IDX below, this field is a 16-slot string, so it holds at most 15 characters
        /// once the terminating null is counted.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_FILESIZE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_DI_IDX = string.Empty;

        /// <summary>
        /// FI_FILENAME and FI_FILENAME_VIEW each take 1024 slots, twice the space given to the
        /// directory name further down.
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
        /// At 9000 slots this is by far the largest buffer, and it makes up most of the record's
        /// marshalled size. Text of 9000 characters or more is truncated to 8999.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9000)]
        public string TRANSACTION = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string certUrl = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string certPwd = string.Empty;

        /// <summary>
        /// Marshalled as an 8-byte integer placed directly after the 256-byte certPwd buffer. Pack
        /// = 1 means no alignment padding is inserted before it.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_IDX;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string DI_DIRNAME = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_SUPER_IDX;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_ROOT_IDX;

        /// <summary>
        /// At 16 slots, a date string of up to 15 characters fits.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DI_REGDATE = string.Empty;

        /// <summary>
        /// The last field, so its eight bytes end the record. Any field added after it changes the
        /// total size that Marshal.SizeOf reports.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_LEVEL;
    }
}
