/*
 * Declares a serializable upload record whose strings are marshalled as fixed-size inline
 * character buffers, which gives its unmanaged form a fixed size.
 */
using System;
using System.Runtime.InteropServices;

namespace raltaVik.dataStruct
{
    /// <summary>
    /// Sequential layout with Pack = 1 places fields in declaration order with no padding, so
    /// reordering a field or changing a SizeConst shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    class lrUploadData
    {


        /// <summary>
        /// ByValTStr embeds SizeConst characters inline, and a longer string is truncated and
        /// null-terminated, so at most 63 characters survive here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string lrUploadSvr_IP = string.Empty;


        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string RcpAuId = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string AuId = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE = string.Empty;

        /// <summary>
        /// File size is kept as text in a 24-character buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string FI_FILESIZE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EdwId = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string preTokenHexData = string.Empty;


        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string recvUserPublicKey = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_COPYRIGHTHASH = string.Empty;



        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_COPYRIGHT = string.Empty;







    }
}
