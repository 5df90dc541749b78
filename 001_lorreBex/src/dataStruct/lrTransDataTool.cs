/*
 * Copies string fields from an lrTransData into a plain class of same-named fields that has no
 * marshalling attributes.
 */
using System;

namespace lorreBex.dataStruct 
{
    internal class lrTransDataTool
    {
        /// <summary>
        ///  transData 객체를 순수 데이터타입으로 변환
        ///  초기화, byte 변환 후 다른 프로세스에서 객체 멤버가 null 상태가 되는 문제를 해결.
        /// </summary>
        public static lrTransDataTool convertTransData(lrTransData _lrTransData) 
        {
            // The fields start as string.Empty, so anything not copied below stays empty rather
            // than null.
            lrTransDataTool targetObj = new lrTransDataTool();
            // A null argument makes the first read throw. The catch swallows the exception and an
            // all-empty object is returned instead of an error.
            try
            {
                // Seven fields are copied as string references and AU_ID is not among them, so a
                // caller that needs it must carry it separately.
                targetObj.lrDownloadSvr_IP = _lrTransData.lrDownloadSvr_IP;
                targetObj.FI_FILENAME = _lrTransData.FI_FILENAME;
                targetObj.FI_FILENAMECODE = _lrTransData.FI_FILENAMECODE;
                targetObj.EDW_ID = _lrTransData.EDW_ID;
                targetObj.tokenHexDataHash = _lrTransData.tokenHexDataHash;
                targetObj.preTokenHexData = _lrTransData.preTokenHexData;
                targetObj.CODE = _lrTransData.CODE;
            }
            catch (Exception)
            {

            }
            return targetObj;
        }



        public string lrDownloadSvr_IP = string.Empty;
        public string FI_FILENAME = string.Empty;
        public string FI_FILENAMECODE = string.Empty;
        public string EDW_ID = string.Empty;
        public string tokenHexDataHash = string.Empty;
        public string preTokenHexData = string.Empty;
        public string CODE = string.Empty;
    }
}
