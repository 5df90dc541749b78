/*
 * Turns transfer and configuration callbacks into commands for a separate process reached through
 * ipcTool, and reads connection settings back over the same channel. Most public methods fill a
 * fresh ipcStruct with cmd "add task", an NT_CODE and the callback's address, token hash and file
 * fields, then send it. Only when the reply is exactly "success" do they start a worker by name
 * through a new quadaLioControllTool. The registry readers return their replies through out
 * parameters and treat "none msg" as a missing value. Results are 1 for success and -1 or 0 for
 * failure; asyncFileRemove alone skips the IPC channel and sends a ledger record through
 * Program.g_asyncSendClient.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Windows.Forms;
using lorreBex.dataStruct;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using lorreBex.tool;

namespace lorreBex
{
    /// <summary>
    /// Holds no state besides its IPC helper and a constant extension list, so one instance can
    /// issue any number of these calls in turn; each call builds its own ipcStruct.
    /// </summary>
    class asyncCoreThreadProc
    {
        /// <summary>
        /// Single IPC channel shared by every method of the instance; created in the constructor
        /// and never replaced.
        /// </summary>
        private ipcTool m_ipcTool;

        /// <summary>
        /// Extensions that asyncFileDownload maps to the bundled image viewer; entries are lower
        /// case without the dot and are compared ignoring case, so "PNG" and "Jpeg" match too.
        /// </summary>
        private static readonly string[] imageViewerExt =
        {
            "jpg", "jpeg", "png", "gif", "bmp", "tiff", "webp", "svg", "eps"
        };

        public asyncCoreThreadProc()
        {
            m_ipcTool = new ipcTool();
        }

        /// <summary>
        /// Reads the login server address, the EDW value and the last token through three "registry
        /// query" requests in that order, stopping at the first reply equal to "none msg". Returns
        /// 1 when all three came back, otherwise -1. The out values are cleared first, so after an
        /// early return the ones not yet fetched stay empty; e.g. a "none msg" for EDW leaves
        /// _loginSvrIp filled, _edwid holding "none msg" and _token empty.
        /// </summary>
        public int getSvrConnectInfo(out string _loginSvrIp, out string _edwid, out string _token)
        {
            Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] 로그인 서버 아이피 호출");
            _loginSvrIp = string.Empty;
            _edwid = string.Empty;
            _token = string.Empty;
            ipcStruct m_ipcStruct = new ipcStruct();
            try
            {
                // appPropertyData is sent empty for these three keys, unlike getStartupPath which
                // passes Program.g_appPropertyData; the same struct is reused, so each step sets
                // cmd and appPropertyData again before changing the key.
                m_ipcStruct.cmd = "registry query";
                m_ipcStruct.appPropertyData = "";
                m_ipcStruct.registryKey = "loginSvrIp";
                _loginSvrIp = m_ipcTool.sendMessage(m_ipcStruct);
                Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] loginSvrIp Result : " + _loginSvrIp);

                // A null reply would make Equals throw; the catch below turns that into -1 like
                // any other failure.
                if (_loginSvrIp.Equals("none msg"))
                {
                    Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] Error : " + _loginSvrIp);
                    return -1;
                }
                m_ipcStruct.cmd = "registry query";
                m_ipcStruct.appPropertyData = "";
                m_ipcStruct.registryKey = "EDW";
                _edwid = m_ipcTool.sendMessage(m_ipcStruct);
                Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] _edwid Result : " + _edwid);

                if (_edwid.Equals("none msg"))
                {
                    Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] Error : " + _edwid);
                    return -1;
                }
                m_ipcStruct.cmd = "registry query";
                m_ipcStruct.appPropertyData = "";
                m_ipcStruct.registryKey = "lastTokenHex";
                _token = m_ipcTool.sendMessage(m_ipcStruct);
                // Only whether the token is empty is logged, not its value.
                Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] _token Result : " + (string.IsNullOrEmpty(_token) ? "empty" : "received"));

                if (_token.Equals("none msg"))
                {
                    Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] Error : " + _token);
                    return -1;
                }
                return 1;
            }
            catch (Exception e)
            {
                // Any exception, including one from the IPC call, ends in -1 with the out values
                // filled only as far as the reads had got.
                Program.g_lorreBexLogger.WriteLine("[getSvrConnectInfo] Error : " + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Queries the "PATH" key with the application's property data. The reply is returned as
        /// is, with no "none msg" test, so the result is 1 whenever sendMessage returns and -1 only
        /// when it throws, leaving _path empty.
        /// </summary>
        public int getStartupPath(out string _path)
        {
            _path = string.Empty;
            try
            {
                ipcStruct m_ipcStruct = new ipcStruct();
                m_ipcStruct.cmd = "registry query";
                m_ipcStruct.appPropertyData = Program.g_appPropertyData;
                m_ipcStruct.registryKey = "PATH";
                _path = m_ipcTool.sendMessage(m_ipcStruct);
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        public int asyncFileInputCall(ipcStruct m_ipcStruct)
        {
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "12";
            return 1;
        }

        public int preLastLedgerUpload(JObject m_lastTransData)
        {
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add transaction";
            m_ipcStruct.TRANSACTION = ((JToken)m_lastTransData).SelectToken("transactions").ToString();
            m_ipcStruct.FI_COPYRIGHTHASH = (String)m_lastTransData["transactions"]["copyrightHash"];
            if (!m_ipcTool.sendMessage(m_ipcStruct).Equals("success"))
            {
                return -1;
            }
            return 1;
        }

        public int workLastLedgerUpload(out string m_lastTransData, string _copyrightHash)
        {
            m_lastTransData = string.Empty;
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "take transaction";
            m_ipcStruct.FI_COPYRIGHTHASH = _copyrightHash;
            try
            {
                m_lastTransData = m_ipcTool.sendMessage(m_ipcStruct);
                return 1;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[workLastLedgerUpload] error : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Queues a download task with NT_CODE "11", starts the "asyncDownload" worker, then asks
        /// the other process to associate the file's extension with a viewer. Returns -1 only when
        /// queuing is refused; once the worker has started the result is 1, even if the association
        /// step fails.
        /// </summary>
        public int asyncFileDownload(lrTransCallbackData m_transStruct)
        {
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();
            string[] _getSplitAryPath;
            string m_fileExtension = string.Empty;
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "11";
            // The callback carries the file name Base64-encoded; the decoded name is what gets
            // queued, logged and later split for its extension.
            m_ipcStruct.FI_FILENAME = m_cryption.Base64Decode(m_transStruct.FILENAME);
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] FI_FILENAME : " + m_ipcStruct.FI_FILENAME);
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] EDW_ID : " + m_ipcStruct.EDW_ID);

            // A refusal returns before the worker is started, so no worker runs for a task that
            // was not queued.
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileDownload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            // A new controller is made for this start, separate from the shared
            // Program.g_quadaLioControllTool used in asyncFileRemove.
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncDownload");
            try
            {
                // Takes the text after the last dot: "report.final.PNG" splits into three parts
                // and yields "PNG". A name without a dot yields the whole name, which then becomes
                // the registry key with a dot put in front.
                _getSplitAryPath = m_ipcStruct.FI_FILENAME.Split('.');
                m_fileExtension = _getSplitAryPath[_getSplitAryPath.Length - 1];

                // The lookup runs for every extension, though its result is used only in the last
                // branch below; if it throws, the catch skips the association.
                var _extensionInfo = lorreBexGetValueDictionary.GetValueDictionary("." + m_fileExtension);
                // The same struct, still holding the task fields set above, is reused with a new
                // cmd, so those fields travel with this request as well.
                m_ipcStruct.cmd = "checkconnectProc";
                m_ipcStruct.appPropertyData = Program.g_appPropertyData;
                m_ipcStruct.registryKey = "." + m_fileExtension;
                // Image extensions point at lorrebexImgViewer.exe in the application's startup
                // folder; the pdf test below is case-sensitive, so only "pdf" selects
                // lorreBexPdfViewer.exe and "PDF" falls through to the lookup branch.
                if (imageViewerExt.Count(x => x.Equals(m_fileExtension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    m_ipcStruct.registryValue = System.Windows.Forms.Application.StartupPath+Path.DirectorySeparatorChar+"lorrebexImgViewer.exe";
                }
                else if (m_fileExtension.Equals("pdf"))
                {
                    m_ipcStruct.registryValue = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "lorreBexPdfViewer.exe";
                }
                else
                {
                    // Any other extension uses the "Executable" entry that GetValueDictionary
                    // returned for it.
                    m_ipcStruct.registryValue = _extensionInfo["Executable"];
                }
                
                // The reply is ignored; nothing after this depends on whether the association was
                // accepted.
                m_ipcTool.sendMessage(m_ipcStruct);
            }
            catch (Exception e)
            {
                // Failures in the association step are only logged, since the download task is
                // already queued and its worker started.
                Program.g_lorreBexLogger.WriteLine("연결프로그램 등록 실패 : " + e.Message);
            }
            return 1;
        }

        /// <summary>
        /// Queues an upload task with NT_CODE "12" and starts the "asyncUpload" worker when the
        /// reply is "success", otherwise returns -1. The file is identified by its FILENAMECODE
        /// alone; no file name is sent.
        /// </summary>
        public int asyncFileUpload(lrTransCallbackData m_transStruct)
        {
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();
            // jsonData must be a JSON object holding "AgentsendVersion". If the key is absent the
            // indexer gives null and ToString throws before anything is sent, and the exception
            // reaches the caller.
            string _agentSendVersion = JsonConvert.DeserializeObject<JObject>(m_transStruct.jsonData)["AgentsendVersion"].ToString();

            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "12";
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_RCP_AU_ID = m_transStruct.RCP_AU_ID;
            // The recipient key arrives Base64-encoded and is decoded before being queued.
            m_ipcStruct.NP_RCP_AU_PK = m_cryption.Base64Decode(m_transStruct.RCP_AU_PK);
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.NP_AGENT_SEND_VERSION = _agentSendVersion;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] NP_RCP_AU_ID : " + m_ipcStruct.NP_RCP_AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] NP_RCP_AU_PK : " + m_ipcStruct.NP_RCP_AU_PK);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] NP_AGENT_SEND_VERSION : " + m_ipcStruct.NP_AGENT_SEND_VERSION);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] FI_COPYRIGHT : " + m_ipcStruct.FI_COPYRIGHT);
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileUpload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncUpload");
            return 1;
        }

        /// <summary>
        /// Same steps as asyncFileUpload, but queues NT_CODE "13" and starts the
        /// "asyncUploadDirect" worker; the reply check, the decoding of the recipient key and the
        /// AgentsendVersion requirement are identical.
        /// </summary>
        public int asyncFileUploadDirect(lrTransCallbackData m_transStruct)
        {
            lorreBexTool m_tool = new lorreBexTool();
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();

            string _agentSendVersion = JsonConvert.DeserializeObject<JObject>(m_transStruct.jsonData)["AgentsendVersion"].ToString();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "13";
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_RCP_AU_ID = m_transStruct.RCP_AU_ID;
            m_ipcStruct.NP_RCP_AU_PK = m_cryption.Base64Decode(m_transStruct.RCP_AU_PK);
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.NP_AGENT_SEND_VERSION = _agentSendVersion;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] NP_RCP_AU_ID : " + m_ipcStruct.NP_RCP_AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] NP_RCP_AU_PK : " + m_ipcStruct.NP_RCP_AU_PK);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] NP_AGENT_SEND_VERSION : " + m_ipcStruct.NP_AGENT_SEND_VERSION);
            Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] FI_COPYRIGHT : " + m_ipcStruct.FI_COPYRIGHT);
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileUploadDirect] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncUploadDirect");
            return 1;
        }

        /// <summary>
        /// Queues NT_CODE "21" with the address, token hash, EDW_ID and file code, then starts
        /// "asyncLedgerDownload" on a "success" reply; any other reply gives -1 and no worker.
        /// </summary>
        public int asyncLedgerDownload(lrTransCallbackData m_transStruct)
        {
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "21";
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownload] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);

            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncLedgerDownload");
            return 1;
        }

        /// <summary>
        /// Identical to asyncLedgerDownload except for NT_CODE "28" and the worker name
        /// "asyncLedgerDownloadOne"; a change to one of the two should be checked against the
        /// other.
        /// </summary>
        public int asyncLedgerDownloadOne(lrTransCallbackData m_transStruct)
        {
            ipcStruct m_ipcStruct = new ipcStruct();

            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "28";
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);

            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncLedgerDownloadOne");
            return 1;
        }

        /// <summary>
        /// Queues the ledger upload task and starts the "asyncLedgerUpload" worker. It returns 0,
        /// not -1, on a refused send.
        /// </summary>
        public int asyncLedgerUpload(lrTransCallbackData m_transStruct)
        {
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "22";
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            // Only the address and token hash accompany the code here; no EDW_ID or file code is
            // set and nothing is logged.
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            if (!m_ipcTool.sendMessage(m_ipcStruct).Equals("success"))
            {
                return 0;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncLedgerUpload");
            return 1;
        }

        /// <summary>
        /// Looks up the callback's file code in the shared controller's list and, when an entry
        /// matches, records a history block for it and sends the resulting data with the
        /// lastLedgerUpload signal. Nothing goes through the IPC channel, no task is queued, and
        /// the result is 1 whether or not anything was found or sent.
        /// </summary>
        public int asyncFileRemove(lrTransCallbackData m_transStruct)
        {
            // The list only ever holds the single code from the callback, so the loop below runs
            // exactly once.
            List<string> _delList = new List<string>();
            _delList.Add(m_transStruct.FILENAMECODE);

            foreach (string _delFile in _delList)
            {
                var _raihInfo = Program.g_quadaLioControllTool.getRaihStructList()
                     .Where(raih => (raih.dataNameCode == _delFile))
                     .Select(raih => new { raih.dataNameCode, raih.copyrightInfo })
                     .FirstOrDefault();

                // Because the match was on equality, the empty-string test only skips the case
                // where the callback's code is itself empty, even if an entry with an empty code
                // exists.
                if (_raihInfo != null && _raihInfo.dataNameCode != string.Empty)
                {
                    transBlockStruct _blockStruct = new transBlockStruct();
                    JObject _sendData;
                    _blockStruct.td_filenamecode = _delFile;
                    _blockStruct.to_code = "u11";
                    _blockStruct.to_to = Program.g_appPropertyData;
                    _blockStruct.to_from = _raihInfo.copyrightInfo;
                    // updateBlockHistory fills _sendData through its out parameter, so it must run
                    // before Send, which uses the shared Program.g_asyncSendClient rather than
                    // m_ipcTool.
                    Program.g_quadaLioControllTool.updateBlockHistory(_blockStruct, out _sendData);
                    Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, _sendData);
                }
            }

            return 1;
        }

        public int asyncLastLedgerUpload(lrTransCallbackData m_transStruct)
        {
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "23";
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            // FILENAME is passed on as received, without the Base64 decoding used by the download
            // paths.
            m_ipcStruct.FI_FILENAME = m_transStruct.FILENAME;
            m_ipcStruct.FI_COPYRIGHTHASH = m_transStruct.copyrightHash;
            Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] FI_COPYRIGHTHASH : " + m_ipcStruct.FI_COPYRIGHTHASH);
            Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] FI_FILENAME : " + m_ipcStruct.FI_FILENAME);

            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncLastLedgerUpload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncLastLedgerUpload");

            return 1;
        }

        /// <summary>
        /// Queues NT_CODE "24" with file code, name, owner and recipient details, then starts
        /// "asyncFileRecallUpload"; a reply other than "success" gives -1 and no worker.
        /// </summary>
        public int asyncFileRecallUpload(lrTransCallbackData m_transStruct)
        {
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "24";
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            // The name is forwarded undecoded, while the recipient key a few lines below is
            // Base64-decoded.
            m_ipcStruct.FI_FILENAME = m_transStruct.FILENAME;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_RCP_AU_ID = m_transStruct.RCP_AU_ID;
            m_ipcStruct.NP_RCP_AU_PK = m_cryption.Base64Decode(m_transStruct.RCP_AU_PK);
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] FI_FILENAME : " + m_ipcStruct.FI_FILENAME);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_RCP_AU_ID : " + m_ipcStruct.NP_RCP_AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_RCP_AU_PK : " + m_ipcStruct.NP_RCP_AU_PK);
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncFileRecallUpload");

            return 1;
        }
        /// <summary>
        /// Queues NT_CODE "25" under a new file code and a renamed file, keeping the callback's
        /// code as FI_FILENAMECODE_OLD, then starts "asyncFileRecallDownload" on success. No
        /// recipient key is sent on this path.
        /// </summary>
        public int asyncFileRecallDownload(lrTransCallbackData m_transStruct)
        {
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "25";
            m_ipcStruct.FI_FILENAME = m_cryption.Base64Decode(m_transStruct.FILENAME);
            m_ipcStruct.FI_FILENAMECODE_OLD = m_transStruct.FILENAMECODE;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_RCP_AU_ID = m_transStruct.RCP_AU_ID;
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            // Both name parts are taken from the decoded name before FI_FILENAME is overwritten
            // below; swapping the order would build the new name from the already renamed one.
            var fileNameWithoutExt = Path.GetFileNameWithoutExtension(m_ipcStruct.FI_FILENAME);
            var fileExension = Path.GetExtension(m_ipcStruct.FI_FILENAME);
            var fileNameNotDetail = fileNameWithoutExt + "(" + m_ipcStruct.AU_ID + ")" + fileExension;

            // Worked example: FILENAME decoding to "plan.docx", AU_ID "u7" and code "F100" give
            // FI_FILENAMECODE "F100_plan" and FI_FILENAME "plan(u7).docx". A name without an
            // extension gets no dot, e.g. "plan(u7)".
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE+"_"+fileNameWithoutExt;
            m_ipcStruct.FI_FILENAME = fileNameNotDetail;
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] FI_FILENAME : " + m_ipcStruct.FI_FILENAME);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] FI_FILENAMECODE_OLD : " + m_ipcStruct.FI_FILENAMECODE_OLD);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] EDW_ID : " + m_ipcStruct.EDW_ID);
            
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallDownload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncFileRecallDownload");

            return 1;
        }

        /// <summary>
        /// Queues NT_CODE "26" with the same fields as asyncFileRecallUpload, including the decoded
        /// recipient key and the undecoded name, and starts the "asyncFileExportUpload" worker only
        /// on a "success" reply.
        /// </summary>
        public int asyncFileExportUpload(lrTransCallbackData m_transStruct)
        {
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "26";
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            m_ipcStruct.FI_FILENAME = m_transStruct.FILENAME;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_RCP_AU_ID = m_transStruct.RCP_AU_ID;
            m_ipcStruct.NP_RCP_AU_PK = m_cryption.Base64Decode(m_transStruct.RCP_AU_PK);
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] FI_FILENAME : " + m_ipcStruct.FI_FILENAME);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] EDW_ID : " + m_ipcStruct.EDW_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_RCP_AU_ID : " + m_ipcStruct.NP_RCP_AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] NP_RCP_AU_PK : " + m_ipcStruct.NP_RCP_AU_PK);
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncFileExportUpload");

            return 1;
        }

        /// <summary>
        /// Queues NT_CODE "27" with the Base64-decoded name under the callback's own file code,
        /// with no renaming, and starts "asyncFileExportDownload"; any reply other than "success"
        /// gives -1.
        /// </summary>
        public int asyncFileExportDownload(lrTransCallbackData m_transStruct)
        {
            CryptionTool m_cryption = new CryptionTool();
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "27";
            m_ipcStruct.FI_FILENAME = m_cryption.Base64Decode(m_transStruct.FILENAME);
            m_ipcStruct.FI_FILENAMECODE = m_transStruct.FILENAMECODE;
            m_ipcStruct.AU_ID = m_transStruct.AU_ID;
            m_ipcStruct.NP_RCP_AU_ID = m_transStruct.RCP_AU_ID;
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.tokenHexDataHash = m_transStruct.tokenHexDataHash;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] FI_FILENAME : " + m_ipcStruct.FI_FILENAME);
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] FI_FILENAMECODE : " + m_ipcStruct.FI_FILENAMECODE);
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] AU_ID : " + m_ipcStruct.AU_ID);
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] tokenHexDataHash : " + m_ipcStruct.tokenHexDataHash);
            Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] EDW_ID : " + m_ipcStruct.EDW_ID);
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncFileExportDownload] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncFileExportDownload");

            return 1;
        }

        /// <summary>
        /// Queues NT_CODE "31" and starts "asyncConfSynchronization" on success. No token hash or
        /// file fields are set, so the task carries only the command, the address and EDW_ID.
        /// </summary>
        public int asyncConfSynchronization(lrTransCallbackData m_transStruct)
        {
            ipcStruct m_ipcStruct = new ipcStruct();
            m_ipcStruct.cmd = "add task";
            m_ipcStruct.NT_CODE = "31";
            // NP_COMMAND holds the callback's command, while cmd stays "add task" for the IPC
            // request itself.
            m_ipcStruct.NP_COMMAND = m_transStruct.cmd;
            m_ipcStruct.NP_WORKIP = m_transStruct.ip;
            m_ipcStruct.NP_WORKPORT = m_transStruct.port;
            m_ipcStruct.EDW_ID = Program.g_EDW_ID;
            Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] NP_WORKIP : " + m_ipcStruct.NP_WORKIP);
            Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] NP_WORKPORT : " + m_ipcStruct.NP_WORKPORT);
            Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] NT_CODE : " + m_ipcStruct.NT_CODE);
            Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] NP_COMMAND : " + m_ipcStruct.NP_COMMAND);
            string _result = m_ipcTool.sendMessage(m_ipcStruct);
            if (!_result.Equals("success"))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] 작업 등록 실패" + "\nError : " + _result);
                return -1;
            }
            quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
            m_quadaLioControllTool.startAyncCoreProc("asyncConfSynchronization");

            return 1;
        }
    }
}
