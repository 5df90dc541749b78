using lorreBex.dataStruct;
using quadaLio.dataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

using System.Net.Sockets;					//TcpClient

using System.Security.Cryptography;
using System.Diagnostics;
using System.Runtime.InteropServices;

using evleLor.dataStruct;
using evleLor.tool;
using quadaLio.tool;

namespace evleLor.forms
{
    /// <summary>
    /// Hidden form that owns the download routine; nothing is drawn, and the constructor hides the
    /// window as soon as its handle exists.
    /// </summary>
    public class asyncLedgerDownloadForm : Form
    {
        /// <summary>
        /// Window show-state codes passed to the user32 ShowWindow call.
        /// </summary>
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0; // includes Visible = false effect
        private const int SW_SHOW = 5; // includes Visible = true effect

        /// <summary>
        /// Endpoint of the ledger transfer service, taken from the settings row given to the
        /// constructor and used only when the TLS connection is opened.
        /// </summary>
        private string m_WORKIP;
        private int m_WORKPORT;

        private ipcStruct m_ipcStruct;
        private ipcTool m_ipcTool = new ipcTool();

        /// <summary>
        /// Win32 ShowWindow, used by the constructor to hide this form's window without going
        /// through the Visible property.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Container released in Dispose; it stays null unless InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the service endpoint from the settings row, casting the port to int, and then
        /// hides the window. Reading this.Handle forces the native window to be created, so the
        /// hide applies before the form is ever shown.
        /// </summary>
        public asyncLedgerDownloadForm(tbSqlStruct _sqlData)
        {
            this.m_WORKPORT = (int)_sqlData.NP_WORKPORT;
            this.m_WORKIP = _sqlData.NP_WORKIP;
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// Runs the whole sync and returns a struct whose cmd is "asyncLedgerDownloadEnd" on
        /// success, or "error" on any failure. The exchange order is fixed and must match the
        /// server exactly: request, read reply, send the header count, then per header read a
        /// prompt, send its hash, read a size, echo it, read the bytes, send "finish", read a reply
        /// and send "continue". After the loop comes one final read. Any early return goes through
        /// finally, which disposes the connection.
        /// </summary>
        public ipcStruct asyncLedgerDownload()
        {
            ipcStruct sendData = new ipcStruct();
            string outFile = string.Empty;

            sslTool sslUtil = null;

            quadaLioControllTool quadaLioControllTool = new quadaLioControllTool();

            lrTransCallbackData lrCallBackTransData = null;
            cmdData cmd = new cmdData();
            driveControlTool dctl = new driveControlTool();
            lorreBexTool lrLib = new lorreBexTool();
            List<tbSqlStruct> tbAllSqlData = new List<tbSqlStruct>();
            tbSqlStruct sqlTempData = new tbSqlStruct();
            CryptionTool cryptionTool = new CryptionTool();

            // This runs before the outer try, so a failure while opening the local database
            // propagates to the caller instead of being turned into "error".
            sqliteTool sqlLib = new sqliteTool(Program.g_lorreBexDbFullPath);

            try
            {
                // One entry per local chain header. With an empty list, no connection is opened
                // and the method reports success straight away.
                List<blockRaiStruct_str> raiList = quadaLioControllTool.getRaihStructList();

                Program.g_lorreBexLogger.WriteLine("분산원장 다운로드 시작 /  개수 : " + raiList.Count);

                if (raiList.Count > 0)
                {
                    string cmdDataStr = string.Empty;

                    cmdData getRecv = null;

                    //넘어가는 파일
                    string tempHeaderPath = string.Empty;   //원래 헤더를 복사해서 내려놓을 장소
                    string tempLedgerPath = string.Empty;   //decryption 된 원장을 내려 놓을 위치
                    string tempLedgerCheckPath = string.Empty;  //원장과 원장 체크위치를 저장하여 조작확인용 파일

                    string beformBlockHistory = string.Empty;   //받기 전 블럭 기록
                    string afterBlockHistory = string.Empty;    //받은 후 블럭 기록

                    string newLedgers = string.Empty;           //블럭 차이만큼 업데이트 해야할 부분

                    try
                    {
                        //ipc 구조체 하나 만들기
                        ipcStruct ipcUseStruct = new ipcStruct();
                        // The registry query result is passed unchanged as the last sslTool
                        // argument, so the connection depends on the IPC answer for key "EDW".
                        ipcTool ipcUseTool = new ipcTool();

                        ipcUseStruct.cmd = "registry query";
                        ipcUseStruct.registryKey = "EDW";
                        string responseText = ipcUseTool.sendMessage(ipcUseStruct);

                        sslUtil = new sslTool(this.m_WORKIP, this.m_WORKPORT, "lrLedgerTransperSvr", Program.g_appPropertyData, Program.g_lorreBexCertPath, Program.g_lorreBexCertPath, "lrLedgerTransperSvr.crt", Program.g_appPropertyData + ".pfx", responseText);
                        // Connects before anything is sent; if this throws, the inner catch logs
                        // it and returns "error".
                        sslUtil.autoConnect();

                        lrCallBackTransData = new lrTransCallbackData();
                        lrCallBackTransData.cmd = "ledgerDownload";
                        lrCallBackTransData.type = "request";
                        lrCallBackTransData.AU_ID = Program.g_appPropertyData;

                        // First message of the protocol, which names the operation and the
                        // requesting account.
                        sslUtil.LrSslSendSync<lrTransCallbackData>(lrCallBackTransData);

                        Program.g_lorreBexLogger.WriteLine("분산원장 다운로드 요청 ledgerDownload ");

                        // The server's first reply is only logged, and its content is not checked.
                        getRecv = sslUtil.LrSslReadSync<cmdData>();
                        cmdDataStr = getRecv.cmd;
                       
                        Program.g_lorreBexLogger.WriteLine("체인 리스트 개수 요청 수신 : " + cmdDataStr);

                        cmd = new cmdData();
                        // Tells the server how many chains will follow, so it knows how many
                        // per-chain rounds to expect. For example, 3 headers means three rounds
                        // before the closing message.
                        cmd.cmd = raiList.Count.ToString();

                        sslUtil.LrSslSendSync<cmdData>(cmd);

                        Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmd.cmd);

                        Program.g_lorreBexLogger.WriteLine("저작권 체인 업로드 개수 : " + raiList.Count);

                        foreach (var item in raiList)
                        {
                            Program.g_lorreBexLogger.WriteLine("--------------------------------------------------------");
                            blockRaiStruct_str raiStr = new blockRaiStruct_str();   //체인파일

                            // The account id is used as a folder name with "@" replaced by "_", so
                            // "a@b" becomes "a_b".
                            string srcPath = Program.g_appPropertyData.Replace("@", "_");
                            string h_Path = pathTool.MapPath(@"R:" + @"\" + srcPath + @"\p_Header" + @"\" + item.dataName + ".raih");

                            //복호화해서 넣을 폴더
                            tempHeaderPath = pathTool.MapPath(@"R:" + @"\" + srcPath + @"\p_Tmp" + @"\decryptFile" + @"\" + item.dataName);
                            // Working copy of the header in a per-chain decrypt folder. The
                            // original on R: is only overwritten after the new header has been
                            // built.
                            string tempHPath = pathTool.MapPath(tempHeaderPath + @"\" + item.dataName + ".raih");
                            
                            //FolderCheck
                            Program.g_lorreBexLogger.WriteLine("HeaderPath: " + tempHPath);

                            //원장 체크폴더
                            tempLedgerCheckPath = pathTool.MapPath(@"R:" + @"" + "\\" + srcPath + @"\p_tmp" + "\\" + "ledgerCheck" + @"\" + item.dataName + @"\");

                            //복호화해서 받은 원장을 넣는곳
                            if (!Directory.Exists(tempHeaderPath))
                            {
                                Directory.CreateDirectory(tempHeaderPath);
                            }

                            // A per-chain folder holds the downloaded ledger text, so chains do
                            // not overwrite each other's download.
                            if (!Directory.Exists(tempLedgerCheckPath))
                            {
                                Directory.CreateDirectory(tempLedgerCheckPath);
                            }

                            //기존에 파일이 존재할 경우 삭제 후 다시 생성
                            if (File.Exists(tempHPath))
                            {
                                // File.Copy below also overwrites, so this delete only clears a
                                // copy left behind by an earlier run.
                                File.Delete(tempHPath);
                            }
                                
                            File.Copy(h_Path, tempHPath, true);
                            //복호화(encodingCount:0 enCriptDecriptCnt:1 compCnt:2)
                            Program.g_quadaLioControllTool.decryptFile(tempHPath, 2);
                            // Reads the decrypted header into raiStr. Its blockHistory is the
                            // local ledger that the download is compared against, and the struct
                            // is later rewritten and saved.
                            dctl.ReadHeader(tempHPath, ref raiStr);

                            //원장받는거 디코딩해서 넣을 패스
                            outFile = tempLedgerCheckPath + @"ledgerTrans.txt";

                            // The server prompts for the chain id; the prompt text is not checked.
                            getRecv = sslUtil.LrSslReadSync<cmdData>();
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + getRecv.cmd);
                            cmdDataStr = getRecv.cmd;


                            Program.g_lorreBexLogger.WriteLine("저작권 체인 요청 수신 : " + cmdDataStr);

                            cmd = new cmdData();
                            cmd.cmd = item.copyrightHash;

                            sslUtil.LrSslSendSync<cmdData>(cmd);

                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmd.cmd);
                            Program.g_lorreBexLogger.WriteLine("저작권 체인 전송 : " + item.copyrightHash);

                            getRecv = sslUtil.LrSslReadSync<cmdData>();
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + getRecv.cmd);

                            // The reply must be an integer, or Parse throws and the whole sync
                            // ends as "error". A value of -1 means the server has no such hash;
                            // returning here ends all remaining chains too, not just this one.
                            Int32 recvFileSize = Int32.Parse(getRecv.cmd);

                            if (recvFileSize == -1)
                            {
                                Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 저작권 해쉬 없음 ");
                                sendData.cmd = "error";
                                return sendData;
                            }

                            cmd = new cmdData();
                            cmd.cmd = recvFileSize.ToString();

                            // Echoes the announced size back to the server before the bytes are
                            // read.
                            sslUtil.LrSslSendSync<cmdData>(cmd);
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmd.cmd);

                            //체인청크 시작
                            Int32 fileSize = recvFileSize;
                            Int32 offset = 0;

                            byte[] sendBuffer = new byte[recvFileSize];

                            // The array returned by the read replaces the preallocated buffer. If
                            // it holds fewer than recvFileSize bytes, the Write below throws and
                            // the sync fails.
                            sendBuffer = sslUtil.LrSslReadFileSync(offset, sendBuffer.Length, recvFileSize);

                            // FileMode.Create truncates any earlier download for this chain, so
                            // the file holds exactly this response.
                            using (FileStream fs = new FileStream(outFile, FileMode.Create))
                            {
                                fs.Write(sendBuffer, 0, recvFileSize);
                            }

                            //체인청크 끝
                            cmd = new cmdData();
                            // Acknowledges the transfer; the server's reply to it is only logged.
                            cmd.cmd = "finish";

                            sslUtil.LrSslSendSync<cmdData>(cmd);
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmd.cmd);

                            getRecv = sslUtil.LrSslReadSync<cmdData>();
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + getRecv.cmd);
                            

                            JArray ledgerArr = new JArray();
                            JObject temp = new JObject();

                            // The download is a search-style response: the entries sit in
                            // hits.hits, each with its fields under _source. A missing hits object
                            // makes the cast or foreach fail, which the inner catch turns into
                            // "error".
                            using (System.IO.StreamReader file = System.IO.File.OpenText(outFile))
                            {
                                JsonSerializer ser = new JsonSerializer();

                                JObject transLedgerData = (JObject)ser.Deserialize(file, typeof(JObject));
                                JArray transLedgerArr = (JArray)transLedgerData["hits"]["hits"];

                                foreach (JToken jt2 in transLedgerArr)
                                {
                                    JToken each_jt = jt2["_source"];

                                    blockHistoryStruct linkStr = new blockHistoryStruct();

                                    // Copies each field by name into a history entry. Missing
                                    // fields become null, except DATA_NAME and MESSAGE, which must
                                    // be present because encoding a null string throws.
                                    linkStr._copyrightInfo = each_jt.Value<string>("COPYRIGHT_INFO");
                                    linkStr._copyrightHash = each_jt.Value<string>("COPYRIGHT_HASH");
                                    linkStr._edwid = each_jt.Value<string>("EDW_ID");
                                    linkStr._datasize = each_jt.Value<string>("DATA_SIZE");
                                    // Names are stored as Base64 of their UTF-8 bytes, so "a.txt"
                                    // becomes "YS50eHQ=". The same value is set again into
                                    // filename below.
                                    linkStr._dataname = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(each_jt.Value<string>("DATA_NAME")));
                                    linkStr._datahash = each_jt.Value<string>("DATA_HASH");
                                    linkStr._dataNameCode = each_jt.Value<string>("FI_FILENAMECODE");
                                    linkStr._headerhash = each_jt.Value<string>("HEADER_HASH");
                                    linkStr.nonce = each_jt.Value<string>("NONCE");
                                    linkStr._copyrightauthsize = each_jt.Value<string>("COPYRIGHT_AUTH_SIZE");
                                    linkStr._blockhistorysize = each_jt.Value<string>("BLOCK_HISTORY_SIZE");
                                    linkStr._blockhash = each_jt.Value<string>("BLOCK_HASH");
                                    linkStr.level = each_jt.Value<string>("LEVEL");
                                    linkStr._broadcastkey = each_jt.Value<string>("BROADCAST_KEY");
                                    linkStr._copyrightauth = each_jt.Value<string>("COPYRIGHT_AUTH");
                                    linkStr.headersize = each_jt.Value<string>("HEADER_SIZE");
                                    linkStr.filesize = each_jt.Value<string>("DATA_SIZE");
                                    linkStr.preblockhash = each_jt.Value<string>("PRE_BLOCK_HASH");
                                    linkStr.transactionid = each_jt.Value<string>("TRANSACTIONID");
                                    linkStr.code = each_jt.Value<string>("CODE");
                                    linkStr.filename = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(each_jt.Value<string>("DATA_NAME")));
                                    linkStr._fileNameCode = each_jt.Value<string>("FI_FILENAMECODE");
                                    linkStr.headerfilename = each_jt.Value<string>("HEADER_FILE_NAME");
                                    linkStr.from = each_jt.Value<string>("FROM");
                                    linkStr.to = each_jt.Value<string>("TO");
                                    // The message is Base64-encoded here too. The per-code
                                    // handlers later decode it with Base64Decode before parsing it
                                    // as JSON.
                                    linkStr.message = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(each_jt.Value<string>("MESSAGE")));
                                    // The stored entry is the JObject built from the struct plus
                                    // USER, DATE_TIME and NANO_TIME, not the raw _source token.
                                    JObject blockHistoryObj = linkStr.blockHistoryJObjBuilder(each_jt.Value<string>("USER"), each_jt.Value<string>("DATE_TIME"), each_jt.Value<string>("NANO_TIME"));
                                    
                                    ledgerArr.Add(blockHistoryObj);
                                }
                                // Wraps the received entries in the same {"transactions": [...]}
                                // shape as the header's history, so it can replace that history as
                                // a whole.
                                temp.Add("transactions", ledgerArr);
                            }

