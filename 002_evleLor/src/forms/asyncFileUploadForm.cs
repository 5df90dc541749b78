/*
 * Stages one received file and its header in temp folders, decrypts them, rebuilds the header,
 * then pushes both over an SSL connection to an upload server in a fixed request/reply handshake,
 * and reports the outcome as an ipcStruct. The constructor copies one SQL row into the upload
 * descriptor and port fields and hides the window; asyncFileUpload reads those fields and runs
 * every step on the calling thread, while a background thread only draws progress. Detected
 * failures return an ipcStruct whose cmd is "error", and success returns an end command that
 * depends on the edition.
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
    public partial class asyncFileUploadForm : Form
    {
        #region hideconsole

        /// <summary>
        /// Win32 ShowWindow show-command values; the constructor passes SW_HIDE.
        /// </summary>
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        #endregion hideconsole
        /// <summary>
        /// Built once in the constructor and sent to the upload server as-is during the handshake;
        /// its file name, file code and recipient id also become local path segments.
        /// </summary>
        private raltaVik.dataStruct.lrUploadData m_lrUploadData;
        /// <summary>
        /// Port for the SSL connection, cast to int from the row's NP_WORKPORT.
        /// </summary>
        private int m_WORKPORT;

        /// <summary>
        /// P/Invoke to user32 ShowWindow; the return value is ignored by the constructor.
        /// </summary>
        [DllImport("user32.dll")]

        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Maps one tbSqlStruct row onto the upload descriptor; AuId comes from
        /// Program.g_appPropertyData, the same value that names the client certificate file used
        /// later. Reading this.Handle creates the window handle if needed, so ShowWindow can hide
        /// the form before anything else uses it.
        /// </summary>
        public asyncFileUploadForm(tbSqlStruct _sqlData)
        {
            m_lrUploadData = new lrUploadData();
            m_lrUploadData.RcpAuId = _sqlData.NP_RCV_USER_ID;
            m_lrUploadData.FI_FILENAME = _sqlData.FI_FILENAME;
            m_lrUploadData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE;
            m_lrUploadData.tokenHexDataHash = _sqlData.NP_TOKEN;
            m_lrUploadData.EdwId = _sqlData.NP_EDW_ID;
            m_lrUploadData.lrUploadSvr_IP = _sqlData.NP_WORKIP;
            m_lrUploadData.AuId = Program.g_appPropertyData;
            // Field initializers run before the constructor body, so this assignment replaces the
            // empty default set at the field declaration.
            m_agentSendVersion = _sqlData.NP_AGENT_SEND_VERSION;
            m_WORKPORT = (int)_sqlData.NP_WORKPORT;
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// Read only when building the success message for editions other than CDIN and CDOUT.
        /// </summary>
        private string m_agentSendVersion = string.Empty;

        /// <summary>
        /// Accepts only a single path segment: non-empty, free of invalid file-name characters
        /// (which include the directory separators), and not "." or "..". For example "a.txt"
        /// passes, while "..", "x\\y" and "" fail.
        /// </summary>
        private static bool IsPlainPathName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "."
                && name != "..";
        }

        /*
         * 
         * info/ 비동기 업로드 프로세스
         * 0. 업로드데이터의 유효성을 확인한다.
         * 2. 업로드 Tmp 폴더로 파일을 복사한다.
         *      파일의 경로는 "엔드포인트/p_Data/파일명.rai/파일명"
         * 3. 파일 및 헤더를 복호화하고 헤더를 다시 생성한다.
         * 5. LrUploadSvr에 통신, 유효한 유저인지 확인한다.
         * 6. 전송준비 수신 완료 후 LrUploadSvr에 헤더파일을 먼저 전송한다.
         * 7. 헤더전송이 확인되면, 파일을 전송한다.
         * 9. 발신완료 전달 : IPC 통해서 진행

        */
        public ipcStruct asyncFileUpload()
        {
            // The only value returned; apart from cmd, its fields are filled only on the success
            // path.
            ipcStruct ipcData = new ipcStruct();

            try
            {
                if (m_lrUploadData == null)
                {
                    Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 업로드 취소");
                    ipcData.cmd = "error";
                    return ipcData;
                }


                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData FI_FILENAME : " + m_lrUploadData.FI_FILENAME);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData FI_FILENAMECODE : " + m_lrUploadData.FI_FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData AU_ID : " + m_lrUploadData.AuId);
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData lrUploadSvr_IP : " + m_lrUploadData.lrUploadSvr_IP + m_WORKPORT);
                // The token itself is never written to the log, only whether it is present.
                Program.g_lorreBexLogger.WriteLine("[DEBUG] ipcData NP_TOKEN : " + (string.IsNullOrEmpty(m_lrUploadData.tokenHexDataHash) ? "(없음)" : "(설정됨)"));

                // Runs before any path is built, because these three values are joined into folder
                // and file paths below; a null value fails the check.
                if (!IsPlainPathName(Convert.ToString(m_lrUploadData.FI_FILENAME))
                    || !IsPlainPathName(Convert.ToString(m_lrUploadData.FI_FILENAMECODE))
                    || !IsPlainPathName(Convert.ToString(m_lrUploadData.RcpAuId)))
                {
                    Program.g_lorreBexLogger.WriteLine("파일 경로 정보가 올바르지 않습니다. 업로드 취소");
                    ipcData.cmd = "error";
                    return ipcData;
                }

                //2. 업로드 Tmp 폴더로 파일을 복사한다
                Program.g_lorreBexLogger.WriteLine("up2. 파일 Tmp 폴더로 복사, 이름 지정");
                // Used later to read and rebuild the header and to delete the temp folders.
                driveControlTool lorreBexControllTool = new driveControlTool();

                //파일의 경로는 "엔드포인트/p_Data/파일명.rai/파일명"
                string sourcePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Data\\" + m_lrUploadData.FI_FILENAMECODE + ".rai\\" + m_lrUploadData.FI_FILENAME);

                string copyFilePath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\decryptFile" + "\\" + m_lrUploadData.FI_FILENAMECODE + "\\" + m_lrUploadData.RcpAuId);

                // FI_FILENAME는 사용자가 입력한 파일명(한글포함 가능)
                // FI_FILENAMECODE는 파일 식별코드
                string copyFile = pathTool.MapPath(copyFilePath + "\\" + m_lrUploadData.FI_FILENAME);
                // The source header lives under p_Header and is named after the file code, e.g.
                // p_Header\C1.raih.
                string sourceHeaderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Header\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                string copyHeaderFullPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\decryptFile" + "\\" + m_lrUploadData.FI_FILENAMECODE + "\\" + m_lrUploadData.RcpAuId);
                string copyHeaderFile = pathTool.MapPath(copyHeaderFullPath + "\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                // The sender-header folder nests recipient then code, the reverse order of the
                // temp folder, and it is not removed by the cleanup below.
                string senderHeaderFullPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_SenderHeader" + "\\" + m_lrUploadData.RcpAuId + "\\" + m_lrUploadData.FI_FILENAMECODE);
                string senderHeaderFile = pathTool.MapPath(senderHeaderFullPath + "\\" + m_lrUploadData.FI_FILENAMECODE + ".raih");

                try
                {
                    // 대상 폴더 유무 확인 후 생성
                    if (!Directory.Exists(copyFilePath))
                    {
                        Directory.CreateDirectory(copyFilePath);
                    }

                    //파일 유무 확인 후 제거
                    if (File.Exists(copyFile))
                    {
                        // File.Copy without the overwrite flag throws when the target exists, so a
                        // leftover copy from an earlier run is deleted first.
                        File.Delete(copyFile);
                    }

                    //파일 복사
                    File.Copy(sourcePath, copyFile);

                    //디렉토리 확인
                    if (!Directory.Exists(copyHeaderFullPath))
                    {
                        Directory.CreateDirectory(copyHeaderFullPath);
                    }

                    //파일 유무 확인 후 제거
                    if (File.Exists(copyHeaderFile))
                    {
                        // Same reason as the file copy: the header copy below is made without
                        // overwrite.
                        File.Delete(copyHeaderFile);
                    }

                    //디렉토리 확인
                    if (!Directory.Exists(senderHeaderFullPath))
                    {
                        Directory.CreateDirectory(senderHeaderFullPath);
                    }

                    //헤더 파일 복사 및 발신함에 추가
                    File.Copy(sourceHeaderPath, copyHeaderFile);
                    // This copy passes overwrite true, so an existing sender header is replaced
                    // without a prior delete.
                    File.Copy(sourceHeaderPath, senderHeaderFile, true);

                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 : " + ex.Message);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 targetHeaderPath : " + sourceHeaderPath);
                    Program.g_lorreBexLogger.WriteLine("up2. 파일 복사 실패 headerFullPath : " + copyHeaderFile);
                    ipcData.cmd = "error";
                    return ipcData;
                }


                //3. 파일 및 헤더를 복호화하고 헤더를 다시 생성한다.
                Program.g_lorreBexLogger.WriteLine("up3. 헤더 업데이트");

                // Both decrypt calls receive the temp copies' paths, not the source paths; the
                // numeric arguments are passed straight to quadaLio.
                Program.g_quadaLioControllTool.decryptFile(copyHeaderFile, 2);
                Program.g_quadaLioControllTool.decryptFile(copyFile, m_lrUploadData.FI_FILENAMECODE, 1);
                blockRaiStruct_str blockStrData = new blockRaiStruct_str();
                // Order matters: the header must be decrypted before ReadHeader parses it, and
                // MakeRaiHeader rewrites copyHeaderFile from the parsed struct before its bytes
                // are read below.
                lorreBexControllTool.ReadHeader(copyHeaderFile, ref blockStrData);

                lorreBexControllTool.MakeRaiHeader(ref blockStrData, copyHeaderFile);

                Program.g_lorreBexLogger.WriteLine("up5. lrUploadSvr에 통신");
                //5. LrUploadSvr에 통신
                cmdData tRecvcmdData = new cmdData();
                cmdData tSendcmdData = new cmdData();

                // Read after the rebuild, so the bytes sent are the rebuilt header; their sum sets
                // the progress total, e.g. a 300-byte header plus a 2000-byte file gives 2300.
                byte[] headerByteData = File.ReadAllBytes(copyHeaderFile);
                byte[] fileByteData = File.ReadAllBytes(copyFile);
                float totalDataLength = (float)(headerByteData.Length + fileByteData.Length);

                Program.g_lorreBexLogger.WriteLine("[Debug][asyncFileUpload] erai파일사이ㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡㅡ: " + fileByteData.Length);
                MultiProgressForm _progForm = new MultiProgressForm(m_lrUploadData.FI_FILENAME, copyFile, Program.g_progMode, totalDataLength);

                // progressWinShow runs on its own thread and receives the form as its argument,
                // while UpdateProgStat is called from this upload thread.
                Thread th_DlProgress = new Thread(new ParameterizedThreadStart(_progForm.progressWinShow));
                // The popup closes itself only at 100 %; it must not keep the process alive after a failed send.
                th_DlProgress.IsBackground = true;
                th_DlProgress.Start(_progForm);


                // Server certificate "lrUploadSvr.crt" and client certificate
                // "<g_appPropertyData>.pfx" are both looked up under g_lorreBexCertPath; a failure
                // in the constructor or in autoConnect is caught by the outermost catch, not the
                // one below.
                sslTool sslTool = new sslTool(m_lrUploadData.lrUploadSvr_IP, m_WORKPORT, "lrUploadSvr", Program.g_appPropertyData, Program.g_lorreBexCertPath, Program.g_lorreBexCertPath, "lrUploadSvr.crt", Program.g_appPropertyData + ".pfx", m_lrUploadData.EdwId);
                sslTool.autoConnect();


                //task1. OK 대기
                try
                {
                    Program.g_lorreBexLogger.WriteLine("up5. Stream 연결, 통신 시작");
                    // The exchange is: read OK, send the descriptor, read upGo, send header size,
                    // read raihReady, send header bytes, read fileReady, send file bytes, read
                    // end. Each reply is compared case-sensitively, and a null cmd throws into the
                    // catch below.
                    tRecvcmdData = sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("업로드 서버 연결 확인 : " + tRecvcmdData.cmd);
                    //task1. OK 통해,오류 찾기
                    if (!tRecvcmdData.cmd.Equals("OK"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. OK 확인 불가");
                        ipcData.cmd = "error";
                        return ipcData;
                    }

                    //task2. 파일정보 전달
                    sslTool.LrSslSendSync<lrUploadData>(m_lrUploadData);
                    Program.g_lorreBexLogger.WriteLine("u5 구조체 전달 : " + m_lrUploadData.FI_COPYRIGHT);
                    //task2. 파일정보 통해, 실패메세지 확인
                    tRecvcmdData = sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 upgo 확인 : " + tRecvcmdData.cmd);
                    if (!tRecvcmdData.cmd.Equals("upGo"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. upGo 확인 불가 : " + tRecvcmdData.cmd);
                        ipcData.cmd = "error";
                        return ipcData;
                    }

                    // The size sent comes from the file on disk, which matches
                    // headerByteData.Length as long as the header has not changed since it was
                    // read.
                    FileInfo fileInfo = new FileInfo(copyHeaderFile);
                    try
                    {
                        if (!fileInfo.Exists)
                        {
                            Program.g_lorreBexLogger.WriteLine("u5. 헤더가 존재하지 않습니다");
                            ipcData.cmd = "error";
                            return ipcData;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception here is only logged, and the upload continues with the size
                        // from fileInfo.
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 확인 오류 : " + ex.Message);
                    }

                    tSendcmdData = new cmdData();
                    // The header length travels as a decimal string in the cmd field.
                    tSendcmdData.cmd = fileInfo.Length.ToString();
                    //task3. 헤더 파일 사이즈 전달
                    sslTool.LrSslSendSync<cmdData>(tSendcmdData);
                    Program.g_lorreBexLogger.WriteLine("u5 raih 사이즈 전송 : " + tSendcmdData.cmd);
                    //task3. 해더 준비 됐다 오는 신호 받기
                    tRecvcmdData = sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5 raihReady 확인 : " + tRecvcmdData.cmd);
                    if (!tRecvcmdData.cmd.Equals("raihReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. raihReady 확인 불가 : " + tRecvcmdData.cmd);
                        ipcData.cmd = "error";
                        return ipcData;
                    }

                    //task4. 헤더 전송
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 시작 ");
                    try
                    {
                        // Sends the header in 1024-byte pieces with a shorter last piece; for 2500
                        // bytes that is 1024, 1024, 452 and offset ends at 2500. An empty array
                        // sends nothing.
                        int byteDataLeng = headerByteData.Length;
                        int offset = 0;
                        int minLeng = 1024;

                        while (byteDataLeng > 0)
                        {
                            if (byteDataLeng < minLeng)
                            {
                                minLeng = byteDataLeng;
                            }

                            sslTool.LrSslSendSync(headerByteData, offset, minLeng);
                            offset = offset + minLeng;
                            byteDataLeng = byteDataLeng - minLeng;

                            // Progress receives the cumulative count of header bytes sent.
                            _progForm.UpdateProgStat(offset);
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 헤더 전송 실패 : " + ex.Message);
                        // Only a header-send failure closes the progress form here before
                        // returning.
                        _progForm.Close();
                        ipcData.cmd = "error";
                        return ipcData;
                    }


                    //task5. 헤더 전송완료.
                    tRecvcmdData = sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + tRecvcmdData.cmd);
                    if (!tRecvcmdData.cmd.Equals("fileReady"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. fileReady 확인 불가 : " + tRecvcmdData.cmd);
                        ipcData.cmd = "error";
                        return ipcData;
                    }

                    //task6. 파일 전송 시작
                    Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 시작");
                    try
                    {
                        // Same chunking as the header loop, applied to the file bytes.
                        int byteDataLeng = fileByteData.Length;
                        int offset = 0;
                        int minLeng = 1024;

                        while (byteDataLeng > 0)
                        {
                            if (byteDataLeng < minLeng)
                            {
                                minLeng = byteDataLeng;
                            }

                            sslTool.LrSslSendSync(fileByteData, offset, minLeng);
                            offset = offset + minLeng;
                            byteDataLeng = byteDataLeng - minLeng;

                            // Adds the header length so both phases share one scale; at the end it
                            // equals the total, e.g. 300 + 2000 = 2300.
                            _progForm.UpdateProgStat(headerByteData.Length + offset);
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + ex.Message);
                        ipcData.cmd = "error";
                        return ipcData;
                    }

                    //task7. 파일 전송완료.
                    tRecvcmdData = sslTool.LrSslReadSync<cmdData>();
                    Program.g_lorreBexLogger.WriteLine("u5. end 확인 : " + tRecvcmdData.cmd);
                    if (!tRecvcmdData.cmd.Equals("end"))
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. end 확인 불가");
                        ipcData.cmd = "error";
                        return ipcData;
                    }

                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("u5. 헤더 통신 에러 : " + ex.Message);
                    ipcData.cmd = "error";
                    return ipcData;
                }
                finally
                {
                    // Runs on every exit from the try above, early error returns included,
                    // disposing the connection and deleting the temp folder; both calls target the
                    // same path, and a non-zero result is logged as a delete failure.
                    sslTool.Dispose();

                    if (lorreBexControllTool.delAllSubFolderFile(copyHeaderFullPath) != 0) Program.g_lorreBexLogger.WriteLine("u5. 헤더 삭제 실패");
                    if (lorreBexControllTool.delAllSubFolderFile(copyFilePath) != 0) Program.g_lorreBexLogger.WriteLine("u5. 파일 삭제 실패");
                }

                // IPC 메세지 생성
                Program.g_lorreBexLogger.WriteLine("up9. 서비스에 발신 완료 전달");

                // CD editions report a different end command and leave out the agent version.
                if (Program.g_lorreBexEdition == "CDIN" || Program.g_lorreBexEdition == "CDOUT")
                {
                    // The IPC receiver must match these cmd strings exactly as spelled here.
                    ipcData.cmd = "asyncCDUplaodEnd";
                    ipcData.FI_FILENAMECODE = m_lrUploadData.FI_FILENAMECODE;
                    ipcData.NP_RCP_AU_ID = m_lrUploadData.RcpAuId;
                }
                else
                {
                    ipcData.cmd = "asyncUplaodEnd";
                    ipcData.FI_FILENAMECODE = m_lrUploadData.FI_FILENAMECODE;
                    ipcData.NP_RCP_AU_ID = m_lrUploadData.RcpAuId;
                    ipcData.NP_AGENT_SEND_VERSION = m_agentSendVersion;
                }
                return ipcData;

            }
            catch (Exception ue)
            {
                // Only the exception message is logged before the error result is returned.
                Program.g_lorreBexLogger.WriteLine(ue.Message);

                ipcData.cmd = "error";
                return ipcData;
            }

        }
    }
}
