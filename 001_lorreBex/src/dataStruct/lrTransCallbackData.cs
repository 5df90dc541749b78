using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// One frame of the login server's push channel (requests, responses and server pushes). The
    /// receiver reads frames of exactly asyncReceiveClient's BufferSize (4480 bytes), so the field
    /// sizes below add up to that; every process that reads or writes a frame builds this layout.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrTransCallbackData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string cmd = string.Empty;

        /// <summary>
        /// "request", "response" or a server push type.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string type = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string preTokenHexData = string.Empty;

        /// <summary>
        /// Base64 of the file name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILENAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FILENAMECODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string copyrightHash = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string preBlockHash = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RCP_AU_ID = string.Empty;

        /// <summary>
        /// Base64 of the recipient's public key.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string RCP_AU_PK = string.Empty;

        /// <summary>
        /// Address and port of the file server that does the transfer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string ip = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string port = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 592)]
        public string jsonData = string.Empty;
    }
}
