/*
 * Declares a flat record that can be marshaled to or from unmanaged memory as 4792 contiguous
 * bytes: 4776 bytes of inline text buffers followed by four 4-byte integers. It also carries
 * Serializable, so .NET binary serialization can persist it, and that path ignores the MarshalAs
 * widths.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lorrebexMsgRegExp_S8 {
		/// <summary>
		/// Each string field starts as string.Empty, which marshals to a buffer holding only the
		/// terminator; EDW_ID takes bytes 0 to 127.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string EDW_ID=string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 5)] public string USER_COPYRIGHT_AU_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_COPYRIGHT_AU_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_COPYRIGHT_CO_COMPANY = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_COPYRIGHT_DP_CD = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_COPYRIGHT_DP_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 5)] public string USER_LOGIN_AU_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_LOGIN_AU_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_LOGIN_COMPANY_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_LOGIN_CO_COMPANY = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_LOGIN_DP_CD = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_LOGIN_DP_NAME = string.Empty;
		/// <summary>
		/// MESSAGE_CODE sits at offset 4736 and holds up to 7 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)] public string MESSAGE_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string MESSAGE_DATE = string.Empty;

		/// <summary>
		/// The integer fields start at offset 4776 and default to 0; I4 fixes each one at 4 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)] public int CODE_KIND = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SECU_RESULT_CNT = 0;
	}
}
