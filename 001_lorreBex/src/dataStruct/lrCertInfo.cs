/*
 * Declares a 1152-byte marshaling record of seven fixed-width text buffers with no padding: 256
 * characters for AU_ID, 128 for each of the next five fields, and 256 for message.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lrCertInfo {
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] public string AU_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string EDW_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string NODE_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string SVR_CERT = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string CLI_PFX = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string CONNECT_TYPE = string.Empty;
		/// <summary>
		/// Starts at offset 896 and keeps up to 255 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] public string message = string.Empty;
	}
}
