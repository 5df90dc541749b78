/*
 * Declares a 4792-byte marshaling record of fifteen fixed-width text buffers, followed by
 * CODE_KIND, FILE_ACT, FILE_SEUC_ACT and FILE_SECU_RESULT_CNT as 4-byte integers. Sequential
 * layout with Pack=1 keeps declaration order and leaves no gaps, so the integers sit at offsets
 * 4776, 4780, 4784 and 4788.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lorrebexMsgRegExp_S7 {
		/// <summary>
		/// Text fields marshal with the default ANSI character set, so each SizeConst is also the
		/// field's byte width, and a longer string is cut to SizeConst minus one characters.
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
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)] public string MESSAGE_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string MESSAGE_DATE = string.Empty;

		[MarshalAs(UnmanagedType.I4)] public int CODE_KIND = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SECU_RESULT_CNT = 0;
	}
}
