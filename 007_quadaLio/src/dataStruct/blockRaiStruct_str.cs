namespace quadaLio.dataStruct
{
    /// <summary>
    /// Text form of a .raih header: the fourteen fixed fields of blockRaiStruct_byte plus the two
    /// variable strings that follow them in the file. Every field starts as "" because ReadHeader
    /// appends to copyrightAuth and blockHistory.
    /// </summary>
    public class blockRaiStruct_str
    {
        public string copyrightInfo = string.Empty;
        public string copyrightHash = string.Empty;
        public string edwid = string.Empty;
        public string dataSize = string.Empty;
        public string dataName = string.Empty;
        public string dataHash = string.Empty;
        public string dataNameCode = string.Empty;
        public string headerHash = string.Empty;
        public string nonce = string.Empty;
        public string copyrightAuthSize = string.Empty;
        public string blockHistorySize = string.Empty;
        public string blockHash = string.Empty;
        public string level = string.Empty;
        public string broadcastkey = string.Empty;
        public string copyrightAuth = string.Empty;
        public string blockHistory = string.Empty;
    }
}
