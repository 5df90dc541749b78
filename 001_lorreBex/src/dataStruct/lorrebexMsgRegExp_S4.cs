/*
 * Describes a fixed-size record of text buffers and integers that can be marshaled to or from
 * unmanaged memory as one contiguous block. It also carries the Serializable attribute, so .NET
 * binary serialization can persist it. Its string fields start as string.Empty and its integers as
 * 0, so a new instance marshals as empty, terminated buffers and zero values.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	/// <summary>
	/// Same byte layout as lorrebexMsgRegExp_S2 and S3, 5812 bytes in total. Pack=1 removes padding,
	/// so the offsets follow directly from field order and the SizeConst values, and the native
	/// definition must match field for field.
	/// </summary>
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lorrebexMsgRegExp_S4 {
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)] public string EDW_ID=string.Empty;
		/// <summary>
		/// The six USER_COPYRIGHT_ buffers fill offsets 128 to 2431, sized 640, 512, 64, 512, 64
		/// and 512 characters in that order.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 5)] public string USER_COPYRIGHT_AU_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_COPYRIGHT_AU_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_COPYRIGHT_CO_COMPANY = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_COPYRIGHT_DP_CD = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_COPYRIGHT_DP_NAME = string.Empty;
		/// <summary>
		/// The six USER_LOGIN_ buffers repeat those sizes at offsets 2432 to 4735.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 5)] public string USER_LOGIN_AU_ID = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_LOGIN_AU_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_LOGIN_COMPANY_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_LOGIN_CO_COMPANY = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_LOGIN_DP_CD = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 * 4)] public string USER_LOGIN_DP_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)] public string MESSAGE_CODE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)] public string MESSAGE_DATE = string.Empty;
		
		/// <summary>
		/// CODE_KIND, FILE_ACT and FILE_SEUC_ACT sit at offsets 4776, 4780 and 4784; I4 keeps each
		/// one 4 bytes wide on every platform.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)] public int CODE_KIND = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_ACT = 0;
		[MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT = 0;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=1024)] public string FILE_SECU_RESULT = string.Empty;
	}
}