                            //temp을 실제 로컬 원장형태로 꾸미기
                            JObject beforeBlockHistoryObj = JObject.Parse(raiStr.blockHistory);

                            // An empty transactions array prints as "[]", only 2 characters, so
                            // anything over 5 is treated as a non-empty local history. Otherwise
                            // the whole received array counts as new.
                            if (beforeBlockHistoryObj["transactions"].ToString().Length > 5)
                            {
                                JArray beforeJarry = (JArray)beforeBlockHistoryObj["transactions"];

                                // Drops the last three characters of the local array text, which
                                // in indented output on Windows are the line break and closing
                                // bracket. It then hashes the received array's text cut to the
                                // same length, so matching digests mean the received ledger starts
                                // with the local one. CalculateSHA256Hash returns lowercase hex,
                                // and the comparison also ignores case.
                                beformBlockHistory = CalculateSHA256Hash(beforeJarry.ToString().Substring(0, beforeJarry.ToString().Length - 3));
                                afterBlockHistory = CalculateSHA256Hash(ledgerArr.ToString().Substring(0, beforeJarry.ToString().Length - 3));

                                //원장 체크
                                if (!beformBlockHistory.Equals(afterBlockHistory, StringComparison.OrdinalIgnoreCase))
                                {
                                    Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 원장 검증 오류");
                                    sendData.cmd = "error";
                                    return sendData;
                                }

                                //받은 원장과 로컬원장에 차이점이 0일때
                                if (beforeJarry.ToString().Length == ledgerArr.ToString().Length)
                                {
                                    Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] 업데이트할 내용 없음");
                                    newLedgers = string.Empty;
                                }
                                else
                                {
                                    //원장의 차이 추출
                                    newLedgers = ledgerArr.ToString().Substring(beforeJarry.ToString().Length, (ledgerArr.ToString().Length - beforeJarry.ToString().Length - 1));
                                }
                            }
                            else
                            {
                                //원장의 차이 추출
                                newLedgers = ledgerArr.ToString();
                            }

