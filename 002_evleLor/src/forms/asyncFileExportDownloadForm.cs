/*
 * Downloads one exported file from a download server over an SSL connection and turns it into a
 * decrypted file under the user's ApprovalFile folder. The constructor copies the job fields into
 * the transfer structure and hides the form. asyncFileExportDownload then asks the local service
 * over IPC for a key. It runs a fixed text handshake with the server and receives a header (.raih)
 * and a data file (.erai) into a per-file temp folder. It splits them with
 * blockDataTool.SeparateRai, removes the temporary files, confirms with "OK" and signals the
 * service. The method returns 1 on success and -1 on any failure.
 */
using lorreBex.dataStruct;
using evleLor.dataStruct;
using evleLor.tool;
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor.forms
{
    /// <summary>
    /// A window that is never shown. Each instance carries exactly one download job, set up in the
    /// constructor and run by asyncFileExportDownload.
    /// </summary>
    public class asyncFileExportDownloadForm : Form
    {
        //https://stackoverflow.com/a/8164602
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        /// <summary>
        /// Filled once in the constructor. The whole structure is sent to the server after the
        /// first "OK", and its two name fields build every local path.
        /// </summary>
        private lrTransData m_lrTransData;
        /// <summary>
        /// Port of the download server, cast from the job's NP_WORKPORT and passed to sslTool
        /// together with lrDownloadSvr_IP.
        /// </summary>
        private int m_WORKPORT;

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.Text = "asyncFileExportDownloadForm";
        }

        /// <summary>
        /// The names are appended directly to folder paths, so each must be a single path
        /// component. The check rejects null or empty, any character in
        /// Path.GetInvalidFileNameChars() (on Windows this includes both slashes), and the bare "."
        /// and "..". For example, "a.txt" passes, while "..\a.txt" and ".." fail.
        /// </summary>
        private static bool isPlainFileName(String _name)
        {
            return !String.IsNullOrEmpty(_name)
                && _name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && _name != "." && _name != "..";
        }

        /// <summary>
        /// Copies only the fields the transfer needs from the job row. AU_ID is the same
        /// g_appPropertyData value that later names the client .pfx and goes into the IPC query.
        /// </summary>
        public asyncFileExportDownloadForm(tbSqlStruct _sqlData)
        {
            this.m_lrTransData = new lrTransData();
            this.m_lrTransData.FI_FILENAME = _sqlData.FI_FILENAME;
            this.m_lrTransData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE;
            this.m_lrTransData.AU_ID = Program.g_appPropertyData;

            this.m_lrTransData.EDW_ID = _sqlData.NP_EDW_ID;
            this.m_lrTransData.tokenHexDataHash = _sqlData.NP_TOKEN;
            this.m_lrTransData.lrDownloadSvr_IP = _sqlData.NP_WORKIP;
            this.m_WORKPORT = (int)_sqlData.NP_WORKPORT;

            // Reading this.Handle forces the window handle to be created, and SW_HIDE keeps the
            // form from ever appearing while the download runs.
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread. Every failure is either returned as -1 or
        /// caught by the outer catch, which logs it and falls through to return -1.
        /// </summary>
        public int asyncFileExportDownload()
        {
            TcpClient tcpc = null;
            sslTool lrSslClient = null;

            // Asks the service over IPC for the registry value stored under "rsaPriKey". The reply
            // is handed unchanged as the last argument to SeparateRai, and only its presence is
            // logged, never its value.
            ipcTool oIpcTool = new ipcTool();
            ipcStruct _sendData = new ipcStruct();
            _sendData.cmd = "registry query";
            _sendData.appPropertyData = Program.g_appPropertyData;
            _sendData.registryKey = "rsaPriKey";
            String  _rsaPubKey = oIpcTool.sendMessage(_sendData);
            Program.g_lorreBexLogger.WriteLine("암호키 로드 : " + Program.g_appPropertyData + " - " + (string.IsNullOrEmpty(_rsaPubKey) ? "없음" : "로드됨"));
            
            //0 일반 파일 다운로드
            if (this.m_lrTransData == null)
            {
                Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 다운로드 취소 (" + m_lrTransData.FI_FILENAMECODE + ")");
                return -1;
            };

            // Validated before any path is built, because both names are concatenated into folder
            // and file names below.
            if (!isPlainFileName(m_lrTransData.FI_FILENAMECODE) || !isPlainFileName(m_lrTransData.FI_FILENAME))
            {
                Program.g_lorreBexLogger.WriteLine("파일 이름이 올바르지 않습니다. 다운로드 취소 (" + m_lrTransData.FI_FILENAMECODE + ")");
                return -1;
            }

            
            //rai다운로드 경로

            String m_tmpFilePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\" + m_lrTransData.FI_FILENAMECODE + "\\");
            String m_tmpHeaderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Header\\");
            String m_realDataPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Export\\ApprovalFile\\" + m_lrTransData.FI_FILENAMECODE + "\\");
            // With FI_FILENAMECODE "abc", the temp folder is ...\p_Tmp\abc\, the data lands in
            // ...\p_Tmp\abc\abc.erai and the received header in ...\p_Tmp\abc\abc.raih.
            // m_realHeaderFullName is ...\p_Tmp\abc\abc with no extension.
            String m_realDataFullName = m_tmpFilePath + m_lrTransData.FI_FILENAMECODE + ".erai";
            String m_realHeaderFullName = m_tmpFilePath + m_lrTransData.FI_FILENAMECODE;
            String m_tmpHederFullName = m_tmpFilePath + m_lrTransData.FI_FILENAMECODE + ".raih";

            // The parent p_Tmp is created before the per-file folder. Directory.CreateDirectory
            // does nothing for folders that already exist, so reruns are fine.
            Directory.CreateDirectory(pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\"));
            Directory.CreateDirectory(m_tmpFilePath);
            Directory.CreateDirectory(m_tmpHeaderPath);
            Directory.CreateDirectory(m_realDataPath);


            //2. lrDownload 시작
            if (this.m_lrTransData.lrDownloadSvr_IP?.Length == 0)
            {
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결에 실패했습니다.");
                return -1;
            }

            // Every return inside this try still runs the finally block, so the per-file temp
            // folder is removed and the client is disposed on all paths.
            try
            {
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결 시도 : " + m_lrTransData.lrDownloadSvr_IP);
                // Connects with the client certificate named after g_appPropertyData and checks
                // the server against lrDownloadSvr.crt, both taken from g_lorreBexCertPath.
                lrSslClient = new sslTool(m_lrTransData.lrDownloadSvr_IP, m_WORKPORT, "lrDownloadSvr", Program.g_appPropertyData, Program.g_lorreBexCertPath, Program.g_lorreBexCertPath, "lrDownloadSvr.crt", Program.g_appPropertyData + ".pfx", m_lrTransData.EDW_ID);
                lrSslClient.autoConnect();

                int readVal = 0;
                byte[] rbuff = new byte[1024];
                // Each text reply is read into a fixed 1024-byte buffer, decoded as UTF-8 and
                // stripped of trailing NUL padding before the exact comparison. Anything other
                // than "OK", including an empty reply, ends the download.
                rbuff = lrSslClient.LrSslReadSync(0, rbuff.Length);
                string checkReadData = System.Text.Encoding.UTF8.GetString(rbuff, 0, rbuff.Length).Trim('\0');
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결 확인 : " + checkReadData);
                if (!checkReadData.Equals("OK"))
                {
                    Program.g_lorreBexLogger.WriteLine("error_1 " + checkReadData);
                    return -1;
                }

                // Sends the transfer structure, which includes the token. The server must answer
                // exactly "TOKENOK" before any file is requested.
                lrSslClient.LrSslSendSync(m_lrTransData);

                readVal = 0;
                rbuff = new byte[1024];
                rbuff = lrSslClient.LrSslReadSync(0, rbuff.Length);
                string checkTokenResult = System.Text.Encoding.UTF8.GetString(rbuff, 0, rbuff.Length).Trim('\0');
                Program.g_lorreBexLogger.WriteLine("토큰 검증 : " + checkTokenResult);
                if (!checkTokenResult.Equals("TOKENOK"))
                {
                    Program.g_lorreBexLogger.WriteLine("error_2 " + checkTokenResult);
                    return -1;
                }


                // 헤더
                int fileSizeHeader = 0;
                // Header round: send "downGo", read the size as decimal text, echo that same text
                // back, then read exactly that many bytes.
                try
                {
                    cmdData cmdData = new cmdData();
                    cmdData.cmd = "downGo";
                    lrSslClient.LrSslSendSync(cmdData);
                    Program.g_lorreBexLogger.WriteLine("downGo 전송");

                    readVal = 0;
                    rbuff = new byte[1024];
                    rbuff = lrSslClient.LrSslReadSync(0, rbuff.Length);
                    string resultHeader = System.Text.Encoding.UTF8.GetString(rbuff, 0, rbuff.Length).Trim('\0');
                    Program.g_lorreBexLogger.WriteLine("헤더 실제 파일 사이즈 수신 " + resultHeader);
                    // If the text is not a number, fileSizeHeader stays 0. Only an empty reply is
                    // rejected, so a non-numeric reply leads to a zero-byte header file.
                    int.TryParse(resultHeader, out fileSizeHeader);
                    if (resultHeader.Length == 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("error_3 " + resultHeader);
                        return -1;
                    }
                    cmdData = new cmdData();
                    // The echoed size tells the server the client is ready to receive the raw
                    // bytes.
                    cmdData.cmd = resultHeader.ToString();
                    lrSslClient.LrSslSendSync(cmdData);
                    Program.g_lorreBexLogger.WriteLine("헤더 실제 파일 사이즈 수신 " + resultHeader.ToString());

                    byte[] buffer = new byte[fileSizeHeader];

                    int bufferSize = fileSizeHeader;
                    int start = 0;
                    // Reads exactly fileSizeHeader bytes. For a reply of "2048", a 2048-byte
                    // buffer is filled and written to abc.raih.
                    buffer = lrSslClient.LrSslReadFileSync(start, buffer.Length, fileSizeHeader);
                    // FileMode.Create replaces any header left over from an earlier attempt.
                    using (FileStream fs = new FileStream((m_tmpHederFullName), FileMode.Create))
                    {
                        fs.Write(buffer, 0, fileSizeHeader);
                    }
                }
                catch (Exception e)
                {
                    // Rethrown so the outer catch logs it and the method ends with -1.
                    throw e;
                };

                // 데이터 파일

                Program.g_lorreBexLogger.WriteLine("Raih 실제 파일 사이즈 수신 " + fileSizeHeader.ToString());

                int fileSize = 0;
                // Data round: the same exchange as the header round, but the bytes are written to
                // the .erai file.
                try
                {
                    cmdData cmdData = new cmdData();
                    cmdData.cmd = "downGo";
                    lrSslClient.LrSslSendSync(cmdData);
                    Program.g_lorreBexLogger.WriteLine("downGo 전송");

                    readVal = 0;
                    rbuff = new byte[1024];
                    rbuff = lrSslClient.LrSslReadSync(0, rbuff.Length);
                    string result = System.Text.Encoding.UTF8.GetString(rbuff, 0, rbuff.Length).Trim('\0');
                    Program.g_lorreBexLogger.WriteLine("실제 파일 사이즈 수신 " + result);
                    int.TryParse(result, out fileSize);
                    if (result.Length == 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("error_3 " + result);
                        return -1;
                    }
                    cmdData = new cmdData();
                    cmdData.cmd = result.ToString();
                    lrSslClient.LrSslSendSync(cmdData);
                    Program.g_lorreBexLogger.WriteLine("실제 파일 사이즈 전송 " + result.ToString());


                    byte[] buffer = new byte[fileSize];

                    int bufferSize = fileSize;
                    int start = 0;
                    buffer = lrSslClient.LrSslReadFileSync(start, buffer.Length, fileSize);
                    using (FileStream fs = new FileStream((m_realDataFullName), FileMode.Create))
                    {
                        fs.Write(buffer, 0, fileSize);
                        fs.Close();
                    }

                    Program.g_lorreBexLogger.WriteLine("임시저장 rai 파일 경로 : " + m_realDataFullName);
                }
                catch (Exception e)
                { 
                    throw e;
                }


                // Splitting runs only when the data file was written. Otherwise the method returns
                // -1 without sending "OK".
                if (File.Exists(m_realDataFullName))
                {
                    //3. rai 파일 분리하여 사용자 폴더에 저장
                    String tmpResult = m_tmpHeaderPath + m_lrTransData.FI_FILENAMECODE + ".raih";
                    // tmpResult is a header copy under p_Header, and resultFullName is the
                    // user-facing file under p_Export\ApprovalFile\<code>\ that keeps its real
                    // name.
                    String resultFullName = m_realDataPath + m_lrTransData.FI_FILENAME;
                    Program.g_lorreBexLogger.WriteLine("m_realHeaderFullName : " + tmpResult);
                    Program.g_lorreBexLogger.WriteLine("m_realDataFullName : " + resultFullName);

                    // SeparateRai takes the received header, the .erai data, the extensionless
                    // name and the two output paths, plus the key from IPC. A negative result
                    // counts as failure.
                    if (blockDataTool.SeparateRai(m_tmpHederFullName, m_realDataFullName, m_realHeaderFullName, tmpResult, resultFullName,_rsaPubKey) < 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("파일 다운로드에 실패했습니다. (" + m_lrTransData.FI_FILENAMECODE + ")");
                        Program.g_lorreBexLogger.WriteLine("rai 파일 복호화 실패 " + m_lrTransData.FI_FILENAMECODE);

                        // On failure every output and temporary file is removed, so no partial
                        // result is left in p_Header or ApprovalFile.
                        if (File.Exists(tmpResult))
                        {
                            File.Delete(tmpResult);
                        }
                        if (File.Exists(resultFullName))
                        {
                            File.Delete(resultFullName);
                        }
                        if (File.Exists(m_realDataFullName))
                        {
                            File.Delete(m_realDataFullName);
                        }
                        if (File.Exists(m_realHeaderFullName))
                        {
                            File.Delete(m_realHeaderFullName);
                        }
                        if (File.Exists(m_tmpHederFullName))
                        {
                            File.Delete(m_tmpHederFullName);
                        }
                        if (Directory.Exists(m_tmpFilePath))
                        {
                            Directory.Delete(m_tmpFilePath, true);
                        }

                        return -1;
                    }


                    //4. 폴더 및 흔적 제거

                    Program.g_lorreBexLogger.WriteLine("rai 파일 복호화 " + m_lrTransData.FI_FILENAMECODE);
                    // A non-negative result is not trusted alone; both outputs must exist before
                    // the server is told "OK".
                    if (!File.Exists(tmpResult))
                    {
                        Program.g_lorreBexLogger.WriteLine("error_4 " + tmpResult);
                        return -1;
                    };
                    if (!File.Exists(resultFullName))
                    {
                        Program.g_lorreBexLogger.WriteLine("error_5 " + resultFullName);
                        return -1;
                    };

                    // Only the .erai and the temp folder are removed here. The header copy in
                    // p_Header and the output file stay.
                    if (File.Exists(m_realDataFullName))
                    {
                        File.Delete(m_realDataFullName);
                    }
                    if (Directory.Exists(m_tmpFilePath))
                    {
                        Directory.Delete(m_tmpFilePath, true);
                    }

                    //5. OK 전송
                    cmdData esuCmdData = new cmdData();
                    // "OK" is sent only after both outputs are verified and the temporary files
                    // are gone.
                    esuCmdData.cmd = "OK";
                    lrSslClient.LrSslSendSync(esuCmdData);
                    Program.g_lorreBexLogger.WriteLine("수신 완료 전송 OK");

                    
                    //6. 서비스에 파일 수신 완료 이벤트 시그널 발송
                    try
                    {
                        _sendData = new ipcStruct();
                        _sendData.cmd = "asyncFileExportDownloadEnd";
                        // Signals the service that this download finished. An IPC failure is only
                        // logged and does not change the return value of 1.
                        oIpcTool.sendMessageTolorrebex(_sendData);
                    }
                    catch (Exception ipcException)
                    {
                        Program.g_lorreBexLogger.WriteLine("ipc Error2");
                    }

                    return 1;
                }
                else
                {
                    return -1;
                }

            }
            catch (Exception e)
            {
                // Connection, handshake, file-write and rethrown errors all end here, and the
                // method then returns -1.
                Program.g_lorreBexLogger.WriteLine("download 서버 통신 오류 : " + e.Message);
                Program.g_lorreBexLogger.WriteLine("download 서버 통신 오류. (" + m_lrTransData.FI_FILENAMECODE + ") " + e.Message + e.StackTrace);
            }
            finally
            {
                tcpc?.Close();
                // Runs after success as well. The Exists check covers the case where the folder
                // was already deleted above.
                if (Directory.Exists(m_tmpFilePath))
                {
                    Directory.Delete(m_tmpFilePath, true);
                }
                lrSslClient?.Dispose();
            }
            return -1;

        }
    }
}
