/*
 * Brings one file's distributed ledger in line with a remote ledger server, then applies the newly
 * arrived transactions to local records. The public download method decrypts a working copy of the
 * file's header and asks a local IPC service for a registry value that is passed to the TLS tool.
 * It then opens a session to the worker IP and port given to the constructor and receives the
 * server ledger as a length-prefixed JSON text. It checks that the server ledger begins with the
 * local one, takes the entries past that point, and writes SQLite rows for those that match
 * Program.g_appPropertyData. Finally the header is rebuilt, copied over the original and
 * re-encrypted, and the connection is disposed on every path.
 */
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using evleLor.dataStruct;
using evleLor.tool;
using quadaLio.tool;

namespace evleLor.forms
{
    /// <summary>
    /// Window-less worker form: the constructor hides its window, and asyncLedgerDownloadOne does
    /// all the work synchronously, returning an ipcStruct whose cmd is either "error" or
    /// "asyncLedgerDownloadOneEnd".
    /// </summary>
    public class asyncLedgerDownloadOneForm : Form
    {
        private const int SW_MINIMIZED = 6;
        /// <summary>
        /// Show-state value passed to ShowWindow in the constructor so the form never appears on
        /// screen.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;
        /// <summary>
        /// Connection target and header identity copied from the constructor argument; every path
        /// built in asyncLedgerDownloadOne derives from m_FILENAMECODE.
        /// </summary>
        private int m_WORKPORT;
        private String m_WORKIP;
        private String m_FILENAMECODE;
        /// <summary>
        /// Scratch lookup results and query parameters, overwritten by each ledger-entry branch;
        /// each branch reads only the Last() row of its own query.
        /// </summary>
        private List<tbSqlStruct> searchResult;
        private tbSqlStruct ctrSqlStruct;
        /// <summary>
        /// Created anew on every call to asyncLedgerDownloadOne against
        /// Program.g_lorreBexDbFullPath.
        /// </summary>
        private sqliteTool m_sqliteTool;

        /// <summary>
        /// Win32 ShowWindow from user32, used only to hide this form's window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);


        private ipcTool m_ipcTool = new ipcTool();

        private IContainer components = null;

        /// <summary>
        /// Only stores the worker port, worker IP and file name code; no connection or file access
        /// happens until asyncLedgerDownloadOne is called.
        /// </summary>
        public asyncLedgerDownloadOneForm(tbSqlStruct _sqlData)
        {
            // NP_WORKPORT is cast to int, so the source value must fit the int range for the later
            // socket connection to make sense.
            m_WORKPORT = (int)_sqlData.NP_WORKPORT;
            m_WORKIP = _sqlData.NP_WORKIP;
            m_FILENAMECODE = _sqlData.FI_FILENAMECODE;

            // Reading this.Handle forces creation of the native window, which is then hidden
            // straight away.
            ShowWindow(this.Handle, SW_HIDE);
        }