                            //원장 채우기
                            raiStr.blockHistory = temp.ToString();
                            // The size is stored as the UTF-8 byte count of the new history text,
                            // and the block hash is recomputed over that same text, so both match
                            // what MakeRaiHeader writes.
                            raiStr.blockHistorySize = Convert.ToString(System.Text.Encoding.UTF8.GetBytes(raiStr.blockHistory).Length);
                            raiStr.blockHash = blockDataTool.SHA256ByteToString(blockDataTool.getSHA256OfString(raiStr.blockHistory));

                            // Only the newly added entries are applied to the database. The header
                            // itself always takes the full received history set above.
                            if (newLedgers.Length > 0)
                            {
                                Program.g_lorreBexLogger.WriteLine("[asyncLedgerDownloadOne] ㄴㄴ " + newLedgers);

                                // The extracted tail normally lacks brackets, so it is wrapped to
                                // parse as a JSON array. Line breaks are ignored when checking for
                                // a closing bracket.
                                if (!newLedgers.Replace("\r\n", "").EndsWith("]"))
                                {
                                    newLedgers = "[" + newLedgers + "]";
                                }

                                JArray origin = JsonConvert.DeserializeObject<JArray>(newLedgers);

                                foreach (JToken origjt in origin)
                                {
                                    // Entries are dispatched on their code. Codes other than the
                                    // four handled here are kept in the history but change nothing
                                    // locally.
                                    if (origjt["code"].ToString() == "t02" || origjt["code"].ToString() == "t05")
                                    {
                                        if (raiStr.copyrightInfo == Program.g_appPropertyData)
                                        {
                                            //아이디 체크
                                            sqlTempData = new tbSqlStruct();
                                            // Finds the existing trace rows for this file whose
                                            // next id is the entry's sender. Last() throws on an
                                            // empty result, which ends the sync as "error".
                                            sqlTempData.searchOption = 1;
                                            sqlTempData.FI_FILENAMECODE = raiStr.dataNameCode;
                                            sqlTempData.CTR_NEXTID = origjt["from"].ToString();
                                            tbAllSqlData = sqlLib.selectTB_CRTRACEJoinTB_FILE(sqlTempData);

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.searchOption = 1;
                                            sqlTempData.CTR_FI_IDX = tbAllSqlData.Last().CTR_FI_IDX;
                                            sqlTempData.CTR_COPYRIGHTINFO = tbAllSqlData.Last().CTR_COPYRIGHTINFO;
                                            sqlTempData.CTR_GROUPID = tbAllSqlData.Last().CTR_GROUPID;
                                            sqlTempData.CTR_SUPERID = origjt["from"].ToString();
                                            sqlTempData.CTR_LEVEL = tbAllSqlData.Last().CTR_LEVEL + 1;
                                            sqlTempData.CTR_NEXTID = origjt["to"].ToString();
                                            sqlTempData.CTR_ISDEL = 0;
                                            sqlTempData.CTR_STATE = 0;
                                            sqlLib.insertTB_CRTRACE(sqlTempData);
                                        }
                                    }
                                    else if (origjt["code"].ToString() == "u34")
                                    {
                                        // This and the next two codes are handled only when this
                                        // account is the entry's recipient.
                                        if (origjt["to"].ToString() == Program.g_appPropertyData)
                                        {
                                            string b64 = origjt["message"].ToString();

                                            // The decoded message is a JSON object whose payload
                                            // sits under a key equal to the code itself, here
                                            // "u34".
                                            b64 = cryptionTool.Base64Decode(b64);

                                            JObject jo = JObject.Parse(b64);

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.searchOption = 1;
                                            sqlTempData.FI_FILENAMECODE = raiStr.dataNameCode;
                                            tbAllSqlData = new List<tbSqlStruct>();
                                            // The response row is tied to the last file row with
                                            // this file name code. FILE_CLASSIFICATION must be
                                            // numeric, or Convert.ToInt64 throws.
                                            tbAllSqlData = sqlLib.selectTB_FILE(sqlTempData);

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.RSL_FI_IDX = tbAllSqlData.Last().FI_IDX;
                                            sqlTempData.RSL_RQL_REQ_ID = jo["u34"]["FILE_RQL_REQ_ID"].ToString();
                                            sqlTempData.RSL_CLASSIFICATION = Convert.ToInt64(jo["u34"]["FILE_CLASSIFICATION"].ToString());
                                            sqlTempData.RSL_APPROVER = jo["u34"]["FILE_APPROVER"].ToString();
                                            sqlTempData.RSL_DRAFTER = jo["u34"]["FILE_DRAFTER"].ToString();
                                            sqlTempData.RSL_REGDATE = jo["u34"]["FILE_REGDATE"].ToString();
                                            sqlTempData.RSL_STATE = 0;
                                            sqlTempData.RSL_ORDER = 0;
                                            sqlTempData.RSL_REASON = jo["u34"]["FILE_REASON"].ToString();
                                            sqlLib.insertTB_RESPONSE_LIST(sqlTempData);
                                        }

                                    }
                                    else if (origjt["code"].ToString() == "u35")
                                    {
                                        if (origjt["to"].ToString() == Program.g_appPropertyData)
                                        {
                                            string b64 = origjt["message"].ToString();

                                            b64 = cryptionTool.Base64Decode(b64);

                                            JObject jo = JObject.Parse(b64);

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.RQL_REQ_ID = jo["u35"]["FILE_RQL_REQ_ID"].ToString();
                                            sqlTempData.RQL_STATE = 1;
                                            tbAllSqlData = new List<tbSqlStruct>();
                                            tbAllSqlData = sqlLib.updateTB_REQUEST_LIST_STATE(sqlTempData);

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.RQL_REQ_ID = jo["u35"]["FILE_RQL_REQ_ID"].ToString();
                                            sqlTempData.searchOption = 1;
                                            tbAllSqlData = new List<tbSqlStruct>();
                                            tbAllSqlData = sqlLib.selectTB_COPYRIGHT_INFOWithFILE_INFO(sqlTempData);

                                            string copyAuth = Newtonsoft.Json.JsonConvert.SerializeObject(new
                                            {
                                                CI_REDIST = tbAllSqlData.Last().CI_REDIST,
                                                CI_EXPORT = tbAllSqlData.Last().CI_EXPORT,
                                                CI_READONLY = tbAllSqlData.Last().CI_READONLY,
                                                CI_LIMITDATE = "0000-00-00-00:00",
                                                CI_RENAME = tbAllSqlData.Last().CI_RENAME,
                                                CI_COPY = tbAllSqlData.Last().CI_COPY,
                                                CI_COPY_INFO = tbAllSqlData.Last().CI_COPY_INFO,
                                                CI_LIMITCOPYDATE = "0000-00-00-00:00",
                                                CI_PRINT = tbAllSqlData.Last().CI_PRINT,
                                                CI_PRINT_WM = tbAllSqlData.Last().CI_PRINT_WM,
                                                CI_SCREEN_WM = tbAllSqlData.Last().CI_SCREEN_WM,
                                                CI_CLIPBOARD = tbAllSqlData.Last().CI_CLIPBOARD,
                                                CI_SAVEAS = tbAllSqlData.Last().CI_SAVEAS,
                                                CI_SIGN = tbAllSqlData.Last().CI_SIGN,
                                                CI_USECOUNT = tbAllSqlData.Last().CI_USECOUNT,
                                                CI_USECOUNTSETTING = tbAllSqlData.Last().CI_USECOUNTSETTING
                                            });

                                            raiStr.copyrightAuth = copyAuth;

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.FI_FILENAMECODE = raiStr.dataNameCode;
                                            // The file's use count is reset to the use-count
                                            // setting from the same settings row used for the
                                            // permissions.
                                            sqlTempData.FI_USECOUNT = tbAllSqlData.Last().CI_USECOUNTSETTING;
                                            sqlTempData.searchOption = 1;
                                            tbAllSqlData = new List<tbSqlStruct>();
                                            tbAllSqlData = sqlLib.updateTB_FILE_USECOUNT(sqlTempData);
                                        }
                                    }
                                    else if (origjt["code"].ToString() == "u36")
                                    {
                                        if (origjt["to"].ToString() == Program.g_appPropertyData)
                                        {
                                            string b64 = origjt["message"].ToString();

                                            b64 = cryptionTool.Base64Decode(b64);

                                            JObject jo = JObject.Parse(b64);

                                            sqlTempData = new tbSqlStruct();
                                            sqlTempData.RQL_REQ_ID = jo["u36"]["FILE_RQL_REQ_ID"].ToString();
                                            // This code sets the same request's state to 2 and
                                            // changes nothing else.
                                            sqlTempData.RQL_STATE = 2;
                                            tbAllSqlData = new List<tbSqlStruct>();
                                            tbAllSqlData = sqlLib.updateTB_REQUEST_LIST_STATE(sqlTempData);
                                        }
                                    }
                                }
                            }

