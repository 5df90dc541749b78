using System;
using System.Runtime.InteropServices;

namespace evleLor.dataStruct
{
    /// <summary>
    /// One ledger transaction as asyncLastLedgerUploadForm sends it to the ledger transfer server
    /// (lrLedgerTransperSvr) after the lrTransCallbackData request: the fields of one block-history
    /// entry (blockHistoryStruct), numbers as I8, text as fixed ByValTStr fields. Pack = 1, so the
    /// order and sizes below are the wire layout (20 744 bytes) both ends must build.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrTransectionData
    {
        /// <summary>
        /// The copyright holder's user id.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string COPYRIGHTINFO = string.Empty;

        /// <summary>
        /// A hex SHA-256 is 64 characters, so 128 keeps it whole (as in lrTransCallbackData).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string COPYRIGHTHASH = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDWID = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public long DATASIZE;

        /// <summary>
        /// Base64 of the file name, as the .raih header holds it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string DATANAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DATAHASH = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DATANAMECODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string HEADERHASH = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public long NONCE;

        [MarshalAs(UnmanagedType.I8)]
        public long COPYRIGHTAUTH_SIZE;

        [MarshalAs(UnmanagedType.I8)]
        public long BLOCKHISTORYSIZE;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string BLOCKHASH = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public long LEVEL;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string BROADCASTKEY = string.Empty;

        /// <summary>
        /// The COPYRIGHTAUTH JSON of the header.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string COPYRIGHTAUTH = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public long FILEIDX;

        [MarshalAs(UnmanagedType.I8)]
        public long HEADERSIZE;

        [MarshalAs(UnmanagedType.I8)]
        public long FILESIZE;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string PREBLOCKHASH = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string TRANSACTIONID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string RUNAS = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string SPOT = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string MANUAL = string.Empty;

        /// <summary>
        /// The action code (t02, u11, c03 …).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string CODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FILENAMECODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FROMFILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string TOFILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string HEADERFILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FROM = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string TO = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string USER = string.Empty;

        /// <summary>
        /// "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DATETIME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NANOTIME = string.Empty;

        /// <summary>
        /// Base64 of the entry's message JSON.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8192)]
        public string MESSAGE = string.Empty;
    }
}
