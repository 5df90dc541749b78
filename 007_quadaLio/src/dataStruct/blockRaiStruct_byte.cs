using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    /// <summary>
    /// Fixed 2160-byte .raih header as it lies on disk, fields in the order blockDataTool.ReadHeader
    /// reads them: 640, 64, 64, 8, 1024, 64, 64, 8, 8, 8, 8, 64, 8, 128. Each field holds UTF-8 text
    /// padded with zeros; the arrays are allocated here so the readers can copy into them.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class blockRaiStruct_byte
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 640)]
        public byte[] copyrightInfo = new byte[640];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] copyrightHash = new byte[64];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] edwid = new byte[64];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] dataSize = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] dataName = new byte[1024];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] dataHash = new byte[64];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] dataNameCode = new byte[64];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] headerHash = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] nonce = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] copyrightAuthSize = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] blockHistorySize = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] blockHash = new byte[64];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] level = new byte[8];

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] broadcastKey = new byte[128];
    }
}
