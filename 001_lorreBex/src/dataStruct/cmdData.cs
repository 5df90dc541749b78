/*
 * Holds a single command string, marshalled as a fixed 1024-character inline buffer with
 * sequential, byte-packed layout.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct 
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal class cmdData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string cmd = string.Empty;
    }
}
