/*
 * Pairs a packed login record of three fixed 256-character strings (EDW_ID and current and
 * previous token hashes) with a managed copy that convertTransData fills field by field.
 */
using System;
using System.Runtime.InteropServices;

namespace callaVex.DataStruct
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrLoginData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string preTokenHexDataHash;
    }

    class lrLoginTransData
    {
        public string EDW_ID = "";
        public string tokenHexDataHash = "";
        public string preTokenHexDataHash = "";

        /// <summary>
        /// Passing null returns an instance whose fields are all still empty strings, because the
        /// exception from the first read is caught.
        /// </summary>
        public static lrLoginTransData convertTransData(lrLoginData _tmpData)
        {
            lrLoginTransData tmpData = new lrLoginTransData();
            try
            {
                tmpData.EDW_ID = _tmpData.EDW_ID;
                tmpData.tokenHexDataHash = _tmpData.tokenHexDataHash;
                tmpData.preTokenHexDataHash = _tmpData.preTokenHexDataHash;
            }
            catch (Exception)
            {
            }
            return tmpData;
        }
    }
}
