/*
 * Handles one local IPC connection at a time. It reads one fixed-size ipcStruct from the TCP
 * stream, converts it, and branches on its cmd string. Most branches clear
 * Program.g_loadingStartCheck and have Program.g_quadaLioControllTool build a ledger JObject. They
 * then forward that JObject through Program.g_asyncSendClient with loServSignal.lastLedgerUpload
 * and refresh the main view. Some branches also start background node updates or construct forms.
 * The private helpers catch and log their own errors. No branch writes a reply, so the client only
 * sees the connection close.
 */
using lorreBex.action;
using lorreBex.buttonAction;
using lorreBex.dataStruct;
using lorreBex.tool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace lorreBex
{
    /// <summary>
    /// Each connection is served by its own instance, so the stream field and the node collection
    /// are per request.
    /// </summary>
    class lorrebexTaskingProc
    {        
        /// <summary>
        /// Filled only by the Cross Domain branches from directorynodeObjTool before it is passed
        /// to a form.
        /// </summary>
        List<directorynodeObject> m_directoryFileNodeCollection = new List<directorynodeObject>();
        
        lorreBex.tool.CryptionTool m_cryptionTool = new lorreBex.tool.CryptionTool();
        /// <summary>
        /// Holds the same stream as the using variable, so it is valid only inside the using block
        /// of Start.
        /// </summary>
        private NetworkStream nStream;
        /// <summary> 스레드로 TcpClient 가 보낸 요청을 처리하고 응답하는 비동기 메서드
        /// </summary>
        /// <param name="o">TcpClient 객체</param>
        public void Start(object o)
        {
            // 매개변수로 받은 object o 를 TcpClient 로 형변환한다.
            TcpClient c = (TcpClient)o;

            // Any exception, including a read timeout or a failed cast, ends the handler without
            // logging; the finally block still closes the client.
            try
            {
                // 형변환한 TcpClient 에서 nStream 반환
                using (NetworkStream m_stream = nStream = c.GetStream())
                {

                // 스트림 읽기 시간 20s 타임아웃 설정
                nStream.ReadTimeout = 20000;


                // 요청 데이터 초기화
                string recvJsonData = string.Empty;

                // The buffer is sized with Marshal.SizeOf, the unmanaged size of ipcStruct, so the
                // sender must send exactly that many bytes for the conversion to line up.
                byte[] b = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(ipcStruct))]; ;

                int readTotal = 0;
                // A single Read may return fewer bytes than asked. If the size were 100 and the
                // first Read returned 60, the next call would ask for 40 bytes at offset 60.
                while (readTotal < b.Length)
                {
                    int readCount = nStream.Read(b, readTotal, b.Length - readTotal);
                    // A return of 0 means the peer closed the connection before a full structure
                    // arrived, so nothing is dispatched.
                    if (readCount <= 0)
                        return;
                    readTotal += readCount;
                }

                ipcStruct ipcData_recv = structConvertTool.ByteToStruct<ipcStruct>(b);

                string m_procType = ipcData_recv.cmd;

                Program.g_lorreBexLogger.WriteLine("[Start] procType : " + m_procType);
                // Commands not matched here fall through with no action, and the connection is
                // then closed.
                switch (m_procType)
                {
                    #region [비동기] 파일 업로드 완료
                    // The ledger output must be produced by the controller before it is sent, so
                    // this order cannot be swapped.
                    case "asyncUplaodEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncUplaodEnd] 비동기 업로드 종료 후 작업 진행");
                        JObject uploadLedgerOutput;
                        Program.g_quadaLioControllTool.uploadFileFromFI_FILENAMECODE(ipcData_recv, out uploadLedgerOutput);

                        // 변경 - 비동기
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, uploadLedgerOutput);

                        // 전송 노드에 신규노드 전송
                        Task.Run(() =>
                        {
                            // The lambda captures ipcData_recv. The node update is not awaited and
                            // may still run after this connection is closed.
                            new nodeObjTool().senderUpdateProc(ipcData_recv.NP_RCP_AU_ID, ipcData_recv.FI_FILENAMECODE);
                        });
                        break;
                    #endregion

                    #region [비동기] 직접반출 파일 업로드 완료
                    // This case differs from asyncUplaodEnd only in the controller method used to
                    // build the ledger.
                    case "asyncUplaodDirectEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncUplaodEnd] 비동기 업로드 종료 후 작업 진행");
                        JObject uploadDirectLedgerOutput;
                        Program.g_quadaLioControllTool.uploadDirectFileFromFI_FILENAMECODE(ipcData_recv, out uploadDirectLedgerOutput);

                        // 변경 - 비동기
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, uploadDirectLedgerOutput);

                        // 전송 노드에 신규노드 전송
                        Task.Run(() =>
                        {
                            new nodeObjTool().senderUpdateProc(ipcData_recv.NP_RCP_AU_ID, ipcData_recv.FI_FILENAMECODE);
                        });
                        break;
                    #endregion

                    #region [비동기] 파일 다운로드 완료
                    case "asyncDownloadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncDownloadEnd] 비동기 다운로드 종료 후 작업 진행");

                        // The receiver node update starts before the ledger call and may run at
                        // the same time as it.
                        Task.Run(() =>
                        {
                            new nodeObjTool().ReceiverUpdateProc(ipcData_recv.AU_ID, ipcData_recv.FI_FILENAMECODE);
                        });

                        JObject downloadLedgerOutput;
                        Program.g_quadaLioControllTool.downloadFileFromFI_FILENAMECODE(ipcData_recv.FI_FILENAMECODE, ipcData_recv.AU_ID, out downloadLedgerOutput);

                        // 변경 - 비동기
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, downloadLedgerOutput);

                        // 파일 바로 보기 시 파일 위치를 찾지 못하는 오류로 file watcher 실행 후 활동 이력 갱신 추가
                        Program.g_updateMainView();

                        break;
                    #endregion

                    // 최종원장 업로드 완료
                    #region [비동기] 최종원장 업로드완료
                    case "asyncLastLedgerUploadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncLastLedgerUploadEnd] 비동기 최종 원장 업로드 종료 후 작업 진행");

                        Program.g_updateMainView();

                        break;
                    #endregion
                    // 최종원장 다운로드 완료
                    #region [비동기] 최종원장 다운로드완료
                    case "asyncLedgerDownloadOneEnd":
                    // Both download-complete commands share the same handling.
                    case "asyncLedgerDownloadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncLedgerDownloadEnd] 비동기 최종 원장 다운로드 종료 후 작업 진행");
                        Program.g_updateMainView();
                        break;
                    #endregion

                    #region  [복원요청]
                    // The recall upload ledger is built from the file code and the recipient ID
                    // rather than from the whole structure.
                    case "asyncFileRecallUploadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncFileRecallUploadEnd] 비동기 업로드 종료 후 작업 진행");
                        JObject uploadrecallLedgerOutput;
                        Program.g_quadaLioControllTool.uploadRecallFileFromFI_FILENAMECODE(ipcData_recv.FI_FILENAMECODE, ipcData_recv.NP_RCP_AU_ID, out uploadrecallLedgerOutput);
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, uploadrecallLedgerOutput);


                        Program.g_updateMainView();

                        break;
                    #endregion

                    #region  [복원]
                    // Unlike most other cases here, this one does not clear g_loadingStartCheck or
                    // log a message before passing the structure to fileRecallInput.
                    case "asyncFileRecallDownloadEnd":

                        FileInfo m_downloadRecallFilePath = new FileInfo(ipcData_recv.fileFullPath);

                        JObject downloadrecallLedgerOutput;
                        Program.g_quadaLioControllTool.fileRecallInput(ipcData_recv, out downloadrecallLedgerOutput);
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, downloadrecallLedgerOutput);
                        
                        Program.g_updateMainView();

                        break;
                    #endregion

                    #region  [반출]
                    case "asyncFileExportUploadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc][asyncFileExportUploadEnd] 비동기 반출 업로드 종료 후 작업 진행");
                        JObject uploadexportLedgerOutput;
                        Program.g_quadaLioControllTool.uploadExportFileFromFI_FILENAMECODE(ipcData_recv.FI_FILENAMECODE, ipcData_recv.NP_RCP_AU_ID, out uploadexportLedgerOutput);
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, uploadexportLedgerOutput);

                        Program.g_updateMainView();

                        break;
                    #endregion

                    #region  [반출]
                    case "asyncFileExportDownloadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc] 비동기 반툴 다운로드 종료 후 작업 진행");
                        Program.g_updateMainView();

                        break;
                    #endregion

                    #region  [설정파일동기화]
                    case "asyncConfSynchronizationEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc] 비동기 설정 파일 동기화 종료 후 작업 진행");
                        Program.g_updateMainView();

                        break;
                    #endregion

                    #region  [파일 업로드 중복시 합의]
                    case "asyncUploadLedgerEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc] 파일 업로드 합의 종료 후 작업 진행");
                        Program.g_updateMainView();

                        break;
                    #endregion

                    #region [Cross Domain] 최종원장 업로드완료
                    // The main view is refreshed before the Cross Domain upload is attempted.
                    case "asyncCDLastLedgerUploadEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc] CD 버전 비동기 최종 원장 다운로드 종료 후 작업 진행");
                        Program.g_updateMainView();

                        ///**** 원장 합의 완료후 Cross Domain(CD) 시스템 업로드 작업 수행 ****/
                        try
                        {
                            // The result replaces the instance field, which is then handed to the
                            // upload form.
                            this.m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.SelectFileAndFolder, "", 2);

                            // The inner catch logs form errors separately from errors raised while
                            // building the node collection.
                            try
                            {
                                new lorrebexFileUploadForm(Program.g_appPropertyData, m_directoryFileNodeCollection);
                            }
                            catch (Exception e)
                            {
                                Program.g_lorreBexLogger.WriteLine("[오류] CDFileUpload: " + e.Message + e.StackTrace);
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.g_lorreBexLogger.WriteLine("CrossDomain 파일upload 실패: " + ex.Message + ex.StackTrace);
                        }
                        break;
                    #endregion

                    #region [Cross Domain] [비동기] 파일 업로드 완료
                    case "asyncCDUplaodEnd":

                        Program.g_loadingStartCheck = false;

                        Program.g_lorreBexLogger.WriteLine("[lorrebexTaskingProc] CD 버전 비동기 업로드 종료 후 작업 진행");
                        JObject syncUploadLedgerOutput;
                        // The ledger is built before the temporary-file cleanup. Its output is
                        // sent afterwards even if the cleanup fails, because that failure is
                        // caught.
                        Program.g_quadaLioControllTool.uploadFileFromFI_FILENAMECODE(ipcData_recv, out syncUploadLedgerOutput);

                        ///**** 원장 합의 완료후 Cross Domain(CD) 시스템 .tmp 파일 삭제 수행 ****/
                        try
                        {
                            m_directoryFileNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.SelectFileAndFolder, "", 2);
                            // Only nodes whose NODE_FI_FILENAMECODE matches the received code are
                            // passed on; the list may be empty.
                            new lorrebexVHDFileDeleteForm(m_directoryFileNodeCollection.FindAll(x => x.NODE_FI_FILENAMECODE == ipcData_recv.FI_FILENAMECODE));
                        }
                        catch (Exception ex)
                        {
                            Program.g_lorreBexLogger.WriteLine("CrossDomain 파일delete 실패: " + ex.Message + ex.StackTrace);
                        }
                        // 변경 - 비동기
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, syncUploadLedgerOutput);
                        break;
                    #endregion

                    // 외부전송시스템 윈도우 이벤트 처리
                    #region 윈도우 이벤트
                    #region fileinput 확장자 실행~!
                    case "fileInputWithoutWindow":

                        // The fileFullPath field carries the path of the file chosen from the
                        // shell.
                        fileCopyInput(ipcData_recv.fileFullPath);


                        break;
                    #endregion

                    #region [신규] 파일입력정보전송 확장자 실행~!
                    case "fileSendWithoutWindow":

                        // Same form as fileCopyInput, but with the extra flag set.
                        fileInputInfo(ipcData_recv.fileFullPath);


                        break;
                    #endregion

                    #region [신규] 파일입력정보 원장합의 완료 후 송신처리
                    case "asyncInfputInfoLedgerEnd":
                        // This runs after ledger consensus for the input info; the file name
                        // arrives base64-encoded.
                        fileSend(ipcData_recv);
                        break;
                    #endregion
                    #endregion

                    /**** Light 버전 관련 추가 처리 영역 ****/
                    #region 간편의 Light버전 최종원장 요청 처리
                    case "lastLedgerUpload":

                        Program.g_lorreBexLogger.WriteLine("간편 버전 원장 최신화 요청");

                        //비동기 receive 원장 최신화 요청
                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, JObject.Parse(ipcData_recv.TRANSACTION));
                        // If TRANSACTION is not valid JSON, JObject.Parse throws. The outer catch
                        // then swallows the exception and nothing is sent.
                        break;

                    #endregion

                    case "waterMarkChange":

                        Program.g_lorreBexTool.waterMarkChange();

                        break;
                }
                }
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                // The stream is disposed by the using block first, and closing the client then
                // releases the socket.
                if (c != null)
                    c.Close();
            }
        }
        /// <summary>
        /// GetProcessById throws when no process has that ID, and Kill can throw if the process
        /// cannot be stopped. Both cases are only logged.
        /// </summary>
        private void killProcess(int m_pid)
        {
            try
            {
                // 특정 프로세스를 가져옴
                Process process = Process.GetProcessById(m_pid);
                process.Kill();//프로세스 종료                

                Program.g_lorreBexLogger.WriteLine(string.Format("프로세스 (PID: {0})를 성공적으로 종료했습니다.", m_pid));
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("프로세스를 종료하는 동안 오류가 발생했습니다: " + ex.Message);
            }
        }
        /// <summary>
        /// Constructs the input form and logs any exception from its construction instead of
        /// letting it reach Start.
        /// </summary>
        private void fileCopyInput(string filePath)
        {
            try
            {
                int i = 1;
                new lorrebexFileInputForm(filePath, i);                
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[fileCopyInput] error " + ex.Message);
            }
        }
        /// <summary>
        /// The third argument selects the info-only mode described below, in which no upload takes
        /// place.
        /// </summary>
        private void fileInputInfo(string filePath)
        {
            try
            {
                //파일입력정보전송 창 오픈(업로드X)
                int i = 1;
                new lorrebexFileInputForm(filePath, i, true);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[fileInputInfo] error " + ex.Message);
            }
        }
        private void fileSend(ipcStruct fileInfo)
        {
            try
            {
                // A malformed base64 name or an upload error is caught and logged, so the IPC
                // handler continues to the finally block normally.
                Program.g_uploadFile(m_cryptionTool.Base64Decode(fileInfo.FI_FILENAME), fileInfo.FI_FILENAMECODE);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[fileSend] error " + ex.Message);
            }
        }

    }
}
