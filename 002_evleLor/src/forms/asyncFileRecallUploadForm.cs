/*
 * Hides its form and uploads a recalled file with its header to an upload server through the
 * project's SSL tool. asyncFileRecallUpload copies the stored file and header into one
 * p_Tmp\decryptFile folder, decrypts both, rewrites the header with driveControlTool and reads
 * both into memory. It then runs a fixed exchange: wait for OK, send the upload struct, wait for
 * upGo, send the header size, wait for raihReady, stream the header, wait for fileReady, stream
 * the file and wait for end. A background progress window counts the bytes sent, and the temp
 * folder is emptied after the exchange.
 */
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using quadaLio;
using evleLor.tool;
using evleLor.dataStruct;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor.forms
{
    public class asyncFileRecallUploadForm : Form
    {
        #region 윈도우 hide
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        /// <summary>
        /// Win32 ShowWindow, used with SW_HIDE so the form stays invisible.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        /// <summary>
        /// Upload struct sent as a single message after the server's OK; it is built once in the
        /// constructor.
        /// </summary>
        private raltaVik.dataStruct.lrUploadData m_lrUploadData;
        private int m_WORKPORT;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Maps the row's fields into m_lrUploadData, with the current app ID as the uploader, and
        /// hides the form; reading Handle creates the native window so ShowWindow can act on it.
        /// </summary>
        public asyncFileRecallUploadForm(lorreBex.dataStruct.tbSqlStruct _sqlData)
        {
            m_lrUploadData = new raltaVik.dataStruct.lrUploadData();
            m_lrUploadData.RcpAuId = _sqlData.NP_RCV_USER_ID;                     //수신자ID
            m_lrUploadData.FI_FILENAME = _sqlData.FI_FILENAME; //파일이름(파일 업로드시 입력하는 이름)
            m_lrUploadData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE; //다운로드(내보내기) 파일명
            m_lrUploadData.tokenHexDataHash = _sqlData.NP_TOKEN; //파일 토큰
            m_lrUploadData.EdwId = _sqlData.NP_EDW_ID;                              //DLP링크포인트
            m_lrUploadData.lrUploadSvr_IP = _sqlData.NP_WORKIP; //업로드 서버IP
            m_lrUploadData.AuId = Program.g_appPropertyData;                       //업로드 사용자ID
            m_WORKPORT = (int)_sqlData.NP_WORKPORT; //업로드 서버 포트

            //윈도우 숨기기
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// 실시간 파일 회수 파일 업로드==========================================================
        /// </summary>
        public lorreBex.dataStruct.ipcStruct asyncFileRecallUpload()
        {
            // Returned in every outcome; error paths set only cmd.
            lorreBex.dataStruct.ipcStruct rtnStruct = new lorreBex.dataStruct.ipcStruct();

            try
            {
                /////////////////////////////
                if (m_lrUploadData == null)
                {
                    Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 업로드 취소 (" + m_lrUploadData.FI_FILENAMECODE + ")");
                    rtnStruct.cmd = "error";
                    return rtnStruct;
                }

                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] RCP_AU_ID : " + m_lrUploadData.RcpAuId);
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] AU_ID : " + m_lrUploadData.AuId);
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] FI_FILENAME : " + m_lrUploadData.FI_FILENAME);
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] FI_FILENAMECODE : " + m_lrUploadData.FI_FILENAMECODE);
                // The token itself is not written to the log, only whether it is null.
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] tokenHexDataHash : " + (m_lrUploadData.tokenHexDataHash == null ? "null" : "***"));
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] EDW_ID : " + m_lrUploadData.EdwId);
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] lrUploadSvr_IP : " + m_lrUploadData.lrUploadSvr_IP);
                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] m_WORKPORT : " + m_WORKPORT);


                //2. 파일 Tmp 폴더로 복사, 이름 지정
                Program.g_lorreBexLogger.WriteLine("up2. 파일 Tmp 폴더로 복사, 이름 지정");
                // driveControlTool does both the header rewrite and the temp cleanup, so it must
                // live until the finally below.
                evleLor.tool.driveControlTool drvControTool = new evleLor.tool.driveControlTool();

                //origin file 합성
                string originFilePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Data\\" + m_lrUploadData.FI_FILENAMECODE + ".rai\\" + m_lrUploadData.FI_FILENAME);
                string targetFilePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\decryptFile\\" + m_lrUploadData.FI_FILENAMECODE);
                string targetFileFullPath = pathTool.MapPath(targetFilePath + "\\" + m_lrUploadData.FI_FILENAME);

                //origin header 합성
                string originHeaderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Header\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");
                // This is the same folder as targetFilePath, so the header and the body share one
                // temp folder for each code.
                string targetHeaderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\decryptFile\\" + m_lrUploadData.FI_FILENAMECODE);
                string headerFullPath = pathTool.MapPath(targetHeaderPath + "\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                string decryptBasePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\decryptFile");
                // The code and the name come from the row. These three checks keep the code folder
                // inside decryptFile and each file inside that folder, so a .. or rooted name is
                // rejected before anything is copied.
                if (!IsPathInside(decryptBasePath, targetFilePath)
                    || !IsPathInside(targetFilePath, targetFileFullPath)
                    || !IsPathInside(targetHeaderPath, headerFullPath))
                {
                    Program.g_lorreBexLogger.WriteLine("up2. 잘못된 파일 이름입니다. 업로드 취소 (" + m_lrUploadData.FI_FILENAMECODE + ")");
                    rtnStruct.cmd = "error";
                    return rtnStruct;
                }

                try
                {
                    //file to tmp
                    if (!System.IO.Directory.Exists(targetFilePath))
                    {
                        System.IO.Directory.CreateDirectory(targetFilePath);
                    }
                    // File.Copy without overwrite throws if the target exists, so any leftover
                    // copy is deleted first.
                    if (System.IO.File.Exists(targetFileFullPath))
                    {
                        System.IO.File.Delete(targetFileFullPath);
                       
                    }

                    System.IO.File.Copy(originFilePath, targetFileFullPath);

                    //file to tmp
                    if (!System.IO.Directory.Exists(targetHeaderPath))
                    {
                        System.IO.Directory.CreateDirectory(targetHeaderPath);
                    }
                    if (System.IO.File.Exists(headerFullPath))
                    {
                        System.IO.File.Delete(headerFullPath);
                      
                    }
                    System.IO.File.Copy(originHeaderPath, headerFullPath);

                }
                catch (System.Exception e)
                {
                    // Any copy failure, such as a missing source file, ends the upload before
                    // decryption or connecting.
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 : " + e.Message);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 targetHeaderPath : " + originHeaderPath);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 headerFullPath : " + headerFullPath);

                    rtnStruct.cmd = "error";
                    return rtnStruct;
                }

                // Only the temp copies are passed to decryptFile; the stored originals in p_Data
                // and p_Header are left as they are.
                Program.g_quadaLioControllTool.decryptFile(headerFullPath, 2);
                Program.g_quadaLioControllTool.decryptFile(targetFileFullPath, m_lrUploadData.FI_FILENAMECODE, 1);
                //헤더파일 분할
                quadaLio.dataStruct.blockRaiStruct_str bRaiData = new blockRaiStruct_str();
                // The header is parsed into bRaiData and written back to headerFullPath, so the
                // bytes read below come from the rewritten file.
                drvControTool.ReadHeader(headerFullPath, ref bRaiData);
                drvControTool.MakeRaiHeader(ref bRaiData, headerFullPath);

                //4. 헤더, 암호화된 파일 전송

                //5. lrUploadSvr에 통신
                Program.g_lorreBexLogger.WriteLine("up5. lrUploadSvr에 통신");
                evleLor.tool.sslTool tmpSsl = null;
                lorreBex.dataStruct.cmdData tmpCmdData = new lorreBex.dataStruct.cmdData();

                // Both files are read into memory after decryption and rewriting; these arrays,
                // not the files, are what gets sent.
                byte[] byHeaderData = System.IO.File.ReadAllBytes(headerFullPath);
                byte[] byFileData = System.IO.File.ReadAllBytes(targetFileFullPath);

                // The sum of both lengths is the progress total; for example, a 300-byte header
                // and a 2,000-byte file make 2,300.
                float totalFileSize = byHeaderData.Length + byFileData.Length;

                Program.g_lorreBexLogger.WriteLine("[asyncFileRecallUpload] rai파일사이ㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡ: " + byFileData.Length);
                MultiProgressForm multiProg = new MultiProgressForm(m_lrUploadData.FI_FILENAME, targetFileFullPath, Program.g_progMode,totalFileSize);
                // The progress window is shown from a separate thread while this thread blocks on
                // the sends below.
                System.Threading.Thread workerThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(multiProg.progressWinShow));
                // The popup closes itself only at 100 %; it must not keep the process alive after a failed send.
                workerThread.IsBackground = true;
                workerThread.Start(multiProg);
                tmpSsl = new evleLor.tool.sslTool(m_lrUploadData.lrUploadSvr_IP, m_WORKPORT, "lrUploadSvr",
                        Program.g_appPropertyData,
                        Program.g_lorreBexCertPath, Program.g_lorreBexCertPath,
                        "lrUploadSvr.crt", Program.g_appPropertyData + ".pfx",
                        m_lrUploadData.EdwId);
                // The connection is made outside the inner try, so a failure here goes to the
                // outer catch.
                tmpSsl.autoConnect();
                try
                {
                    Program.g_lorreBexLogger.WriteLine("up5. Stream 연결, 통신 시작");
                    // The server sends first, and its first message must be OK before anything is
                    // sent.
                    tmpCmdData = tmpSsl.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("업로드 서버 연결 확인 : " + tmpCmdData.cmd);
                    if (!tmpCmdData.cmd.Equals("OK"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. OK 확인 불가");
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }

                    //5.2 업로드 데이터 구조체 전송
                    tmpSsl.LrSslSendSync(m_lrUploadData);
                    Program.g_lorreBexLogger.WriteLine("u5 구조체 전달 ");
                    tmpCmdData = tmpSsl.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 upgo 확인 : " + tmpCmdData.cmd);
                    // upGo must answer the upload struct before the header size is sent.
                    if (!tmpCmdData.cmd.Equals("upGo"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. upGo 확인 불가 : " + tmpCmdData.cmd);
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }

                    //1. raih
                    System.IO.FileInfo fi = new System.IO.FileInfo(headerFullPath);
                    try
                    {
                        if (!fi.Exists)
                        {
                            Program.g_lorreBexLogger.WriteLine("u5. 헤더가 존재하지 않습니다");
                            rtnStruct.cmd = "error";
                            return rtnStruct;
                        }
                    }
                    catch (System.Exception e)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 확인 오류 : " + e.Message);
                    }

                    //1.2 raih 사이즈
                    tmpCmdData = new cmdData();
                    // The size travels as decimal text in a cmdData, not as a binary integer.
                    tmpCmdData.cmd = fi.Length.ToString();
                    tmpSsl.LrSslSendSync(tmpCmdData);
                    Program.g_lorreBexLogger.WriteLine("u5 raih 사이즈 전송 : " + tmpCmdData.cmd);

                    //1.3 raihReady 수신
                    tmpCmdData = tmpSsl.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 raihReady 확인 : " + tmpCmdData.cmd);
                    // raihReady must answer the size before any header bytes are sent.
                    if (!tmpCmdData.cmd.Equals("raihReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. raihReady 확인 불가 : " + tmpCmdData.cmd);
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }

                    //1.4 raih 전송
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 시작 ");
                    //1.4.6 헤더 전송
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 시작 ");
                    try
                    {
                        // Sends 1024-byte slices starting at offset sum and shrinks only the last
                        // slice; for example, 2,500 bytes go as 1024, 1024 and 452, and an empty
                        // header sends nothing. Progress receives the running byte count.
                        int sz = byHeaderData.Length;
                        int sum = 0;
                        int bufSize = 1024;
                        while (sz > 0)
                        {
                            if (sz < bufSize)
                                bufSize = sz;

                            tmpSsl.LrSslSendSync(byHeaderData, sum, bufSize);
                            sum += bufSize;
                            sz -= bufSize;

                            multiProg.UpdateProgStat(sum);
                        }
                    }
                    catch (System.Exception e)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 실패 : " + e.Message);
                        multiProg.Close();
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }

                    //2. 파일 수신
                    tmpCmdData = tmpSsl.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + tmpCmdData.cmd);

                    //2.1 fileReady 수신
                    if (!tmpCmdData.cmd.Equals("fileReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. fileReady 확인 불가 : " + tmpCmdData.cmd);
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }

                    //2.2 파일 전송
                    Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 시작");
                    try
                    {
                        // Same slicing as the header; progress adds the header length so the bar
                        // continues toward the combined total, for example 300 + 1024 after the
                        // first body slice.
                        int sz = byFileData.Length;
                        int sum = 0;
                        int bufSize = 1024;
                        while (sz > 0)
                        {
                            if (sz < bufSize)
                                bufSize = sz;

                            tmpSsl.LrSslSendSync(byFileData, sum, bufSize);
                            sum += bufSize;
                            sz -= bufSize;

                            multiProg.UpdateProgStat(byHeaderData.Length + sum);
                        }
                    }
                    catch (System.Exception e)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + e.Message);
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }

                    //2.4 end 수신
                    tmpCmdData = tmpSsl.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + tmpCmdData.cmd);
                    if (!tmpCmdData.cmd.Equals("end"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. end 확인 불가");
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }


                }
                catch (System.Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 통신 에러 : " + e.Message);
                    rtnStruct.cmd = "error";
                    return rtnStruct;
                }
                finally
                {

                    // Runs on each exit from the inner try, including the early returns: it
                    // disposes the connection and empties the shared temp folder.
                    if (tmpSsl != null)
                    {
                        tmpSsl.Dispose();
                    }

                    //tmp 폴더 파일 삭제
                    if (drvControTool.delAllSubFolderFile(targetHeaderPath) != 0)
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 삭제 실패");

                    if (drvControTool.delAllSubFolderFile(targetFilePath) != 0)
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 삭제 실패");

                }
                
                // Success result carries the file name code and the recipient ID back to the
                // caller.
                rtnStruct.cmd = "asyncFileRecallUploadEnd";
                rtnStruct.FI_FILENAMECODE = m_lrUploadData.FI_FILENAMECODE;
                rtnStruct.NP_RCP_AU_ID = m_lrUploadData.RcpAuId;

                return rtnStruct;
            }
            catch (System.Exception e)
            {
                // Catches exceptions raised outside the inner exchange, for example from
                // decryption, the header rewrite, the file reads or connecting.
                Program.g_lorreBexLogger.WriteLine(e.Message);
                rtnStruct.cmd = "error";
                return rtnStruct;
            }
        }

        /// <summary>
        /// Same containment test as the download form: both paths go through GetFullPath, and path
        /// must start with baseDir plus one trailing separator, ignoring case. For example,
        /// decryptFile\..\x fails, and any error from GetFullPath counts as outside.
        /// </summary>
        private static bool IsPathInside(string baseDir, string path)
        {
            try
            {
                string basePath = System.IO.Path.GetFullPath(baseDir).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Releases designer components, if any, then runs the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "asyncFileRecallUploadForm";
        }
    }
}
