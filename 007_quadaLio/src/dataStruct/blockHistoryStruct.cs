/*
 * Collects 32 string properties, all set empty by the constructor, and turns them into a JSON
 * object. A caller assigns whichever properties it needs and then calls blockHistoryJObjBuilder,
 * which copies every property under a fixed key name and adds three more keys: user from
 * Program.g_appPropertyData, plus datetime and nanotime from the local clock. Nothing is cached,
 * so each call reads the properties and the clock afresh and returns a new object.
 */
using Newtonsoft.Json.Linq;
using System;

namespace quadaLio.dataStruct
{
    class blockHistoryStruct
    {
        /// <summary>
        /// Starting every property at an empty string means a field the caller never assigns still
        /// comes out as an empty string in the JSON rather than as null.
        /// </summary>
        public blockHistoryStruct()
        {
            _copyrightInfo = string.Empty;
            _copyrightHash = string.Empty;
            _edwid = string.Empty;
            _datasize = string.Empty;
            _dataname = string.Empty;
            _datahash = string.Empty;
            _dataNameCode = string.Empty;
            _headerhash = string.Empty;
            nonce = string.Empty;
            _copyrightauthsize = string.Empty;
            _blockhistorysize = string.Empty;
            _blockhash = string.Empty;
            level = string.Empty;
            _broadcastkey = string.Empty;
            _copyrightauth = string.Empty;
            file_idx = string.Empty;
            headersize = string.Empty;
            filesize = string.Empty;
            preblockhash = string.Empty;
            transactionid = string.Empty;
            runas = string.Empty;
            spot = string.Empty;
            manual = string.Empty;
            code = string.Empty;
            filename = string.Empty;
            _fileNameCode = string.Empty;
            fromfilename = string.Empty;
            tofilename = string.Empty;
            headerfilename = string.Empty;
            from = string.Empty;
            to = string.Empty;
            message = string.Empty;
        }
        public string _copyrightInfo { get; set; }
        public string _copyrightHash { get; set; }
        public string _edwid { get; set; }
        public string _dataname { get; set; }
        public string _datasize { get; set; }
        public string _datahash { get; set; }
        public string _dataNameCode { get; set; }
        public string _headerhash { get; set; }
        public string nonce { get; set; }
        public string _copyrightauthsize { get; set; }
        public string _blockhistorysize { get; set; }
        public string _blockhash { get; set; }
        public string level { get; set; }
        public string _broadcastkey { get; set; }
        public string _copyrightauth { get; set; }
        public string file_idx { get; set; }
        public string headersize { get; set; }
        public string filesize { get; set; }
        public string preblockhash { get; set; }
        public string transactionid { get; set; }
        public string runas { get; set; }
        public string spot { get; set; }
        public string manual { get; set; }
        public string code { get; set; }
        public string filename { get; set; }
        public string _fileNameCode { get; set; }
        public string fromfilename { get; set; }
        public string tofilename { get; set; }
        public string headerfilename { get; set; }
        public string from { get; set; }
        public string to { get; set; }
        public string message { get; set; }

        /// <summary>
        /// JObject.Add throws when a key is already present, so the 35 keys added here must stay
        /// distinct. JObject keeps insertion order, so serialized output lists the keys in exactly
        /// this sequence, with message last.
        /// </summary>
        public JObject blockHistoryJObjBuilder()
        {
            JObject tmp = new JObject();
            tmp.Add("copyrightinfo", _copyrightInfo);
            tmp.Add("copyrightHash", _copyrightHash);
            tmp.Add("edwid", _edwid);
            tmp.Add("dataSize", _datasize);
            tmp.Add("dataname", _dataname);
            tmp.Add("dataHash", _datahash);
            tmp.Add("dataNameCode", _dataNameCode);
            tmp.Add("headerHash", _headerhash);
            tmp.Add("nonce", nonce);
            tmp.Add("copyrightAuthSize", _copyrightauthsize);
            tmp.Add("blockHistorySize", _blockhistorysize);
            tmp.Add("blockHash", _blockhash);
            tmp.Add("level", level);
            tmp.Add("broadcastKey", _broadcastkey);
            tmp.Add("copyrightAuth", _copyrightauth);
            tmp.Add("fileidx", file_idx);
            // headersize goes out under the key headerfilesize.
            tmp.Add("headerfilesize", headersize);
            tmp.Add("filesize", filesize);
            tmp.Add("preBlockHash", preblockhash);
            tmp.Add("transactionid", transactionid);
            tmp.Add("runas", runas);
            tmp.Add("spot", spot);
            tmp.Add("manual", manual);
            tmp.Add("code", code);
            tmp.Add("filename", filename);
            tmp.Add("fileNameCode", _fileNameCode);
            tmp.Add("fromFileName", fromfilename);
            tmp.Add("toFileName", tofilename);
            tmp.Add("headerFileName", headerfilename);
            tmp.Add("from", from);
            tmp.Add("to", to);
            // The expression is evaluated on every call, so the user value reflects
            // Program.g_appPropertyData at the moment the object is built.
            tmp.Add("user", Program.g_appPropertyData);
            // Local time, not UTC, to the whole second on a 24-hour clock.
            tmp.Add("datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // A second DateTime.Now read; fffffff gives the seven-digit fraction of the second, so
            // 0.1234567 s becomes 1234567. Because the clock is read again, this fraction can
            // belong to a later second than the one datetime shows.
            tmp.Add("nanotime", DateTime.Now.ToString("fffffff"));
            tmp.Add("message", message);

            return tmp;
        }
    }
}
