/*
 * Uploads one received file and its header to an upload server through sslTool, then reports the
 * outcome as an ipcStruct. The constructor copies a database row into an lrUploadData and hides
 * the form. asyncFileUploadDirect then stages copies of the data file and its header under a
 * per-file, per-recipient folder on the R: drive and runs decryptFile and the driveControlTool
 * header rebuild on those copies. It then walks a fixed exchange of server replies, streaming the
 * header and then the body in 1024-byte chunks while a background progress window tracks the bytes
 * sent. Every failure path returns cmd "error".
 */
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using raltaVik.dataStruct;
using quadaLio;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using evleLor.dataStruct;
using evleLor.tool;
using quadaLio.tool;

namespace evleLor.forms
{
    public partial class asyncFileUploadDirectForm : Form
    {
        // 창 상태 관련 상수값
        const int SW_MINIMIZED = 6;
        const int SW_HIDE = 0;
        const int SW_SHOW = 5;
        /// <summary>
        /// Sent whole to the server after the "OK" reply, and its file name and code make up every
        /// staged path below.
        /// </summary>
        raltaVik.dataStruct.lrUploadData m_lrUploadData;
        /// <summary>
        /// Cast from NP_WORKPORT and passed with lrUploadSvr_IP to sslTool.
        /// </summary>
        int m_WORKPORT;
        /// <summary>
        /// Returned only in the non-CD completion message.
        /// </summary>
        private string m_agentSendVersion = String.Empty;
        [DllImport("user32.dll")]
        static extern Int32 ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        /// <summary>
        /// AuId takes Program.g_appPropertyData rather than a row field; the same value is the
        /// client identity and the .pfx file name given to sslTool. Reading this.Handle creates the
        /// window handle, so ShowWindow can hide the form before it is ever shown.
        /// </summary>
        public asyncFileUploadDirectForm(lorreBex.dataStruct.tbSqlStruct _sqlData)
        {
            m_lrUploadData = new lrUploadData();
            m_lrUploadData.RcpAuId = _sqlData.NP_RCV_USER_ID;
            m_lrUploadData.FI_FILENAME = _sqlData.FI_FILENAME;
            m_lrUploadData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE;
            m_lrUploadData.tokenHexDataHash = _sqlData.NP_TOKEN;
            m_lrUploadData.EdwId = _sqlData.NP_EDW_ID;
            m_lrUploadData.lrUploadSvr_IP = _sqlData.NP_WORKIP;
            m_lrUploadData.AuId = Program.g_appPropertyData;
            m_WORKPORT = (int)_sqlData.NP_WORKPORT;
            m_agentSendVersion = _sqlData.NP_AGENT_SEND_VERSION;
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread. On success it returns an end command carrying
        /// the file code and recipient; otherwise it returns cmd "error" with nothing else set.
        /// </summary>
        public ipcStruct asyncFileUploadDirect()
        {
            ipcStruct returnIpcStruct = new ipcStruct();
            try
            {
                if (m_lrUploadData == null)
                {
                    Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 업로드 취소 (" + m_lrUploadData.FI_FILENAMECODE + ")");
                    returnIpcStruct.cmd = "error";
                    return returnIpcStruct;
                }

                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData FI_FILENAME : " + m_lrUploadData.FI_FILENAME);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData FI_FILENAMECODE : " + m_lrUploadData.FI_FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData AU_ID : " + m_lrUploadData.AuId);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData lrUploadSvr_IP : " + m_lrUploadData.lrUploadSvr_IP + m_WORKPORT);
                // Only whether a token is present is logged, never its value.
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData NP_TOKEN : " + (String.IsNullOrEmpty(m_lrUploadData.tokenHexDataHash) ? "(없음)" : "(숨김)"));

                Program.g_lorreBexLogger.WriteLine("up2. 파일 Tmp 폴더로 복사, 이름 지정");
                driveControlTool tool = new driveControlTool();

                // For code "A1" and file "doc.txt" the source is
                // R:\{g_recvTmpPath}\p_Data\A1.rai\doc.txt, passed through MapPath.
                string sourceFilePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\" + "p_Data\\" + m_lrUploadData.FI_FILENAMECODE + ".rai" + "\\" + m_lrUploadData.FI_FILENAME);

                // 수신 폴더에 각 유저별 폴더 생성 후 그 안에서 파일이 복호화되도록 함
                string y_decryptTargetFilePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\" + "p_Tmp\\decryptFile\\" + m_lrUploadData.FI_FILENAMECODE + "\\" + m_lrUploadData.RcpAuId);
                // Keyed by file code and then recipient, so two recipients of the same file get
                // separate working copies.
                string decryptTargetFilePath = pathTool.MapPath(y_decryptTargetFilePath + "\\" + m_lrUploadData.FI_FILENAME);

                string targetHeaderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\" + "p_Header\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                // Builds the same folder as y_decryptTargetFilePath, so the header and data copies
                // share one folder and one cleanup.
                string y_headerPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\" + "p_Tmp\\decryptFile\\" + m_lrUploadData.FI_FILENAMECODE + "\\" + m_lrUploadData.RcpAuId);
                string headerFullPath = pathTool.MapPath(y_headerPath + "\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                //SenderHEader 생성

                string sendHeaderFolder = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\" + "p_SenderHeader\\" + m_lrUploadData.RcpAuId + "\\" + m_lrUploadData.FI_FILENAMECODE);
                // Keyed by recipient first, then file code; the finally block does not clear this
                // folder, so this header copy outlives the upload.
                string sendHeaderForm = pathTool.MapPath(sendHeaderFolder + "\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                try
                {
                    // File.Copy does not create directories, so the folder must exist first.
                    if (!Directory.Exists(y_decryptTargetFilePath))
                    {
                        Directory.CreateDirectory(y_decryptTargetFilePath);
                    }

                    // File.Copy without overwrite throws if the target exists, so a leftover copy
                    // from an earlier run is removed first.
                    if (File.Exists(decryptTargetFilePath))
                    {
                        File.Delete(decryptTargetFilePath);
                    }

                    File.Copy(sourceFilePath, decryptTargetFilePath);

                    if (!Directory.Exists(y_headerPath))
                    {
                        Directory.CreateDirectory(y_headerPath);
                    }
                    if (File.Exists(headerFullPath))
                    {
                        File.Delete(headerFullPath);
                    }

                    //SenderHeader 폴더 생성 후 파일 카피
                    if (!Directory.Exists(sendHeaderFolder))
                    {
                        Directory.CreateDirectory(sendHeaderFolder);
                    }

                    // The working header is copied without overwrite after its old copy was
                    // deleted; the sender copy uses overwrite so a repeat upload replaces it.
                    File.Copy(targetHeaderPath, headerFullPath);
                    //단순 Header 정보에 대한 정보이므로 복호화 시키지 않고 복사
                    File.Copy(targetHeaderPath, sendHeaderForm,true);
                }
                catch (Exception fie)
                {
                    // Any copy failure ends here before a connection is opened; files copied so
                    // far are left in place.
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 : " + fie.Message);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 targetHeaderPath : " + targetHeaderPath);

                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 headerFullPath : " + headerFullPath);
                    returnIpcStruct.cmd = "error";
                    return returnIpcStruct;
                }

                Program.g_lorreBexLogger.WriteLine("up3. 헤더 업데이트");

                // Both calls receive the staged copies, not the paths under p_Data and p_Header.
                Program.g_quadaLioControllTool.decryptFile(headerFullPath, 2);
                Program.g_quadaLioControllTool.decryptFile(decryptTargetFilePath, m_lrUploadData.FI_FILENAMECODE, 1);

                blockRaiStruct_str lrHeader = new blockRaiStruct_str();

                // ReadHeader fills lrHeader and MakeRaiHeader writes it back to the same path;
                // this must happen before the ReadAllBytes below, or the old header bytes would be
                // sent.
                tool.ReadHeader(headerFullPath, ref lrHeader);
                tool.MakeRaiHeader(ref lrHeader, headerFullPath);

                Program.g_lorreBexLogger.WriteLine("up5. lrUploadSvr에 통신");
                cmdData sendData = new cmdData();
                cmdData serverData = new cmdData();

                // Both files are held fully in memory for the chunked sends.
                var lrHeaderfileSendData = File.ReadAllBytes(headerFullPath);
                var lrFileSendData = File.ReadAllBytes(decryptTargetFilePath);
                // Total bytes for the progress bar, e.g. a 2,048-byte header plus a 10,000-byte
                // file gives 12,048.
                float fileSizeFloat = lrHeaderfileSendData.Length + lrFileSendData.Length;

                Program.g_lorreBexLogger.WriteLine("[Debug][asyncFileUpload] erai파일사이ㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡ: " + lrFileSendData.Length);
                MultiProgressForm temp = new MultiProgressForm(m_lrUploadData.FI_FILENAME, decryptTargetFilePath, Program.g_progMode, fileSizeFloat);
                // progressWinShow runs on its own thread and receives the form itself as its
                // parameter.
                Thread progressBarThread = new Thread(new ParameterizedThreadStart(temp.progressWinShow));
                // The popup closes itself only at 100 %; it must not keep the process alive after a failed send.
                progressBarThread.IsBackground = true;
                progressBarThread.Start(temp);


                sslTool _sslTool = new sslTool(m_lrUploadData.lrUploadSvr_IP, m_WORKPORT, "lrUploadSvr", Program.g_appPropertyData, Program.g_lorreBexCertPath, Program.g_lorreBexCertPath, "lrUploadSvr.crt", Program.g_appPropertyData + ".pfx", m_lrUploadData.EdwId);
                // A failure here reaches the outer catch, outside the finally that clears the
                // staged folders.
                _sslTool.autoConnect();

                try
                {
                    Program.g_lorreBexLogger.WriteLine("up5. Stream 연결, 통신 시작");

                    // The server speaks first. The sequence is "OK", send lrUploadData, "upGo",
                    // send header size, "raihReady", header bytes, "fileReady", file bytes, "end".
                    // Each reply is compared case-sensitively, and any other text returns "error".
                    serverData = _sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("업로드 서버 연결 확인 : " + serverData.cmd);
                    if (!serverData.cmd.Equals("OK"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. OK 확인 불가");
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    //m_lrUploadData 클라이언트에서 서버로 쏴준다.
                    _sslTool.LrSslSendSync<lrUploadData>(m_lrUploadData);
                    Program.g_lorreBexLogger.WriteLine("u5 구조체 전달 : " + m_lrUploadData.FI_COPYRIGHT);

                    serverData = _sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 upgo 확인 : " + serverData.cmd);
                    if (!serverData.cmd.Equals("upGo"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. upGo 확인 불가 : " + serverData.cmd);
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    //헤더 파일이 없을 시 에러 출력
                    FileInfo fi = new FileInfo(headerFullPath);

                    try
                    {
                        if (!fi.Exists)
                        {
                            Program.g_lorreBexLogger.WriteLine("u5. 헤더가 존재하지 않습니다");
                            returnIpcStruct.cmd = "error";
                            return returnIpcStruct;
                        }
                    }
                    catch (Exception ee)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 확인 오류 : " + ee.Message);
                    }

                    //헤더 사이즈를 서버에 전송
                    sendData = new cmdData();
                    // The size is sent as decimal text in cmd, e.g. "2048".
                    sendData.cmd = fi.Length.ToString();
                    _sslTool.LrSslSendSync<cmdData>(sendData);
                    Program.g_lorreBexLogger.WriteLine("u5 raih 사이즈 전송 : " + sendData.cmd);

                    //서버로부터 raihReady 확인
                    serverData = _sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 raihReady 확인 : " + serverData.cmd);
                    if (!serverData.cmd.Equals("raihReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. raihReady 확인 불가 : " + serverData.cmd);
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    //헤더 파일을 서버로 전송
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 시작 ");
                    try
                    {
                        // A 2,500-byte header goes out as 1024, 1024 and 452 bytes; the chunk
                        // shrinks only for the last piece, and an empty array sends nothing.
                        // Progress receives the cumulative byte count.
                        int lrheaderSendDataLength = lrHeaderfileSendData.Length;
                        int lrHeaderStartNum = 0;
                        int lrHeaderSize = 1024;
                        while (lrheaderSendDataLength > 0)
                        {
                            if (lrheaderSendDataLength < lrHeaderSize)
                            {
                                lrHeaderSize = lrheaderSendDataLength;
                            }
                            _sslTool.LrSslSendSync(lrHeaderfileSendData, lrHeaderStartNum, lrHeaderSize);

                            lrHeaderStartNum = lrHeaderStartNum + lrHeaderSize;
                            lrheaderSendDataLength = lrheaderSendDataLength - lrHeaderSize;

                            temp.UpdateProgStat(lrHeaderStartNum);
                        }
                    }
                    catch (Exception ee)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 실패 : " + ee.Message);
                        // Closes the progress window before returning.
                        temp.Close();
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    serverData = _sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + serverData.cmd);
                    // The server confirms the header before any body bytes are sent.
                    if (!serverData.cmd.Equals("fileReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. fileReady 확인 불가 : " + serverData.cmd);
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    //헤더 파일에 대한 전송이 끝나면 file전송 시작
                    Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 시작");
                    try
                    {
                        // Same chunking as the header loop, over the data file.
                        int lrfileSendDataLength = lrFileSendData.Length;
                        int lrFileStartNum = 0;
                        int lrFileSize = 1024;
                        while (lrfileSendDataLength > 0)
                        {
                            if (lrfileSendDataLength < lrFileSize)
                            {
                                lrFileSize = lrfileSendDataLength;
                            }
                            _sslTool.LrSslSendSync(lrFileSendData, lrFileStartNum, lrFileSize);

                            lrFileStartNum = lrFileStartNum + lrFileSize;
                            lrfileSendDataLength = lrfileSendDataLength - lrFileSize;

                            // Offset by the header length so the bar continues from where the
                            // header ended, e.g. a 2,048-byte header and one 1024-byte file chunk
                            // report 3,072.
                            temp.UpdateProgStat(lrHeaderfileSendData.Length + lrFileStartNum);
                        }
                    }
                    catch (Exception ee)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + ee.Message);
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    serverData = _sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + serverData.cmd);
                    // Final acknowledgement; only after it does the method go on to report
                    // success.
                    if (!serverData.cmd.Equals("end"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. end 확인 불가");
                        returnIpcStruct.cmd = "error";
                        return returnIpcStruct;
                    }

                    #region SocketUpload

                }
                catch (Exception ee)
                {
                    // Catches anything thrown during the exchange that the inner handlers did not
                    // catch.
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 통신 에러 : " + ee.Message);
                    returnIpcStruct.cmd = "error";
                    return returnIpcStruct;
                }
                finally
                {

                    // Runs on every exit from the exchange, including each early "error" return.
                    // It disposes the connection and then clears the shared staging folder twice.
                    // A nonzero result from delAllSubFolderFile is only logged and does not change
                    // the returned command.
                    _sslTool.Dispose();

                    if (tool.delAllSubFolderFile(y_headerPath) != 0)
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 삭제 실패");

                    if (tool.delAllSubFolderFile(y_decryptTargetFilePath) != 0)
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 삭제 실패");
                }
                #endregion SocketUpload
                Program.g_lorreBexLogger.WriteLine("up9. 서비스에 발신 완료 전달");
                // The CDIN and CDOUT editions get "asyncCDUplaodEnd" without the agent version;
                // every other edition gets "asyncUplaodDirectEnd" with it.
                if (Program.g_lorreBexEdition == "CDIN" || Program.g_lorreBexEdition == "CDOUT")
                {
                    returnIpcStruct.cmd = "asyncCDUplaodEnd";
                    returnIpcStruct.FI_FILENAMECODE = m_lrUploadData.FI_FILENAMECODE;
                    returnIpcStruct.NP_RCP_AU_ID = m_lrUploadData.RcpAuId;
                }
                else
                {
                    returnIpcStruct.cmd = "asyncUplaodDirectEnd";
                    returnIpcStruct.FI_FILENAMECODE = m_lrUploadData.FI_FILENAMECODE;
                    returnIpcStruct.NP_RCP_AU_ID = m_lrUploadData.RcpAuId;
                    returnIpcStruct.NP_AGENT_SEND_VERSION = m_agentSendVersion;
                }
                return returnIpcStruct;

            }
            catch (Exception ee)
            {
                // Reached by failures outside the inner handlers, such as autoConnect, decryptFile
                // or the header rebuild. Only the message is logged, and the staged folders are
                // left as they are.
                Program.g_lorreBexLogger.WriteLine(ee.Message);
                returnIpcStruct.cmd = "error";
                return returnIpcStruct;
            }
        }
    }
}
