namespace quadaLio.dataStruct
{
    /// <summary>
    /// One TB_TRANSACTION row as sqliteTool reads and writes it (TR_IDX is filled through out).
    /// </summary>
    public class tbTrDataStruct
    {
        public long TR_IDX;
        public string TR_COPYRIGHTHASH = string.Empty;
        public string TR_DATETIME = string.Empty;
        public string TR_NANOTIME = string.Empty;
        public string TR_CODE = string.Empty;
        public string TR_LEVEL = string.Empty;
        public string TR_FROM = string.Empty;
        public string TR_TO = string.Empty;
        public string TR_USER = string.Empty;
        public string TR_FILENAME = string.Empty;
        public string TR_FROMFILENAME = string.Empty;
        public string TR_TOFILENAME = string.Empty;
        public string TR_RUNAS = string.Empty;
        public string TR_SPOT = string.Empty;
        public string TR_MANUAL = string.Empty;
        public string TR_NONCE = string.Empty;
        public string TR_FILENAMECODE = string.Empty;
        public string TR_COPYRIGHTINFO = string.Empty;
    }
}
