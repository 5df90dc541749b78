using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// The EDW (control centre) exchange: the agent sends its stored EDW ID (empty on first use),
    /// MAC and user ID; the server answers with the same record holding the EDW ID it issued or
    /// confirmed.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lrEdwSvrPacketData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string EDW_MAC = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_ID = string.Empty;
    }

    class lrEdwSvrPacketTransData
    {
        public string EDW_ID = "";
        public string EDW_MAC = "";
        public string AU_ID = "";

        public static lrEdwSvrPacketTransData convertTransData(lrEdwSvrPacketData _tmpData)
        {
            lrEdwSvrPacketTransData tmpData = new lrEdwSvrPacketTransData();
            try
            {
                tmpData.EDW_ID = _tmpData.EDW_ID;
                tmpData.EDW_MAC = _tmpData.EDW_MAC;
                tmpData.AU_ID = _tmpData.AU_ID;
            }
            catch (Exception)
            {
            }
            return tmpData;
        }
    }
}
