/*
 * Describes a record made of EDW_ID, two matching blocks of six text fields, a short code and a
 * date, three integers and a trailing 1024-character text buffer. Every field has a fixed-width
 * slot, so an instance can be marshaled to or from unmanaged memory as one contiguous block.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	/// <summary>
	/// Same byte layout as lorrebexMsgRegExp_S2: 4776 bytes of strings, three ints, then a 1024-byte
	/// result, 5812 bytes in all. Pack=1 and field order set the offsets, so any reordering,
	/// resizing or inserted field must be matched on the native side.
	/// </summary>
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lorrebexMsgRegExp_S3 {
		/// <summary>
		/// EDW_ID fills bytes 0 to 127, and the six USER_COPYRIGHT_ buffers after it span offsets
		/// 128 to 2431.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string EDW_ID = string.Empty;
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
		/// MESSAGE_CODE sits at offset 4736 and holds at most 7 characters once the terminator is
		/// counted; MESSAGE_DATE follows at 4744 with room for 31.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)] public string MESSAGE_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string MESSAGE_DATE = string.Empty;

		[MarshalAs(UnmanagedType.I4)] public int CODE_KIND = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT = 0;
		/// <summary>
		/// Starts at offset 4788 and keeps up to 1023 characters after marshaling.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1024)] public string FILE_SECU_RESULT = string.Empty;
	}
}