        public ipcStruct asyncLedgerDownloadOne()
        {
            ipcStruct resData = new ipcStruct();
            // Declared outside the try blocks so that the finally clause can dispose the TLS
            // connection whichever way the method exits.
            sslTool x = null;
            String recText = String.Empty;
            try
            {
                quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();
                cmdData currCmdStruct = new cmdData();
                cmdData recvCmdData = null;
                lrTransCallbackData _lrTransCallbackData;
                lorreBexTool m_lorreBexTool = new lorreBexTool();
                // Opened here rather than in the constructor, so each download works on a fresh
                // database handle.
                m_sqliteTool = new sqliteTool(Program.g_lorreBexDbFullPath);

                // The original encrypted header lives in p_Header; all edits go to a decrypted
                // copy in p_Tmp\decryptFile, so the original stays untouched until the final
                // copy-back.
                String org_FileName = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Header\" + m_FILENAMECODE + ".raih");
                String tmpFilepath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Tmp\decryptFile\" + m_FILENAMECODE);
                String tmp_raihFileName = pathTool.MapPath(tmpFilepath + @"\" + m_FILENAMECODE + ".raih");
                // Per-file folder that holds the received ledger text (ledgerTrans.txt).
                String tmpedwPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_tmp\ledgerCheck\" + m_FILENAMECODE + "\\");

                String cal_localHash = "";
                String cal_serverHash = "";
                String cal_tans_ans = "";

                CryptionTool m_cTool = new CryptionTool();

                blockRaiStruct_str _blockRaiStruct_str = new blockRaiStruct_str();
                driveControlTool m_driveControlTool = new driveControlTool();

                if (!Directory.Exists(tmpFilepath))
                {
                    Directory.CreateDirectory(tmpFilepath);
                }

                if(!Directory.Exists(tmpedwPath)){
                    Directory.CreateDirectory(tmpedwPath);
                }


                // Any stale copy from an earlier run is removed first, so the decrypt step always
                // works on a fresh copy of the current header.
                if (File.Exists(tmp_raihFileName))
                {
                    File.Delete(tmp_raihFileName);
                }

                File.Copy(org_FileName, tmp_raihFileName, true);

                // Mode 2 decryption is done on the temporary copy only; encryptFile with the same
                // mode is applied to the original at the end.
                Program.g_quadaLioControllTool.decryptFile(tmp_raihFileName, 2);
                m_driveControlTool.ReadHeader(tmp_raihFileName, ref _blockRaiStruct_str);


                recText = tmpedwPath + "ledgerTrans.txt";

                Program.g_lorreBexLogger.WriteLine("원장 가져오기 copyrighthash: " + _blockRaiStruct_str.copyrightHash);
                try
                {
                    ipcStruct connectMsg = new ipcStruct();
                    ipcTool m_ipcTool = new ipcTool();
                    connectMsg.cmd = "registry query";
                    connectMsg.registryKey = "EDW";
                    // The registry value stored under key "EDW" is fetched over IPC and handed to
                    // the TLS tool as its last argument.
                    string resIP = m_ipcTool.sendMessage(connectMsg);

                    // TLS client to the worker server, using certificates from
                    // Program.g_lorreBexCertPath with a client .pfx named after
                    // Program.g_appPropertyData.
                    x = new sslTool(m_WORKIP, m_WORKPORT, "lrLedgerTransperSvr", Program.g_appPropertyData, Program.g_lorreBexCertPath, Program.g_lorreBexCertPath, "lrLedgerTransperSvr.crt", Program.g_appPropertyData + ".pfx", resIP);
                    x.autoConnect();
                    _lrTransCallbackData = new lrTransCallbackData();
                    _lrTransCallbackData.cmd = "ledgerDownloadOne";
                    _lrTransCallbackData.type = "request";
                    _lrTransCallbackData.copyrightHash = _blockRaiStruct_str.copyrightHash;
                    _lrTransCallbackData.AU_ID = Program.g_appPropertyData;
                    x.LrSslSendSync<lrTransCallbackData>(_lrTransCallbackData);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + currCmdStruct.cmd);
                    recvCmdData = x.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmdData.cmd);
                    // The reply's cmd carries the ledger byte length as text; a non-numeric value
                    // makes int.Parse throw, which the catch turns into an error result.
                    int recvLength = int.Parse(recvCmdData.cmd);



                    //저작권 해쉬 없으면 그냥 나감
                    if (recvLength == -1)
                    {
                        Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 저작권 해쉬 없음 ");
                        resData.cmd = "error";
                        return resData;
                    }

                    // Protocol step 2: the length is echoed back, and the server then streams
                    // exactly that many bytes.
                    currCmdStruct = new cmdData();
                    currCmdStruct.cmd = recvLength.ToString();
                    x.LrSslSendSync<cmdData>(currCmdStruct);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + currCmdStruct.cmd);

                    // The buffer allocated here is replaced by the array returned from
                    // LrSslReadFileSync; only its Length is used as an argument.
                    byte[] lrLogData = new byte[recvLength];
                    lrLogData = x.LrSslReadFileSync(0, lrLogData.Length, recvLength);

                    // FileMode.Create truncates any ledger text left over from an earlier run of
                    // the same file.
                    using (System.IO.FileStream writeStream = new System.IO.FileStream(recText, System.IO.FileMode.Create))
                    {
                        writeStream.Write(lrLogData, 0, recvLength);
                    }

                    // Protocol step 3: a "finish" message, then one final reply that is logged but
                    // not checked.
                    currCmdStruct = new cmdData();
                    currCmdStruct.cmd = "finish";
                    x.LrSslSendSync<cmdData>(currCmdStruct);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + currCmdStruct.cmd);
                    recvCmdData = x.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmdData.cmd);


