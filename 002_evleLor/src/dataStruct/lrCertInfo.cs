/*
 * Byte-packed, sequential layout of seven fixed-size inline strings used to marshal certificate
 * and connection details. Field order and each SizeConst set the native layout.
 */
using System.Runtime.InteropServices;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace evleLor.dataStruct {
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class lrCertInfo {
		/// <summary>
		/// With ByValTStr the size includes the terminating null, so AU_ID holds at most 255
		/// characters and the 128-size fields hold at most 127. Longer text is cut off.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string AU_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string EDW_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst =128)]
		public string NODE_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string SVR_CERT = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string CLI_PFX = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string CONNECT_TYPE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string message = string.Empty;
	}
}
