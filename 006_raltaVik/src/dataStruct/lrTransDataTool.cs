/*
 * Copies the download-side fields of an lrTransData object into a plain lrTransDataTool holder
 * through one static conversion method.
 */
using System;
using lorreBex.dataStruct;

namespace raltaVik.dataStruct
{
    class lrTransDataTool
    {
        public string lrDownloadSvr_IP = string.Empty;

        /// <summary>
        /// 파일명
        /// </summary>
        public string FI_FILENAME = string.Empty;

        public string FI_FILENAMECODE = string.Empty;

        public string EdwId = string.Empty;

        public string tokenHexDataHash = string.Empty;
        public string preTokenHexData = string.Empty;

        public string CODE = string.Empty;



        /// <summary>
        /// Builds a new holder and copies the fields one by one. If _lrTransData is null, the first
        /// read throws, the empty catch swallows the exception, and the caller still gets an
        /// instance whose fields all stay string.Empty.
        /// </summary>
        public static lrTransDataTool convertTransData(lrTransData _lrTransData)
        {
            lrTransDataTool lrTrDataTool = new lrTransDataTool();

            try
            {
                lrTrDataTool.lrDownloadSvr_IP = _lrTransData.lrDownloadSvr_IP;


                    lrTrDataTool.FI_FILENAME = _lrTransData.FI_FILENAME;
                lrTrDataTool.FI_FILENAMECODE = _lrTransData.FI_FILENAMECODE;
                lrTrDataTool.EdwId = _lrTransData.EDW_ID;
                lrTrDataTool.tokenHexDataHash = _lrTransData.tokenHexDataHash;
                lrTrDataTool.preTokenHexData = _lrTransData.preTokenHexData;

                lrTrDataTool.CODE = _lrTransData.CODE;


            }
            catch (Exception) { }


            return lrTrDataTool;
        }
    }
}
