/*
 * Describes a record of fifteen fixed-width text buffers and four integers, declared field for
 * field like lorrebexMsgRegExp_S7 and S8, that can be marshaled to or from unmanaged memory in one
 * block. All of its fields start at string.Empty or 0, so a fresh instance marshals as empty
 * buffers and zero integers.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	/// <summary>
	/// Same 4792-byte layout as lorrebexMsgRegExp_S5: 4776 bytes of fixed strings, then four 4-byte
	/// ints. Because of Pack=1 there are no gaps, so reordering or resizing any field shifts every
	/// later offset seen by native code.
	/// </summary>
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lorrebexMsgRegExp_S6 {
		/// <summary>
		/// Offsets run 0 for EDW_ID, 128 for the USER_COPYRIGHT_ fields, 2432 for the USER_LOGIN_
		/// fields and 4736 for MESSAGE_CODE.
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
		/// MESSAGE_CODE fits 7 characters and MESSAGE_DATE, at offset 4744, fits 31, since each
		/// buffer reserves one slot for its terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)] public string MESSAGE_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string MESSAGE_DATE = string.Empty;

		[MarshalAs(UnmanagedType.I4)] public int CODE_KIND = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT = 0;
		/// <summary>
		/// FILE_SECU_RESULT_CNT sits at offset 4788 and closes the record at byte 4792.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)] public int FILE_SECU_RESULT_CNT = 0;
	}
}