                    // 원본 원장과 
                    JArray updLogData = new JArray();
                    JObject updLogJObj = new JObject();

                    using (StreamReader sra = File.OpenText(recText))
                    {
                        JsonSerializer serializer = new JsonSerializer();

                        // The received text must be a JSON object with a hits.hits array whose
                        // items carry the ledger fields under _source; any other shape throws and
                        // ends in an error result.
                        JObject obj2 = (JObject)serializer.Deserialize(sra, typeof(JObject));

                        JArray hitsInfo = (JArray)obj2["hits"]["hits"];

                        foreach (JToken dataBody in hitsInfo)
                        {
                            JToken source = dataBody["_source"];

                            // Maps each server record onto the header's block-history field names.
                            // DATA_NAME and MESSAGE are stored Base64-encoded over UTF-8, so a
                            // missing DATA_NAME or MESSAGE makes GetBytes throw on null.
                            blockHistoryStruct _blockHistoryStruct = new blockHistoryStruct();
                            _blockHistoryStruct._copyrightInfo = source.Value<string>("COPYRIGHT_INFO");
                            _blockHistoryStruct._copyrightHash = source.Value<string>("COPYRIGHT_HASH");
                            _blockHistoryStruct._edwid = source.Value<string>("EDW_ID");
                            _blockHistoryStruct._datasize = source.Value<string>("DATA_SIZE");
                            _blockHistoryStruct._dataname = Convert.ToBase64String(Encoding.UTF8.GetBytes(source.Value<string>("DATA_NAME")));
                            _blockHistoryStruct._datahash = source.Value<string>("DATA_HASH");
                            _blockHistoryStruct._dataNameCode = source.Value<string>("FI_FILENAMECODE");
                            _blockHistoryStruct._headerhash = source.Value<string>("HEADER_HASH");
                            _blockHistoryStruct.nonce = source.Value<string>("NONCE");
                            _blockHistoryStruct._copyrightauthsize = source.Value<string>("COPYRIGHT_AUTH_SIZE");
                            _blockHistoryStruct._blockhistorysize = source.Value<string>("BLOCK_HISTORY_SIZE");
                            _blockHistoryStruct._blockhash = source.Value<string>("BLOCK_HASH");
                            _blockHistoryStruct.level = source.Value<string>("LEVEL");
                            _blockHistoryStruct._broadcastkey = source.Value<string>("BROADCAST_KEY");
                            _blockHistoryStruct._copyrightauth = source.Value<string>("COPYRIGHT_AUTH");
                            _blockHistoryStruct.headersize = source.Value<string>("HEADER_SIZE");
                            _blockHistoryStruct.filesize = source.Value<string>("DATA_SIZE");

                            _blockHistoryStruct.preblockhash = source.Value<string>("PRE_BLOCK_HASH");
                            _blockHistoryStruct.transactionid = source.Value<string>("TRANSACTIONID");

                            _blockHistoryStruct.code = source.Value<string>("CODE");
                            _blockHistoryStruct.filename = Convert.ToBase64String(Encoding.UTF8.GetBytes(source.Value<string>("DATA_NAME")));
                            _blockHistoryStruct._fileNameCode = source.Value<string>("FI_FILENAMECODE");
                            _blockHistoryStruct.headerfilename = source.Value<string>("HEADER_FILE_NAME");
                            _blockHistoryStruct.from = source.Value<string>("FROM");
                            _blockHistoryStruct.to = source.Value<string>("TO");
                            _blockHistoryStruct.message = Convert.ToBase64String(Encoding.UTF8.GetBytes(source.Value<string>("MESSAGE")));

                            // The entry JSON is built from the struct together with USER,
                            // DATE_TIME and NANO_TIME. The order of hits is kept, and the prefix
                            // comparison below depends on it.
                            JObject joBuilder = _blockHistoryStruct.blockHistoryJObjBuilder(source.Value<string>("USER"), source.Value<string>("DATE_TIME"), source.Value<string>("NANO_TIME"));

                            updLogData.Add(joBuilder);
                            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] jason add : " + joBuilder.ToString());
                        }

