/*
 * Hides its form and downloads one recalled file from a download server through the project's SSL
 * tool, saving it under the p_Tmp folder on drive R. The constructor copies the database row into
 * a transfer struct and a port field. asyncFileRecallDownload then runs a fixed exchange: send the
 * transfer struct, expect TOKENOK, run a downGo, size, echo and payload round for a header, repeat
 * it for the file, write the file and answer OK. The caller gets an ipcStruct whose cmd is
 * asyncFileRecallDownloadEnd with path, name, code and size, or error. IsPathInside keeps the file
 * name from resolving outside p_Tmp.
 */
using lorreBex.dataStruct;
using evleLor.dataStruct;
using evleLor.tool;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor.forms
{
    public class asyncFileRecallDownloadForm : Form
    {
        #region 윈도우 hide
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        /// <summary>
        /// Win32 ShowWindow, called with SW_HIDE (0) so the form does not appear while it works.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        /// <summary>
        /// IPC request that asyncFileRecallDownload builds to ask for the rsaPriKey registry value.
        /// </summary>
        private lorreBex.dataStruct.ipcStruct m_ipcStruct;
        private evleLor.tool.ipcTool m_ipcTool = new evleLor.tool.ipcTool();
        /// <summary>
        /// Transfer struct sent to the server as the token request; it is filled once in the
        /// constructor.
        /// </summary>
        private lorreBex.dataStruct.lrTransData m_lrTransData;
        private int m_WORKPORT;

        /// <summary>
        /// Holds the current file name code while FI_FILENAMECODE is swapped to the old code for
        /// the send.
        /// </summary>
        private string tmp = String.Empty;
        /// <summary>
        /// Name code of the copy kept on the server; it is sent in place of FI_FILENAMECODE with
        /// the token request.
        /// </summary>
        private string FILENAMECODE_OLD = String.Empty;
        /// <summary>
        /// Size text received for the file body; it is returned unparsed as FI_FILESIZE.
        /// </summary>
        private string tmp_fileSize = string.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Copies the row's fields into m_lrTransData for asyncFileRecallDownload and hides the
        /// form; reading Handle creates the native window, so ShowWindow has a handle to act on.
        /// </summary>
        public asyncFileRecallDownloadForm(lorreBex.dataStruct.tbSqlStruct _sqlData)
        {
            m_lrTransData = new lorreBex.dataStruct.lrTransData();
            m_lrTransData.FI_FILENAME = _sqlData.FI_FILENAME; //파일이름(파일 업로드시 입력하는 이름)
            m_lrTransData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE; //다운로드(내보내기) 파일명
            m_lrTransData.AU_ID = Program.g_appPropertyData;
            m_lrTransData.EDW_ID = _sqlData.NP_EDW_ID;                              //DLP링크포인트
            m_lrTransData.tokenHexDataHash = _sqlData.NP_TOKEN; //파일 토큰
            m_lrTransData.lrDownloadSvr_IP = _sqlData.NP_WORKIP; //다운로드 서버IP
            FILENAMECODE_OLD = _sqlData.FI_FILENAMECODE_OLD; //기존 서버내 보관되는 파일명
            m_WORKPORT = (int)_sqlData.NP_WORKPORT; //다운로드 서버 포트

            //윈도우 숨기기
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// 실시간 파일 회수 파일 다운로드==========================================================
        /// </summary>
        public lorreBex.dataStruct.ipcStruct asyncFileRecallDownload()
        {
            // Returned to the caller in every outcome; error paths set only cmd.
            lorreBex.dataStruct.ipcStruct rtnStruct = new lorreBex.dataStruct.ipcStruct();


            evleLor.tool.sslTool tmpSsl = null;

            m_ipcStruct = new lorreBex.dataStruct.ipcStruct();
            m_ipcStruct.cmd = "registry query";
            m_ipcStruct.appPropertyData = Program.g_appPropertyData;
            m_ipcStruct.registryKey = "rsaPriKey";
            // The reply is only reported in the log line below as loaded or missing.
            string ipcString = m_ipcTool.sendMessage(m_ipcStruct);

            //debug
            Program.g_lorreBexLogger.WriteLine("암호키 로드 : " + Program.g_appPropertyData + " - " + (string.IsNullOrEmpty(ipcString) ? "없음" : "로드됨"));

            /////////////////////////////
            if (m_lrTransData == null)
            {
                Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 다운로드 취소 (" + m_lrTransData.FI_FILENAMECODE + ")");
                rtnStruct.cmd = "error";
                return rtnStruct;
            }

            // FI_FILENAME comes from the database row, so the resolved path is checked before
            // anything is written; a name such as ..\x resolves beside p_Tmp and is rejected.
            string targetPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\" + m_lrTransData.FI_FILENAME);
            if (!IsPathInside(pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp"), targetPath))
            {
                Program.g_lorreBexLogger.WriteLine("잘못된 파일 이름입니다. 다운로드 취소 (" + m_lrTransData.FI_FILENAMECODE + ")");
                rtnStruct.cmd = "error";
                return rtnStruct;
            }
            //파일 tmp 먼저 저장
            System.IO.Directory.CreateDirectory(pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp"));
            // Only an empty string stops the download here, and it does so before any connection
            // is opened.
            if (m_lrTransData.lrDownloadSvr_IP == "")
            {
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결에 실패했습니다.");
                rtnStruct.cmd = "error";
                return rtnStruct;
            }

            try
            {
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결 시도 : " + m_lrTransData.lrDownloadSvr_IP);
                // Both certificate folder arguments use g_lorreBexCertPath, with the server's crt
                // file and a pfx named after g_appPropertyData.
                tmpSsl = new evleLor.tool.sslTool(m_lrTransData.lrDownloadSvr_IP, m_WORKPORT, "lrDownloadSvr",
                        Program.g_appPropertyData,
                        Program.g_lorreBexCertPath, Program.g_lorreBexCertPath,
                        "lrDownloadSvr.crt", Program.g_appPropertyData + ".pfx",
                        m_lrTransData.EDW_ID);
                tmpSsl.autoConnect();

                //1. 전송 토큰 전송
                m_lrTransData.CODE = "13"; //파일전송 기능 code
                // The server is sent the old name code, then the field is restored so the returned
                // struct carries the current code.
                tmp = m_lrTransData.FI_FILENAMECODE;
                m_lrTransData.FI_FILENAMECODE = FILENAMECODE_OLD;
                tmpSsl.LrSslSendSync(m_lrTransData);
                m_lrTransData.FI_FILENAMECODE = tmp;

                //2. 토큰오케이 수신
                byte[] bufData = new byte[1024];

                // Replies arrive in a 1024-byte buffer and trailing NUL bytes are trimmed, so the
                // remaining text must equal TOKENOK exactly.
                bufData = tmpSsl.LrSslReadSync(0, bufData.Length);
                string strData = System.Text.Encoding.UTF8.GetString(bufData, 0, bufData.Length).Trim('\0');

                Program.g_lorreBexLogger.WriteLine("토큰 검증 : " + strData);
                if (!strData.Equals("TOKENOK"))
                {
                    Program.g_lorreBexLogger.WriteLine("error_2 " + strData);
                    rtnStruct.cmd = "error";
                    return rtnStruct;
                }
                //헤더 다운로드 시작
                int n = 0;
                try
                {
                    #region 헤더 다운로드
                    // Header round: send downGo, read the size text, echo that same text back,
                    // then read n bytes.
                    cmdData tmpCmdData = new cmdData();
                    tmpCmdData.cmd = "downGo";
                    tmpSsl.LrSslSendSync(tmpCmdData);
                    Program.g_lorreBexLogger.WriteLine("downGo 전송");

                    bufData = new byte[1024];
                    bufData = tmpSsl.LrSslReadSync(0, bufData.Length);
                    strData = System.Text.Encoding.UTF8.GetString(bufData, 0, bufData.Length).Trim('\0');
                    Program.g_lorreBexLogger.WriteLine("헤더 실제 파일 사이즈 수신 " + strData);
                    int.TryParse(strData, out n);
                    // Only an empty reply aborts; text that is not a number passes with n = 0,
                    // which gives a zero-length read.
                    if (strData.Length == 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("error_3 " + strData);
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }
                    tmpCmdData = new lorreBex.dataStruct.cmdData();
                    tmpCmdData.cmd = strData.ToString();
                    tmpSsl.LrSslSendSync(tmpCmdData);
                    Program.g_lorreBexLogger.WriteLine("헤더 실제 파일 사이즈 수신 " + strData.ToString());

                    byte[] bufData2 = new byte[n];
                    int sz = 0;

                    bufData2 = tmpSsl.LrSslReadFileSync(sz, bufData2.Length, n);
                    #endregion
                }
                catch (Exception e)
                {
                    throw e;
                }
              
                Program.g_lorreBexLogger.WriteLine("Raih 실제 파일 사이즈 수신 " + n.ToString());

                //2. 실제 파일 수신
                n = 0;

                try
                {
                    #region 파일 다운로드

                    // The file round repeats the header exchange, and this time the n bytes are
                    // written to targetPath.
                    cmdData tmpCmdData = new cmdData();
                    tmpCmdData.cmd = "downGo";
                    tmpSsl.LrSslSendSync(tmpCmdData);
                    Program.g_lorreBexLogger.WriteLine("downGo 전송");

                    bufData = new byte[1024];
                    bufData = tmpSsl.LrSslReadSync(0, bufData.Length);
                    tmp_fileSize = System.Text.Encoding.UTF8.GetString(bufData, 0, bufData.Length).Trim('\0');
                    Program.g_lorreBexLogger.WriteLine("회수 파일 사이즈 수신 " + tmp_fileSize);
                    int.TryParse(tmp_fileSize, out n);
                    if (tmp_fileSize.Length == 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("error_3 " + tmp_fileSize);
                        rtnStruct.cmd = "error";
                        return rtnStruct;
                    }
                    tmpCmdData = new lorreBex.dataStruct.cmdData();
                    tmpCmdData.cmd = tmp_fileSize.ToString();
                    tmpSsl.LrSslSendSync(tmpCmdData);
                    Program.g_lorreBexLogger.WriteLine("회수 파일 사이즈 전송 " + tmp_fileSize.ToString());

                    byte[] bufData2 = new byte[n];
                    int tmpLength = n;
                    int sz = 0;

                    bufData2 = tmpSsl.LrSslReadFileSync(sz, bufData2.Length, n);
                    // FileMode.Create truncates any earlier file with the same name in p_Tmp.
                    using (System.IO.FileStream fs = new System.IO.FileStream(targetPath, System.IO.FileMode.Create))
                    {
                        fs.Write(bufData2, 0, n);
                        fs.Close();
                    }

                    #endregion
                }
                catch (Exception e)
                {
                    throw e;
                }
                Program.g_lorreBexLogger.WriteLine("임시 회수 파일 경로 : " + targetPath);

                //3. 수신완료 전송
                lorreBex.dataStruct.cmdData doneCmdData = new lorreBex.dataStruct.cmdData();
                // Final acknowledgement sent after the file bytes, before the method reports
                // success.
                doneCmdData.cmd = "OK";
                tmpSsl.LrSslSendSync(doneCmdData);
                Program.g_lorreBexLogger.WriteLine("수신 완료 전송 OK");

                // Success result: the caller gets the saved path, both names and the size text as
                // received.
                rtnStruct.cmd = "asyncFileRecallDownloadEnd";
                rtnStruct.FI_FILENAMECODE = m_lrTransData.FI_FILENAMECODE;
                rtnStruct.fileFullPath = targetPath;
                rtnStruct.FI_FILENAME = m_lrTransData.FI_FILENAME;
                rtnStruct.FI_FILESIZE = tmp_fileSize;
                return rtnStruct;

            }
            catch (System.Exception e)
            {
                // Any exception from the exchange, including those rethrown by the inner blocks,
                // is logged here and falls through to the error result below.
                Program.g_lorreBexLogger.WriteLine("download 서버 통신 오류 : " + e.Message);
                Program.g_lorreBexLogger.WriteLine("download 서버 통신 오류. (" + m_lrTransData.FI_FILENAMECODE + ") " + e.Message + e.StackTrace);
            }
            finally
            {
                //tmp 폴더 파일 삭제
                if (System.IO.Directory.Exists(targetPath))
                {
                    System.IO.Directory.Delete(targetPath, true);
                }
                // Runs on each exit from the try, including the early error returns, so the
                // connection is disposed whenever it was created.
                if (tmpSsl != null)
                {
                    tmpSsl.Dispose();
                }
            }
            
            // Reached only after a caught exception.
            rtnStruct.cmd = "error";
            return rtnStruct;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, so .. segments are applied before comparing, then
        /// requires path to start with baseDir plus one separator. Example: base R:\t\p_Tmp and
        /// path R:\t\p_Tmp\..\x resolve to R:\t\p_Tmp\ and R:\t\x, giving false. The added
        /// separator stops R:\t\p_TmpX from matching, and base itself also gives false. Case is
        /// ignored, and a path GetFullPath rejects gives false.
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
        /// Releases designer components, if any, before the base Form cleanup.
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
            this.Text = "asyncFileRecallDownloadForm";
        }
    }
}
