/*
 * Downloads one protected file from a download server over TLS, splits it into a local header file
 * and data file, and records it in the local file table. The result is an ipcStruct whose cmd is
 * "asyncDownloadEnd" on success or "error" otherwise. The constructor copies the file name, code,
 * token, server address and port from a tbSqlStruct row into m_lrTransData and the fields, then
 * hides the window. asyncFileDownload works in a fixed order: it loads the private key over IPC
 * and creates the working folders. It verifies the token, then receives the header and then the
 * body, each with the same size handshake. It separates them with blockDataTool.SeparateRai,
 * inserts a table row and acknowledges with "OK". Working files sit in a per-file folder on drive
 * R:, which the finally block removes on every exit once the connection attempt has begun.
 */
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using evleLor.dataStruct;
using evleLor.tool;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using static System.Net.WebRequestMethods;
using quadaLio.tool;
using File = System.IO.File;

namespace evleLor.forms
{
    public partial class asyncFileDownloadForm : Form
    {
        /// <summary>
        /// Request object sent whole to the server for token verification; it carries the file
        /// name, file code, account value, EDW id, token and server IP copied in the constructor.
        /// </summary>
        private lrTransData m_lrTransData = null;
        /// <summary>
        /// Port of the download server, paired with lrDownloadSvr_IP when the sslTool is built.
        /// </summary>
        private int m_WORKPORT;
        /// <summary>
        /// Kept apart from m_lrTransData and returned as AU_ID in the success reply.
        /// </summary>
        private string m_NP_AU_ID = null;

        /// <summary>
        /// ShowWindow command values; the form only ever passes SW_HIDE.
        /// </summary>
        private const int SW_MINIMIZED = 6; // 트레이로 최소화 상태
        private const int SW_HIDE = 0;      // 숨김 상태(트레이X)
        private const int SW_SHOW = 5;      // 정상 상태

        /// <summary>
        /// Win32 ShowWindow, used to hide the form as soon as its window handle exists.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Reading this.Handle forces the window handle to be created, so the ShowWindow call at
        /// the end hides the form before it is ever shown.
        /// </summary>
        public asyncFileDownloadForm(tbSqlStruct _sqlData)
        {
            m_lrTransData = new lrTransData();
            m_lrTransData.FI_FILENAME = _sqlData.FI_FILENAME;
            m_lrTransData.FI_FILENAMECODE = _sqlData.FI_FILENAMECODE;
            m_NP_AU_ID = _sqlData.NP_AU_ID;

            // The account value sent to the server comes from the program-wide g_appPropertyData;
            // the row's own NP_AU_ID is only used in the reply.
            m_lrTransData.AU_ID = Program.g_appPropertyData;
            m_lrTransData.EDW_ID = _sqlData.NP_EDW_ID;
            m_lrTransData.tokenHexDataHash = _sqlData.NP_TOKEN;
            m_lrTransData.lrDownloadSvr_IP = _sqlData.NP_WORKIP;
            m_WORKPORT = (int)_sqlData.NP_WORKPORT;

            //프로그램 시작시 Visibility:false
            ShowWindow(this.Handle, SW_HIDE);
        }

