/*
 * Defines a smaller fixed-layout record for a single transfer, with the same byte-packed ANSI
 * string rules as ipcStruct. Several of its field names and buffer lengths match ipcStruct, so
 * values can be copied between the two without being truncated.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct 
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrTransData
    {
        /// <summary>
        /// 64 slots, the same width as NP_WORKIP in ipcStruct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string lrDownloadSvr_IP = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string preTokenHexData = string.Empty;

        /// <summary>
        /// With only eight slots, at most seven characters survive marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string CODE = string.Empty;
    }
}
