/*
 * lrCertCheck is a sequential, byte-packed class of three inline 256-character strings for
 * marshalling. lrCertCheckData copies those three strings into an ordinary managed object through
 * convertTransData.
 */
using System;
using Newtonsoft.Json.Linq;

using System.Runtime.InteropServices;
using Newtonsoft.Json;
namespace evleLor.dataStruct {
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class lrCertCheck {
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string CERT_NAME = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string CERT_SIZE = string.Empty;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string CERT_RESULT = string.Empty;
	}

	class lrCertCheckData {
		public static lrCertCheckData convertTransData(lrCertCheck _tmpData) {
			lrCertCheckData _tmplrCertCheck = new lrCertCheckData();
			// Any exception is swallowed and the object is returned as it stands. For example, a
			// null argument fails on the first read and yields all-empty fields.
			try {
				_tmplrCertCheck.CERT_NAME = _tmpData.CERT_NAME;
				_tmplrCertCheck.CERT_SIZE = _tmpData.CERT_SIZE;
				_tmplrCertCheck.CERT_RESULT = _tmpData.CERT_RESULT;
			}
			catch (Exception) {

			}

			return _tmplrCertCheck;
		}

		public string CERT_NAME = string.Empty;
		public string CERT_SIZE = string.Empty;
		public string CERT_RESULT = string.Empty;
	}
}
