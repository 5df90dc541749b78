/*
 * Copies an lrCertInfo into a plain managed object holding six of its strings. EDW_ID has no
 * counterpart here and is not carried over.
 */
using System;

namespace evleLor.dataStruct {
	class lrCertInfoTransData {
		public static lrCertInfoTransData convertTransData(lrCertInfo _tmpData) {
			lrCertInfoTransData _tmplrCertInfo = new lrCertInfoTransData();
			// An exception stops the copy and is swallowed. A null argument, for example, returns
			// an object with every field still empty.
			try {
				_tmplrCertInfo.AU_ID = _tmpData.AU_ID;
				_tmplrCertInfo.NODE_NAME = _tmpData.NODE_NAME;
				_tmplrCertInfo.SVR_CERT = _tmpData.SVR_CERT;
				_tmplrCertInfo.CLI_PFX = _tmpData.CLI_PFX;
				_tmplrCertInfo.CONNECT_TYPE = _tmpData.CONNECT_TYPE;
				_tmplrCertInfo.message = _tmpData.message;
			}
			catch (Exception) {

			}

			return _tmplrCertInfo;
		}

		public string AU_ID = string.Empty;
		public string NODE_NAME = string.Empty;
		public string SVR_CERT = string.Empty;
		public string CLI_PFX = string.Empty;

		public string CONNECT_TYPE = string.Empty;
		public string message = string.Empty;
	}
}
