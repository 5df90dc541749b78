using lorreBex.dataStruct;
using quadaLio.dataStruct;
using evleLor.dataStruct;
using evleLor.tool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor.forms
{
    /// <summary>
    /// Form used only as a hidden host: the constructor copies the connection data and hides the
    /// window, and the caller then drives ayncLastLedgerUpload.
    /// </summary>
    public class asyncLastLedgerUploadForm : Form
    {
        /// <summary>
        /// Win32 ShowWindow command values; only SW_HIDE is passed below.
        /// </summary>
        const int SW_MINIMIZED = 6;
        const int SW_HIDE = 0;
        const int SW_SHOW = 5;
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Copied once from the record in the constructor and read by ayncLastLedgerUpload: the
        /// server endpoint, the file code used in every path, and the id handed to sslTool.
        /// </summary>
        int m_WORKPORT = 0;
        string m_WORKIP = string.Empty;
        string m_FILENAMECODE = string.Empty;
        string m_EDW_ID = string.Empty;

        private IContainer components = null;

        public asyncLastLedgerUploadForm(tbSqlStruct _sqlData)
        {
            this.m_WORKPORT = (int)_sqlData.NP_WORKPORT;
            this.m_WORKIP = _sqlData.NP_WORKIP;
            this.m_FILENAMECODE = _sqlData.FI_FILENAMECODE;
            this.m_EDW_ID = _sqlData.NP_EDW_ID;

            // Reading this.Handle makes WinForms create the native window, so ShowWindow has a
            // real handle to hide even though the form is never shown.
            int exit_flg = ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// Returns cmd "error" on any failure; on success it returns one of four end commands,
        /// chosen after the upload by edition and record code. The finally block runs on every
        /// return, including the early ones.
        /// </summary>
        public ipcStruct ayncLastLedgerUpload()
        {
            // Source header in p_Header; it is copied rather than used in place, so decryptFile is
            // never given this path.
            string targetHeaderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Header\" + m_FILENAMECODE + ".raih");
            string tmpFolderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Tmp\decryptFile\" + m_FILENAMECODE);
            // The working copy sits in a per-file folder named after the file code, e.g. code X
            // gives ...\p_Tmp\decryptFile\X\X.raih; the finally block deletes it.
            string headerFullPath = pathTool.MapPath(tmpFolderPath + "\\" + m_FILENAMECODE + ".raih");

            /* 수신원장 */
            blockRaiStruct_str rai_header = new blockRaiStruct_str();
            cmdData sendCmd = new cmdData();
            cmdData recvCmd = new cmdData();
            ipcStruct returnStruct = new ipcStruct();
            lrTransectionData lrledgerData = new lrTransectionData();
            lrTransCallbackData transCall = new lrTransCallbackData();
            lrTransCallbackData recvTransCall = new lrTransCallbackData();

            /* 소켓통신 */
            sslTool lastSslTool = null;
            quadaLioControllTool pSvrController = new quadaLioControllTool();
            driveControlTool driveController = new driveControlTool();

            try
            {
                string jsonData = string.Empty;

                try
                {
                    //----------------------------------------------------------
                    // 원장복사 시작
                    //----------------------------------------------------------
                    try
                    {
                        // Creating the folder first keeps File.Copy from failing on the first run
                        // for this file code.
                        if (!Directory.Exists(tmpFolderPath))
                        {
                            Directory.CreateDirectory(tmpFolderPath);
                        }

                        // File.Copy without the overwrite flag throws if the destination exists,
                        // so a copy left from an earlier run is removed first.
                        if (File.Exists(headerFullPath))
                        {
                            File.Delete(headerFullPath);
                        }

                        File.Copy(targetHeaderPath, headerFullPath);
                    }
                    catch (Exception ex)
                    {
                        // A missing source header ends up here; the method returns "error" before
                        // any pipe or network call is made.
                        Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 : " + ex.Message);
                        Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 targetHeaderPath : " + targetHeaderPath);
                        Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 headerFullPath : " + headerFullPath);
                        returnStruct.cmd = "error";
                        return returnStruct;
                    }
                    //-----------------------------------------------------------
                    // up2
                    //  - up2 복호화
                    //-----------------------------------------------------------
                    Program.g_quadaLioControllTool.decryptFile(headerFullPath, 2);
                    //-----------------------------------------------------------
                    // up2
                    //  - up2 Read
                    //  - R header 위치 확인
                    //-----------------------------------------------------------
                    driveController.ReadHeader(headerFullPath, ref rai_header);

                    Program.g_lorreBexLogger.WriteLine("원장 가져오기 copyrighthash: " + rai_header.copyrightHash);

                    // The return value is ignored; on a pipe failure jsonData stays empty and the
                    // parsing below then fails into the catch at 243.
                    workLastLedgerUpload(out jsonData, rai_header.copyrightHash);

                    Program.g_lorreBexLogger.WriteLine(jsonData);
                    //-----------------------------------------------------------
                    // 원장 파싱
                    //-----------------------------------------------------------
                    lrTransectionNodeData jsonLrledger = JsonConvert.DeserializeObject<lrTransectionNodeData>(jsonData);

                    // Copies the JSON node field by field into the struct that is sent to the
                    // server; string fields pass through unchanged.
                    lrledgerData.COPYRIGHTINFO = jsonLrledger.COPYRIGHTINFO;
                    lrledgerData.COPYRIGHTHASH = jsonLrledger.COPYRIGHTHASH;
                    lrledgerData.EDWID = jsonLrledger.EDWID;
                    // Numeric fields arrive as strings: null or empty becomes 0, and any
                    // non-numeric text makes long.Parse throw, which returns "error" via the catch
                    // at 243.
                    lrledgerData.DATASIZE = !string.IsNullOrEmpty(jsonLrledger.DATASIZE) ? long.Parse(jsonLrledger.DATASIZE) : 0;
                    lrledgerData.DATANAME = jsonLrledger.DATANAME;
                    lrledgerData.DATAHASH = jsonLrledger.DATAHASH;
                    lrledgerData.DATANAMECODE = jsonLrledger.DATANAMECODE;
                    lrledgerData.HEADERHASH = jsonLrledger.HEADERHASH;
                    lrledgerData.NONCE = !string.IsNullOrEmpty(jsonLrledger.NONCE) ? long.Parse(jsonLrledger.NONCE) : 0;
                    lrledgerData.COPYRIGHTAUTH_SIZE = !string.IsNullOrEmpty(jsonLrledger.COPYRIGHTAUTH_SIZE) ? long.Parse(jsonLrledger.COPYRIGHTAUTH_SIZE) : 0;
                    lrledgerData.BLOCKHISTORYSIZE = !string.IsNullOrEmpty(jsonLrledger.BLOCKHISTORYSIZE) ? long.Parse(jsonLrledger.BLOCKHISTORYSIZE) : 0;
                    lrledgerData.BLOCKHASH = jsonLrledger.BLOCKHASH;
                    lrledgerData.LEVEL = !string.IsNullOrEmpty(jsonLrledger.LEVEL) ? long.Parse(jsonLrledger.LEVEL) : 0;
                    lrledgerData.BROADCASTKEY = jsonLrledger.BROADCASTKEY;
                    lrledgerData.COPYRIGHTAUTH = jsonLrledger.COPYRIGHTAUTH;
                    lrledgerData.FILEIDX = !string.IsNullOrEmpty(jsonLrledger.FILEIDX) ? long.Parse(jsonLrledger.FILEIDX) : 0;
                    lrledgerData.HEADERSIZE = !string.IsNullOrEmpty(jsonLrledger.HEADERSIZE) ? long.Parse(jsonLrledger.HEADERSIZE) : 0;
                    lrledgerData.FILESIZE = !string.IsNullOrEmpty(jsonLrledger.FILESIZE) ? long.Parse(jsonLrledger.FILESIZE) : 0;
                    lrledgerData.PREBLOCKHASH = jsonLrledger.PREBLOCKHASH;
                    lrledgerData.TRANSACTIONID = jsonLrledger.TRANSACTIONID;
                    lrledgerData.RUNAS = jsonLrledger.RUNAS;
                    lrledgerData.SPOT = jsonLrledger.SPOT;
                    lrledgerData.MANUAL = jsonLrledger.MANUAL;
                    lrledgerData.CODE = jsonLrledger.CODE;
                    lrledgerData.FILENAME = jsonLrledger.FILENAME;
                    lrledgerData.FILENAMECODE = jsonLrledger.FILENAMECODE;
                    lrledgerData.FROMFILENAME = jsonLrledger.FROMFILENAME;
                    lrledgerData.TOFILENAME = jsonLrledger.TOFILENAME;
                    lrledgerData.HEADERFILENAME = jsonLrledger.HEADERFILENAME;
                    lrledgerData.FROM = jsonLrledger.FROM;
                    lrledgerData.TO = jsonLrledger.TO;
                    lrledgerData.USER = jsonLrledger.USER;
                    lrledgerData.DATETIME = jsonLrledger.DATETIME;
                    lrledgerData.NANOTIME = jsonLrledger.NANOTIME;
                    lrledgerData.MESSAGE = jsonLrledger.MESSAGE;

                    //-----------------------------------------------------------
                    // 원장 수신 끝
                    //-----------------------------------------------------------

                    //-----------------------------------------------------------
                    // 원장 전송 서버 Connect
                    //-----------------------------------------------------------
                    lastSslTool = new sslTool(
                           m_WORKIP
                         , m_WORKPORT
                         , "lrLedgerTransperSvr"
                         , Program.g_appPropertyData
                         , Program.g_lorreBexCertPath
                         , Program.g_lorreBexCertPath
                         , "lrLedgerTransperSvr.crt"
                         , Program.g_appPropertyData + ".pfx"
                         , m_EDW_ID
                         );
                    // Connects before anything is sent; a connect failure is caught at 243 and the
                    // finally block still disposes the tool.
                    lastSslTool.autoConnect();

                    transCall.cmd = "ledgerUpload";
                    transCall.type = "request";
                    transCall.copyrightHash = rai_header.copyrightHash;

                    byte[] testBuff = structConvertTool.StructToByte(transCall);

                    /* 전송 시작 */
                    try
                    {
                        // A failed send is only logged, and the method goes on to read a reply.
                        lastSslTool.LrSslSendSync(transCall);
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[ledgerUpload] 요청 실패" + ex.Message);
                    }

                    // Replies are fixed-size marshalled structs, so the read length is the
                    // unmanaged size of the expected reply type.
                    byte[] buff = new byte[Marshal.SizeOf(typeof(lrTransCallbackData))];

                    try
                    {
                        // If the read throws, buff keeps the zero-filled array sized above, and
                        // that array is what gets converted below.
                        buff = lastSslTool.LrSslReadSync(0, buff.Length);
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[ledgerUpload] 수신 실패" + ex.Message);
                    }

                    // The fields of this reply are only logged; nothing later in the method reads
                    // them.
                    recvTransCall = structConvertTool.ByteToStruct<lrTransCallbackData>(buff);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R cmd : " + recvTransCall.cmd);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R type : " + recvTransCall.type);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R ip : " + recvTransCall.ip);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R port : " + recvTransCall.port);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R copyrightHash : " + recvTransCall.copyrightHash);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R EDW_ID : " + recvTransCall.EDW_ID);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R preBlockHash : " + recvTransCall.preBlockHash);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R FILENAME : " + recvTransCall.FILENAME);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R FILENAMECODE : " + recvTransCall.FILENAMECODE);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R AU_ID : " + recvTransCall.AU_ID);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R RCP_AU_ID : " + recvTransCall.RCP_AU_ID);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R RCP_AU_PK : " + recvTransCall.RCP_AU_PK);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R tokenHexDataHash : " + recvTransCall.tokenHexDataHash);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R preTokenHexData : " + recvTransCall.preTokenHexData);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R jsonData : " + recvTransCall.jsonData);

                    // Unlike the request, a failure on this send is not caught locally; it returns
                    // "error" through the catch at 243.
                    lastSslTool.LrSslSendSync(lrledgerData);

                    // The final acknowledgement is a cmdData, so the buffer is resized to that
                    // struct's unmanaged size.
                    buff = new byte[Marshal.SizeOf(typeof(cmdData))];

                    try
                    {
                        buff = lastSslTool.LrSslReadSync(0, buff.Length);
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[ledgerUpload] 수신 실패" + ex.Message);
                    }

                    recvCmd = structConvertTool.ByteToStruct<cmdData>(buff);
                    Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R end: " + recvCmd.cmd);
                    // Anything other than exactly "OK" is treated as a failed upload; if cmd is
                    // null, Equals throws and the catch at 243 also returns "error".
                    if (!recvCmd.cmd.Equals("OK"))
                    {
                        returnStruct.cmd = "error";
                        return returnStruct;
                    }

                    Program.g_lorreBexLogger.WriteLine("[][][][][ size:" + Marshal.SizeOf(lrledgerData));

                }
                catch (Exception ex)
                {
                    // Covers decryption, header read, JSON mapping and the SSL exchange; the
                    // message and stack trace go to the log.
                    Program.g_lorreBexLogger.WriteLine("분산원장 업로드 실패 " + ex.Message + ex.StackTrace);
                    returnStruct.cmd = "error";
                    return returnStruct;
                }

                // The same JSON is parsed again as a JObject to read lowercase keys ("code",
                // "dataname", "fileNameCode"). This parse sits outside the inner try, so a failure
                // here returns "error" through the outer catch.
                JObject parsed = JObject.Parse(jsonData);
                string code = parsed.Value<string>("code");
                string filename = parsed.Value<string>("dataname");
                string filencode = parsed.Value<string>("fileNameCode");

                try
                {
                    // The dataname value is Base64 of the UTF-8 file name; a null or malformed
                    // value throws into the catch at 292, which only logs.
                    byte[] filenameByte = Convert.FromBase64String(filename);
                    filename = Encoding.UTF8.GetString(filenameByte);
                    Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 파일 명 : " + filename);
                    // For these record codes the file is deleted under all three types when the
                    // record is about this user (u11 "to", u12 "from", u03 "user"), as the block
                    // history reads them: a sender's u11 for a recipient leaves the sender's file.
                    // Each call is made whatever the earlier ones returned.
                    string target = parsed.Value<string>(code == "u11" ? "to" : code == "u12" ? "from" : "user");
                    // target comes from "to", "from" or "user" depending on the code; a file is
                    // deleted only when the code is u11, u12 or u03 and that field equals
                    // g_appPropertyData.
                    if ((code == "u11" || code == "u12" || code == "u03") && target == Program.g_appPropertyData)
                    {
                        Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 파일 삭제요청");
                        int isStop = 0;

                        /*일반문서*/
                        isStop = pSvrController.deleteFile(filencode, "1");
                        /*msvod*/
                        isStop = pSvrController.deleteFile(filencode, "2");
                        /*rai*/
                        isStop = pSvrController.deleteFile(filencode, "3");

                        // The trailing separator is trimmed so the desktop path compares equal to
                        // the value Path.GetDirectoryName returns below.
                        string desktopPath = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).TrimEnd(Path.DirectorySeparatorChar);
                        // Example: a decoded name "report" gives <Desktop>\report.rai.lnk; the
                        // name is used as given, with ".rai.lnk" appended.
                        string linkPath = Path.GetFullPath(Path.Combine(desktopPath, filename + ".rai.lnk"));

                        Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 링크 파일 경로 값 : " + linkPath);

                        // GetFullPath resolves ".." and separators in the name, so a name such as
                        // "..\x" yields a directory other than the desktop. In that case the path
                        // is logged and nothing is deleted.
                        if (!string.Equals(Path.GetDirectoryName(linkPath), desktopPath, StringComparison.OrdinalIgnoreCase))
                        {
                            Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 링크 파일 경로가 바탕화면 밖입니다 : " + linkPath);
                        }
                        else if (System.IO.File.Exists(linkPath))
                        {
                            System.IO.File.Delete(linkPath);
                            Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 링크 파일 삭제 완료");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 파일 삭제 실패 : " + ex.Message);
                }

                // The edition check comes first, so CDIN and CDOUT builds always return
                // asyncCDLastLedgerUploadEnd, whatever the record code.
                if (Program.g_lorreBexEdition == "CDIN" || Program.g_lorreBexEdition == "CDOUT")
                {
                    returnStruct.cmd = "asyncCDLastLedgerUploadEnd";
                    Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 0-1 returnStruct.cmd : " + returnStruct.cmd);
                    return returnStruct;
                }
                else if (code == "t02")
                {
                    var tmpReturnStruct = new ipcStruct();

                    if (lrledgerData.COPYRIGHTINFO == Program.g_appPropertyData)
                    {
                        returnStruct.cmd = "asyncUploadLedgerEnd";
                        returnStruct.AU_ID = lrledgerData.FROM;
                        returnStruct.NP_RCP_AU_ID = lrledgerData.TO;
                        returnStruct.FI_FILENAMECODE = lrledgerData.FILENAMECODE;
                        Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 0-2 returnStruct.cmd : " + returnStruct.cmd);
                        return returnStruct;
                    }
                }
                else if (code == "c03")
                {
                    var tmpReturnStruct = new ipcStruct();

                    // A c03 record returns the file code and file name taken from the ledger
                    // struct.
                    returnStruct.cmd = "asyncInfputInfoLedgerEnd";
                    returnStruct.FI_FILENAMECODE = lrledgerData.FILENAMECODE;
                    returnStruct.FI_FILENAME = lrledgerData.FILENAME;
                    Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 0-4 returnStruct.cmd : " + returnStruct.cmd);
                    return returnStruct;
                }

                // Default for every other code, and for t02 records not matched at 306.
                returnStruct.cmd = "asyncLastLedgerUploadEnd";
                Program.g_lorreBexLogger.WriteLine("[lastledgerupload] 0-3 returnStruct.cmd : " + returnStruct.cmd);
                return returnStruct;
            }
            catch (Exception ex)
            {
                // Reached for failures outside the inner try, such as the JObject parse at 248.
                Program.g_lorreBexLogger.WriteLine("원장 동기화 통신에 실패했습니다. 잠시 후 재시도 하거나 링크라이를 재시작하여야 합니다.");
                Program.g_lorreBexLogger.WriteLine("Login 서버 데이터 수신 실패 " + ex.Message + ex.StackTrace);
                returnStruct.cmd = "error";
                return returnStruct;
            }
            finally
            {
                // lastSslTool is null if the failure came before the connection was created, e.g.
                // in the header copy.
                if (lastSslTool != null)
                {
                    lastSslTool.Dispose();
                }

                // Deletes the decrypted header copy on every exit; the source in p_Header is left
                // in place.
                if (File.Exists(headerFullPath))
                {
                    File.Delete(headerFullPath);
                }
            }
        }

        public int workLastLedgerUpload(out string m_lastTransData, string _copyrightHash)
        {
            var pipeTool = new ipcTool();
            var ipcMsg = new ipcStruct();

            /* 파이프 메시지 변수 초기화 */
            m_lastTransData = string.Empty;
            // The out value is set before the call, so it is empty, not unassigned, when the pipe
            // call throws.
            ipcMsg.cmd = "take transaction";
            ipcMsg.FI_COPYRIGHTHASH = _copyrightHash;

            try
            {
                // The "take transaction" command with FI_COPYRIGHTHASH set is all the request
                // carries; the reply string is returned unchanged.
                m_lastTransData = pipeTool.sendTakeTransaction(ipcMsg);
                return 1;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets Form release the window
        /// handle created in the constructor.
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
        /// Designer setup of the container, font scaling, size and title.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Text = "asyncLastLedgerUploadForm";
        }
    }
}
