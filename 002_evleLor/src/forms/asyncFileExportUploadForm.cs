/*
 * Uploads one file for an export: the stored data and header copies are prepared locally and then
 * sent over SSL to an upload server. The constructor copies the job fields and hides the form.
 * asyncFileExportUpload copies the data file into a temp folder and into MyExport, and copies its
 * header into the same temp folder. It decrypts both copies, rewrites the header's data size, then
 * runs a fixed command exchange while sending the header and the data in 1024-byte chunks. A
 * background progress window shows the progress. endLoading sends the end signal to the service on
 * every exit path, success included.
 */
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using raltaVik.dataStruct;
using quadaLio;
using evleLor.dataStruct;
using evleLor.tool;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor.forms
{
    /// <summary>
    /// A hidden form holding one upload job. The constructor prepares it and asyncFileExportUpload
    /// performs it once.
    /// </summary>
    public class asyncFileExportUploadForm : Form
    {
        //https://stackoverflow.com/a/8164602
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        /// <summary>
        /// Built in the constructor from the job row. It is sent whole after the server's "OK" and
        /// also supplies the names for every local path and for endLoading.
        /// </summary>
        private lrUploadData m_lrUploadData;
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

        /// <summary>
        /// InitializeComponent runs before the handle is read, so the window exists with its
        /// settings before it is hidden.
        /// </summary>
        public asyncFileExportUploadForm(tbSqlStruct _sqlData)
        {
            InitializeComponent();

            this.m_lrUploadData = new lrUploadData();
            this.m_lrUploadData.RcpAuId = _sqlData.NP_RCV_USER_ID;
            this.m_lrUploadData.FI_FILENAME = _sqlData.FI_FILENAME;
            this.m_lrUploadData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE;
            this.m_lrUploadData.tokenHexDataHash = _sqlData.NP_TOKEN;
            this.m_lrUploadData.EdwId = _sqlData.NP_EDW_ID;
            this.m_lrUploadData.lrUploadSvr_IP = _sqlData.NP_WORKIP;
            this.m_lrUploadData.AuId = Program.g_appPropertyData;
            this.m_WORKPORT = (int)_sqlData.NP_WORKPORT;

            // Reading this.Handle creates the window, and SW_HIDE keeps it invisible for the whole
            // upload.
            ShowWindow(this.Handle, SW_HIDE);

        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "asyncFileExportForm";
        }

        /// <summary>
        /// Same rule as in the download form. The names become folder and file names, so null,
        /// empty, any invalid file-name character, "." and ".." are refused.
        /// </summary>
        private static bool isPlainFileName(String _name)
        {
            return !String.IsNullOrEmpty(_name)
                && _name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && _name != "." && _name != "..";
        }

        /// <summary>
        /// Returns 1 only after the server's final "end". Every other outcome returns -1, and
        /// endLoading is called before each return.
        /// </summary>
        public int asyncFileExportUpload()
        {
            //1. 보낼 파일에 대한 유효성 확인
            try
            {
                if (this.m_lrUploadData == null)
                {
                    Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 업로드 취소 (" + m_lrUploadData.FI_FILENAMECODE + ")");
                    endLoading();
                    return -1;
                };
                if (!isPlainFileName(this.m_lrUploadData.FI_FILENAMECODE) || !isPlainFileName(this.m_lrUploadData.FI_FILENAME))
                {
                    Program.g_lorreBexLogger.WriteLine("파일 이름이 올바르지 않습니다. 업로드 취소 (" + m_lrUploadData.FI_FILENAMECODE + ")");
                    endLoading();
                    return -1;
                }
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData FI_FILENAME : " + this.m_lrUploadData.FI_FILENAME);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData FI_FILENAMECODE : " + this.m_lrUploadData.FI_FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData AU_ID : " + this.m_lrUploadData.AuId);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData lrUploadSvr_IP : " + this.m_lrUploadData.lrUploadSvr_IP + this.m_WORKPORT);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData NP_TOKEN : " + this.m_lrUploadData.tokenHexDataHash);

                Program.g_lorreBexLogger.WriteLine("up2. 파일 Tmp 폴더로 복사, 이름 지정");
                driveControlTool driveControlTool = new driveControlTool();
                sslTool lrSslClient = null;

                // rai의 경로
                String aesDecOrgFullName = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Data\\" + this.m_lrUploadData.FI_FILENAMECODE + ".rai\\" + this.m_lrUploadData.FI_FILENAME);
                // 서버와 전송하기 위한 파일 Tmp경로
                String tmpPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\" + this.m_lrUploadData.FI_FILENAMECODE);
                // With code "abc" and name "a.pdf", the source is ...\p_Data\abc.rai\a.pdf and the
                // working copy is ...\p_Tmp\abc\a.pdf.
                String aesEncOrgFullName = pathTool.MapPath(tmpPath + "\\" + this.m_lrUploadData.FI_FILENAME);
                //MyExport폴더
                String m_myExportPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Exprot\\MyExport\\" + this.m_lrUploadData.FI_FILENAMECODE);
                String m_myExportFullName = pathTool.MapPath(m_myExportPath + "\\" + m_lrUploadData.FI_FILENAME);
                // 헤더 경로
                String headerpath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Header\\" + this.m_lrUploadData.FI_FILENAMECODE + ".raih");
                // This is the same folder as tmpPath, so the header copy ...\p_Tmp\abc\abc.raih
                // sits next to the data copy.
                String m_tmpHeaderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\" + this.m_lrUploadData.FI_FILENAMECODE);
                String headerFullPath = pathTool.MapPath(m_tmpHeaderPath + "\\" + this.m_lrUploadData.FI_FILENAMECODE + ".raih");
                blockRaiStruct_str xdc;
                cmdData _cmdData;
                cmdData _cmdData_raiH;
                byte[] headerBf;
                byte[] dataFile;
                byte[] isoFilesByte;
                float fileTotalSize;
                MultiProgressForm multiProgressForm;
                Thread multiProgressThread;

                // 보낼 파일을 Tmp 폴더로 복사.

                try
                {
                    // A failure anywhere in this copy block, for example a missing source or
                    // header, ends the upload with -1 before any connection is made.
                    if (!Directory.Exists(tmpPath))
                    {
                        Directory.CreateDirectory(tmpPath);
                    }
                    if (!Directory.Exists(m_myExportPath))
                    {
                        Directory.CreateDirectory(m_myExportPath);
                    }
                    if (File.Exists(aesEncOrgFullName))
                    {
                        File.Delete(aesEncOrgFullName);
                    }
                    // File.Copy without overwrite throws if the target exists, which is why the
                    // old copy is deleted first. The MyExport copy passes true and simply replaces
                    // its target.
                    File.Copy(aesDecOrgFullName, aesEncOrgFullName);
                    File.Copy(aesDecOrgFullName, m_myExportFullName, true);

                    if (!Directory.Exists(m_tmpHeaderPath))
                    {
                        Directory.CreateDirectory(m_tmpHeaderPath);
                    }

                    if (File.Exists(headerFullPath))
                    {
                        File.Delete(headerFullPath);
                    }
                    // The header is copied instead of used in place, so the decryption and rewrite
                    // below change only the temp copy.
                    File.Copy(headerpath, headerFullPath);
                }
                catch (Exception copyE)
                {
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 : " + copyE.Message);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 targetHeaderPath : " + headerpath);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 headerFullPath : " + headerFullPath);
                    endLoading();
                    return -1;
                }

                //3. AES 키 생성 및 공개키 암호화하여 헤더 업데이트
                Program.g_lorreBexLogger.WriteLine("up3. AES 키 생성 및 공개키 암호화하여 헤더 업데이트");

                // The stored copies are encrypted with the user's file key: the Tmp copies are decrypted first.
                Program.g_quadaLioControllTool.decryptFile(headerFullPath, 2);
                Program.g_quadaLioControllTool.decryptFile(aesEncOrgFullName, this.m_lrUploadData.FI_FILENAMECODE, 1);
                xdc = new blockRaiStruct_str();
                // xdc is filled from the decrypted header copy. It is then modified and written
                // back to the same file.
                driveControlTool.ReadHeader(headerFullPath, ref xdc);

                //4. 파일 AES 암호화, 기존 파일 삭제 및 이름변경

                Program.g_lorreBexLogger.WriteLine("up4. 파일 AES 암호화, 기존 파일 삭제 및 이름변경");
                String upltmpFullName = aesEncOrgFullName + ".upl";

                try
                {
                }
                catch (Exception eefdE)
                {
                    Program.g_lorreBexLogger.WriteLine("up4. 파일 변경 실패 : " + eefdE.Message);
                    endLoading();
                    return -1;
                }
                // Stores the decrypted data copy's length as a decimal string. For a 10,000-byte
                // file, dataSize becomes "10000", and MakeRaiHeader rewrites the header file with
                // it.
                xdc.dataSize = new FileInfo(aesEncOrgFullName).Length.ToString();

                driveControlTool.MakeRaiHeader(ref xdc, headerFullPath);

                //5. lrUploadSvr에 통신
                Program.g_lorreBexLogger.WriteLine("up5. lrUploadSvr에 통신");

                _cmdData = new cmdData();
                _cmdData_raiH = new cmdData();

                //총업로드 파일사이즈
                dataFile = File.ReadAllBytes(headerFullPath);
                //블록화된 rai 파일 바이너리
                isoFilesByte = File.ReadAllBytes(aesEncOrgFullName);

                // Total for the progress bar, counting header bytes plus data bytes. A 512-byte
                // header and a 10,000-byte file give 10512.
                fileTotalSize = dataFile.Length + isoFilesByte.Length;
                Program.g_lorreBexLogger.WriteLine("[Debug][asyncFileUpload] erai파일사이ㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡ: " + isoFilesByte.Length);

                
                // The progress window receives the total and is advanced by UpdateProgStat with a
                // running byte count.
                multiProgressForm = new MultiProgressForm(this.m_lrUploadData.FI_FILENAME, aesEncOrgFullName, Program.g_progMode, fileTotalSize);
                multiProgressThread = new Thread(multiProgressForm.progressWinShow);
                // The popup closes itself only at 100 %; it must not keep the process alive after a failed send.
                multiProgressThread.IsBackground = true;
                // The form is passed as the thread's start argument to progressWinShow.
                multiProgressThread.Start(multiProgressForm);

                // Certificate setup mirrors the download: the client .pfx is named after
                // g_appPropertyData, and the server is checked against lrUploadSvr.crt.
                lrSslClient = new sslTool(this.m_lrUploadData.lrUploadSvr_IP, m_WORKPORT, "lrUploadSvr", Program.g_appPropertyData, Program.g_lorreBexCertPath, Program.g_lorreBexCertPath, "lrUploadSvr.crt", Program.g_appPropertyData + ".pfx", m_lrUploadData.EdwId);
                try
                {
                    lrSslClient.autoConnect();

                    Program.g_lorreBexLogger.WriteLine("up5. Stream 연결, 통신 시작");


                    //서버와 통신 1 lrUploadSvr와 약속한 OK 통신
                    _cmdData = lrSslClient.LrSslReadSync<cmdData>();

                    Program.g_lorreBexLogger.WriteLine("업로드 서버 연결 확인 : " + _cmdData.cmd);

                    // The server's replies must arrive in this order: "OK", "upGo", "raihReady",
                    // "fileReady" and "end". Any other text stops the upload.
                    if (!_cmdData.cmd.Equals("OK"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. OK 확인 불가");
                        endLoading();
                        return -1;
                    };

                    //서버와 통신 2 lrUploadSvr에 구조체 전달
                    headerBf = structConvertTool.StructToByte(m_lrUploadData);

                    // Sends the upload structure, including the token and the recipient id. The
                    // server answers "upGo" to accept it.
                    lrSslClient.LrSslSendSync(m_lrUploadData);


                    Program.g_lorreBexLogger.WriteLine("u5 구조체 전달 ");

                    _cmdData = lrSslClient.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 upgo 확인 : " + _cmdData.cmd);

                    if (!_cmdData.cmd.Equals("upGo"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. upGo 확인 불가 : " + _cmdData.cmd);
                        endLoading();
                        return -1;
                    }

                    //서버와 통신 3 헤더 파일 전송
                    FileInfo fi = new FileInfo(headerFullPath);
                    try
                    {
                        // If the header copy vanished, the upload stops. An error while checking
                        // is only logged, and the code goes on.
                        if (!fi.Exists)
                        {
                            Program.g_lorreBexLogger.WriteLine("u5. 헤더가 존재하지 않습니다");
                            endLoading();
                            return -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 확인 오류 : " + ex.Message);
                    }

                    _cmdData_raiH = new cmdData();
                    // The size is sent as decimal text. It equals dataFile.Length because dataFile
                    // was read from this same file after MakeRaiHeader.
                    _cmdData_raiH.cmd = fi.Length.ToString();
                    lrSslClient.LrSslSendSync(_cmdData_raiH);

                    Program.g_lorreBexLogger.WriteLine("u5 raih 사이즈 전송 : " + _cmdData_raiH.cmd);


                    _cmdData = lrSslClient.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 raihReady 확인 : " + _cmdData.cmd);

                    if (!_cmdData.cmd.Equals("raihReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. raihReady 확인 불가 : " + _cmdData.cmd);
                        endLoading();
                        return -1;
                    }

                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 시작 ");

                    try
                    {
                        // The data is sent in 1024-byte chunks with a shorter final chunk. A
                        // 2500-byte header goes out as 1024, 1024 and 452 bytes, and the progress
                        // reaches 1024, 2048 and 2500.
                        int rest = dataFile.Length;
                        int offset = 0;
                        int sendLen = 1024;
                            while (rest > 0)
                            {
                            
                                if (rest < sendLen)
                                {
                                    sendLen = rest; //남은 데이터 사이즈로만 보냄.
                                }


                                lrSslClient.LrSslSendSync(dataFile, offset, sendLen);
                                offset += sendLen;
                                rest -= sendLen;
                                multiProgressForm.UpdateProgStat(offset);
                            }
                    }
                    catch (Exception esuE)
                    { 
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 실패 : " + esuE.Message);
                        // On a header send failure the progress window is closed here. On later
                        // failures it is left to its background thread.
                        multiProgressForm.Close();
                        endLoading();            
                        return -1;
                    }

                    //서버와 통신 4 파일 전송
                    _cmdData = lrSslClient.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + _cmdData.cmd);

                    if (!_cmdData.cmd.Equals("fileReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. fileReady 확인 불가 : " + _cmdData.cmd);
                        endLoading();
                        return -1;
                    }
                    Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 시작");
                    try
                    {
                        int rest = isoFilesByte.Length;
                        int offset = 0;
                        int sendLen = 1024;

                        while (rest > 0) {
                            if (rest < sendLen)
                            {
                                sendLen = rest; //남은 데이터 사이즈로만 보냄.
                            }
                            lrSslClient.LrSslSendSync(isoFilesByte, offset, sendLen);
                            offset += sendLen;
                            rest -= sendLen;
                            // Progress continues from the header total, so with the header above
                            // the data chunks report 3524, 4548, and so on up to fileTotalSize.
                            multiProgressForm.UpdateProgStat(dataFile.Length + offset);
                        }
                    }
                    catch (Exception partx)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + partx.Message);
                        endLoading();
                        return -1;
                    }


                    //서버와 통신 5 end 확인
                    _cmdData = lrSslClient.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + _cmdData.cmd);

                    // "end" is the server's confirmation that the whole file arrived. Only after
                    // it does the method report success.
                    if (!_cmdData.cmd.Equals("end"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. end 확인 불가");
                        endLoading();
                        return -1;
                    }
                }
                catch (Exception supE)
                {
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 통신 에러 : " + supE.Message);
                    endLoading();
                    return -1;
                }
                finally
                {
                    // The client is disposed on every path out of the exchange, including the
                    // early returns above.
                    lrSslClient.Dispose();
                }

                //9. 서비스에 발신 완료 전달
                Program.g_lorreBexLogger.WriteLine("up9. 서비스에 발신 완료 전달");
                // endLoading is also the success signal, so the service hears about the finished
                // upload exactly as it does for failures.
                endLoading();
                return 1;

            }
            catch (Exception e)
            {
                // Catches errors before the connection starts, such as decryption, header read or
                // file read failures, and still sends the end signal.
                Program.g_lorreBexLogger.WriteLine("[asyncFileExportUpload] error : " + e.Message);
                endLoading();
                return -1;
            }
        }

        /// <summary>
        /// Tells the service that this upload ended and passes the file code and recipient id. IPC
        /// errors are caught and logged, so callers can use it freely right before returning.
        /// </summary>
        public void endLoading()
        {
            try
            {
                ipcStruct _sendData = new ipcStruct();
                ipcTool oIpcTool = new ipcTool();
                _sendData.cmd = "asyncFileExportUploadEnd";
                _sendData.FI_FILENAMECODE = m_lrUploadData.FI_FILENAMECODE;
                _sendData.NP_RCP_AU_ID = m_lrUploadData.RcpAuId;
                oIpcTool.sendMessageTolorrebex(_sendData);
            }
            catch (Exception ipcException)
            {
                Program.g_lorreBexLogger.WriteLine("[endLoading] ipc Error2 : " + ipcException.Message);
            }
        }
    }
}
