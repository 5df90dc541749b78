/*
 * Defines a packed, fixed-size record of two 64-character server addresses and a 256-character
 * token hash for unmanaged marshaling, plus a plain managed copy. convertTransData fills the copy
 * from the record field by field.
 */
using System;
using System.Runtime.InteropServices;

namespace callaVex.DataStruct
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrFrontData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string lrUpgradeSvr_IP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string lrLoginSvr_IP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash;
    }

    class lrFrontTransData
    {
        public string lrUpgradeSvr_IP = "";
        public string lrLoginSvr_IP = "";
        public string tokenHexDataHash = "";

        /// <summary>
        /// A null argument throws on the first read, which is caught, so every field keeps its
        /// empty-string default; a null source field replaces its default with null.
        /// </summary>
        public static lrFrontTransData convertTransData(lrFrontData _tmpData)
        {
            lrFrontTransData tmpData = new lrFrontTransData();
            try
            {
                tmpData.lrUpgradeSvr_IP = _tmpData.lrUpgradeSvr_IP;
                tmpData.lrLoginSvr_IP = _tmpData.lrLoginSvr_IP;
                tmpData.tokenHexDataHash = _tmpData.tokenHexDataHash;
            }
            catch (Exception)
            {
            }
            return tmpData;
        }
    }
}