                            //원장 생성하여 내리기
                            dctl.MakeRaiHeader(ref raiStr, tempHPath);
                            // MakeRaiHeader writes the updated struct into the working copy. The
                            // original is deleted before copying back because this File.Copy call
                            // does not overwrite.
                            quadaLioControllTool.deleteHeader(item.dataName + ".own");

                            if (File.Exists(h_Path))
                            {
                                File.Delete(h_Path);
                            }

                            File.Copy(tempHPath, h_Path);

                            if (File.Exists(tempHPath))
                            {
                                File.Delete(tempHPath);
                            }
                            
                            //복호화된거 다시 묶기
                            //encodingCount:0 enCriptDecriptCnt:1 compCnt:2
                            Program.g_quadaLioControllTool.encryptFile(h_Path, 2);

                            // Re-encrypting with the same count passed to decryptFile restores the
                            // header's protected form. "continue" then tells the server to move to
                            // the next chain.
                            cmd = new cmdData();
                            cmd.cmd = "continue";

                            sslUtil.LrSslSendSync<cmdData>(cmd);
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmd.cmd);
                        }

                        //분산원장 수신완료를 받기
                        getRecv = sslUtil.LrSslReadSync<cmdData>();
                        Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + getRecv.cmd);
                        cmdDataStr = getRecv.cmd;
                        Program.g_lorreBexLogger.WriteLine("수신 완료를 수신 : " + cmdDataStr);

                    }
                    catch (Exception e)
                    {
                        // Any failure inside the exchange is logged with its stack trace and
                        // reported as "error". The finally block still disposes the connection.
                        Program.g_lorreBexLogger.WriteLine("분산원장 수신 실패 " + e.Message + e.StackTrace);
                        sendData.cmd = "error";
                        return sendData;
                    }
                }

                // Reached after a full exchange, or straight away when there are no headers.
                Program.g_lorreBexLogger.WriteLine("분산원장 동기화 처리 완료");
                sendData.cmd = "asyncLedgerDownloadEnd";

                return sendData;
            }   //try - 전체 catch
            catch (Exception)
            {
                sendData.cmd = "error";

                return sendData;
            }
            finally
            {
                // sslUtil is still null when no header exists or the failure came before it was
                // created, so it is disposed only if it was built.
                if (sslUtil != null)
                {
                    sslUtil.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the SHA-256 digest of the UTF-8 bytes of input as 64 lowercase hex characters,
        /// two per byte, so the empty string still yields a full 64-character digest.
        /// </summary>
        public string CalculateSHA256Hash(string input)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder hashStringBuilder = new StringBuilder();

                for (int i = 0; i < hashBytes.Length; i++)
                {
                    hashStringBuilder.Append(hashBytes[i].ToString("x2"));
                }

                return hashStringBuilder.ToString();
            }
        }
        /// <summary>
        /// Releases the designer container, if one was created, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets an 800 by 450 client area for the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "asyncFileUploadForm";
        }
    }
}