        /// <summary>
        /// Runs the whole download synchronously, each step blocking on a server reply. It returns
        /// "error" on every failure, including exceptions, which are logged and not rethrown. On
        /// success it returns "asyncDownloadEnd" with the file code and m_NP_AU_ID.
        /// </summary>
        public ipcStruct asyncFileDownload()
        {
            //-- 1. 파일 다운로드 서버에 접속후 저작권 검증 및 융합 마스터 존재여부 파악

            //--경로 설정
            string recv_tmpDir = pathTool.MapPath("R:" + "\\" + Program.g_recvTmpPath + "\\p_Tmp" + "\\");
            // Three sibling areas under R:\<g_recvTmpPath>: p_Tmp for working copies, p_Header for
            // final headers and p_Data\<code>.rai\ for final data. For example, with file code ABC
            // the data folder is ...\p_Data\ABC.rai\.
            string recv_headerDir = pathTool.MapPath("R:" + "\\" + Program.g_recvTmpPath + "\\p_Header" + "\\");
            string recv_dataDir = pathTool.MapPath("R:" + "\\" + Program.g_recvTmpPath + "\\p_Data" + "\\" + m_lrTransData.FI_FILENAMECODE + ".rai" + "\\");
            // Per-download working folder p_Tmp\<code>\; everything in it is disposable and is
            // deleted recursively on the way out.
            string recv_tmpRealDir = pathTool.MapPath(recv_tmpDir + m_lrTransData.FI_FILENAMECODE + "\\");

            // Working names: <code>.erai receives the encrypted body, <code>.raih receives the
            // header, and the bare <code> path is the intermediate handed to SeparateRai.
            string tempFileName = recv_tmpRealDir + m_lrTransData.FI_FILENAMECODE + ".erai";
            string tempDecFileName = recv_tmpRealDir + m_lrTransData.FI_FILENAMECODE;
            string tempHeaderName = recv_tmpRealDir + m_lrTransData.FI_FILENAMECODE + ".raih";

            //전체 파일 사이즈
            long resultLen = 0;

            //수신파일 임시 저장할 바이트
            byte[] tempArr;

            ipcTool m_ipcTool = new ipcTool();
            driveControlTool driveTool = new driveControlTool();
            // Left null until the connection object is built, so finally only disposes one that
            // exists.
            sslTool ssl = null;

            //pri 암호키 로드
            ipcStruct ipcInfo = new ipcStruct();

            // Single result object; every path sets its cmd before returning it.
            ipcStruct returnInfo = new ipcStruct();
            
            // The private key is fetched by an IPC "registry query" for the key "rsaPriKey",
            // scoped by g_appPropertyData. The reply string is passed unchanged to SeparateRai.
            ipcInfo.cmd = "registry query";
            ipcInfo.appPropertyData = Program.g_appPropertyData;
            ipcInfo.registryKey = "rsaPriKey";

            cmdData cmdInfo;

            //rsa private key
            string priKey = m_ipcTool.sendMessage(ipcInfo);
            Program.g_lorreBexLogger.WriteLine("암호키 로드 : " + Program.g_appPropertyData);

            if (m_lrTransData == null)
            {
                Program.g_lorreBexLogger.WriteLine("파일정보를 찾을 수 없습니다. 다운로드 취소 (" + m_lrTransData.FI_FILENAMECODE + ")");

                returnInfo.cmd = "error";
                return returnInfo;
            }

            //recv_tmp 폴더에 recv_tmpDir 폴더가 없을 경우 생성
            if (!Directory.Exists(recv_tmpDir)) { Directory.CreateDirectory(recv_tmpDir); }

            //recv_tmp 폴더의 recv_tmpRealDir 폴더가 없을 경우 생성
            if (!Directory.Exists(recv_tmpRealDir)) { Directory.CreateDirectory(recv_tmpRealDir); }

            //recv_header 폴더가 없을 경우 생성
            if (!Directory.Exists(recv_headerDir)) { Directory.CreateDirectory(recv_headerDir); }

            //recv_data 폴더가 없을 경우 생성
            if (!Directory.Exists(recv_dataDir)) { Directory.CreateDirectory(recv_dataDir); }

            // Only an empty string stops here. A null IP makes the ?. expression null, which is
            // not equal to true, so it falls through to the connection attempt.
            if (m_lrTransData.lrDownloadSvr_IP?.Length.Equals(0) == true)
            {
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결에 실패했습니다.");

                returnInfo.cmd = "error";
                return returnInfo;
            }

            // From here the catch logs any exception and falls through to the final "error"
            // return. The finally removes the working folder and disposes the connection, also
            // after the returns inside this block.
            try
            {
                Program.g_lorreBexLogger.WriteLine("다운로드 서버 연결 시도 : " + m_lrTransData.lrDownloadSvr_IP);

                // Client certificate file is g_appPropertyData plus ".pfx" and the server
                // certificate is lrDownloadSvr.crt, both looked up in g_lorreBexCertPath; EDW_ID
                // is the last argument.
                ssl = new sslTool(m_lrTransData.lrDownloadSvr_IP,
                                              m_WORKPORT,
                                              "lrDownloadSvr",
                                              Program.g_appPropertyData,
                                              Program.g_lorreBexCertPath,
                                              Program.g_lorreBexCertPath,
                                              "lrDownloadSvr.crt",
                                              Program.g_appPropertyData + ".pfx",
                                              m_lrTransData.EDW_ID);

                // The connection must be up before the first send; every send and read below
                // assumes it.
                ssl.autoConnect();

                //토큰 검증용 전송 정보
                ssl.LrSslSendSync(m_lrTransData);

                /* 토큰이 인증된 상태 -> 파일 보내기 허용 */
                tempArr = new byte[1024];
                // The reply is read into at most 1024 bytes and trailing NULs are trimmed, so a
                // zero-padded "TOKENOK" still matches exactly.
                tempArr = ssl.LrSslReadSync(0, tempArr.Length);
                string resultStr = Encoding.UTF8.GetString(tempArr, 0, tempArr.Length).Trim('\0');

                Program.g_lorreBexLogger.WriteLine("토큰 검증 : " + resultStr);
                Program.g_lorreBexLogger.WriteLine("토큰 검증 : " + tempArr.Length);

                // Any reply other than exactly "TOKENOK" ends the download before any file data is
                // requested.
                if (!resultStr.Equals("TOKENOK"))
                {
                    Program.g_lorreBexLogger.WriteLine("error_2 " + resultStr);

                    returnInfo.cmd = "error";
                    return returnInfo;
                }

                // Header phase: send "downGo", read the size as text, echo the same text back,
                // then read exactly that many bytes into the .raih file.
                int recvHeaderSize = 0;
                try
                {
                    //--파일 사이즈 수신
                    cmdInfo = new cmdData();
                    cmdInfo.cmd = "downGo";
                    ssl.LrSslSendSync(cmdInfo);
                    Program.g_lorreBexLogger.WriteLine("downGo 전송");

                    tempArr = new byte[1024];
                    tempArr = ssl.LrSslReadSync(0, tempArr.Length);

                    string fileSizeStr = Encoding.UTF8.GetString(tempArr, 0, tempArr.Length).Trim('\0');
                    Program.g_lorreBexLogger.WriteLine("헤더 실제 파일 사이즈 수신 " + fileSizeStr);

                    // Text that is not a number leaves recvHeaderSize at 0; the check below only
                    // rejects an empty string.
                    Int32.TryParse(fileSizeStr, out recvHeaderSize);

                    if (fileSizeStr.Length <= 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("error_3 " + fileSizeStr);
                        returnInfo.cmd = "error";
                        return returnInfo;
                    }

                    // The size text itself is sent back as the command, acknowledging the size
                    // before the server streams the bytes.
                    cmdInfo = new cmdData();
                    cmdInfo.cmd = fileSizeStr.ToString();

                    ssl.LrSslSendSync(cmdInfo);
                    Program.g_lorreBexLogger.WriteLine("헤더 실제 파일 사이즈 수신 " + fileSizeStr.ToString());

                    tempArr = new byte[recvHeaderSize];
                    int tempSize = recvHeaderSize;
                    int offset = 0;

                    // The returned array replaces the preallocated one; the write below takes
                    // recvHeaderSize bytes from it, so it must be at least that long.
                    tempArr = ssl.LrSslReadFileSync(offset, tempArr.Length, recvHeaderSize);

                    // FileMode.Create overwrites a header left from an earlier attempt with the
                    // same code.
                    using (var output = new FileStream(tempHeaderName, FileMode.Create))
                    {
                        output.Write(tempArr, 0, recvHeaderSize);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                Program.g_lorreBexLogger.WriteLine("Raih 실제 파일 사이즈 수신 " + recvHeaderSize.ToString());

                //--파일 사이즈 수신
                int recvDataSize = 0;
                // The body phase repeats the header handshake, starting with a second "downGo", so
                // the server must answer the two phases in this order.
                try
                {
                    //--파일 사이즈 수신
                    cmdInfo = new cmdData();
                    cmdInfo.cmd = "downGo";
                    ssl.LrSslSendSync(cmdInfo);
                    Program.g_lorreBexLogger.WriteLine("downGo 전송");

                    tempArr = new byte[1024];
                    tempArr = ssl.LrSslReadSync(0, tempArr.Length);

                    string fileSizeStr = Encoding.UTF8.GetString(tempArr, 0, tempArr.Length).Trim('\0');
                    Program.g_lorreBexLogger.WriteLine("실제 파일 사이즈 수신 " + fileSizeStr);

                    Int32.TryParse(fileSizeStr, out recvDataSize);

                    if (fileSizeStr.Length <= 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("error_3 " + fileSizeStr);
                        returnInfo.cmd = "error";
                        return returnInfo;
                    }

                    cmdInfo = new cmdData();
                    cmdInfo.cmd = fileSizeStr.ToString();

                    ssl.LrSslSendSync(cmdInfo);
                    Program.g_lorreBexLogger.WriteLine("실제 파일 사이즈 전송 " + fileSizeStr.ToString());

                    tempArr = new byte[recvDataSize];
                    int tempSize = recvDataSize;
                    int offset = 0;

                    tempArr = ssl.LrSslReadFileSync(offset, tempArr.Length, recvDataSize);

                    // The encrypted body goes to the .erai working file and is sized by
                    // recvDataSize, which is also stored later as FI_SIZE.
                    using (var output = new FileStream(tempFileName, FileMode.Create))
                    {
                        output.Write(tempArr, 0, recvDataSize);
                        output.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                Program.g_lorreBexLogger.WriteLine("임시저장 rai 파일 경로 : " + tempFileName);
                // Continue only if the body file was written; otherwise the method returns "error"
                // and finally cleans up.
                if (File.Exists(tempFileName))
                {
                    // The name returned by fileOverlapChk, checked against the "lorreBexDriver:\\"
                    // root, becomes the final data file name and both name columns of the table
                    // row.
                    string recvFileName = Program.g_quadaLioControllTool.fileOverlapChk(m_lrTransData.FI_FILENAME, m_lrTransData.FI_FILENAMECODE, "lorreBexDriver:\\\\");
                    Program.g_lorreBexLogger.WriteLine("recvFileName : " + recvFileName);

                    string m_realHeaderFullName, m_realDataFullName;

                    // The final header keeps the code-based name, while the data file takes
                    // recvFileName inside the per-code .rai folder.
                    m_realHeaderFullName = recv_headerDir + m_lrTransData.FI_FILENAMECODE + ".raih";
                    m_realDataFullName = recv_dataDir + recvFileName;

                    Program.g_lorreBexLogger.WriteLine("m_realHeaderFullName : " + m_realHeaderFullName);
                    Program.g_lorreBexLogger.WriteLine("m_realDataFullName : " + m_realDataFullName);
                    // SeparateRai takes the working header, encrypted body, intermediate path,
                    // both final paths and the private key; a negative result means failure.
                    if (blockDataTool.SeparateRai(tempHeaderName, tempFileName, tempDecFileName, m_realHeaderFullName, m_realDataFullName, priKey) < 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("파일 다운로드에 실패했습니다. (" + m_lrTransData.FI_FILENAMECODE + ")");
                        Program.g_lorreBexLogger.WriteLine("rai 파일 복호화 실패 " + m_lrTransData.FI_FILENAMECODE);

                        //분리실패시 파일 전부 삭제
                        if (File.Exists(m_realHeaderFullName))
                        {
                            File.Delete(m_realHeaderFullName);
                        }
                        if (File.Exists(m_realDataFullName))
                        {
                            File.Delete(m_realDataFullName);
                        }
                        if (File.Exists(tempFileName))
                        {
                            File.Delete(tempFileName);
                        }
                        if (File.Exists(tempDecFileName))
                        {
                            File.Delete(tempDecFileName);
                        }
                        if (File.Exists(tempHeaderName))
                        {
                            File.Delete(tempHeaderName);
                        }

                        //임시저장폴더를 제거한다.
                        if (Directory.Exists(recv_tmpRealDir))
                        {
                            Directory.Delete(recv_tmpRealDir, true);
                        }

                        returnInfo.cmd = "error";
                        return returnInfo;
                    }

                    //디렉토리 분리된 파일 검증
                    if (!File.Exists(m_realHeaderFullName))
                    {
                        Program.g_lorreBexLogger.WriteLine("error_4 " + m_realHeaderFullName);

                        returnInfo.cmd = "error";
                        return returnInfo;
                    }

                    if (!File.Exists(m_realDataFullName))
                    {
                        Program.g_lorreBexLogger.WriteLine("error_5 " + m_realDataFullName);

                        returnInfo.cmd = "error";
                        return returnInfo;
                    }

                    //--파일 목록에 추가할 데이터 load
                    blockRaiStruct_str fileData = new blockRaiStruct_str();
                    driveTool.ReadHeader(m_realHeaderFullName, ref fileData);

                    string copyrightID = fileData.copyrightInfo;
                    COPYRIGHTAUTH auth = Newtonsoft.Json.JsonConvert.DeserializeObject<COPYRIGHTAUTH>(fileData.copyrightAuth);

                    // Row values: the delete date, retrieval date and use-count limit come from
                    // the header's auth data, the used count starts at 0, and FI_DI_IDX and
                    // FI_SMARTCONTVIEW are fixed at 1.
                    tbSqlStruct row_fileInfo = new tbSqlStruct();

                    row_fileInfo.FI_FILENAME = recvFileName;
                    row_fileInfo.FI_FILENAME_VIEW = recvFileName;
                    row_fileInfo.FI_FILENAMECODE = m_lrTransData.FI_FILENAMECODE;
                    row_fileInfo.FI_SIZE = recvDataSize;
                    row_fileInfo.FI_DI_IDX = 1;
                    row_fileInfo.FI_COPYRIGHT_ID = copyrightID;
                    row_fileInfo.FI_DELDATE = auth.DELDATE;
                    row_fileInfo.FI_RETDATE = auth.RETRIEVALDATE;
                    row_fileInfo.FI_USECOUNT = auth.USECOUNTSETTING;
                    row_fileInfo.FI_USEDCOUNT = 0; //--항상 0으로 처리
                    row_fileInfo.FI_SMARTCONTVIEW = 1;
                    row_fileInfo.FI_SMARTCONTVIEWDATE = "0000-00-00-00:00";
                    Program.g_lorreBexLogger.WriteLine("[FI_DELDATE] " + row_fileInfo.FI_DELDATE);
                    Program.g_lorreBexLogger.WriteLine("[FI_RETDATE] " + row_fileInfo.FI_RETDATE);
                    // 0 means the insert failed; any other value is later passed as the second
                    // shortcut argument.
                    resultLen = Program.g_quadaLioControllTool.insertFileTable(row_fileInfo);

                    // On insert failure the two final files are removed; working files are left
                    // for the finally block.
                    if (resultLen == 0)
                    {  /*분산원장추가 실패 */
                        Program.g_lorreBexLogger.WriteLine("분산원장 추가 실패. " + m_realHeaderFullName);

                        if (File.Exists(m_realDataFullName))
                        {
                            File.Delete(m_realDataFullName);
                        }
                        if (File.Exists(m_realHeaderFullName))
                        {
                            File.Delete(m_realHeaderFullName);
                        }

                        returnInfo.cmd = "error";
                        return returnInfo;
                    }

                    //원장등록시 임시 생성 파일 지우기

                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }

                    //임시저장폴더를 제거한다.
                    if (Directory.Exists(recv_tmpRealDir))
                    {
                        Directory.Delete(recv_tmpRealDir, true);
                    }

                    // "OK" is sent only after the table row was inserted, telling the server the
                    // transfer is complete.
                    cmdInfo = new cmdData();
                    cmdInfo.cmd = "OK";
                    ssl.LrSslSendSync(cmdInfo);

                    Program.g_lorreBexLogger.WriteLine("수신 완료 전송 OK");

                    //다운로드 완료시 바로가기 생성하기
                    if (Program.g_agentVersion == "simple")
                    {
                        try
                        {
                            string startPath = Program.g_curDirPath;
                            string targetPath = @startPath + System.IO.Path.DirectorySeparatorChar + @"\dalnoRex.exe";
                            string shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), m_lrTransData.FI_FILENAME + ".rai.lnk");
                            string arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", Program.g_appPropertyData, resultLen, m_lrTransData.FI_FILENAME, m_lrTransData.FI_FILENAMECODE);
                            string description = "링크라이 간편 버전 바로 가기";
                            string startPath2 = Program.g_curDirPath;
                            string iconPath = @startPath2 + System.IO.Path.DirectorySeparatorChar + @"\Symbol_C_W.ico";
                            CreateShortcut(shortcutPath, targetPath, arguments, description, iconPath);
                        }
                        catch (Exception ex)
                        {
                            Program.g_lorreBexLogger.WriteLine("링크 파일 생성 실패 : " + ex.Message);
                        }
                    }
                    

                    // Success reply fields; the caller identifies the finished download by
                    // FI_FILENAMECODE and AU_ID.
                    try
                    {
                        returnInfo.cmd = "asyncDownloadEnd";
                        returnInfo.FI_FILENAMECODE = m_lrTransData.FI_FILENAMECODE;
                        returnInfo.AU_ID = m_NP_AU_ID;
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("ipc Error2 : " + ex.Message);
                    }

                    
                    // Returning inside try still runs finally, so the working folder is gone and
                    // the connection disposed before the caller sees the result.
                    return returnInfo;
                }
                else
                {
                    returnInfo.cmd = "error";
                    return returnInfo;
                }

                
            }
            catch (Exception ex)
            {
                // Exceptions rethrown from the header and body blocks also end here and are logged
                // with the file code and stack trace.
                Program.g_lorreBexLogger.WriteLine("download 서버 통신 오류 : " + ex.Message);
                Program.g_lorreBexLogger.WriteLine("download 서버 통신 오류. (" + m_lrTransData.FI_FILENAMECODE + ") " + ex.Message + ex.StackTrace);
            }
            finally
            {
                //임시저장폴더를 제거한다.
                if (Directory.Exists(recv_tmpRealDir))
                {
                    Directory.Delete(recv_tmpRealDir, true);
                }

                if (ssl != null)
                {
                    ssl.Dispose();
                }
                
            }

            // Reached only after an exception was caught above.
            returnInfo.cmd = "error";
            return returnInfo;

        }


        /// <summary>
        /// Builds a Windows shell link through the WshShell COM object, setting the working
        /// directory to the folder of targetPath; Save writes the .lnk to shortcutPath.
        /// </summary>
        private static void CreateShortcut(string shortcutPath, string targetPath, string arguments, string description, string iconPath)
        {
            WshShell wsh = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)wsh.CreateShortcut(shortcutPath);

            shortcut.TargetPath = targetPath;
            shortcut.Arguments = arguments;
            shortcut.Description = description;
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
            shortcut.IconLocation = iconPath;
            shortcut.Save();
        }
    }
}
