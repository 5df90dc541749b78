/*
 * Wraps one command string as a fixed 1024-byte text field for marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class cmdData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string cmd = string.Empty;
    }
}