                        // updLogJObj becomes the complete new block history: {"transactions":
                        // [...server entries...]}.
                        updLogJObj.Add("transactions", updLogData);
                    }

                    // 로컬 원장
                    JObject localLogData = JObject.Parse(_blockRaiStruct_str.blockHistory);

                    // A transactions value of 5 characters or fewer (for example an empty array
                    // "[]") counts as no local history, and the whole server array is then treated
                    // as new.
                    if (localLogData["transactions"].ToString().Length > 5)
                    {
                        JArray localTransaction = (JArray)localLogData["transactions"];
                        // The last 3 characters of the indented array text are dropped (the line
                        // break and the closing bracket). Both hashes cover the same number of
                        // characters, the local length minus 3, so they match only when the server
                        // text begins exactly with the local entries.
                        cal_localHash = CalculateSHA256Hash(localTransaction.ToString().Substring(0, localTransaction.ToString().Length - 3));// 뒤에 ] 짤라내면
                        cal_serverHash = CalculateSHA256Hash(updLogData.ToString().Substring(0, localTransaction.ToString().Length - 3));

                        // A mismatch means the server ledger does not extend the local one, so
                        // nothing is written and the header stays as it was.
                        if (!cal_localHash.Equals(cal_serverHash, StringComparison.OrdinalIgnoreCase))
                        {
                            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 원장 검증 오류");
                            resData.cmd = "error";
                            return resData;
                        }
                        // Equal text lengths after a matching prefix mean the server has no
                        // additional entries.
                        if (localTransaction.ToString().Length == updLogData.ToString().Length)
                        {
                            Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 업데이트할 내용 없음");
                            cal_tans_ans = string.Empty;
                        }
                        else
                        {
                            // Takes the text after the local length and drops the final "]". For
                            // example, with local text of 40 characters and server text of 90,
                            // Substring(40, 49) covers characters 40 to 88. This skips the
                            // 3-character ",\r\n" separator that sits where the local text had
                            // "\r\n]". A server text shorter than the local one makes Substring
                            // throw, which is caught as an error.
                            cal_tans_ans = updLogData.ToString().Substring(localTransaction.ToString().Length, updLogData.ToString().Length - localTransaction.ToString().Length - 1);
                        }
                    }
                    else
                    {
                        cal_tans_ans = updLogData.ToString();
                    }

                    // raihader update
                    _blockRaiStruct_str.blockHistory = updLogJObj.ToString();
                    // The header stores the history size in UTF-8 bytes, not characters, and the
                    // block hash is computed over that same text.
                    _blockRaiStruct_str.blockHistorySize = Convert.ToString(Encoding.UTF8.GetBytes(_blockRaiStruct_str.blockHistory).Length);
                    _blockRaiStruct_str.blockHash = blockDataTool.SHA256ByteToString(blockDataTool.getSHA256OfString(_blockRaiStruct_str.blockHistory));

                    // The header history is replaced above even when no new entries exist; only
                    // the local table updates below depend on there being new entries.
                    if (cal_tans_ans.Length > 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] ㄴㄴ " + cal_tans_ans);

                        // The tail taken from the middle of the array has no brackets, so it is
                        // wrapped to parse as a JSON array. The whole-array case already ends with
                        // "]" and is left as it is.
                        if (!cal_tans_ans.Replace("\r\n", "").EndsWith("]"))
                        {
                            cal_tans_ans = "[" + cal_tans_ans + "]";
                        }

                        JArray localHistoryLog = JsonConvert.DeserializeObject<JArray>(cal_tans_ans);

                        foreach (JToken historyData in localHistoryLog)
                        {
                            if (historyData["code"].ToString() == "t02" || historyData["code"].ToString() == "t05")
                            {
                                if (_blockRaiStruct_str.copyrightInfo == Program.g_appPropertyData)
                                {
                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.searchOption = 1;
                                    ctrSqlStruct.FI_FILENAMECODE = _blockRaiStruct_str.dataNameCode;
                                    ctrSqlStruct.CTR_NEXTID = historyData["from"].ToString();

                                    searchResult = m_sqliteTool.selectTB_CRTRACEJoinTB_FILE(ctrSqlStruct);

                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.searchOption = 1;
                                    // Last() throws if no trace row matches the sender, which
                                    // turns the whole download into an error result after some
                                    // rows may already have been written.
                                    ctrSqlStruct.CTR_FI_IDX = searchResult.Last().CTR_FI_IDX;
                                    ctrSqlStruct.CTR_COPYRIGHTINFO = searchResult.Last().CTR_COPYRIGHTINFO;
                                    ctrSqlStruct.CTR_GROUPID = searchResult.Last().CTR_GROUPID;
                                    ctrSqlStruct.CTR_SUPERID = historyData["from"].ToString();
                                    ctrSqlStruct.CTR_LEVEL = searchResult.Last().CTR_LEVEL + 1;
                                    ctrSqlStruct.CTR_NEXTID = historyData["to"].ToString();
                                    ctrSqlStruct.CTR_ISDEL = 0;
                                    ctrSqlStruct.CTR_STATE = 0;

                                    m_sqliteTool.insertTB_CRTRACE(ctrSqlStruct);
                                }
                            }
                            else if (historyData["code"].ToString() == "u34")
                            {
                                // u34 entries addressed to this client become rows in the response
                                // list for the file. The entry's message is Base64 JSON whose
                                // "u34" object supplies the request ID, classification, approver,
                                // drafter, date and reason.
                                if (historyData["to"].ToString() == Program.g_appPropertyData)
                                {
                                    String tmpMessage = historyData["message"].ToString();
                                    tmpMessage = m_cTool.Base64Decode(tmpMessage);
                                    JObject u34Data = JObject.Parse(tmpMessage);

                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.searchOption = 1;
                                    ctrSqlStruct.FI_FILENAMECODE = _blockRaiStruct_str.dataNameCode;
                                    searchResult = new List<tbSqlStruct>();
                                    searchResult = m_sqliteTool.selectTB_FILE(ctrSqlStruct);


                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.RSL_FI_IDX = searchResult.Last().FI_IDX;
                                    ctrSqlStruct.RSL_RQL_REQ_ID = u34Data["u34"]["FILE_RQL_REQ_ID"].ToString();
                                    // FILE_CLASSIFICATION must be numeric text, or Convert.ToInt64
                                    // throws.
                                    ctrSqlStruct.RSL_CLASSIFICATION = Convert.ToInt64(u34Data["u34"]["FILE_CLASSIFICATION"].ToString());
                                    ctrSqlStruct.RSL_APPROVER = u34Data["u34"]["FILE_APPROVER"].ToString();
                                    ctrSqlStruct.RSL_DRAFTER = u34Data["u34"]["FILE_DRAFTER"].ToString();
                                    ctrSqlStruct.RSL_REGDATE = u34Data["u34"]["FILE_REGDATE"].ToString();
                                    ctrSqlStruct.RSL_STATE = 0;
                                    ctrSqlStruct.RSL_ORDER = 0;
                                    ctrSqlStruct.RSL_REASON = u34Data["u34"]["FILE_REASON"].ToString();

                                    m_sqliteTool.insertTB_RESPONSE_LIST(ctrSqlStruct);
                                }
                            }
                            else if (historyData["code"].ToString() == "u35")
                            {
                                //멤버에게 보냄
                                if (historyData["to"].ToString() == Program.g_appPropertyData)
                                {
                                    String tmpMessage = historyData["message"].ToString();
                                    tmpMessage = m_cTool.Base64Decode(tmpMessage);
                                    JObject u35Data = JObject.Parse(tmpMessage);

                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.RQL_REQ_ID = u35Data["u35"]["FILE_RQL_REQ_ID"].ToString();
                                    ctrSqlStruct.RQL_STATE = 1;

                                    searchResult = new List<tbSqlStruct>();
                                    searchResult = m_sqliteTool.updateTB_REQUEST_LIST_STATE(ctrSqlStruct);


                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.RQL_REQ_ID = u35Data["u35"]["FILE_RQL_REQ_ID"].ToString();
                                    ctrSqlStruct.searchOption = 1;

                                    searchResult = new List<tbSqlStruct>();
                                    searchResult = m_sqliteTool.selectTB_COPYRIGHT_INFOWithFILE_INFO(ctrSqlStruct);

                                    string authString = JsonConvert.SerializeObject(new
                                    {
                                        CI_REDIST = searchResult.Last().CI_REDIST,
                                        CI_EXPORT = searchResult.Last().CI_EXPORT,
                                        CI_READONLY = searchResult.Last().CI_READONLY,
                                        CI_USERDECKEY = "0000-00-00-00:00",
                                        CI_RENAME = searchResult.Last().CI_RENAME,
                                        CI_COPY = searchResult.Last().CI_COPY,
                                        CI_COPY_INFO = searchResult.Last().CI_COPY_INFO,
                                        CI_APPEND = "0000-00-00-00:00",
                                        CI_PRINT = searchResult.Last().CI_PRINT,
                                        CI_PRINT_WM = searchResult.Last().CI_PRINT_WM,
                                        CI_SCREEN_WM = searchResult.Last().CI_SCREEN_WM,
                                        CI_CLIPBOARD = searchResult.Last().CI_CLIPBOARD,
                                        CI_SAVEAS = searchResult.Last().CI_SAVEAS,
                                        CI_SIGN = searchResult.Last().CI_SIGN,
                                        CI_USECOUNT = searchResult.Last().CI_USECOUNT,
                                        CI_USECOUNTSETTING = searchResult.Last().CI_USECOUNTSETTING
                                    });

                                    _blockRaiStruct_str.copyrightAuth = authString;
                                }
                            }
                            else if (historyData["code"].ToString() == "u36")
                            {
                                //멤버에게 보냄
                                if (historyData["to"].ToString() == Program.g_appPropertyData)
                                {
                                    String tmpMessage = historyData["message"].ToString();
                                    tmpMessage = m_cTool.Base64Decode(tmpMessage);
                                    JObject u36Data = JObject.Parse(tmpMessage);

                                    ctrSqlStruct = new tbSqlStruct();
                                    ctrSqlStruct.RQL_REQ_ID = u36Data["u36"]["FILE_RQL_REQ_ID"].ToString();
                                    // u36 marks the request as state 2; no header field changes
                                    // for this code.
                                    ctrSqlStruct.RQL_STATE = 2;

                                    searchResult = new List<tbSqlStruct>();
                                    searchResult = m_sqliteTool.updateTB_REQUEST_LIST_STATE(ctrSqlStruct);
                                }
                            }

                        }
                    }

                    m_driveControlTool.MakeRaiHeader(ref _blockRaiStruct_str, tmp_raihFileName);

                    if (File.Exists(org_FileName))
                    {
                        File.Delete(org_FileName);
                    }
                    // The original is replaced only after every step above has succeeded, so an
                    // error earlier leaves the original encrypted header unchanged.
                    File.Copy(tmp_raihFileName, org_FileName);

                    if (File.Exists(tmp_raihFileName))
                    {
                        File.Delete(tmp_raihFileName);
                    }

                    // Removes the ".own" header for this data name code through a fresh controller
                    // instance, while encryption uses the shared Program instance.
                    m_quadaLioControllTool.deleteHeader(_blockRaiStruct_str.dataNameCode + ".own");
                    // Re-encrypts the replaced original in place with the same mode 2 that was
                    // used to decrypt the copy.
                    Program.g_quadaLioControllTool.encryptFile(org_FileName, 2);
                }
                catch (Exception ex)
                {
                    // The inner catch covers the network, parsing and database steps; the outer
                    // catch covers path setup, copying and header decryption. Both return the same
                    // error result.
                    Program.g_lorreBexLogger.WriteLine("분산원장 수신 실패 " + ex.Message + ex.StackTrace);
                    resData.cmd = "error";
                    return resData;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("분산원장 수신 실패 " + ex.Message + ex.StackTrace);
                resData.cmd = "error";
                return resData;
            }
            finally
            {
                // Runs on every exit, including the early returns for a missing hash or a
                // mismatched prefix, so the TLS session is always released once it has been
                // created.
                if (x != null)
                {
                    x.Dispose();
                }
            }

            resData.cmd = "asyncLedgerDownloadOneEnd";
            return resData;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the input with SHA-256 and returns 64 lowercase hex
        /// characters, two per byte via "x2". The caller compares results ignoring case.
        /// </summary>
        public String CalculateSHA256Hash(string input)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));

                StringBuilder asd = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    asd.Append(hashBytes[i].ToString("x2"));
                }

                return asd.ToString();
            }
        }

        /// <summary>
        /// Disposes the designer container if one was created, then lets the base Form release the
        /// window handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup with a component container, font scaling and an 800x450 client
        /// area.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Text = "asyncFileDownloadOneForm";
        }
    }
}
