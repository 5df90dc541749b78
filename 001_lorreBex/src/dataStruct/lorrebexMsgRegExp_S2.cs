/*
 * Declares a flat record of fixed-width text buffers, three 4-byte integers and a closing
 * 1024-character buffer, laid out for marshaling to or from unmanaged memory. With Pack=1 and the
 * default ANSI character set there is no padding, so the record is 5812 bytes and each field's
 * offset is the sum of the sizes before it.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lorrebexMsgRegExp_S2 {
		/// <summary>
		/// A ByValTStr buffer keeps room for a terminator, so only SizeConst minus one characters
		/// survive marshaling; a longer EDW_ID is cut to 127 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string EDW_ID=string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128*5)] public string USER_COPYRIGHT_AU_ID = string.Empty;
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
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)] public string MESSAGE_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string MESSAGE_DATE = string.Empty;

		/// <summary>
		/// The integers begin at offset 4776, 4 bytes each, which puts FILE_SECU_RESULT at offset
		/// 4788.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)] public int CODE_KIND = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT = 0;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1024)] public string FILE_SECU_RESULT = string.Empty;
	}
}
