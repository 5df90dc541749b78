using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using evleLor.dataStruct;
using lorreBex.dataStruct;
using Newtonsoft.Json.Linq;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the ledger server (lrLedgerTransperSvr) of 002's asyncLastLedgerUploadForm,
    /// asyncLedgerDownloadForm and asyncLedgerDownloadOneForm. It keeps each file's ledger (block history) by
    /// copyright hash (dataDir/ledger): "ledgerUpload" appends the agent's transaction (lrTransectionData, made by the
    /// uploading user for that hash), asyncLedgerUploadForm's cmdData "ledgerUpload" appends the entries of the agent's
    /// own histories, "ledgerDownload" (per hash the agent names) and "ledgerDownloadOne" return the
    /// chain as a search result {"hits":{"hits":[{"_source":{...}}]}} with the field names the forms read; a user who
    /// is neither the copyright's owner nor in its chain gets -1.
    /// </summary>
    public class ledgerSvrStub : sslSvrBase
    {
        private static readonly object g_ledgerLock = new object();

        // _source name <- lrTransectionData field <- key of a block-history entry (.own file, blockHistoryStruct);
        // DATA_NAME and MESSAGE travel Base64 and are kept decoded.
        private static readonly string[,] g_sourceNames =
        {
            { "COPYRIGHT_INFO", "COPYRIGHTINFO", "copyrightinfo" }, { "COPYRIGHT_HASH", "COPYRIGHTHASH", "copyrightHash" },
            { "EDW_ID", "EDWID", "edwid" }, { "DATA_SIZE", "DATASIZE", "dataSize" }, { "DATA_NAME", "DATANAME", "dataname" },
            { "DATA_HASH", "DATAHASH", "dataHash" }, { "FI_FILENAMECODE", "FILENAMECODE", "fileNameCode" }, { "HEADER_HASH", "HEADERHASH", "headerHash" },
            { "NONCE", "NONCE", "nonce" }, { "COPYRIGHT_AUTH_SIZE", "COPYRIGHTAUTH_SIZE", "copyrightAuthSize" },
            { "BLOCK_HISTORY_SIZE", "BLOCKHISTORYSIZE", "blockHistorySize" }, { "BLOCK_HASH", "BLOCKHASH", "blockHash" }, { "LEVEL", "LEVEL", "level" },
            { "BROADCAST_KEY", "BROADCASTKEY", "broadcastKey" }, { "COPYRIGHT_AUTH", "COPYRIGHTAUTH", "copyrightAuth" }, { "FILE_IDX", "FILEIDX", "fileidx" },
            { "HEADER_SIZE", "HEADERSIZE", "headerfilesize" }, { "FILE_SIZE", "FILESIZE", "filesize" }, { "PRE_BLOCK_HASH", "PREBLOCKHASH", "preBlockHash" },
            { "TRANSACTIONID", "TRANSACTIONID", "transactionid" }, { "RUNAS", "RUNAS", "runas" }, { "SPOT", "SPOT", "spot" }, { "MANUAL", "MANUAL", "manual" },
            { "CODE", "CODE", "code" }, { "FILE_NAME", "FILENAME", "filename" }, { "FROM_FILE_NAME", "FROMFILENAME", "fromFileName" },
            { "TO_FILE_NAME", "TOFILENAME", "toFileName" }, { "HEADER_FILE_NAME", "HEADERFILENAME", "headerFileName" }, { "FROM", "FROM", "from" },
            { "TO", "TO", "to" }, { "USER", "USER", "user" }, { "DATE_TIME", "DATETIME", "datetime" }, { "NANO_TIME", "NANOTIME", "nanotime" },
            { "MESSAGE", "MESSAGE", "message" },
        };

        public ledgerSvrStub(stubHost host) : base(host, "lrLedgerTransperSvr", true)
        {
        }

        protected override bool handle(sslConn conn)
        {
            string user = conn.m_certInfo.AU_ID;
            // asyncLedgerUploadForm opens with a cmdData, the others with an lrTransCallbackData, whose type field
            // (after the 64-byte cmd) is never empty.
            byte[] first = conn.readExact(Marshal.SizeOf(typeof(cmdData)));
            if (first[64] == 0)
            {
                uploadOwnHistories(conn, user);
                return false;
            }
            byte[] rest = conn.readExact(Marshal.SizeOf(typeof(lrTransCallbackData)) - first.Length);
            lrTransCallbackData request = structConvertTool.ByteToStruct<lrTransCallbackData>(first.Concat(rest).ToArray());
            switch (request.cmd)
            {
                case "ledgerUpload":
                    conn.write(new lrTransCallbackData { cmd = request.cmd, type = "response", AU_ID = user, copyrightHash = request.copyrightHash });
                    lrTransectionData transaction = conn.read<lrTransectionData>();
                    conn.sendCmd(append(request.copyrightHash, user, new[] { toSource(i => Convert.ToString(typeof(lrTransectionData).GetField(g_sourceNames[i, 1]).GetValue(transaction))) }) ? "OK" : "error");
                    break;
                case "ledgerDownload":
                    conn.sendCmd("ready");
                    int count = int.Parse(conn.readCmd());
                    for (int i = 0; i < count; i++)
                    {
                        conn.sendCmd("giveMeCopyrightHash");
                        if (!sendChain(conn, conn.readCmd(), user))
                        {
                            return false;
                        }
                        conn.sendCmd("next");
                        conn.readCmd();
                    }
                    conn.sendCmd("complete");
                    break;
                case "ledgerDownloadOne":
                    if (sendChain(conn, request.copyrightHash, user))
                    {
                        conn.sendCmd("complete");
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Size, its echo, the chain, then the agent's "finish"; false (after "-1") when the user may not read it.
        /// </summary>
        private bool sendChain(sslConn conn, string copyrightHash, string user)
        {
            JArray chain;
            lock (g_ledgerLock)
            {
                chain = load(copyrightHash);
            }
            string owner;
            lock (m_host.m_store)
            {
                m_host.m_store.copyrights.TryGetValue(copyrightHash, out owner);
            }
            bool member = user.Equals(owner, StringComparison.OrdinalIgnoreCase) || chain.Any(t => new[] { "USER", "FROM", "TO", "COPYRIGHT_INFO" }
                .Any(key => user.Equals((string)t[key], StringComparison.OrdinalIgnoreCase)));
            if (chain.Count > 0 && !member)
            {
                conn.sendCmd("-1");
                return false;
            }
            JObject result = new JObject(new JProperty("hits", new JObject(
                new JProperty("total", chain.Count),
                new JProperty("hits", new JArray(chain.Select((t, i) => new JObject(new JProperty("_id", copyrightHash + "-" + i), new JProperty("_source", t))))))));
            byte[] body = Encoding.UTF8.GetBytes(result.ToString());
            conn.sendCmd(body.Length.ToString());
            conn.readCmd();
            conn.writeBytes(body);
            conn.readCmd();
            return true;
        }

        /// <summary>
        /// asyncLedgerUploadForm: per chain the copyright hash and the agent's own history ({"transactions":[…]}),
        /// whose entries not yet in the chain are added.
        /// </summary>
        private void uploadOwnHistories(sslConn conn, string user)
        {
            conn.sendCmd("ready");
            int count = int.Parse(conn.readCmd());
            for (int i = 0; i < count; i++)
            {
                conn.sendCmd("giveMeCopyrightHash");
                string copyrightHash = conn.readCmd();
                conn.sendCmd("giveMeSize");
                int length = int.Parse(conn.readCmd());
                if (length <= 0)
                {
                    continue;
                }
                conn.sendCmd("giveMeLedger");
                JArray entries = (JArray)JObject.Parse(Encoding.UTF8.GetString(conn.readExact(length)))["transactions"];
                conn.sendCmd("received");
                conn.readCmd();
                conn.sendCmd(append(copyrightHash, user, entries.Select(e => toSource(k => (string)e[g_sourceNames[k, 2]]))) ? "ledgerInsertSuccess" : "ledgerInsertFail");
                conn.readCmd();
            }
            conn.sendCmd("complete");
        }

        /// <summary>
        /// Adds the user's transactions for the hash (those already in the chain are skipped); refuses all when one
        /// is for another hash or made by another user.
        /// </summary>
        private bool append(string copyrightHash, string user, IEnumerable<JObject> sources)
        {
            List<JObject> list = sources.ToList();
            if (list.Any(t => (string)t["COPYRIGHT_HASH"] != copyrightHash || !user.Equals((string)t["USER"], StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }
            lock (g_ledgerLock)
            {
                JArray chain = load(copyrightHash);
                foreach (JObject source in list.Where(t => !chain.Any(c => JToken.DeepEquals(c, t))))
                {
                    chain.Add(source);
                }
                File.WriteAllText(ledgerPath(copyrightHash), chain.ToString());
            }
            return true;
        }

        private static JObject toSource(Func<int, string> valueOf)
        {
            JObject source = new JObject();
            for (int i = 0; i < g_sourceNames.GetLength(0); i++)
            {
                string value = valueOf(i) ?? string.Empty;
                source[g_sourceNames[i, 0]] = (g_sourceNames[i, 1] == "DATANAME" || g_sourceNames[i, 1] == "MESSAGE") ? fromBase64(value) : value;
            }
            return source;
        }

        private string ledgerPath(string copyrightHash)
        {
            string dir = Path.Combine(m_host.m_config.dataDir, "ledger");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, stubStore.sha256(copyrightHash) + ".json");
        }

        private JArray load(string copyrightHash)
        {
            string path = ledgerPath(copyrightHash);
            return File.Exists(path) ? JArray.Parse(File.ReadAllText(path)) : new JArray();
        }
    }
}
