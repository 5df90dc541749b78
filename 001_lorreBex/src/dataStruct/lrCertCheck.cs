/*
 * Pairs a marshaling record of three 256-character text buffers, 768 bytes with Pack=1, with a
 * plain managed copy that convertTransData fills field by field.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct {
	// 인증서 확인 데이터 구조
	[Serializable()]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class lrCertCheck {
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] public string CERT_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] public string CERT_SIZE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=256)] public string CERT_RESULT = string.Empty;
	}

	// 인증서 확인 데이터 구조
	internal class lrCertCheckData {
		/// <summary>
		/// If _tmpData is null, the empty catch absorbs the exception, and the method returns an
		/// instance whose fields are all string.Empty.
		/// </summary>
		public static lrCertCheckData convertTransData(lrCertCheck _tmpData) {
			lrCertCheckData tmpData = new lrCertCheckData();
			try {
				tmpData.CERT_NAME = _tmpData.CERT_NAME;
				tmpData.CERT_SIZE = _tmpData.CERT_SIZE;
				tmpData.CERT_RESULT = _tmpData.CERT_RESULT;
			}
			catch (Exception ) {
			}
			return tmpData;
		}

		public string CERT_NAME = string.Empty;
		public string CERT_SIZE = string.Empty;
		public string CERT_RESULT = string.Empty;
	}
}
