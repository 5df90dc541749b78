/*
 * Receives fixed-size frames from the server through the shared login stream held in Program,
 * turns each frame into an lrTransCallbackData struct and dispatches it by its cmd field to a
 * handler for that command. Receive starts an asynchronous read, and ReceiveCallback adds partial
 * reads to a per-read state object until BufferSize bytes are present, parses and dispatches the
 * frame, then calls Receive again, so each chain keeps one read pending. A zero-byte read triggers
 * a synchronous health check, and the process exits if the check throws or its reply type is not
 * "response". Most handlers switch on the type field: they echo a "request" back with
 * LrSslSendSync, pass a "response" to a method on Program.g_asyncCoreThreadProc, and log unknown
 * types. The file-input handlers also query local SQL tables, register the file, send
 * lastLedgerUpload and refresh the main view, using static Program fields for the pending uploads,
 * the logger and the password hashes.
 */
using lorreBex.tool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace lorreBex
{
    /// <summary>
    /// Handlers run inside the read callback before the next Receive call, so a slow handler or a
    /// modal message box delays reading of the next frame.
    /// </summary>
    public class asyncReceiveClient
    {
        /// <summary>
        /// Static, so it is shared by every instance; ReceiveCallback sets it to the cmd of the
        /// last frame that passed the length check and then switches on it.
        /// </summary>
        private static string responseString = string.Empty;

        // State object for reading client data asynchronously  
        private class StateObject
        {
            // Client socket
            public Socket workSocket = null;

            // Size of receive buffer
            public const int BufferSize = 4480;

            // Receive buffer  
            public byte[] buffer = new byte[BufferSize];

            // Received data string  
            public byte[] bufAry = new byte[0];

        }
        /// <summary>
        /// 비동기 수신 라이브러리
        /// </summary>
        public asyncReceiveClient()
        {
            // The constructor starts no read and opens nothing; it only logs when the login client
            // is known to be disconnected, and the catch discards any exception from that check.
            try
            {
                // The null-conditional yields null when g_tcpClient_login is null, and null ==
                // false is false, so a missing client logs nothing; only an existing client whose
                // Connected is false is logged.
                if (Program.g_tcpClient_login?.Connected == false)
                {
                    Program.g_lorreBexLogger.WriteLine("통신 에러: 연결되지 않은 소켓에서 수신 대기를 시도했습니다.");
                }
            }
            catch (Exception e1)
            {
                
            }
            
        }

        /// <summary>
        /// 비동기 수신 라이브러리 - 수신 대기
        /// </summary>
        public void Receive()
        {
            // Any exception here, such as a null login client or stream, is discarded without
            // logging, and no read is then pending, so no further frames are received on this
            // chain.
            try
            {
                // Begin receiving the data from the remote device.  
                StateObject state = new StateObject();
                // Each call builds a new StateObject, so bytes gathered by an earlier chain are
                // never carried into this read.
                state.workSocket = Program.g_tcpClient_login.Client;
                // Asks for up to BufferSize (4480) bytes into state.buffer at offset 0; completion
                // is routed to ReceiveCallback, with the state object passed along as AsyncState.
                Program.g_loginSSLStream.lrBeginRead(state.buffer, 0, StateObject.BufferSize, new AsyncCallback(ReceiveCallback), state);
            }
            catch (Exception e1)
            {
                
            }
        }

        /// <summary>
        /// 비동기 수신 라이브러리 - 수신 처리
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveCallback(IAsyncResult ar)
        {
            // Every exception raised in this method and not caught by an inner block ends in the
            // outer catch, which logs and starts no further read, so receiving stops until Receive
            // is called again.
            try
            {
                // Retrieve the state object and the handler socket  
                // from the asynchronous state object.  
                StateObject state = (StateObject)ar.AsyncState;
                // lrEndRead completes the read started by Receive or by the continuation below and
                // gives the number of bytes placed in state.buffer.
                int bytesRead = Program.g_loginSSLStream.lrEndRead(ar);
                // A zero-byte read is treated as a possible loss of the link: after a one-second
                // pause the client runs a synchronous health check before going on.
                if (bytesRead == 0)
                {
                    Thread.Sleep(1000);
                    Program.g_lorreBexLogger.WriteLine("[ReceiveCallback] 정상적인 값이 들어오지 않았습니다.");
                    try
                    {
                        // The health-check message carries only cmd and type; every other field
                        // keeps its default value.
                        dataStruct.lrTransCallbackData firstSendMsg = new dataStruct.lrTransCallbackData();

                        firstSendMsg.cmd = "healthCheck";
                        firstSendMsg.type = "request";

                        Program.g_lorreBexLogger.WriteLine(string.Format("[ReceiveCallback] cmd : {0}", firstSendMsg.cmd));
                        Program.g_lorreBexLogger.WriteLine(string.Format("[ReceiveCallback] type : {0}", firstSendMsg.type));
                        // The send is synchronous and happens on the callback thread, outside the
                        // asynchronous read chain.
                        Program.g_loginSSLStream.LrSslSendSync(firstSendMsg);

                        Program.g_lorreBexLogger.WriteLine(string.Format("[ReceiveCallback] 전송 완료"));


                        byte[] readTemp = new byte[0];
                        // The reply buffer is sized to the marshalled size of lrTransCallbackData
                        // so the bytes can be converted straight back into the struct; the empty
                        // array from the line above is replaced at once.
                        readTemp = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(lrTransCallbackData))];
                        // LrSslReadSync returns the bytes read, which replace the zeroed buffer;
                        // the struct is then built from those bytes.
                        readTemp = Program.g_loginSSLStream.LrSslReadSync(0, readTemp.Length);

                        lrTransCallbackData healthCheckCB = new dataStruct.lrTransCallbackData();
                        healthCheckCB = structConvertTool.ByteToStruct<dataStruct.lrTransCallbackData>(readTemp);
                        Program.g_lorreBexLogger.WriteLine(string.Format("[ReceiveCallback] type : {0}", healthCheckCB.type));
                        
                        // Any reply type other than "response", including an empty one, shows a
                        // message box, logs and ends the process with exit code 0.
                        if (healthCheckCB.type != "response")
                        {
                            MessageBox.Show("서버와 연결 종료로 인하여 링크라이를 종료하겠습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            Program.g_lorreBexLogger.WriteLine(string.Format("[ReceiveCallback] 서버와 연결 종료로 인하여 링크라이를 종료합니다"));
                            Environment.Exit(0);
                        }
                    }
                    catch (Exception e1)
                    {
                        // A failure anywhere in the health check, whether sending, reading or
                        // converting, also ends the process with exit code 0, after a message box
                        // and a log line that includes the exception message.
                        MessageBox.Show("서버와 연결 종료로 인하여 링크라이를 종료하겠습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        Program.g_lorreBexLogger.WriteLine(string.Format("[ReceiveCallback] 서버와 연결 종료로 인하여 링크라이를 종료합니다 : " + e1.Message));
                        Environment.Exit(0);
                    }
                    
                }
                // When the health check passes, bytesRead is still 0, so this appends nothing and
                // the code below issues another read for the bytes still missing from the frame.
                if (bytesRead < StateObject.BufferSize)
                {
                    // Only short reads are gathered in bufAry; for example, reads of 3000 and then
                    // 1480 bytes leave bufAry at 3000 and then 4480, which completes the frame.
                    state.bufAry = state.bufAry.Concat(state.buffer.Take(bytesRead)).ToArray();
                }

                // Logs the assembled length, which is 0 after a single full read because such a
                // read is never copied into bufAry.
                Program.g_lorreBexLogger.WriteLine("[ReceiveCallback] 현재 byte 크기 : " + state.bufAry.Length);
                // A frame is ready either when the pieces add up to exactly BufferSize or when one
                // read filled the buffer. Any other total falls through to another read on this
                // state, which asks only for the rest of the frame.
                if (state.bufAry.Length == StateObject.BufferSize || bytesRead == StateObject.BufferSize)
                {
                    // Continuation reads ask for BufferSize minus the bytes already held, so a
                    // read of a full BufferSize is expected only when bufAry is empty; the frame
                    // is then parsed straight from state.buffer.
                    lrTransCallbackData m_parsInt;
                    if (state.bufAry.Length == StateObject.BufferSize)
                    {
                        // The assembled pieces form the whole frame here, so bufAry is parsed
                        // rather than the last partial read.
                        m_parsInt = structConvertTool.ByteToStruct<lrTransCallbackData>(state.bufAry);
                    }
                    else
                    {
                        m_parsInt = structConvertTool.ByteToStruct<lrTransCallbackData>(state.buffer);
                    }
                    // Frames whose cmd has fewer than two characters are neither logged nor
                    // dispatched, but Receive is still called below; a null cmd throws and ends in
                    // the outer catch.
                    if (m_parsInt.cmd.Length > 1)
                    {
                        // Clears the gathered bytes before dispatch.
                        state.bufAry = new byte[0];
                        // Logs every field of the parsed frame, hashes and identifiers included,
                        // at each dispatch.
                        Program.g_lorreBexLogger.WriteLine("[ReceiveCallback] 수신 이벤트 발생 : "
                                                + string.Format("/ bytes : {0}", bytesRead)
                                                + "/ cmd :  " + m_parsInt.cmd
                                                + "/ type : " + m_parsInt.type
                                                + "/ ip : " + m_parsInt.ip
                                                + "/ port : " + m_parsInt.port
                                                + "/ copyrightHash : " + m_parsInt.copyrightHash
                                                + "/ EDW_ID : " + m_parsInt.EDW_ID
                                                + "/ preBlockHash : " + m_parsInt.preBlockHash
                                                + "/ FILENAMECODE : " + m_parsInt.FILENAMECODE
                                                + "/ FILENAME : " + m_parsInt.FILENAME
                                                + "/ AU_ID : " + m_parsInt.AU_ID
                                                + "/ RCP_AU_ID : " + m_parsInt.RCP_AU_ID
                                                + "/ RCP_AU_PK : " + m_parsInt.RCP_AU_PK
                                                + "/ tokenHexDataHash : " + m_parsInt.tokenHexDataHash
                                                + "/ preTokenHexData : " + m_parsInt.preTokenHexData);

                        // Case labels must match cmd exactly, including case; any other text
                        // reaches the default branch and is only logged.
                        responseString = m_parsInt.cmd;
                        switch (responseString)
                        {
                            // fileRun frames are accepted and produce no action.
                            case "fileRun":
                                break;
                            case "alive":
                                rsp_alive(m_parsInt);
                                break;
                            case "fileInput":
                                rsp_fileInput(m_parsInt);
                                break;
                            case "fileInputInfo":
                                rsp_fileInputInfo(m_parsInt);
                                break;
                            case "fileDownload":
                            // reFileDownload is handled exactly like fileDownload.
                            case "reFileDownload":
                                rsp_fileDownload(m_parsInt);
                                break;
                            case "fileUpload":
                                rsp_fileUpload(m_parsInt);
                                break;
                            case "fileUploadDirect":
                                rsp_fileUploadDirect(m_parsInt);
                                break;
                            case "ledgerDownload":
                                rsp_ledgerDownload(m_parsInt);
                                break;
                            case "ledgerDownloadOne":
                                rsp_ledgerDownloadOne(m_parsInt);
                                break;
                            case "ledgerUpload":
                                rsp_ledgerUpload(m_parsInt);
                                break;
                            case "lastLedgerUpload":
                                rsp_lastLedgerUpload(m_parsInt);
                                break;
                            case "fileRemove":
                                rsp_fileRemove(m_parsInt);
                                break;
                            case "fileRecallUpload":
                                rsp_fileRecallUpload(m_parsInt);
                                break;
                            case "fileRecallDownload":
                            // reFileRecallDownload shares the handler of fileRecallDownload.
                            case "reFileRecallDownload":
                                rsp_fileRecallDownload(m_parsInt);
                                break;
                            case "fileExportUpload":
                                rsp_fileExportUpload(m_parsInt);
                                break;
                            case "fileExportDownload":
                                rsp_fileExportDownload(m_parsInt);
                                break;
                            case "approvalResult":
                                rsp_approvalResult(m_parsInt);
                                break;
                            case "confSynchronization":
                                rsp_confSynchronization(m_parsInt);
                                break;
                            case "userPasswordChange":
                                rsp_userPasswordChange(m_parsInt);
                                break;
                            case "preventRedist":
                                try
                                {
                                    // FILENAME arrives as Base64 of UTF-8 text and is decoded only
                                    // for display; an invalid Base64 value throws, skips the
                                    // ledger refresh below and is logged by the catch.
                                    MessageBox.Show(m_parsInt.AU_ID + "님이 재배포 허용하지 않은 " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(m_parsInt.FILENAME)) + " 파일의 전송을 시도하여 차단했습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                    // After the user closes the notice, a ledgerDownload with no
                                    // payload is sent to refresh the ledger.
                                    Program.g_asyncSendClient.Send(loServSignal.ledgerDownload, null);
                                }
                                catch (Exception e1)
                                {
                                    // Errors here are logged and do not reach the outer catch, so
                                    // Receive is still called after the switch.
                                    Program.g_lorreBexLogger.WriteLine("[preventRedist] 메시지 수신 오류 response : " + e1.Message);
                                }
                                break;
                            case "useCountOver":
                                try
                                {
                                    // Same decode-and-notify pattern as preventRedist, this time
                                    // reporting that the file's allowed use count has been used
                                    // up.
                                    MessageBox.Show(m_parsInt.AU_ID + "님이 " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(m_parsInt.FILENAME)) + " 파일의 사용횟수를 전부 사용하였습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                    Program.g_asyncSendClient.Send(loServSignal.ledgerDownload, null);
                                }
                                catch (Exception e1)
                                {
                                    // The log line reuses the preventRedist tag, so failures of
                                    // both commands look the same in the log.
                                    Program.g_lorreBexLogger.WriteLine("[preventRedist] 메시지 수신 오류 response : " + e1.Message);
                                }
                                break;
                            default:
                                // Unknown commands are logged with their cmd text, and receiving
                                // continues.
                                Program.g_lorreBexLogger.WriteLine("[ReceiveCallback] 메시지 수신 오류 response : "+responseString);
                                break;
                        }
                    }
                    // Starts the next read with a fresh state object once dispatch has returned;
                    // it is skipped when parsing or dispatch throws out to the outer catch.
                    Receive();
                }
                else
                {
                    // Not all data received. Get more.  
                    Program.g_loginSSLStream.lrBeginRead(state.buffer, 0, StateObject.BufferSize - state.bufAry.Length,
                    new AsyncCallback(ReceiveCallback), state);
                }
                

            }
            catch (Exception ee)
            {
                // Logs only the exception message; no new read is started from here.
                Program.g_lorreBexLogger.WriteLine("[ReceiveCallback][AsyncReceiveClientErr] : " + ee.Message);
            }
            finally
            {
                // Runs on every path, so this line is logged even when the catch above has left no
                // read pending.
                Program.g_lorreBexLogger.WriteLine("[ReceiveCallback]AsyncReceive Next Start");
            }
        }

        /// <summary>
        /// 비동기 수신 라이브러리 - 데이터 합산
        /// </summary>
        /// <param name="_first"></param>
        /// <param name="_second"></param>
        /// <returns></returns>
        public byte[] Combine(byte[] _first, byte[] _second)
        {
            // Allocates the summed length and copies the first array and then the second after it;
            // for example, [1,2] and [3] give [1,2,3]. A null argument throws on its Length.
            byte[] ret = new byte[_first.Length + _second.Length];
            Buffer.BlockCopy(_first, 0, ret, 0, _first.Length);
            Buffer.BlockCopy(_second, 0, ret, _first.Length, _second.Length);
            return ret;
        }

        /// <summary>
        /// Response - 생존 확인
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_alive(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                // The four known types are accepted with no action; any other type is logged with
                // a trailing "!".
                switch (m_lrTransCallbackData.type)
                {
                    case "request":
                    case "response":
                    case "end":
                    case "reject":
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine(m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged.
                Program.g_lorreBexLogger.WriteLine("[rsp_alive] 확인 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 파일 추가
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileInput(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                List<tbSqlStruct> resultData;
                // Only "response" does any work; "reject" is ignored and any other type is shown
                // to the user in a message box.
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "response":
                        sqlTool sqlUserUI = new sqlTool();
                        System.IO.FileInfo filePath = Program.g_asyncSendWaitParam[m_lrTransCallbackData.copyrightHash];
                        // FileInfo does not override Equals, so this lookup finds the folder index
                        // only for the same FileInfo instance that was stored as the key.
                        int foldkey = Program.g_asyncSendFile_DI_IDX[filePath];
                        lorreBexTool tool2 = new lorreBexTool();
                        quadaLioControllTool tool = new quadaLioControllTool();
                        
                        tbSqlStruct dbData = new tbSqlStruct();
                        // Asks the local database whether the target folder (FI_DI_IDX) already
                        // holds a file with this display name; searchOption 1 is passed unchanged
                        // to sendQuery.
                        dbData.queryType = "selectDupTB_FILE";
                        dbData.FI_FILENAME_VIEW = filePath.Name;
                        dbData.FI_DI_IDX = foldkey;
                        dbData.searchOption = 1;

                        sqlTool check = new sqlTool();
                        resultData = check.sendQuery(dbData);

                        // Collects the full path, application path and file hash that are used in
                        // both the new-file and renamed-file branches.
                        dataStruct.ipcStruct inputData = tool.fileInputDataCall(filePath.ToString());

                        // An empty result means the name is free in that folder, so the file is
                        // registered under its own name.
                        if (resultData.Count == 0)
                        {
                            // lorreBex SQL Server에 파일 정보 입력
                            JObject jsonData;
                            // sendInput stores the file record locally and returns, through
                            // jsonData, the payload that is sent on in the next step.
                            sqlUserUI.sendInput(inputData.fileFullPath,
                                        inputData.applicationPath,
                                        m_lrTransCallbackData.copyrightHash,
                                        inputData.fileHash,
                                        foldkey,
                                        out jsonData);

                            // The lastLedgerUpload is sent before the local register flag is
                            // updated, so it has already gone out even if that update fails below.
                            Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, jsonData);
                            Program.g_lorreBexLogger.WriteLine("파일 서버 등록 성공");

                            // fileinput 서버 FI_SERVER_REGISTER 값 변경
                            tbSqlStruct updateData = new tbSqlStruct();
                            // Marks the file as registered on the server, selecting the row by
                            // file name.
                            updateData.queryType = "updateFI_SERVER_REGISTER";
                            updateData.FI_SERVER_REGISTER = 1;
                            updateData.FI_FILENAME = filePath.Name;

                            resultData = sqlUserUI.sendQuery(updateData);

                            if (resultData != null)
                            {
                                foreach (tbSqlStruct tb in resultData)
                                {
                                    // Any returned row with returnVal below 1 counts as a failed
                                    // update: it is logged and the method returns without
                                    // refreshing the main view.
                                    if (tb.returnVal < 1)
                                    {
                                        Program.g_lorreBexLogger.WriteLine("FI_SERVER_REGISTER 값 변경 실패");

                                        return;
                                    }
                                }
                            }

                            // Refreshes the main view only after every row of the update has
                            // reported success.
                            Program.g_updateMainView();
                        }
                        else
                        {
                            // A name clash asks the user whether to rename; answering No records
                            // nothing and ends the handler.
                            if (MessageBox.Show("대상 폴더에 이름이 동일한 파일이 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // The rename dialog gets the current name and folder index; only
                                // an OK result continues, and the using block disposes the form
                                // afterward.
                                using (var popup3 = new lorreBexDuplicateChangeNameForm(filePath.Name, foldkey))
                                {
                                    if (popup3.ShowDialog() == DialogResult.OK)
                                    {
                                        string changeName;
                                        changeName = popup3.ChangedName;

                                        // lorreBex SQL Server에 파일 정보 입력
                                        JObject jsonData;
                                        // Same flow as the new-file branch, but dupSendInput also
                                        // receives the name the user chose.
                                        sqlUserUI.dupSendInput(inputData.fileFullPath,
                                                    inputData.applicationPath,
                                                    m_lrTransCallbackData.copyrightHash,
                                                    inputData.fileHash,
                                                    foldkey,
                                                    changeName,
                                                    out jsonData);

                                        // The ledger upload for the renamed file is also sent
                                        // before the register flag is updated.
                                        Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, jsonData);
                                        Program.g_lorreBexLogger.WriteLine("파일 서버 등록 성공");

                                        // fileinput 서버 FI_SERVER_REGISTER 값 변경
                                        tbSqlStruct updateData = new tbSqlStruct();
                                        updateData.queryType = "updateFI_SERVER_REGISTER";
                                        updateData.FI_SERVER_REGISTER = 1;
                                        updateData.FI_FILENAME = filePath.Name;

                                        // Uses the same update and success check as the new-file
                                        // branch.
                                        resultData = sqlUserUI.sendQuery(updateData);

                                        if (resultData != null)
                                        {
                                            foreach (tbSqlStruct tb in resultData)
                                            {
                                                if (tb.returnVal < 1)
                                                {
                                                    Program.g_lorreBexLogger.WriteLine("FI_SERVER_REGISTER 값 변경 실패");

                                                    return;
                                                }
                                            }
                                        }
                                        Program.g_updateMainView();
                                    }
                                }
                            }
                        }
                        
                        break;
                    default:
                        // Unexpected types are shown in a message box, which blocks this callback
                        // until the user closes it.
                        MessageBox.Show(m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in this handler, including a missing dictionary key or a failed
                // query, is logged here and receiving goes on.
                Program.g_lorreBexLogger.WriteLine("[rsp_fileInput] 파일 추가 통신 실패 " + ex.Message);
            }
        }

        /// <summary>
        ///  Response - 정보성 추가
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileInputInfo(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                List<tbSqlStruct> resultData;
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "response":
                        sqlTool sqlUserUI = new sqlTool();
                        System.IO.FileInfo filePath = Program.g_asyncSendWaitParam[m_lrTransCallbackData.copyrightHash];
                        int foldkey = Program.g_asyncSendFile_DI_IDX[filePath];
                        // Concatenating DateTime.Now with a string formats the time with the
                        // current culture and puts it before the file name, so the duplicate check
                        // below looks for that timestamped name.
                        string duplicateFilename = DateTime.Now + filePath.Name;
                        lorreBexTool tool2 = new lorreBexTool();
                        quadaLioControllTool tool1 = new quadaLioControllTool();

                        // 추가하려는 폴더안에 파일이 있는지 조회
                        tbSqlStruct dbData = new tbSqlStruct();
                        dbData.queryType = "selectDupTB_FILE";
                        // Unlike rsp_fileInput, the check uses the timestamped name rather than
                        // the plain file name.
                        dbData.FI_FILENAME_VIEW = duplicateFilename;
                        dbData.FI_DI_IDX = foldkey;
                        dbData.searchOption = 1;

                        sqlTool check = new sqlTool();
                        resultData = check.sendQuery(dbData);

                        dataStruct.ipcStruct inputData = tool1.fileInputDataCall(filePath.ToString());
                        // There is no else branch here: if the timestamped name already exists in
                        // the folder, nothing is recorded and no message is shown.
                        if (resultData.Count == 0)
                        {
                            // lorreBex SQL Server에 파일 정보 입력
                            JObject jsonData;
                            // sendInputInfo takes the same arguments as sendInput and also returns
                            // a payload through jsonData.
                            sqlUserUI.sendInputInfo(inputData.fileFullPath,
                                        inputData.applicationPath,
                                        m_lrTransCallbackData.copyrightHash,
                                        inputData.fileHash,
                                        foldkey,
                                        out jsonData);

                            Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, jsonData);
                            Program.g_lorreBexLogger.WriteLine("파일 서버 등록 성공");

                            // fileinput 서버 FI_SERVER_REGISTER 값 변경
                            tbSqlStruct updateData = new tbSqlStruct();
                            updateData.queryType = "updateFI_SERVER_REGISTER";
                            updateData.FI_SERVER_REGISTER = 1;
                            // The register flag is updated by the plain file name, not by the
                            // timestamped name used in the check.
                            updateData.FI_FILENAME = filePath.Name;

                            resultData = sqlUserUI.sendQuery(updateData);

                            if (resultData != null)
                            {
                                foreach (tbSqlStruct tb in resultData)
                                {
                                    // Uses the same all-rows success rule as rsp_fileInput: one
                                    // row below 1 logs and returns without refreshing the view.
                                    if (tb.returnVal < 1)
                                    {
                                        Program.g_lorreBexLogger.WriteLine("FI_SERVER_REGISTER 값 변경 실패");

                                        return;
                                    }
                                }
                            }

                            Program.g_updateMainView();
                        }
                        break;
                    default:
                        MessageBox.Show(m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the rsp_fileInput tag, so they cannot be told apart
                // from that handler in the log.
                Program.g_lorreBexLogger.WriteLine("[rsp_fileInput] 파일 추가 통신 실패 " + ex.Message);
            }
        }

        /// <summary>
        ///  Response - 파일 다운로드
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileDownload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    // A server "request" is answered by sending the same struct back
                    // synchronously, and the server then sends the "response" that starts the
                    // download.
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileDownload][Receive] 다운로드 명령 수신 -> 다운로드 요청 발송");
                        // Sets type to the value it already has, so the echo keeps every field of
                        // the incoming frame.
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileDownload][Receive] 다운로드 구조체 수신, Type end 발송 및 다운로드 서비스 등록");
                        // Download work is passed to the core thread processor with the whole
                        // frame.
                        Program.g_asyncCoreThreadProc.asyncFileDownload(m_lrTransCallbackData);
                        break;
                    case "end":
                        break;
                    case "reject":
                        // "reject" means the server has no file to download; it is only logged.
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileDownload][Receive] 다운로드 파일이 없습니다.");
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine(m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileDownload] 파일 다운로드 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 파일 업로드
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileUpload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                // Only "response" starts the upload; "reject" is ignored and other types are
                // logged.
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "response":
                        // Upload work is passed to the core thread processor with the whole frame.
                        Program.g_asyncCoreThreadProc.asyncFileUpload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileUpload] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileUpload] 파일 전송 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 업로드 직접지정
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileUploadDirect(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "response":
                        // Same flow as rsp_fileUpload, routed to the direct-upload method.
                        Program.g_asyncCoreThreadProc.asyncFileUploadDirect(m_lrTransCallbackData);
                        break;
                    default:
                        // Logs use the rsp_fileUpload tag, so direct uploads share a log prefix
                        // with normal uploads.
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileUpload] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileUpload] 파일 전송 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 원장 다운로드
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_ledgerDownload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                // Uses the same request-echo and response-hand-off pattern as rsp_fileDownload;
                // "end" and "reject" are ignored.
                switch (m_lrTransCallbackData.type)
                {
                    case "end":
                    case "reject":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownload][Receive] 다운로드 명령 수신 -> 다운로드 요청 발송");
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownload][Receive] 다운로드 구조체 수신, Type end 발송 및 다운로드 서비스 등록");
                        // The ledger frame is passed on for the download.
                        Program.g_asyncCoreThreadProc.asyncLedgerDownload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownload] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownload] 원장 다운로드 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 원장 다운로드(Linear)
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_ledgerDownloadOne(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                // Uses the same pattern as rsp_ledgerDownload, routed to the single-ledger
                // download method.
                switch (m_lrTransCallbackData.type)
                {
                    case "end":
                    case "reject":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownloadOne][Receive] 다운로드 명령 수신 -> 다운로드 요청 발송");
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownloadOne][Receive] 다운로드 구조체 수신, Type end 발송 및 다운로드 서비스 등록");
                        Program.g_asyncCoreThreadProc.asyncLedgerDownloadOne(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownloadOne] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_ledgerDownloadOne] 원장 다운로드 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 원장 업로드
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_ledgerUpload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "end":
                    case "reject":
                        break;
                    case "request":
                        // The log text speaks of download, but the step is the same request echo
                        // used for uploads.
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerUpload][Receive] 다운로드 명령 수신 -> 다운로드 요청 발송");
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerUpload][Receive] 업로드 구조체 수신, Type end 발송 및 업로드 서비스 등록");
                        // The upload frame is passed on to asyncLedgerUpload.
                        Program.g_asyncCoreThreadProc.asyncLedgerUpload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_ledgerUpload] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_ledgerUpload] 원장 업로드 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 최종 원장 업로드(DB 체크용)
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_lastLedgerUpload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                // Unlike most handlers, a "request" is ignored here rather than echoed; only
                // "response" starts work.
                switch (m_lrTransCallbackData.type)
                {
                    case "request":
                    case "end":
                    case "reject":
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_lastLedgerUpload][Receive] 업로드 구조체 수신, Type end 발송 및 업로드 서비스 등록");
                        // The response frame is passed to asyncLastLedgerUpload.
                        Program.g_asyncCoreThreadProc.asyncLastLedgerUpload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine(m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_lastLedgerUpload] 최종 원장 전송 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 파일 삭제
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileRemove(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "end":
                    case "reject":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRemove] 삭제 명령 수신 -> 삭제 명령 발송");
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRemove] 삭제 filenameCode 수신, filenameCode 조회 및 삭제");
                        // The main view is refreshed right after asyncFileRemove returns.
                        Program.g_asyncCoreThreadProc.asyncFileRemove(m_lrTransCallbackData);
                        Program.g_updateMainView();
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRemove] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRemove] 파일 삭제 통신 실패 :" + ex.Message);
            }
        }

        /// <summary>
        /// Response - 회수자료제출
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileRecallUpload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "request":
                        try
                        {
                            // Turns the incoming request into this client's own request: cmd and
                            // type are set, and EDW_ID comes from Program.g_EDW_ID.
                            m_lrTransCallbackData.cmd = "fileRecallUpload";
                            m_lrTransCallbackData.type = "request";
                            m_lrTransCallbackData.EDW_ID = Program.g_EDW_ID;
                            // The order matters: the sender's AU_ID is copied into RCP_AU_ID
                            // before AU_ID is replaced with this client's value from
                            // g_appPropertyData.
                            m_lrTransCallbackData.RCP_AU_ID = m_lrTransCallbackData.AU_ID;
                            m_lrTransCallbackData.AU_ID = Program.g_appPropertyData;

                            Program.g_lorreBexLogger.WriteLine(string.Format("[rsp_fileRecallUpload] cmd : {0}", m_lrTransCallbackData.cmd));
                            Program.g_lorreBexLogger.WriteLine(string.Format("[rsp_fileRecallUpload] type : {0}", m_lrTransCallbackData.type));
                            Program.g_lorreBexLogger.WriteLine(string.Format("[rsp_fileRecallUpload] filenamecode : {0}", m_lrTransCallbackData.FILENAMECODE));
                            Program.g_lorreBexLogger.WriteLine(string.Format("[rsp_fileRecallUpload] RCP_AU_ID : {0}", m_lrTransCallbackData.RCP_AU_ID));
                            Program.g_lorreBexLogger.WriteLine(string.Format("[rsp_fileRecallUpload] EDW_ID : {0}", m_lrTransCallbackData.EDW_ID));
                            Program.g_lorreBexLogger.WriteLine(string.Format("[rsp_fileRecallUpload] AU_ID : {0}", m_lrTransCallbackData.AU_ID));

                            // A failed send is caught by the inner catch with its own log message,
                            // so the outer catch sees only errors from other cases.
                            Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        }
                        catch (Exception e)
                        {
                            Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] 파일 업로드 발송 실패 : " + e.Message);
                        }
                        break;
                    case "response":
                        // The response frame is passed to asyncFileRecallUpload.
                        Program.g_asyncCoreThreadProc.asyncFileRecallUpload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine(m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] 파일 회수 전송 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 회수 파일 다운로드
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileRecallDownload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                // Same as rsp_fileDownload, but "reject" here means there is no recalled file to
                // download.
                switch (m_lrTransCallbackData.type)
                {
                    case "end":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallDownload][Receive] 다운로드 명령 수신 -> 다운로드 요청 발송");
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallDownload][Receive] 다운로드 구조체 수신, Type end 발송 및 다운로드 서비스 등록");
                        Program.g_asyncCoreThreadProc.asyncFileRecallDownload(m_lrTransCallbackData);
                        break;
                    case "reject":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallDownload][Receive] 회수 다운로드 파일이 없습니다.");
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallDownload] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallDownload] 파일 회수 다운로드 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 파일 반출 전송
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileExportUpload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "response":
                        // Export uploads only act on "response"; "reject" is ignored and other
                        // types are logged.
                        Program.g_asyncCoreThreadProc.asyncFileExportUpload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileExportUpload] " + m_lrTransCallbackData.type + "!");
                        break;
                }

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileExportUpload] 반출 전송 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 파일 반출 다운로드
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_fileExportDownload(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileExportDownload][Receive] 다운로드 명령 수신 -> 다운로드 요청 발송");
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        // Unlike the download handlers, this response case writes no log line
                        // before passing the frame on.
                        Program.g_asyncCoreThreadProc.asyncFileExportDownload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_fileExportDownload] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileExportDownload] 반출 다운로드 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 결재 결과
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_approvalResult(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_approvalResult][Receive] 결재 결과 수신");
                        // The request is echoed unchanged, so the server can reply with the
                        // approval result as a "response".
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_approvalResult][Receive] 결재 결과 -> 원장 다운로드");
                        // An approval result is handled by a ledger download of the same frame,
                        // not by a separate approval method.
                        Program.g_asyncCoreThreadProc.asyncLedgerDownload(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_approvalResult] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_approvalResult] 결재 결과 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 설정 파일 동기화
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_confSynchronization(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "reject":
                        break;
                    case "request":
                        Program.g_lorreBexLogger.WriteLine("[rsp_confSynchronization][Receive] 설정 파일 동기화 수신");
                        // Echoes the request so the server replies with the settings to
                        // synchronize.
                        m_lrTransCallbackData.type = "request";
                        Program.g_loginSSLStream.LrSslSendSync(m_lrTransCallbackData);
                        break;
                    case "response":
                        Program.g_lorreBexLogger.WriteLine("[rsp_confSynchronization][Receive] 설정 파일 동기화 시작");
                        // The response frame is passed on to asyncConfSynchronization.
                        Program.g_asyncCoreThreadProc.asyncConfSynchronization(m_lrTransCallbackData);
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[confSynchronization] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[confSynchronization] 설정 파일 동기화 통신 실패 : " + ex.Message);
            }
        }

        /// <summary>
        /// Response - 패스워드 변경
        /// </summary>
        /// <param name="m_lrTransCallbackData"></param>
        private void rsp_userPasswordChange(lrTransCallbackData m_lrTransCallbackData)
        {
            try
            {
                switch (m_lrTransCallbackData.type)
                {
                    case "request":
                        break;
                    case "reject":
                        break;
                    case "response":
                        // The result arrives as JSON in jsonData; a missing resultMsg or
                        // resultCode key gives null, and ToString on it throws into the catch
                        // below.
                        JObject jsonJ = JsonConvert.DeserializeObject<JObject>(m_lrTransCallbackData.jsonData);      
                        string resultMsg = jsonJ["resultMsg"].ToString();
                        string resultCode = jsonJ["resultCode"].ToString();

                        // A wrong current password only shows a message; the stored hashes are not
                        // cleared on this path.
                        if (resultMsg == "CURPWFAIL")
                        {
                            MessageBox.Show("입력한 패스워드가 올바르지 않습니다.", "링크라이");
                            break;
                        }
                        // A failed update on the server shows a message and also leaves the hashes
                        // as they are.
                        if (resultMsg == "PWUPDATEFAIL")
                        {
                            MessageBox.Show("패스워드 변경에 실패하였습니다. 관리자에게 문의해주세요.", "링크라이");
                            break;
                        }
                        // Any resultMsg other than the three handled here falls through to the
                        // break with no message and no change.
                        if (resultMsg == "PWUPDATESUCCESS")
                        {
                            // The local change uses both the old and new password hashes, and only
                            // an "OK" result leads to the logout below.
                            if(Program.g_quadaLioControllTool.userPWChange(Program.g_passwordHash, Program.g_newPasswordHash) == "OK")
                            {
                                try
                                {
                                    // Sends a logOut with no payload; a failure is logged and does
                                    // not stop the hashes from being cleared.
                                    Program.g_asyncSendClient.Send(loServSignal.logOut, null);
                                }
                                catch (Exception e1)
                                {
                                    Program.g_lorreBexLogger.WriteLine("[rsp_userPasswordChange] 개인 인증서 삭제 실패 : " + e1.Message);
                                }
                            }
                            // Zeroes both hash arrays in place after a success reply, whether the
                            // local change returned "OK" or not; a null array throws into the
                            // catch below.
                            Array.Clear(Program.g_passwordHash, 0, Program.g_passwordHash.Length);
                            Array.Clear(Program.g_newPasswordHash, 0, Program.g_newPasswordHash.Length);
                            break;
                        }
                        break;
                    default:
                        Program.g_lorreBexLogger.WriteLine("[rsp_userPasswordChange] " + m_lrTransCallbackData.type + "!");
                        break;
                }
            }
            catch (Exception ex)
            {
                // All failures in this handler, including JSON parse errors, are logged with one
                // generic message.
                Program.g_lorreBexLogger.WriteLine("[rsp_userPasswordChange] 통신 실패 : " + ex.Message);
            }
        }

    }
}
