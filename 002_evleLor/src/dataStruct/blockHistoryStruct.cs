/*
 * Mutable record of one block-history entry, turned into a Newtonsoft JObject by either of two
 * builders. The constructor sets every string to empty, so unset fields still come out as empty
 * strings. Both builders write the same 35 keys in the same order from the same properties. They
 * differ only in where "user", "datetime" and "nanotime" come from: the parameterless one fills
 * them from Program.g_appPropertyData and the local clock, the other takes them from the caller.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace evleLor.dataStruct {
	class blockHistoryStruct {
		#region Build Struct 
		/// <summary>
		/// Sets every property to empty, so a fresh instance yields "" for any key the caller never
		/// fills in.
		/// </summary>
		public blockHistoryStruct(){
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
		#endregion
		#region Build Variable
		/// <summary>
		/// Property names are used as they stand, and the JSON keys in the builders differ from
		/// some of them (for example headersize is written as "headerfilesize" and file_idx as
		/// "fileidx"). Renaming a property does not change the emitted key.
		/// </summary>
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
		#endregion
		#region Function
		/// <summary>
		/// Builds the entry stamped with the current user and local time. Keys must stay unique,
		/// because JObject.Add throws when a key already exists.
		/// </summary>
		public JObject blockHistoryJObjBuilder() {
			JObject _jsonObj = new JObject();
			_jsonObj.Add("copyrightinfo", this._copyrightInfo);
			_jsonObj.Add("copyrightHash", this._copyrightHash);
			_jsonObj.Add("edwid", this._edwid);
			_jsonObj.Add("dataSize", this._datasize);
			_jsonObj.Add("dataname", this._dataname);
			_jsonObj.Add("dataHash", this._datahash);
			_jsonObj.Add("dataNameCode", this._dataNameCode);
			_jsonObj.Add("headerHash", this._headerhash);
			_jsonObj.Add("nonce", nonce);
			_jsonObj.Add("copyrightAuthSize", this._copyrightauthsize);
			_jsonObj.Add("blockHistorySize", this._blockhistorysize);
			_jsonObj.Add("blockHash", this._blockhash);
			_jsonObj.Add("level", level);
			_jsonObj.Add("broadcastKey", this._broadcastkey);
			_jsonObj.Add("copyrightAuth", this._copyrightauth);
			_jsonObj.Add("fileidx", file_idx);
			_jsonObj.Add("headerfilesize", headersize);
			_jsonObj.Add("filesize", filesize);
			_jsonObj.Add("preBlockHash", preblockhash);
			_jsonObj.Add("transactionid", transactionid);
			_jsonObj.Add("runas", runas);
			_jsonObj.Add("spot", spot);
			_jsonObj.Add("manual", manual);
			_jsonObj.Add("code", code);
			_jsonObj.Add("filename", filename);
			_jsonObj.Add("fileNameCode", _fileNameCode);
			_jsonObj.Add("fromFileName", fromfilename);
			_jsonObj.Add("toFileName", tofilename);
			_jsonObj.Add("headerFileName", headerfilename);
			_jsonObj.Add("from", from);
			_jsonObj.Add("to", to);
			// The value comes from Program.g_appPropertyData as it is at call time, so the entry
			// reflects whatever that global holds when it is built.
			_jsonObj.Add("user", Program.g_appPropertyData);
			// 24-hour local time to the second, for example 2:05:09 PM becomes "... 14:05:09".
			_jsonObj.Add("datetime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			// Seven-digit fraction of the second, for example .1234567 gives "1234567". It comes
			// from a second read of DateTime.Now, separate from the read for "datetime".
			_jsonObj.Add("nanotime", System.DateTime.Now.ToString("fffffff"));     
			_jsonObj.Add("message", message);
			return _jsonObj;
		}
		/// <summary>
		/// Same layout as the parameterless builder, but the user and both time strings are copied
		/// as given, so an entry can carry an existing stamp instead of the current clock.
		/// </summary>
		public JObject blockHistoryJObjBuilder(string userName, string dateTime, string nanoTime) {
			JObject _jsonObj = new JObject();
			_jsonObj.Add("copyrightinfo", this._copyrightInfo);
			_jsonObj.Add("copyrightHash", this._copyrightHash);
			_jsonObj.Add("edwid", this._edwid);
			_jsonObj.Add("dataSize", this._datasize);
			_jsonObj.Add("dataname", this._dataname);
			_jsonObj.Add("dataHash", this._datahash);
			_jsonObj.Add("dataNameCode", this._dataNameCode);
			_jsonObj.Add("headerHash", this._headerhash);
			_jsonObj.Add("nonce", nonce);
			_jsonObj.Add("copyrightAuthSize", this._copyrightauthsize);
			_jsonObj.Add("blockHistorySize", this._blockhistorysize);
			_jsonObj.Add("blockHash", this._blockhash);
			_jsonObj.Add("level", level);
			_jsonObj.Add("broadcastKey", this._broadcastkey);
			_jsonObj.Add("copyrightAuth", this._copyrightauth);
			_jsonObj.Add("fileidx", file_idx);
			_jsonObj.Add("headerfilesize", headersize);
			_jsonObj.Add("filesize", filesize);
			_jsonObj.Add("preBlockHash", preblockhash);
			_jsonObj.Add("transactionid", transactionid);
			_jsonObj.Add("runas", runas);
			_jsonObj.Add("spot", spot);
			_jsonObj.Add("manual", manual);
			_jsonObj.Add("code", code);
			_jsonObj.Add("filename", filename);
			_jsonObj.Add("fileNameCode", _fileNameCode);
			_jsonObj.Add("fromFileName", fromfilename);
			_jsonObj.Add("toFileName", tofilename);
			_jsonObj.Add("headerFileName", headerfilename);
			_jsonObj.Add("from", from);
			_jsonObj.Add("to", to);
			_jsonObj.Add("user", userName);
			_jsonObj.Add("datetime", dateTime);
			_jsonObj.Add("nanotime", nanoTime);
			_jsonObj.Add("message", message);
			return _jsonObj;
		}
		#endregion
	}
}
