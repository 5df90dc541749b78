/*
 * Like the login record but with only EDW_ID and a token hash, both fixed 256-character buffers,
 * converted to a managed copy.
 */
using System;
using System.Runtime.InteropServices;

namespace callaVex.DataStruct
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrUpgradeData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash;
    }

    class lrUpgradeTransData
    {
        public string EDW_ID = "";
        public string tokenHexDataHash = "";

        /// <summary>
        /// As in the other converters, a null argument yields empty strings instead of an
        /// exception.
        /// </summary>
        public static lrUpgradeTransData convertTransData(lrUpgradeData _tmpData)
        {
            lrUpgradeTransData tmpData = new lrUpgradeTransData();
            try
            {
                tmpData.EDW_ID = _tmpData.EDW_ID;
                tmpData.tokenHexDataHash = _tmpData.tokenHexDataHash;
            }
            catch (Exception)
            {
            }
            return tmpData;
        }
    }
}
