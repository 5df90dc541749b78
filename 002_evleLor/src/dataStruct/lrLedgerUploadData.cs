using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;

namespace evleLor.dataStruct
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class lrLedgerUploadData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DATETIME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NANOTIME = string.Empty;
        /// <summary>
        /// ByValTStr counts the terminating null in SizeConst, so CODE keeps at most 7 characters
        /// and LEVEL at most 3. Longer values are truncated when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string LEVEL = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string FROM = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string TO = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string USER = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILENAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FROMFILENAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string TOFILENAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst =128)]
        public string RUNAS = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string SPOT = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string MANUAL = string.Empty;
        /// <summary>
        /// NONCE, like CODE, keeps at most 7 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string NONCE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FILENAMECODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string COPYRIGHTINFO = string.Empty;

    }
}
