/*
 * Turns queued signals into requests on the shared login SSL stream, one at a time, on a
 * thread-pool worker. Callers pass a loServSignal and a payload to Send, which only enqueues the
 * pair in Program.g_workingCollection; DoWork takes pairs off first-in first-out and, for signals
 * that carry a payload, checks that its runtime type is exactly what the signal expects before
 * calling the matching req_ method. Each req_ method fills an lrTransCallbackData with a cmd
 * string, usually type "request", and ids from Program globals, then sends it with LrSslSendSync
 * inside a try block that logs exceptions. The two file-input requests also record the file under
 * a fresh hash in Program.g_asyncSendWaitParam and send a local IPC message pairing the file's
 * extension with a program to open it. The constructor must run before Send, since it creates the
 * queue and starts the worker.
 */
using lorreBex.log;
using lorreBex.tool;
using lorreBex.dataStruct;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace lorreBex
{
    /// <summary>
    /// Holds no instance state of its own; the queue it fills and drains is the static
    /// Program.g_workingCollection, so every instance shares it.
    /// </summary>
    internal class asyncSendClient
    {
        /// <summary>
        /// Assigns a new, unbounded queue to Program.g_workingCollection, replacing any earlier
        /// one, and only then queues DoWork, so the worker never starts before the queue exists. A
        /// second instance swaps the queue and starts a second worker; both workers read the global
        /// on every pass, so both drain the new queue.
        /// </summary>
        public asyncSendClient()
        {
            Program.g_workingCollection = new BlockingCollection<KeyValuePair<loServSignal, object>>();
            // QueueUserWorkItem returns whether the item was queued; the result is only logged.
            // DoWork then occupies that pool thread for good, because its loop never returns.
            bool m_wait = ThreadPool.QueueUserWorkItem(new WaitCallback(DoWork));
            Program.g_lorreBexLogger.WriteLine("Thread Que Start : " + m_wait.ToString());
        }

        /// <summary>
        /// Enqueues the pair and returns at once; the request is built and sent later on the worker
        /// thread. TryAdd on an unbounded collection that has not been marked complete for adding
        /// succeeds, and its result is not checked. Reference payloads such as a FileInfo or a List
        /// are stored by reference, so a caller that changes one after Send may change what the
        /// worker sends.
        /// </summary>
        public void Send(loServSignal loSignal, Object _param)
        {
            Program.g_workingCollection.TryAdd(new KeyValuePair<loServSignal, Object>(loSignal, _param));
        }

        /// <summary>
        /// Extensions, without the dot, that the file-input requests map to the bundled image
        /// viewer; matched ignoring case, so "PNG" and "png" both hit.
        /// </summary>
        private static readonly string[] imageViewerExt = new string[] {
            "jpg", 
            "jpeg", 
            "png", 
            "gif", 
            "bmp", 
            "tiff", 
            "webp", 
            "svg", 
            "eps" 
        };

        /// <summary>
        /// Extensions, without the dot, for which the file-input requests prefer Windows Media
        /// Player at its fixed x86 path and fall back to the registry's executable when that file
        /// is absent; also matched ignoring case.
        /// </summary>
        private static readonly string[] videoExt = new string[] {
            "mp4",
            "avi",
            "mkv",
            "mov",
            "wmv",
            "flv",
            "webm",
            "rmvb",
            "3gp",
            "mpeg",
            "vob"
        };

        /// <summary>
        /// Worker loop started by the constructor; it never returns. TryTake with no timeout
        /// returns false at once on an empty queue and the loop simply tries again. Payload types
        /// are checked before every cast, so a mismatched payload is logged and dropped instead of
        /// throwing an InvalidCastException.
        /// </summary>
        private void DoWork(object state)
        {
            while (true)
            {
                // TryTake assigns this either way; on an empty queue it receives the default pair,
                // which is ignored because the branch below is skipped.
                KeyValuePair<loServSignal, Object> m_wait = new KeyValuePair<loServSignal, Object>();
                if (Program.g_workingCollection.TryTake(out m_wait))
                {
                    // Logs the signal's name followed directly by its numeric value cast to byte,
                    // with no separator between them.
                    Program.g_lorreBexLogger.WriteLine("loSignal : " + m_wait.Key.ToString() + (byte)m_wait.Key);
                    // The null-conditional keeps a null payload from throwing here; only the label
                    // is logged then.
                    Program.g_lorreBexLogger.WriteLine("Param : " + m_wait.Value?.ToString());
                    // Signals with no case are taken off the queue and discarded without a request.
                    switch (m_wait.Key)
                    {
                        // fileInput and fileInputInfo need a payload whose runtime type is exactly
                        // FileInfo; anything else, null included, is logged and dropped.
                        case loServSignal.fileInput:  // 파일 등록 
                            if (!TypeCompare(m_wait.Value, typeof(FileInfo)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileInput Type Error");
                                break;
                            }
                            req_fileInput((FileInfo)m_wait.Value);
                            break;
                        case loServSignal.fileInputInfo:  // 파일 정보 등록 
                            if (!TypeCompare(m_wait.Value, typeof(FileInfo)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileInputInfo Type Error");
                                break;
                            }
                            req_fileInputInfo((FileInfo)m_wait.Value);
                            break;
                        case loServSignal.fileUpload:  // 파일 업로드
                            // Both upload signals take the whole List<lrUploadTransData>; an empty
                            // list passes this check, and the called method then logs its start
                            // line and sends nothing.
                            if (!TypeCompare(m_wait.Value, typeof(List<lrUploadTransData>)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileUpload Type Error");
                                break;
                            }
                            req_fileUpload((List<lrUploadTransData>)m_wait.Value);
                            break;
                        case loServSignal.fileUploadDirect:  // 파일 업로드
                            if (!TypeCompare(m_wait.Value, typeof(List<lrUploadTransData>)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileUpload Type Error");
                                break;
                            }
                            req_fileUploadDirect((List<lrUploadTransData>)m_wait.Value);
                            break;
                        // This signal and the other download, ledger, logout and settings signals
                        // without a check carry no payload; any value queued with them is ignored,
                        // null included.
                        case loServSignal.fileDownload: // 파일 다운로드
                            req_fileDownload();
                            break;
                        case loServSignal.reFileDownload: // 파일 다운로드
                            req_reFileDownload();
                            break;
                        case loServSignal.reFileRecallDownload: // 파일 다운로드
                            req_reFileRecallDownload();
                            break;
                        case loServSignal.ledgerUpload: // 원장 업로드
                            req_ledgerUpload();
                            break;
                        case loServSignal.ledgerDownload: // 원장 다운로드
                            req_ledgerDownload();
                            break;
                        case loServSignal.ledgerDownloadOne: // 원장 다운로드
                            // ledgerDownloadOne needs a string, which is sent as FILENAMECODE; a
                            // null string fails the check because null has no runtime type.
                            if (!TypeCompare(m_wait.Value, typeof(string)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] ledgerDownloadOne Type Error");
                                break;
                            }
                            req_ledgerDownloadOne((string)m_wait.Value);
                            break;
                        case loServSignal.lastLedgerUpload: // 원장 전송 
                            // lastLedgerUpload needs a Newtonsoft JObject itself; a JToken of
                            // another kind, such as a JArray, is rejected here.
                            if (!TypeCompare(m_wait.Value, typeof(JObject)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] LastLedgerUpload Type Error");
                                break;
                            }
                            req_lastLedgerUpload((JObject)m_wait.Value);
                            break;
                        case loServSignal.fileRemove: // 파일 삭제 수신
                            // The fileRemove signal proceeds only when its payload is a
                            // List<string>; the request then built carries only the user id.
                            if (!TypeCompare(m_wait.Value, typeof(List<string>)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileRemoveCall Type Error");
                                break;
                            }
                            req_fileRemove();
                            break;
                        case loServSignal.fileRemoveCall: // 파일 삭제 
                            // fileRemoveCall takes the same list type as the uploads; the request
                            // it builds uses cmd "fileRemove" with the file and recipient fields
                            // filled in.
                            if (!TypeCompare(m_wait.Value, typeof(List<lrUploadTransData>)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileRemoveCall Type Error");
                                break;
                            }
                            req_fileRemoveCall((List<lrUploadTransData>)m_wait.Value);
                            break;
                        case loServSignal.logOut: // 로그아웃
                            req_logOut();
                            break;
                        case loServSignal.exportFile: // 반출 파일 업로드
                            // exportFile takes a single lrUploadTransData, so a list of them is
                            // rejected here.
                            if (!TypeCompare(m_wait.Value, typeof(lrUploadTransData)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] exportFile Type Error");
                                break;
                            }
                            req_exportFile((lrUploadTransData)m_wait.Value);
                            break;
                        case loServSignal.exportFileDownload: // 반출 파일 다운로드
                            req_exportFileDownload();
                            break;
                        case loServSignal.confSynchronization: // 설정동기화
                            req_confSynchronization();
                            break;
                        // Carries no payload; req_userPasswordChange reads both password hashes
                        // from Program globals, which must be set before this signal is queued.
                        case loServSignal.userPasswordChange: // 패스워드 변경
                            req_userPasswordChange();
                            break;
                        case loServSignal.fileRecallMsg: // 회수 파일 확인
                            req_fileRecallMsg();
                            break;
                        case loServSignal.fileRecallUpload: // 회수 파일 업로드
                            // fileRecallUpload accepts a list, but only its last element is sent.
                            if (!TypeCompare(m_wait.Value, typeof(List<lrUploadTransData>)))
                            {
                                Program.g_lorreBexLogger.WriteLine("[Send] FileUpload Type Error");
                                break;
                            }
                            req_fileRecallUpload((List<lrUploadTransData>)m_wait.Value);
                            break;


                    }
                }
            }

        }

        /// <summary>
        /// Sends a fileInput request keyed by a fresh hash, records the file under that hash, then
        /// tells the local service over IPC which program should open files with this extension.
        /// The three steps sit in separate try blocks, so a failed hash still lets the request go
        /// out, and a failed send still lets the IPC message go out.
        /// </summary>
        private void req_fileInput(FileInfo selectFile)
        {
            quadaLioControllTool lrSvrControllTool = new quadaLioControllTool();
            lrTransCallbackData _request = new lrTransCallbackData();
            CryptionTool lrCrypto = new CryptionTool();
            lorreBexTool lrTool = new lorreBexTool();
            ipcStruct _ipcPacket = new ipcStruct();
            ipcTool _ipcTool = new ipcTool();
            // Holds the hash; if hashing throws it keeps its initial value and the request below
            // is still sent with that value.
            string copyrightHashHelper = string.Empty;
            string m_fileExtension = string.Empty;

            // ipc query용 데이터 call
            _ipcPacket = lrSvrControllTool.fileInputDataCall(selectFile.ToString());
            try
            {
                // Hash input is the user id, EDW_ID, the current local time to the millisecond,
                // four random characters and the file name, concatenated with no separators; the
                // time and the random part make repeated registrations of the same file almost
                // always produce different hashes.
                copyrightHashHelper =
                    lrCrypto.GetSHA256OfString
                    (Program.g_appPropertyData
                    + Program.g_EDW_ID
                    + DateTime.Now.ToString("yyyyMMddhhmmssfff")
                    + lrTool.GetRandCharset(4)
                    + _ipcPacket.FI_FILENAME
                    );
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileInput] 파일 등록 해쉬 생성 실패 : " + ex_.Message);
            }

            try
            {
                // The request carries only cmd, type and the hash; no file content or path goes to
                // the server here.
                _request.cmd = "fileInput";
                _request.type = "request";
                _request.copyrightHash = copyrightHashHelper;
                // LrSslSendSync runs on this worker thread and must return before the file is
                // recorded and the IPC step begins.
                Program.g_loginSSLStream.LrSslSendSync(_request);

                Program.g_lorreBexLogger.WriteLine("===[req_fileInput]=== S : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("===[req_fileInput]=== S : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("===[req_fileInput]=== S : " + _request.copyrightHash);

                // Recorded only after the send returns, so a send that throws leaves no entry; the
                // key is the same hash the request carried.
                Program.g_asyncSendWaitParam.Add(copyrightHashHelper, selectFile);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileInput] 파일 등록 발송 실패 : " + ex_.Message);
            }

            //파일 실행을 위한 레지스트리 체크 경로 보정용
            try
            {
                // Takes the text after the last dot of the full path, without the dot:
                // "C:\docs\scan.v2.PNG" gives "PNG". A path with no dot at all yields the whole
                // path as the only element.
                var ext = selectFile.FullName.Split('.');
                m_fileExtension = ext[ext.Length - 1];

                // Looked up with the dot restored, e.g. ".png"; its "Executable" entry is the
                // opener for every type except images and PDFs, and for videos when Windows Media
                // Player is absent.
                Dictionary<string, string> fileExtenstionInfo = lorreBexGetValueDictionary.GetValueDictionary("." + m_fileExtension);

                _ipcPacket = new ipcStruct();
                // The IPC message pairs the dotted extension (registryKey) with the opener path
                // chosen below (registryValue), tagged with the user id.
                _ipcPacket.cmd = "checkconnectProc";
                _ipcPacket.appPropertyData = Program.g_appPropertyData;
                _ipcPacket.registryKey = "." + m_fileExtension;

                // Image extensions map to lorrebexImgViewer.exe in Program.g_curDirPath;
                // req_fileInputInfo builds the same path from Application.StartupPath instead.
                if (imageViewerExt.Count(x => x.Equals(m_fileExtension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    _ipcPacket.registryValue = Program.g_curDirPath + Path.DirectorySeparatorChar.ToString() + "lorrebexImgViewer.exe";
                }
                else if (m_fileExtension == "pdf")
                {
                    // Only a lower-case "pdf" reaches the PDF viewer, because this comparison is
                    // ordinal and case-sensitive; "PDF" falls through to the video check and then
                    // to the registry lookup.
                    _ipcPacket.registryValue = Program.g_curDirPath + Path.DirectorySeparatorChar.ToString() + "lorreBexPdfViewer.exe";
                }
                else if (videoExt.Count(x => x.Equals(m_fileExtension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    // For videos the fixed Windows Media Player path is tried first; when that
                    // file does not exist the registry's executable is used, as for other types.
                    if (File.Exists(@"C:\Program Files (x86)\Windows Media Player\wmplayer.exe"))
                    {
                        _ipcPacket.registryValue = @"C:\Program Files (x86)\Windows Media Player\wmplayer.exe";
                    }
                    else
                    {
                        _ipcPacket.registryValue = fileExtenstionInfo["Executable"];
                    }
                }
                else
                {
                    // Indexing throws KeyNotFoundException when the dictionary has no "Executable"
                    // entry; the catch below logs it and no IPC message is sent for this file.
                    _ipcPacket.registryValue = fileExtenstionInfo["Executable"];
                }

                // Reached only when every step above in this try succeeded.
                _ipcTool.sendMessage(_ipcPacket);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileInput] 연결프로그램 등록 실패 : " + ex_.Message);
            }

        }

        /// <summary>
        /// Same three steps as req_fileInput, sending cmd "fileInputInfo"; the other difference is
        /// that the viewer paths are built from Application.StartupPath rather than
        /// Program.g_curDirPath.
        /// </summary>
        private void req_fileInputInfo(FileInfo selectFile)
        {
            quadaLioControllTool lrSvrControllTool = new quadaLioControllTool();
            lrTransCallbackData _request = new lrTransCallbackData();
            lorreBexTool lrTool = new lorreBexTool();
            CryptionTool lrCrypto = new CryptionTool();
            ipcStruct _ipcPacket = new ipcStruct();
            ipcTool _ipcTool = new ipcTool();
            string copyrightHashHelper = string.Empty;
            string m_fileExtension = string.Empty;

            // ipc query용 데이터 call
            _ipcPacket = lrSvrControllTool.fileInputDataCall(selectFile.ToString());
            try
            {
                copyrightHashHelper =
                    lrCrypto.GetSHA256OfString
                    (Program.g_appPropertyData
                    + Program.g_EDW_ID
                    + DateTime.Now.ToString("yyyyMMddhhmmssfff")
                    + lrTool.GetRandCharset(4)
                    + _ipcPacket.FI_FILENAME
                    );
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileInputInfo] 파일 등록 해쉬 생성 실패 : " + ex_.Message);
            }

            try
            {
                _request.cmd = "fileInputInfo";
                _request.type = "request";
                _request.copyrightHash = copyrightHashHelper;
                Program.g_loginSSLStream.LrSslSendSync(_request);

                Program.g_lorreBexLogger.WriteLine("===[req_fileInputInfo]=== S : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("===[req_fileInputInfo]=== S : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("===[req_fileInputInfo]=== S : " + _request.copyrightHash);

                // As in req_fileInput, the file is recorded under the hash only once the send has
                // returned.
                Program.g_asyncSendWaitParam.Add(copyrightHashHelper, selectFile);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileInputInfo] 파일 등록 발송 실패 : " + ex_.Message);
            }

            //파일 실행을 위한 레지스트리 체크 경로 보정용
            try
            {
                var ext = selectFile.FullName.Split('.');
                m_fileExtension = ext[ext.Length - 1];

                Dictionary<string, string> fileExtenstionInfo = lorreBexGetValueDictionary.GetValueDictionary("." + m_fileExtension);

                _ipcPacket = new ipcStruct();
                _ipcPacket.cmd = "checkconnectProc";
                _ipcPacket.appPropertyData = Program.g_appPropertyData;
                _ipcPacket.registryKey = "." + m_fileExtension;

                if (imageViewerExt.Count(x => x.Equals(m_fileExtension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    // Application.StartupPath is the folder of the running executable without a
                    // trailing separator, hence the separator added before the file name.
                    _ipcPacket.registryValue = Application.StartupPath + Path.DirectorySeparatorChar.ToString() + "lorrebexImgViewer.exe";
                }
                else if (m_fileExtension == "pdf")
                {
                    _ipcPacket.registryValue = Application.StartupPath + Path.DirectorySeparatorChar.ToString() + "lorreBexPdfViewer.exe";
                }
                else if (videoExt.Count(x => x.Equals(m_fileExtension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    if (File.Exists(@"C:\Program Files (x86)\Windows Media Player\wmplayer.exe"))
                    {
                        _ipcPacket.registryValue = @"C:\Program Files (x86)\Windows Media Player\wmplayer.exe";
                    }
                    else
                    {
                        _ipcPacket.registryValue = fileExtenstionInfo["Executable"];
                    }
                }
                else
                {
                    _ipcPacket.registryValue = fileExtenstionInfo["Executable"];
                }

                _ipcTool.sendMessage(_ipcPacket);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileInputInfo] 연결프로그램 등록 실패 : " + ex_.Message);
            }

        }

        /// <summary>
        /// Sends one fileUpload request per list entry, in list order, pausing one second after
        /// each successful send, so three entries hold this worker for at least three seconds and
        /// delay every signal queued behind them. A failure on one entry is logged and the loop
        /// moves to the next; because the pause follows the send inside the try, a failed send
        /// skips its pause.
        /// </summary>
        private void req_fileUpload(List<lrUploadTransData> uploadFileLst)
        {
            Program.g_lorreBexLogger.WriteLine("[req_fileUpload] 업로드 명령 전송 시작");

            lrTransCallbackData _request;

            foreach (var item in uploadFileLst)
            {
                try
                {
                    // jsonData is a JSON object with the single property AgentsendVersion; for an
                    // entry whose AgentsendVersion is the string "2" it is
                    // {"AgentsendVersion":"2"}.
                    string _requestJson = JsonConvert.SerializeObject(new { AgentsendVersion = item.AgentsendVersion });

                    _request = new lrTransCallbackData();
                    _request.cmd = "fileUpload";
                    _request.type = "request";
                    // FILENAMECODE and RCP_AU_ID come from the entry; EDW_ID and AU_ID are the
                    // same for every entry in the list.
                    _request.FILENAMECODE = item.fileNameCode;
                    _request.RCP_AU_ID = item.recvUserName;
                    _request.EDW_ID = Program.g_EDW_ID;
                    _request.AU_ID = Program.g_appPropertyData;
                    _request.jsonData = _requestJson;
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] cmd : " + _request.cmd);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] type : " + _request.type);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] filenamecode : " + _request.FILENAMECODE);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] RCP_AU_ID : " + _request.RCP_AU_ID);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] EDW_ID : " + _request.EDW_ID);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] AU_ID : " + _request.AU_ID);

                    Program.g_loginSSLStream.LrSslSendSync(_request);
                    // The pause blocks only this worker thread; Send callers keep enqueuing while
                    // it lasts.
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex_)
                {
                    Program.g_lorreBexLogger.WriteLine("[req_fileUpload] 파일 업로드 발송 실패 : " + ex_.Message);
                }
            }
        }
        /// <summary>
        /// Same per-entry loop and one-second pause as req_fileUpload, differing in the cmd
        /// "fileUploadDirect" and the per-field log tags.
        /// </summary>
        private void req_fileUploadDirect(List<lrUploadTransData> uploadFileLst)
        {
            Program.g_lorreBexLogger.WriteLine("[req_fileUpload] 업로드 명령 전송 시작");

            lrTransCallbackData _request;

            foreach (var item in uploadFileLst)
            {
                try
                {
                    string _requestJson = JsonConvert.SerializeObject(new { AgentsendVersion = item.AgentsendVersion });

                    _request = new lrTransCallbackData();
                    _request.cmd = "fileUploadDirect";
                    _request.type = "request";
                    _request.FILENAMECODE = item.fileNameCode;
                    _request.RCP_AU_ID = item.recvUserName;
                    _request.EDW_ID = Program.g_EDW_ID;
                    _request.AU_ID = Program.g_appPropertyData;
                    _request.jsonData = _requestJson;
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] cmd : " + _request.cmd);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] type : " + _request.type);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] filenamecode : " + _request.FILENAMECODE);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] RCP_AU_ID : " + _request.RCP_AU_ID);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] EDW_ID : " + _request.EDW_ID);
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] AU_ID : " + _request.AU_ID);

                    Program.g_loginSSLStream.LrSslSendSync(_request);
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex_)
                {
                    Program.g_lorreBexLogger.WriteLine("[req_fileUploadDirect] 파일 업로드 발송 실패 : " + ex_.Message);
                }
            }
        }

        /// <summary>
        /// The request names no file, only the user id, with cmd "fileDownload".
        /// </summary>
        private void req_fileDownload()
        {
            Program.g_lorreBexLogger.WriteLine("[req_fileDownload] 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "fileDownload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_fileDownload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_fileDownload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_fileDownload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileDownload] 파일 다운로드 발송 실패 : " + ex_.Message);
            }
        }
        /// <summary>
        /// Same shape as req_fileDownload, with cmd "reFileDownload".
        /// </summary>
        private void req_reFileDownload()
        {
            Program.g_lorreBexLogger.WriteLine("[req_reFileDownload] 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "reFileDownload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_reFileDownload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_reFileDownload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_reFileDownload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_reFileDownload] 파일 다운로드 발송 실패 : " + ex_.Message);
            }
        }
        /// <summary>
        /// Same shape again, with cmd "reFileRecallDownload".
        /// </summary>
        private void req_reFileRecallDownload()
        {
            Program.g_lorreBexLogger.WriteLine("[req_reFileRecallDownload] 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "reFileRecallDownload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_reFileRecallDownload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_reFileRecallDownload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_reFileRecallDownload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_reFileRecallDownload] 파일 다운로드 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Sends ledgerDownload with the user id only; req_ledgerDownloadOne adds a FILENAMECODE to
        /// the same shape.
        /// </summary>
        private void req_ledgerDownload()
        {
            Program.g_lorreBexLogger.WriteLine("원장 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "ledgerDownload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownload] 원장 다운로드 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Asks for the ledger server to upload the user's own histories to (task 22).
        /// </summary>
        private void req_ledgerUpload()
        {
            Program.g_lorreBexLogger.WriteLine("원장 업로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "ledgerUpload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                // Only cmd is logged here; the request carries cmd, type and the user id.
                Program.g_lorreBexLogger.WriteLine("[req_ledgerUpload] cmd : " + _request.cmd);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_ledgerUpload] 원장 업로드 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// The string taken off the queue is sent unchanged as FILENAMECODE; a null cannot arrive,
        /// since the type check in DoWork rejects it.
        /// </summary>
        private void req_ledgerDownloadOne(string m_filenamecode)
        {
            Program.g_lorreBexLogger.WriteLine("원장 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "ledgerDownloadOne";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                _request.FILENAMECODE = m_filenamecode;

                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownloadOne] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownloadOne] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownloadOne] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_ledgerDownload] 원장 다운로드 발송 실패 : " + ex_.Message);
            }
        }

        private void req_lastLedgerUpload(JObject m_lastTransData)
        {
            Program.g_lorreBexLogger.WriteLine("LastLedgerUpload 명령 전송 시작");



            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "lastLedgerUpload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;

                // Value<JObject> gives null when "transactions" is missing, and the next line then
                // throws a NullReferenceException that the catch logs before anything is sent; a
                // missing inner key only leaves that request field null.
                JObject transactions = m_lastTransData.Value<JObject>("transactions");
                _request.FILENAMECODE = transactions.Value<string>("fileNameCode");
                _request.FILENAME = transactions.Value<string>("filename");
                _request.copyrightHash = transactions.Value<string>("copyrightHash");


                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] AU_ID : " + _request.AU_ID);
                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] copyrightHash : " + _request.copyrightHash);
                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] FILENAMECODE : " + _request.FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] FILENAME : " + _request.FILENAME);


                // preLastLedgerUpload gets the whole JObject and runs before the send: its work
                // stays done even if the send then throws, and if it throws, the request is never
                // sent.
                Program.g_asyncCoreThreadProc.preLastLedgerUpload(m_lastTransData);
                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_lastLedgerUpload] 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Sends fileRemove carrying cmd, type and the user id only; req_fileRemoveCall sends the
        /// same cmd with more fields filled.
        /// </summary>
        private void req_fileRemove()
        {
            Program.g_lorreBexLogger.WriteLine("[req_fileRemove] 파일 삭제 수신 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "fileRemove";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;

                Program.g_lorreBexLogger.WriteLine("[req_fileRemove] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_fileRemove] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_fileRemove] AU_ID : " + _request.AU_ID);


                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileRemove] 파일 삭제 수신 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Asks the server to have the holder (RCP_AU_ID) delete her copy of a file this user sent, as
        /// req_fileRecallUpload asks it back: the server relays it to the holder's fileRemove.
        /// </summary>
        private void req_fileRemoveCall(List<lrUploadTransData> m_removeData)
        {
            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                // Same cmd as req_fileRemove, but this form also carries EDW_ID, the recipient and
                // the file name code.
                _request.cmd = "fileRemove";
                _request.type = "request";
                _request.EDW_ID = Program.g_EDW_ID;
                // Only the last list entry supplies RCP_AU_ID and FILENAMECODE: with three entries
                // the third one's values are sent and the first two are not. An empty list makes
                // Last() throw InvalidOperationException, which the catch logs, and nothing is
                // sent.
                _request.RCP_AU_ID = m_removeData.Last().recvUserName;
                _request.AU_ID = Program.g_appPropertyData;
                _request.FILENAMECODE = m_removeData.Last().fileNameCode;
                Program.g_lorreBexLogger.WriteLine("[req_fileRemoveCall] filenamecode : " + _request.FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[req_fileRemoveCall] RCP_AU_ID : " + _request.RCP_AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileRemoveCall] 파일 삭제 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Sends a single fileExportUpload request from one entry's file name, name code and
        /// recipient, plus EDW_ID and AU_ID; unlike the upload methods it neither loops nor pauses.
        /// </summary>
        private void req_exportFile(lrUploadTransData uploadFileLst)
        {
            Program.g_lorreBexLogger.WriteLine("[req_exportFile] 반출 요청 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "fileExportUpload";
                _request.type = "request";
                _request.EDW_ID = Program.g_EDW_ID;
                _request.FILENAME = uploadFileLst.fileName;
                _request.FILENAMECODE = uploadFileLst.fileNameCode;
                _request.RCP_AU_ID = uploadFileLst.recvUserName;
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] filenamecode : " + _request.FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] RCP_AU_ID : " + _request.RCP_AU_ID);
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] EDW_ID : " + _request.EDW_ID);
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);

            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[rsp_fileRecallUpload] 파일 업로드 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Sends fileExportDownload with cmd, type and the user id only.
        /// </summary>
        private void req_exportFileDownload()
        {
            Program.g_lorreBexLogger.WriteLine("[req_exportFileDownload] 반출 파일 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "fileExportDownload";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_exportFileDownload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_exportFileDownload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_exportFileDownload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);

            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_exportFileDownload] 반출 파일 다운로드 발송 실패 : " + ex_.Message);
            }
        }


        /// <summary>
        /// Sends confSynchronization with cmd, type and the user id only.
        /// </summary>
        private void req_confSynchronization()
        {
            Program.g_lorreBexLogger.WriteLine("[req_confSynchronization] 원장 다운로드 명령 전송 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "confSynchronization";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_confSynchronization] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_confSynchronization] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_confSynchronization] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_confSynchronization] 원장 다운로드 발송 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Base64-encodes the current and new password hashes from Program.g_passwordHash and
        /// Program.g_newPasswordHash and sends both in jsonData as an object with currentPassword
        /// and newPassword. Convert.ToBase64String throws ArgumentNullException on a null array, so
        /// if either global is unset the catch logs it and no request goes out. Only cmd is logged,
        /// not the hashes.
        /// </summary>
        private void req_userPasswordChange()
        {
            Program.g_lorreBexLogger.WriteLine("[req_userPasswordChange] 사용자 패스워드 변경 수신 시작");


            try
            {
                string m_password_hash = Convert.ToBase64String(Program.g_passwordHash);
                string m_newPasswordHash = Convert.ToBase64String(Program.g_newPasswordHash);
                string _requestJson = JsonConvert.SerializeObject(new { currentPassword = m_password_hash, newPassword = m_newPasswordHash });
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "userPasswordChange";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                _request.EDW_ID = Program.g_EDW_ID;
                _request.jsonData = _requestJson;
                Program.g_lorreBexLogger.WriteLine("[req_userPasswordChange] cmd : " + _request.cmd);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_userPasswordChange] 로그아웃 수신 실패 : " + ex_.Message);
            }
        }
        /// <summary>
        /// Sends the cmd string "req_fileRecallMsg" exactly as written, keeping the req_ prefix the
        /// other commands lack, with type and the user id.
        /// </summary>
        private void req_fileRecallMsg()
        {
            Program.g_lorreBexLogger.WriteLine("[req_fileRecallMsg] 사용자 회수 파일 체크");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "req_fileRecallMsg";
                _request.type = "request";
                _request.AU_ID = Program.g_appPropertyData;
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallMsg] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallMsg] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallMsg] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_userPasswordChange] 로그아웃 수신 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Like req_fileRemoveCall, reads the recipient, name code and file name from the last list
        /// entry only; an empty list makes Last() throw inside the try, so nothing is sent.
        /// </summary>
        private void req_fileRecallUpload(List<lrUploadTransData> m_uploadData)
        {
            Program.g_lorreBexLogger.WriteLine("[req_fileRecallMsg] 사용자 회수 파일 체크");

            lrTransCallbackData _request = new lrTransCallbackData();

            try
            {

                _request.cmd = "fileRecallUpload";
                _request.type = "request";
                _request.EDW_ID = Program.g_EDW_ID;
                _request.RCP_AU_ID = m_uploadData.Last().recvUserName;
                _request.AU_ID = Program.g_appPropertyData;
                _request.FILENAMECODE = m_uploadData.Last().fileNameCode;
                _request.FILENAME = m_uploadData.Last().fileName;
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] cmd : " + _request.cmd);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] type : " + _request.type);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] filenamecode : " + _request.FILENAMECODE);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] RCP_AU_ID : " + _request.RCP_AU_ID);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] EDW_ID : " + _request.EDW_ID);
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] AU_ID : " + _request.AU_ID);

                Program.g_loginSSLStream.LrSslSendSync(_request);

            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_fileRecallUpload] 파일 업로드 발송 실패 : " + ex_.Message);
            }

        }



        /// <summary>
        /// Sends a logOut request carrying only cmd, with no type or user id, then sends a local
        /// "logout" IPC message. The two steps have separate try blocks, so the IPC message still
        /// goes out when the server send throws.
        /// </summary>
        private void req_logOut()
        {
            Program.g_lorreBexLogger.WriteLine("[req_logOut] 로그아웃 수신 시작");

            try
            {
                lrTransCallbackData _request = new lrTransCallbackData();

                _request.cmd = "logOut";
                Program.g_lorreBexLogger.WriteLine("[req_logOut] cmd : " + _request.cmd);

                Program.g_loginSSLStream.LrSslSendSync(_request);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_logOut] 로그아웃 수신 실패 : " + ex_.Message);
            }

            try
            {
                /* 로그아웃 수행 */
                lorreBex.tool.ipcTool _ipcTool = new lorreBex.tool.ipcTool();
                lorreBex.dataStruct.ipcStruct _ipcSendData = new lorreBex.dataStruct.ipcStruct();
                _ipcSendData.cmd = "logout";
                _ipcTool.sendMessage(_ipcSendData);
            }
            catch (Exception ex_)
            {
                Program.g_lorreBexLogger.WriteLine("[req_logOut] 로그아웃 서비스 수신 실패 : " + ex_.Message);
            }
        }

        /// <summary>
        /// Exact runtime-type match: GetType() must equal t, so a subclass or an implementation of
        /// the expected type fails, and a null obj fails because obj?.GetType() is null and null
        /// differs from t. A List&lt;string&gt; passed where List&lt;lrUploadTransData&gt; is
        /// expected also fails, since the two constructed types differ.
        /// </summary>
        private bool TypeCompare(Object obj, Type t)
        {
            Program.g_lorreBexLogger.WriteLine("RecvSignal Type 디버그 : " + obj?.GetType());
            if (obj?.GetType() != t)
            {
                Program.g_lorreBexLogger.WriteLine("RecvSignal Type 비교 실패 Type : " + obj?.GetType());
                return false;
            }
            return true;
        }

    }
}
