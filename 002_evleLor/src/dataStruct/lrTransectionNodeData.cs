using Newtonsoft.Json;

namespace evleLor.dataStruct
{
    /// <summary>
    /// One ledger transaction as JSON: the newest block-history entry the agent service hands over
    /// on "take transaction", with the keys blockHistoryStruct.blockHistoryJObjBuilder writes.
    /// Json.NET matches names without regard to case; the two keys spelled otherwise are named.
    /// All values are text; asyncLastLedgerUploadForm turns the numbers into lrTransectionData.
    /// </summary>
    class lrTransectionNodeData
    {
        public string COPYRIGHTINFO { get; set; }
        public string COPYRIGHTHASH { get; set; }
        public string EDWID { get; set; }
        public string DATASIZE { get; set; }
        public string DATANAME { get; set; }
        public string DATAHASH { get; set; }
        public string DATANAMECODE { get; set; }
        public string HEADERHASH { get; set; }
        public string NONCE { get; set; }
        [JsonProperty("copyrightAuthSize")]
        public string COPYRIGHTAUTH_SIZE { get; set; }
        public string BLOCKHISTORYSIZE { get; set; }
        public string BLOCKHASH { get; set; }
        public string LEVEL { get; set; }
        public string BROADCASTKEY { get; set; }
        public string COPYRIGHTAUTH { get; set; }
        public string FILEIDX { get; set; }
        [JsonProperty("headerfilesize")]
        public string HEADERSIZE { get; set; }
        public string FILESIZE { get; set; }
        public string PREBLOCKHASH { get; set; }
        public string TRANSACTIONID { get; set; }
        public string RUNAS { get; set; }
        public string SPOT { get; set; }
        public string MANUAL { get; set; }
        public string CODE { get; set; }
        public string FILENAME { get; set; }
        public string FILENAMECODE { get; set; }
        public string FROMFILENAME { get; set; }
        public string TOFILENAME { get; set; }
        public string HEADERFILENAME { get; set; }
        public string FROM { get; set; }
        public string TO { get; set; }
        public string USER { get; set; }
        public string DATETIME { get; set; }
        public string NANOTIME { get; set; }
        public string MESSAGE { get; set; }
    }
}
