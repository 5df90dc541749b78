/*
 * Copies the mail and EDW_ID of an lrEdwData into a separate, smaller object.
 */
using System;

namespace callaVex.DataStruct
{

    internal class lrEdwTransData
    {
        public string USERMAIL      = "";
        public string EDW_ID        = "";

        public lrEdwTransData()
        {

        }

        public static lrEdwTransData convertTransData(lrEdwData _tmpData) {
            lrEdwTransData _retData = new lrEdwTransData();
            // Any exception is swallowed: a null _tmpData throws on the first copy, so the caller
            // gets back an object whose two fields are still empty strings.
            try
            {
                _retData.EDW_ID = _tmpData.EDW_ID;
                _retData.USERMAIL = _tmpData.USERMAIL;
            }
            catch (Exception) { }
            return _retData;
        }

    }

}
