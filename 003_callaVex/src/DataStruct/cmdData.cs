/*
 * Holds one command string in a fixed 1024-character inline buffer for unmanaged marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace callaVex.DataStruct
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    class cmdData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string cmd;
    }
}
