/*
 * Packs a user mail and EDW_ID into two back-to-back fixed 256-character buffers for unmanaged
 * marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace callaVex.DataStruct
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrEdwData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string USERMAIL;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID;
    }
}
