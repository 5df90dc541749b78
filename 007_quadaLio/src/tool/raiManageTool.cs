/*
 * Builds and writes the `.raih` header for a file action, and loads the message text table.
 * makeRaiHeader drives one pass through the other methods. getMessageInfo gathers identities from
 * the local tables, the previous header and the registry. checkMessageBlock stamps the action code
 * and time, and checkMessageVariable sets per-action fields and copies them into an
 * action-specific message type. makeRaiFileInfo hashes the file and builds the history and header
 * records, and createHeaderFile writes them to disk. Most steps log an error and carry on, so
 * later steps can receive partly filled data; status codes are 1 for success and -1 for failure,
 * except createHeaderFile, which returns a bool.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Management;
using System.Security.Principal;
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using lorrebexMsgRegExp = quadaLio.dataStruct.lorrebexMsgRegExp;
using lorrebexMsgRegExp_U7 = quadaLio.dataStruct.lorrebexMsgRegExp_U7;
using lorrebexMsgRegExp_U8 = quadaLio.dataStruct.lorrebexMsgRegExp_U8;
using lorrebexMsgRegExp_U9 = quadaLio.dataStruct.lorrebexMsgRegExp_U9;

namespace quadaLio.tool
{
    /// <summary>
    /// Holds no state of its own apart from the CryptionTool field. Each public method creates its
    /// own working objects and reads shared settings from Program's static members: the logger, the
    /// message map, the SQLite tool, the temp path, the property data and the EDW ID. Calls that
    /// run at the same time share that Program state, and also share the same per-file paths under
    /// p_Header and p_Tmp.
    /// </summary>
    internal class raiManageTool
    {
        #region private 변수
        /// <summary>
        /// Per-instance helper used by loadMsgConf to produce the readable message file, and by
        /// makeRaiFileInfo for EncodeTo64 and the SHA-256 helpers. getMessageInfo and its header
        /// decryption use the shared Program.g_CryptionTool instead, so a change here does not
        /// affect that path.
        /// </summary>
        CryptionTool m_CryptionTool = new CryptionTool();
        #endregion

        #region 메시지 리스트 로드
        /// <summary>
        /// Fills Program.g_messageMap from the message configuration next to the executable.
        /// Returns 1 once the map is replaced, or -1 after logging a read error. The file that was
        /// read is removed afterwards whether or not reading succeeded.
        /// </summary>
        public int loadMsgConf()
        {
            // Both names are built from Application.StartupPath, so the table is looked up beside
            // the running executable and not in the R: work area used by the header methods.
            string filePath = pathTool.MapPath(Application.StartupPath + @"\" + "lorrebexMsgRegExp.conf");
            string decFilePath = pathTool.MapPath(Application.StartupPath + @"\" + "lorrebexMsgRegExp.conf.enc");
            // This call sits outside the try. An exception it throws reaches the caller instead of
            // producing -1, and the finally that deletes decFilePath is skipped in that case.
            // After it returns, decFilePath is the file the loop below reads as plain key=value
            // lines.
            m_CryptionTool.deCryptoFileReadFromCryptoFile(filePath, decFilePath);

            // The new dictionary is filled completely before it replaces the global map. A read
            // error part-way through therefore leaves the previous Program.g_messageMap untouched,
            // not half-loaded.
            var messageMap = new Dictionary<string, string>();
            
            try
            {
                using (var reader = new System.IO.StreamReader(decFilePath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Only the whole line is trimmed. For " a = b ", the key is "a " and the
                        // value is " b", both keeping the inner spaces. Blank and all-whitespace
                        // lines are skipped.
                        line = line.Trim();
                        if (string.IsNullOrEmpty(line))
                            continue;

                        // A count of 2 splits at the first '=' only, so "k=x=y" gives the key "k"
                        // and the value "x=y". A line with no '=' yields one part and is skipped,
                        // which also drops comment lines that contain no '='.
                        var parts = line.Split(new[] { '=' }, 2);
                        if (parts.Length == 2)
                        {
                            string key = parts[0];
                            string value = parts[1];
                            // Indexer assignment, not Add, so a repeated key does not throw; the
                            // last line with that key wins.
                            messageMap[key] = value;
                        }
                    }
                    Program.g_messageMap = messageMap;
                }
                // 정상 처리
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[loadMsgConf] error : " + ex.Message);
                return -1;
            }
            finally
            {
                // Runs on both success and failure, so the file just read does not remain beside
                // the executable. If it was never created, File.Exists is false and nothing is
                // deleted.
                if (File.Exists(decFilePath))
                {
                    File.Delete(decFilePath);
                }
            }
            
            // Reached only when the using block finished. At that point g_messageMap holds the new
            // map, which may be empty if the file had no usable lines.
            return 1;
        }
        #endregion

        #region Header 파일 생성
        /// <summary>
        /// Produces `&lt;FI_FILENAMECODE&gt;.raih` in the p_Header work folder plus a matching .own
        /// history record, for the file at _downloadFilePath\FI_FILENAME. actionCode selects the
        /// message type. m_lastTransData receives the transaction object built by
        /// makeRaiTransaction, or an empty JObject if building failed early. Returns 1 when both
        /// files were written and -1 otherwise, after logging the failing step.
        /// </summary>
        public int makeRaiHeader(string _downloadFilePath, ipcStruct m_ipcStruct, string actionCode, out JObject m_lastTransData)
        {
            lorrebexMsgRegExp m_lorrebexMsgRegExp = new lorrebexMsgRegExp();
            blockHistoryStruct m_blockHistoryStruct = new blockHistoryStruct();
            blockRaiStruct_str m_blockRaiStruct_str = new blockRaiStruct_str();
            transBlockStruct transBlock = new transBlockStruct();

            string sourcePath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\" + @"p_Header\");
            string fileName = m_ipcStruct.FI_FILENAMECODE + ".raih";
            string sourceFileFullPath = sourcePath + fileName;

            // Set before the try, so the out parameter holds an object on every return path,
            // including the -1 returns and the catch.
            m_lastTransData = new JObject();

            try
            {
                m_lorrebexMsgRegExp = getMessageInfo(m_ipcStruct);
                // Adds MESSAGE_CODE, MESSAGE_DATE and CODE_KIND to the record. It only logs
                // missing fields, so this call never stops the build.
                checkMessageBlock(ref m_lorrebexMsgRegExp, actionCode);
                // transBlock is passed exactly as constructed above, and no field of it is
                // assigned in this method. The t02, t05 and u34 through u36 branches copy its
                // fields into the message. The result is null when actionCode matches no branch.
                object message = checkMessageVariable(m_lorrebexMsgRegExp, actionCode, transBlock);
                // If makeRaiFileInfo fails, the out structs are empty, so no header or history
                // record is written from them.
                if (makeRaiFileInfo(_downloadFilePath, m_ipcStruct, actionCode, message, out m_lastTransData, out m_blockHistoryStruct, out m_blockRaiStruct_str) != 1)
                {
                    Program.g_lorreBexLogger.WriteLine("[makeRaiHeader] 헤더 정보 생성 실패 ");
                    return -1;
                }
                // Writes the fixed header followed by the rights text and a history placeholder. A
                // false result stops the method here, before the .own record is written, so no
                // history record exists without a header.
                if (!createHeaderFile(
                   m_blockRaiStruct_str,
                   sourceFileFullPath))
                {
                    Program.g_lorreBexLogger.WriteLine("[makeRaiHeader] 헤더 파일 생성 실패 ");
                    return -1;
                }

                // Writes the full history record built by makeRaiFileInfo beside the header, named
                // `<FI_FILENAMECODE>.own`. An exception here is caught below and turns into -1,
                // even though the .raih file has already been written.
                blockDataTool.AddBlockHistory_own(sourcePath, m_ipcStruct.FI_FILENAMECODE + ".own", m_blockHistoryStruct);

            }
            catch (Exception ex)
            {
                // Catches anything thrown by the steps above, including the three helpers that are
                // called without status checks. The error is logged with its message only.
                Program.g_lorreBexLogger.WriteLine("[makeRaiHeader] 헤더 파일 생성 중 오류 : " + ex.Message);
                return -1;
            }

            return 1;
        }
        #endregion

        #region 메시지 정보 가져오기
        /// <summary>
        /// Assembles the identity and environment fields for one message. Each group is filled in
        /// its own try, so a failure in one group is logged under its tag and the remaining groups
        /// still run. The record is always returned, possibly with some fields left at their
        /// initial values.
        /// </summary>
        public lorrebexMsgRegExp getMessageInfo(ipcStruct m_ipcStruct)
        {
            lorrebexMsgRegExp m_lorrebexMsgRegExp = new lorrebexMsgRegExp();

            try
            {
                ipcStruct ipcData = new ipcStruct();
                ipcTool m_ipcTool = new ipcTool();

                tbSqlStruct tbData = new tbSqlStruct();
                List<tbSqlStruct> list_tbData = new List<tbSqlStruct>();

                string raiHeaderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\" + @"p_Header\");
                string cryptoPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\" + @"p_Tmp\getMessageInfo\");
                string createRaiHeader = string.Empty;

                string raiHeaderFullPath = raiHeaderPath + m_ipcStruct.FI_FILENAMECODE + ".raih";
                string copyRaiHeaderFullPath = string.Empty;

                try
                {
                    // edw_id 
                    m_lorrebexMsgRegExp.EDW_ID = Program.g_edwId;
                }
                catch (Exception e)
                {
                    // Reads the process-wide EDW ID. This value feeds the EDW_ID check in
                    // checkMessageBlock.
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] EDW : " + e.Message);
                }

                // 현재 실행중인 컴퓨터에 로그인 한 사용자의 토큰 정보(유저)
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    // 현재 실행중인 사용자 정보
                    list_tbData = Program.g_sqliteTool.selectTB_USER(m_ipcStruct.AU_ID);
                    m_lorrebexMsgRegExp.USER_FROM_AU_ID = m_ipcStruct.AU_ID;
                    m_lorrebexMsgRegExp.USER_FROM_AU_NAME = list_tbData[0].CU_NAME;
                    // Company code and company name are always empty strings here, not null, so
                    // they pass the null checks in checkMessageBlock and checkMessageVariable.
                    m_lorrebexMsgRegExp.USER_FROM_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_FROM_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_FROM_DP_CD = list_tbData[0].CU_DEPARTMENTCODE;
                    m_lorrebexMsgRegExp.USER_FROM_DP_NAME = list_tbData[0].CU_DEPARTMENT;
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] USER_FROM : " + e.Message);
                }

                try
                {
                    // The recipient ID is taken straight from NP_RCP_AU_ID. All other recipient
                    // fields are set to empty strings, so only the ID carries a value.
                    tbData.CU_EU_ID = m_ipcStruct.NP_RCP_AU_ID;
                    list_tbData = Program.g_sqliteTool.selectTB_CONTACTUSER(tbData);
                    m_lorrebexMsgRegExp.USER_TO_AU_ID = m_ipcStruct.NP_RCP_AU_ID;
                    m_lorrebexMsgRegExp.USER_TO_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_TO_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_TO_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_TO_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] USER_TO : " + e.Message);
                }


                // 최초 헤더 저작권 에이전트 info
                try
                {
                    if (System.IO.File.Exists(raiHeaderFullPath) == true)
                    {
                        if (System.IO.Directory.Exists(cryptoPath) == false)
                        {
                            System.IO.Directory.CreateDirectory(cryptoPath);
                        }

                        // 파일 복사
                        copyRaiHeaderFullPath = cryptoPath + m_ipcStruct.FI_FILENAMECODE + ".raih";
                        // The previous header is copied into p_Tmp\getMessageInfo, overwriting any
                        // earlier copy. The decryption below then works on copies and never on the
                        // header in p_Header.
                        System.IO.File.Copy(raiHeaderFullPath, copyRaiHeaderFullPath, true);

                        // 복사한 파일을 대상으로 복호화

                        byte[] key = Program.getFileAccessKey();

                        tbSqlStruct m_tbData = new tbSqlStruct();
                        m_tbData.FI_FILENAMECODE = m_ipcStruct.FI_FILENAMECODE;
                        // [s][1] DRM 파일 복호화
                        createRaiHeader = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        string decResultFullPath = cryptoPath + createRaiHeader;

                        // [s][2] 복호화 전 파일 경로 확인 및 디렉토리 생성
                        if (System.IO.Directory.Exists(cryptoPath) == false)
                        {
                            System.IO.Directory.CreateDirectory(cryptoPath);
                        }

                        // [s][3] 복호화 결과 파일이 이미 생성되어 있다면 기존 파일 제거
                        if (System.IO.File.Exists(decResultFullPath) == true)
                        {
                            System.IO.File.Delete(decResultFullPath);
                        }

                        System.IO.File.Copy(copyRaiHeaderFullPath, decResultFullPath);
                        // Decrypts the timestamped copy in place, using the key and a record that
                        // carries only FI_FILENAMECODE. ReadHeader then parses that file as a
                        // plain header.
                        Program.g_CryptionTool.DencryptAEStoFileFull(decResultFullPath, key, m_tbData);
                        Program.g_CryptionTool.protectFilAccessKey(key);

                        // [s][6] 복호화된 결과물은 다시 자료 구조에 담아서 리턴
                        blockRaiStruct_str m_originalRaiHeader = new blockRaiStruct_str();
                        blockDataTool.ReadHeader(decResultFullPath, ref m_originalRaiHeader);
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_AU_ID = m_originalRaiHeader.copyrightInfo;
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_AU_NAME = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_COMPANY_CODE = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_CO_COMPANY = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_DP_CD = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_DP_NAME = "";
                    }
                    // 권한 있는 사용자(로그인 유저) 저작권 에이전트 info
                    else
                    {
                        Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Copyright_info 최초 추가");

                        m_lorrebexMsgRegExp.USER_COPYRIGHT_AU_ID = Program.g_appPropertyData;
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_AU_NAME = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_COMPANY_CODE = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_CO_COMPANY = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_DP_CD = "";
                        m_lorrebexMsgRegExp.USER_COPYRIGHT_DP_NAME = "";
                    }
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Copyright_info : " + e.Message);
                }

                // 현재 에이전트 정보
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    list_tbData = Program.g_sqliteTool.selectTB_USER(Program.g_appPropertyData);
                    // The login ID is the current property data whether or not the user query
                    // finds a row. The remaining login fields are empty strings.
                    m_lorrebexMsgRegExp.USER_LOGIN_AU_ID = Program.g_appPropertyData;
                    m_lorrebexMsgRegExp.USER_LOGIN_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_LOGIN_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_LOGIN_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_LOGIN_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_LOGIN_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] login_user : " + e.Message);
                }

                // 결재 요청자 접속자 정보
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    // Queries the request list with an empty filter record and takes the drafter
                    // of the first row returned. An empty list throws at [0], which leaves the
                    // drafter ID unset and logs under Relay_req.
                    list_tbData = Program.g_sqliteTool.selectTB_REQUEST_LIST(tbData);
                    m_lorrebexMsgRegExp.USER_RELAY_REQ_AU_ID = list_tbData[0].RQL_DRAFTER;
                    m_lorrebexMsgRegExp.USER_RELAY_REQ_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_RELAY_REQ_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_RELAY_REQ_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_RELAY_REQ_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_RELAY_REQ_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Relay_req : " + e.Message);
                }

                // 결재 결재자 접속자 정보
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    m_lorrebexMsgRegExp.USER_RELAY_APPR_AU_ID = list_tbData[0].RQL_APPROVER;
                    m_lorrebexMsgRegExp.USER_RELAY_APPR_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_RELAY_APPR_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_RELAY_APPR_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_RELAY_APPR_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_RELAY_APPR_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Relay_appr : " + e.Message);
                }

                // 결재 수신자 접속자 정보
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    m_lorrebexMsgRegExp.USER_RELAY_RCV_AU_ID = list_tbData[0].RQL_APPROVER;
                    m_lorrebexMsgRegExp.USER_RELAY_RCV_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_RELAY_RCV_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_RELAY_RCV_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_RELAY_RCV_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_RELAY_RCV_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Relay_rcv : " + e.Message);
                }

                // 반출심의자(현재 반출 요청 클릭한 접속자) 정보[요청자]
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    m_lorrebexMsgRegExp.USER_EXPORT_REQ_AU_ID = list_tbData[0].RQL_DRAFTER;
                    m_lorrebexMsgRegExp.USER_EXPORT_REQ_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_REQ_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_REQ_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_REQ_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_REQ_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Export_req : " + e.Message);
                }

                // 반출심의자(현재 반출 요청 클릭한 접속자) 정보[승인자]
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    m_lorrebexMsgRegExp.USER_EXPORT_APPR_AU_ID = list_tbData[0].RQL_APPROVER;
                    m_lorrebexMsgRegExp.USER_EXPORT_APPR_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_APPR_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_APPR_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_APPR_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_APPR_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Export_appr : " + e.Message);
                }

                // 반출심의자(현재 반출 요청 클릭한 접속자) 정보[수신자]
                try
                {
                    tbData = new tbSqlStruct();
                    list_tbData = new List<tbSqlStruct>();

                    m_lorrebexMsgRegExp.USER_EXPORT_RCV_AU_ID = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_RCV_AU_NAME = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_RCV_COMPANY_CODE = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_RCV_CO_COMPANY = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_RCV_DP_CD = "";
                    m_lorrebexMsgRegExp.USER_EXPORT_RCV_DP_NAME = "";
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] Export_rcv : " + e.Message);
                }

                // Assigned outside any inner try. An exception here would go to the outer catch,
                // and the UAC read below would be skipped.
                m_lorrebexMsgRegExp.FILE_NAME = m_ipcStruct.FI_FILENAME;

                try
                {
                    using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System"))
                    {
                        if (key != null)
                        {
                            // Reads the DWORD under the HKLM system policies key. GetValue returns
                            // the default -1 when the value is missing, so -1 means "not set". If
                            // the key itself cannot be opened, USER_UAC_LEVEL is not assigned at
                            // all. A value that is not a DWORD fails the int cast and is logged
                            // under UAC.
                            int uacLevel = (int)key.GetValue("ConsentPromptBehaviorUser", -1);
                            m_lorrebexMsgRegExp.USER_UAC_LEVEL = uacLevel;
                        }
                    }
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[getMessageInfo] UAC : " + e.Message);
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[getMessageInfo] errror : " + e.Message);
            }

            // Returned even after an outer failure, with whatever fields were filled before it.
            return m_lorrebexMsgRegExp;
        }
        #endregion

        #region 메시지 고정 영역 검증
        public void checkMessageBlock(ref lorrebexMsgRegExp m_lorrebexMsgRegExp, string actionCode)
        {
            try
            {
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] EDW_ID : " + m_lorrebexMsgRegExp.EDW_ID);
                // A null-only test: "" passes, so an empty EDW ID is not reported.
                if (m_lorrebexMsgRegExp?.EDW_ID == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] EDW_ID 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_AU_ID : " + m_lorrebexMsgRegExp.USER_COPYRIGHT_AU_ID);
                if (m_lorrebexMsgRegExp?.USER_COPYRIGHT_AU_ID == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_AU_ID 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_AU_NAME : " + m_lorrebexMsgRegExp.USER_COPYRIGHT_AU_NAME);
                if (m_lorrebexMsgRegExp?.USER_COPYRIGHT_AU_NAME == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_AU_NAME 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_COMPANY_CODE : " + m_lorrebexMsgRegExp.USER_COPYRIGHT_COMPANY_CODE);
                if (m_lorrebexMsgRegExp?.USER_COPYRIGHT_COMPANY_CODE == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_COMPANY_CODE 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_CO_COMPANY : " + m_lorrebexMsgRegExp.USER_COPYRIGHT_CO_COMPANY);
                if (m_lorrebexMsgRegExp?.USER_COPYRIGHT_CO_COMPANY == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_CO_COMPANY 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_DP_NAME : " + m_lorrebexMsgRegExp.USER_COPYRIGHT_DP_NAME);
                if (m_lorrebexMsgRegExp?.USER_COPYRIGHT_DP_NAME == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_COPYRIGHT_DP_NAME 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_AU_ID : " + m_lorrebexMsgRegExp.USER_LOGIN_AU_ID);
                if (m_lorrebexMsgRegExp?.USER_LOGIN_AU_ID == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_AU_ID 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_AU_NAME : " + m_lorrebexMsgRegExp.USER_LOGIN_AU_NAME);
                if (m_lorrebexMsgRegExp?.USER_LOGIN_AU_NAME == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_AU_NAME 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_COMPANY_CODE : " + m_lorrebexMsgRegExp.USER_LOGIN_COMPANY_CODE);
                if (m_lorrebexMsgRegExp?.USER_LOGIN_COMPANY_CODE == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_COMPANY_CODE 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_CO_COMPANY : " + m_lorrebexMsgRegExp.USER_LOGIN_CO_COMPANY);
                if (m_lorrebexMsgRegExp?.USER_LOGIN_CO_COMPANY == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_CO_COMPANY 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_DP_NAME : " + m_lorrebexMsgRegExp.USER_LOGIN_DP_CD);
                if (m_lorrebexMsgRegExp?.USER_LOGIN_DP_CD == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_DP_CD 검증 실패 ");
                }
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_DP_NAME : " + m_lorrebexMsgRegExp.USER_LOGIN_DP_NAME);
                if (m_lorrebexMsgRegExp?.USER_LOGIN_DP_NAME == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[createRaiHeader] USER_LOGIN_DP_NAME 검증 실패 ");
                }
                // The action code is stored as given, for example "u01", which is the same string
                // used later as the outer JSON key in makeRaiFileInfo.
                m_lorrebexMsgRegExp.MESSAGE_CODE = actionCode;
                // Local time with a colon before two-digit hundredths of a second, in the shape
                // yyyy-MM-dd HH:mm:ss:ff, not a period and milliseconds.
                m_lorrebexMsgRegExp.MESSAGE_DATE = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ff");
                m_lorrebexMsgRegExp.CODE_KIND = 1;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[checkMessageBlock] 필수값 검증 진행 중 오류 : " + e.Message);
            }
        }
        #endregion





        #region 검증 후 가변 정보 추가
        /// <summary>
        /// Sets the per-action fields on the record and returns a new action-specific object filled
        /// from it; the result is null when actionCode matches no branch or an error occurs before
        /// the object is created. Missing required fields are only logged. transBlock supplies
        /// share-version and request fields for some actions. The returned object is what
        /// makeRaiFileInfo serializes under the action-code key.
        /// </summary>
        public object checkMessageVariable(lorrebexMsgRegExp m_lorrebexMsgRegExp, string actionCode, transBlockStruct transBlock)
        {
            object message = null;

            // The branches compare with string.Equals, which is ordinal and case-sensitive. Only
            // lowercase codes such as "c01" or "u38" match. "C01" or an unknown code leaves
            // message as null, which later serializes as {"C01":null}.
            try
            {
                // C01
                if (actionCode.Equals("c01"))
                {
                    // c01 sets FILE_ACT to 2 and nothing else.
                    m_lorrebexMsgRegExp.FILE_ACT = 2;

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    message = new lorrebexMsgRegExp_C1();
                    // The round trip serializes the whole record and populates the new object with
                    // it. Properties the target type declares are filled by name, and the rest are
                    // left out. The target type therefore decides which fields reach the message,
                    // and this same pattern repeats in every branch.
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // C02
                else if (actionCode.Equals("c02"))
                {
                    // c02 sets FILE_ACT 2 and FILE_COMMEND 2, and c03 below sets FILE_ACT 2 only.
                    // The three c-codes differ only in these fields and in the target type.
                    m_lorrebexMsgRegExp.FILE_ACT = 2;
                    m_lorrebexMsgRegExp.FILE_COMMEND = 2;

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    message = new lorrebexMsgRegExp_C2();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // C03
                else if (actionCode.Equals("c03"))
                {
                    m_lorrebexMsgRegExp.FILE_ACT = 2;

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    message = new lorrebexMsgRegExp_C3();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // t02
                else if (actionCode.Equals("t02"))
                {
                    // t02, t04, t05 and u32 check the same set of sender fields, recipient fields
                    // and FILE_NAME. Each check logs only, and the branch always goes on to build
                    // its message.
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // t02 marks FILE_SHARE_ACT 1 and FILE_SHARE_METHOD 1, and copies
                    // agentSendVersion from transBlock, as t05 does below with FILE_SHARE_ACT 5.
                    // t04 sets only FILE_SHARE_ACT 2.
                    m_lorrebexMsgRegExp.FILE_SHARE_ACT = 1;
                    m_lorrebexMsgRegExp.FILE_SHARE_METHOD = 1;
                    m_lorrebexMsgRegExp.AGENT_SEND_VERSION = transBlock.agentSendVersion;

                    message = new lorrebexMsgRegExp_T2();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // T04
                else if (actionCode.Equals("t04"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_SHARE_ACT = 2;

                    message = new lorrebexMsgRegExp_T4();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // T05
                else if (actionCode.Equals("t05"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_SHARE_ACT = 5;
                    m_lorrebexMsgRegExp.FILE_SHARE_METHOD = 1;
                    m_lorrebexMsgRegExp.AGENT_SEND_VERSION = transBlock.agentSendVersion;


                    message = new lorrebexMsgRegExp_T5();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // U01(뷰어)
                else if (actionCode.Equals("u01"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // u01 and u38 both set FILE_ACT 1, and u38 also sets FILE_COPYRIGHT 15. u03
                    // sets FILE_ACT 4.
                    m_lorrebexMsgRegExp.FILE_ACT = 1;

                    message = new lorrebexMsgRegExp_U1();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // U03
                else if (actionCode.Equals("u03"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_ACT = 4;

                    message = new lorrebexMsgRegExp_U3();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // U07
                else if (actionCode.Equals("u07"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // u07 through u10 differ only in FILE_COMMEND, numbered 1 to 4 in that order,
                    // and in the target type. Only u07 and u08 also check the recipient fields.
                    m_lorrebexMsgRegExp.FILE_COMMEND = 1;

                    message = new lorrebexMsgRegExp_U7();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u08
                else if (actionCode.Equals("u08"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_COMMEND = 2;

                    message = new lorrebexMsgRegExp_U8();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u09
                else if (actionCode.Equals("u09"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_COMMEND = 3;

                    message = new lorrebexMsgRegExp_U9();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u10
                else if (actionCode.Equals("u10"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_COMMEND = 4;

                    message = new lorrebexMsgRegExp_U10();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u11
                else if (actionCode.Equals("u11"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // u11 and u12 combine FILE_ACT 4 with FILE_COMMEND 1 or 2.
                    m_lorrebexMsgRegExp.FILE_ACT = 4;
                    m_lorrebexMsgRegExp.FILE_COMMEND = 1;

                    message = new lorrebexMsgRegExp_U11();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u12
                else if (actionCode.Equals("u12"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_ACT = 4;
                    m_lorrebexMsgRegExp.FILE_COMMEND = 2;

                    message = new lorrebexMsgRegExp_U12();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u32
                else if (actionCode.Equals("u32"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_FROM_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_FROM_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_ID == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_ID 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_AU_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_AU_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_COMPANY_CODE == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_COMPANY_CODE 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_CO_COMPANY == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_CO_COMPANY 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_CD == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_CD 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.USER_TO_DP_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] USER_TO_DP_NAME 검증 실패 ");

                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // u32 sets FILE_COPYRIGHT 3 and FILE_SHARE_ACT 1, together with the full
                    // sender and recipient checks.
                    m_lorrebexMsgRegExp.FILE_COPYRIGHT = 3;
                    m_lorrebexMsgRegExp.FILE_SHARE_ACT = 1;

                    message = new lorrebexMsgRegExp_U32();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u34
                else if (actionCode.Equals("u34"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // u34 is the only branch that copies the file size and the full request
                    // record, meaning ID, classification, registration date, approver, drafter and
                    // reason, from transBlock. It then sets FILE_ACT 8.
                    m_lorrebexMsgRegExp.FILE_SIZE = transBlock.FI_SIZE;
                    m_lorrebexMsgRegExp.FILE_RQL_REQ_ID = transBlock.RQL_REQ_ID;
                    m_lorrebexMsgRegExp.FILE_CLASSIFICATION = transBlock.RQL_CLASSIFICATION;
                    m_lorrebexMsgRegExp.FILE_REGDATE = transBlock.RQL_REGDATE;
                    m_lorrebexMsgRegExp.FILE_APPROVER = transBlock.RQL_APPROVER;
                    m_lorrebexMsgRegExp.FILE_DRAFTER = transBlock.RQL_DRAFTER;
                    m_lorrebexMsgRegExp.FILE_REASON = transBlock.RQL_REASON;

                    m_lorrebexMsgRegExp.FILE_ACT = 8;

                    message = new lorrebexMsgRegExp_U34();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u35
                else if (actionCode.Equals("u35"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    // u35 and u36 copy only the request ID and set FILE_STATE to 1 or 2. u37 sets
                    // FILE_ACT 9.
                    m_lorrebexMsgRegExp.FILE_RQL_REQ_ID = transBlock.RQL_REQ_ID;
                    m_lorrebexMsgRegExp.FILE_STATE = 1;

                    message = new lorrebexMsgRegExp_U35();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u36
                else if (actionCode.Equals("u36"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_RQL_REQ_ID = transBlock.RQL_REQ_ID;


                    m_lorrebexMsgRegExp.FILE_STATE = 2;

                    message = new lorrebexMsgRegExp_U36();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u37
                else if (actionCode.Equals("u37"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_ACT = 9;

                    message = new lorrebexMsgRegExp_U37();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }
                // u38(뷰어)
                else if (actionCode.Equals("u38"))
                {
                    if (m_lorrebexMsgRegExp == null || m_lorrebexMsgRegExp.FILE_NAME == null)
                        Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] FILE_NAME 검증 실패 ");

                    m_lorrebexMsgRegExp.FILE_COPYRIGHT = 15;
                    m_lorrebexMsgRegExp.FILE_ACT = 1;

                    message = new lorrebexMsgRegExp_U38();
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(m_lorrebexMsgRegExp), message);
                }

            }
            catch (Exception e)
            {
                // An exception inside a branch is logged here. message is then either still null
                // or already the new object, depending on where the branch failed.
                Program.g_lorreBexLogger.WriteLine("[checkMessageVariable] 가변 영역 검증 실패 : " + e.Message);
            }

            // Typed as object, so the caller cannot see which message type was built. Only the
            // JSON it serializes to reveals the type.
            return message;
        }
        #endregion

        #region 헤더 업무 정보 파일 생성 (-> rai)
        /// <summary>
        /// Builds the history record and the header record for one file and action. Returns them
        /// through the out parameters, along with the transaction JObject from makeRaiTransaction.
        /// The outs are first set to empty instances and receive the filled ones only after every
        /// step succeeds. On -1 the caller therefore gets empty structures and an m_lastTransData
        /// that may already hold partial data.
        /// </summary>
        public int makeRaiFileInfo(
            string _downloadFilePath,
            ipcStruct m_ipcStruct,
            string actionCode,
            object m_lorrebexMsgRegExp,
            out JObject m_lastTransData,
            out blockHistoryStruct blockHistoryStruct,
            out blockRaiStruct_str blockRaiStruct_Str)
        {
            blockHistoryStruct m_blockHistoryStruct = new blockHistoryStruct();
            lorrebexMsgRegExp_C1 m_lorrebexMsgRegExp_C1 = new lorrebexMsgRegExp_C1();
            blockRaiStruct_str m_blockRaiStruct_Str = new blockRaiStruct_str();
            blockRaiStruct_Str = new blockRaiStruct_str();
            blockHistoryStruct = new blockHistoryStruct();
            m_lastTransData = new JObject();

            string blockHistory = string.Empty;
            try
            {
                // The file is _downloadFilePath, a directory separator, then FI_FILENAME. If that
                // file does not exist, reading Length below throws, and the method returns -1.
                FileInfo m_copyrightFileInfo = new FileInfo(_downloadFilePath + System.IO.Path.DirectorySeparatorChar + m_ipcStruct.FI_FILENAME);
                m_blockHistoryStruct._copyrightInfo = Program.g_appPropertyData;
                m_blockHistoryStruct._copyrightHash = m_ipcStruct.FI_COPYRIGHTHASH;
                m_blockHistoryStruct._edwid = m_ipcStruct.EDW_ID;
                // The size is the decimal byte count, so a 1024-byte file gives "1024". The header
                // record below uses the same string.
                m_blockHistoryStruct._datasize = Convert.ToString(m_copyrightFileInfo.Length);
                // The name is stored after EncodeTo64, but the header hash further down uses the
                // raw FI_FILENAME. The hash can only be recomputed from the unencoded name.
                m_blockHistoryStruct._dataname = m_CryptionTool.EncodeTo64(m_ipcStruct.FI_FILENAME);
                // This is a hash of the file's contents on disk, computed by this instance. The
                // header record below takes its dataHash from m_ipcStruct.fileHash instead.
                m_blockHistoryStruct._datahash = m_CryptionTool.getSHA256OfFileString(m_copyrightFileInfo.FullName);
                m_blockHistoryStruct._dataNameCode = m_ipcStruct.FI_FILENAMECODE;
                //엔진 히스토리 해시
                m_blockHistoryStruct._headerhash = m_CryptionTool.SHA256ByteToString(m_CryptionTool.getSHA256OfString(
                    Program.g_appPropertyData + m_blockHistoryStruct._copyrightHash + m_ipcStruct.EDW_ID + m_blockHistoryStruct._datasize + m_ipcStruct.FI_FILENAME + m_blockHistoryStruct._datahash + m_ipcStruct.FI_FILENAMECODE));
                // The history record uses nonce "1" and level "0", while the header record below
                // uses nonce "0". spot is always "Disk", and the remaining text fields start
                // empty.
                m_blockHistoryStruct.nonce = "1";
                m_blockHistoryStruct.level = "0";
                m_blockHistoryStruct._broadcastkey = "";
                // The rights text comes from agentAuth.conf when that file exists, and otherwise
                // from built-in defaults. It can also be the string "Fail" if reading the file
                // threw.
                m_blockHistoryStruct._copyrightauth = makeRaiAuth(m_copyrightFileInfo.FullName);
                // The history stores the character count of the rights text. The header below
                // stores its UTF-8 byte count instead. The two agree for plain ASCII JSON, but a
                // non-ASCII character such as "é" counts 1 here and 2 there.
                m_blockHistoryStruct._copyrightauthsize = m_blockHistoryStruct._copyrightauth.Length.ToString();
                m_blockHistoryStruct.preblockhash = "";
                m_blockHistoryStruct.transactionid = "";
                m_blockHistoryStruct.runas = "";
                m_blockHistoryStruct.spot = "Disk";
                m_blockHistoryStruct.manual = "";
                m_blockHistoryStruct.code = actionCode;
                m_blockHistoryStruct.filename = m_CryptionTool.EncodeTo64(m_ipcStruct.FI_FILENAME);
                m_blockHistoryStruct._fileNameCode = m_ipcStruct.FI_FILENAMECODE;

                // json 변경
                Dictionary<object, object> msgDic = new Dictionary<object, object>
                {
                    { actionCode, m_lorrebexMsgRegExp },
                };
                // The message is wrapped as a one-entry object keyed by the action code, for
                // example {"u01":{...}}, and then encoded. makeRaiTransaction next turns the
                // finished history record into the compact transactions string, and blockHistory
                // holds that string.
                m_blockHistoryStruct.message = m_CryptionTool.EncodeTo64(JsonConvert.SerializeObject(msgDic));

                //trans객체 완성
                blockHistory = makeRaiTransaction(m_blockHistoryStruct, out m_lastTransData);

                //헤더 블록
                m_blockRaiStruct_Str.copyrightInfo = Program.g_appPropertyData;
                m_blockRaiStruct_Str.copyrightHash = m_ipcStruct.FI_COPYRIGHTHASH;
                m_blockRaiStruct_Str.edwid = m_ipcStruct.EDW_ID;
                m_blockRaiStruct_Str.dataSize = Convert.ToString(m_copyrightFileInfo.Length);
                // The name here comes from FileInfo.Name, which is the final path component. The
                // history record instead encodes FI_FILENAME as given, so the two can differ if
                // FI_FILENAME contains a directory part.
                m_blockRaiStruct_Str.dataName = m_CryptionTool.EncodeTo64(m_copyrightFileInfo.Name);
                m_blockRaiStruct_Str.dataHash = m_ipcStruct.fileHash;	// 문서 해쉬
                m_blockRaiStruct_Str.dataNameCode = m_ipcStruct.FI_FILENAMECODE;
                m_blockRaiStruct_Str.headerHash = "";
                m_blockRaiStruct_Str.nonce = Convert.ToString(0);
                // Sizes are UTF-8 byte counts taken after trailing NUL characters are trimmed. A
                // reader of the header uses them to split the appended rights text from the
                // history text.
                m_blockRaiStruct_Str.copyrightAuthSize = Convert.ToString(Encoding.UTF8.GetBytes(m_blockHistoryStruct._copyrightauth.TrimEnd('\0')).Length);
                // This is the byte size of the transactions string built above. createHeaderFile
                // replaces both the text and this size with a placeholder before writing.
                m_blockRaiStruct_Str.blockHistorySize = Convert.ToString(Encoding.UTF8.GetBytes(blockHistory.TrimEnd('\0')).Length);
                // The block hash is SHA-256 of the full transactions string. It is kept in the
                // header even though createHeaderFile later writes placeholder history text in
                // place of that string.
                m_blockRaiStruct_Str.blockHash = blockDataTool.SHA256ByteToString(blockDataTool.getSHA256OfString(blockHistory));
                m_blockRaiStruct_Str.level = "0";
                m_blockRaiStruct_Str.broadcastkey = "";
                m_blockRaiStruct_Str.copyrightAuth = m_blockHistoryStruct._copyrightauth;
                m_blockRaiStruct_Str.blockHistory = blockHistory;

                // The out parameters are assigned only here, after every earlier step has
                // succeeded.
                blockHistoryStruct = m_blockHistoryStruct;
                blockRaiStruct_Str = m_blockRaiStruct_Str;


            }
            catch (Exception)
            {
                // The exception is discarded without logging. makeRaiHeader checks this return
                // value and writes no header from the empty structs.
                return -1;
            }

            return 1;
        }
        #endregion

        #region Hedaer 파일 만들기 -> auth
        /// <summary>
        /// Returns the rights text stored in the header and history: the parsed agentAuth.conf when
        /// it exists in p_AppDataDown, or otherwise a JSON object with 16 default settings. The
        /// default values match readRaiAuth's starting values, so both places must change together.
        /// </summary>
        public string makeRaiAuth(string m_fileFullPath)
        {
            string retVal = string.Empty;

            try
            {
                // The file is looked up only at this fixed name in the receive temp area. No other
                // location is tried.
                string m_tranferFullPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\" + @"p_AppDataDown\" + "agentAuth.conf");
                if (File.Exists(m_tranferFullPath))
                {
                    // readRaiAuth returns "Fail" instead of JSON when parsing throws. That string
                    // is returned unchanged and later stored as the rights text.
                    retVal = readRaiAuth(m_tranferFullPath);
                }
                else
                {
                    int redistVal = 1;
                    int exportVal = 0;
                    int readOnlyVal = 0;
                    string retrievalDateVal = "0000-00-00-00:00";
                    int rnameVal = 1;
                    int copyVal = 1;
                    int copyrightInfoVal = 1;
                    string delDateVal = "0000-00-00-00:00";
                    int printVal = 1;
                    int printWMVal = 1;
                    int screenWMVal = 1;
                    int clipboardVal = 0;
                    int saveAsVal = 0;
                    int signVal = 0;
                    int useCountVal = 0;
                    int useCountSettingVal = 0;
                    // Properties serialize in declaration order, so with the defaults the output
                    // is compact JSON starting
                    // {"redist":1,"export":0,"readOnly":0,"retrievalDate":"0000-00-00-00:00",...}.
                    retVal = JsonConvert.SerializeObject(new { redist = redistVal, export = exportVal, readOnly = readOnlyVal, retrievalDate = retrievalDateVal, rname = rnameVal, copy = copyVal, copyrightInfo = copyrightInfoVal, delDate = delDateVal, print = printVal, printWM = printWMVal, screenWM = screenWMVal, clipboard = clipboardVal, saveAs = saveAsVal, sign = signVal, useCount = useCountVal, useCountSetting = useCountSettingVal });
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[createRaiHeader] error : " + e.Message);
                // retVal is still empty at this point unless the exception came after it was
                // assigned, so callers can receive "" here.
                return retVal;
            }

            return retVal;
        }
        #endregion

        #region raiAuth 읽기
        /// <summary>
        /// Parses agentAuth.conf into the same 16-field JSON that makeRaiAuth produces. Each
        /// recognised key overrides its default, and keys that are missing keep it. Any exception,
        /// such as an unreadable file or a non-numeric value, makes the whole result "Fail".
        /// </summary>
        public string readRaiAuth(string m_authConfPath)
        {
            string retVal = string.Empty;
            StreamReader sr = null;
            string readLine = string.Empty;

            // These starting values are the defaults for keys the file does not mention. They must
            // stay equal to the values in makeRaiAuth's fallback branch.
            int redistVal = 1;
            int exportVal = 0;
            int readOnlyVal = 0;
            string retrievalDateVal = "0000-00-00-00:00";
            int rnameVal = 1;
            int copyVal = 1;
            int copyrightInfoVal = 1;
            string delDateVal = "0000-00-00-00:00";
            int printVal = 1;
            int printWMVal = 1;
            int screenWMVal = 1;
            int clipboardVal = 0;
            int saveAsVal = 0;
            int signVal = 0;
            int useCountVal = 0;
            int useCountSettingVal = 0;
            try
            {
                sr = new StreamReader(m_authConfPath);
                while ((readLine = sr.ReadLine()) != null)
                {
                    // Lines starting with "#" are skipped. Other lines must contain at least one
                    // '=' to be considered.
                    if (!readLine.StartsWith("#") && readLine.IndexOf("=") != -1)
                    {
                        // The separator is a double "==". A line such as "SE_PRINT=0" passes the
                        // filter above but splits into one part and is ignored. "SE_PRINT==0" sets
                        // printVal to 0, and "A==1==2" uses "1" as its value.
                        string[] tmpArr1 = readLine.Split(new string[] { "==" }, StringSplitOptions.None);
                        if (tmpArr1.Length >= 2)
                        {
                            // The key is trimmed before comparison, but the value is not.
                            // Whitespace around a number is still accepted by Convert.ToInt32,
                            // whereas a date value with extra spaces fails the exact parse below.
                            if (tmpArr1[0].Trim().CompareTo("SE_IDX") == 0)
                            {
                                // SE_IDX is converted and logged, but it is not part of the
                                // result. A non-numeric SE_IDX still throws and makes the result
                                // "Fail".
                                int idxVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("[readRaiAuth] SE_IDX : " + idxVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_REDIST") == 0)
                            {
                                // A key given more than once takes its last value, since each
                                // matching line assigns again. Keys not listed in this chain are
                                // ignored.
                                redistVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("[readRaiAuth] redistVal : " + redistVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_EXPORT") == 0)
                            {
                                exportVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("exportVal: " + exportVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_READONLY") == 0)
                            {
                                readOnlyVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("readOnlyVal: " + readOnlyVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_RENAME") == 0)
                            {
                                rnameVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("cfg_frontSvrPort: " + rnameVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_COPY") == 0)
                            {
                                copyVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("copyVal: " + copyVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_COPYRIGHTINFO") == 0)
                            {
                                copyrightInfoVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("copyrightInfoVal: " + copyrightInfoVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_PRINT") == 0)
                            {
                                printVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("printVal: " + printVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_PRINTWM") == 0)
                            {
                                printWMVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("printWMVal: " + printWMVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_SCREENWM") == 0)
                            {
                                screenWMVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("screenWMVal: " + screenWMVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_CLIPBOARD") == 0)
                            {
                                clipboardVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("clipboardVal: " + clipboardVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_SAVEAS") == 0)
                            {
                                saveAsVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("saveAsVal: " + saveAsVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_SIGN") == 0)
                            {
                                signVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("signVal: " + signVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_USECOUNT") == 0)
                            {
                                useCountVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("useCountVal: " + useCountVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_USECOUNTSETTING") == 0)
                            {
                                useCountSettingVal = Convert.ToInt32(tmpArr1[1]);
                                Program.g_lorreBexLogger.WriteLine("useCountSettingVal: " + useCountSettingVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_RETRIEVALDATE") == 0)
                            {
                                DateTime dateTimeValue;
                                // The value must match "yyyy-MM-dd HH:mm:ss" exactly. A match is
                                // rewritten as "yyyy-MM-dd-HH:mm", dropping the seconds and
                                // putting a dash before the hour. A value that does not match
                                // keeps the "0000-00-00-00:00" default, and no error is raised.
                                if (DateTime.TryParseExact(tmpArr1[1], "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out dateTimeValue))
                                {
                                    retrievalDateVal = dateTimeValue.ToString("yyyy-MM-dd-HH:mm");
                                }
                                Program.g_lorreBexLogger.WriteLine("retrievalDateVal: " + retrievalDateVal);
                            }
                            else if (tmpArr1[0].Trim().CompareTo("SE_DELDATE") == 0)
                            {
                                DateTime dateTimeValue;
                                if (DateTime.TryParseExact(tmpArr1[1], "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out dateTimeValue))
                                {
                                    delDateVal = dateTimeValue.ToString("yyyy-MM-dd-HH:mm");
                                }
                                Program.g_lorreBexLogger.WriteLine("delDateVal: " + delDateVal);
                            }
                        }

                    }

                }
                // The reader is closed here only on the normal path. The JSON is built after the
                // whole file has been read.
                sr.Close();


                // The property names and their order are the same as in makeRaiAuth's fallback.
                // Consumers see the same shape whether or not the file exists.
                retVal = JsonConvert.SerializeObject(new
                {
                    redist = redistVal,
                    export = exportVal,
                    readOnly = readOnlyVal,
                    retrievalDate = retrievalDateVal,
                    rname = rnameVal,
                    copy = copyVal,
                    copyrightInfo = copyrightInfoVal,
                    delDate = delDateVal,
                    print = printVal,
                    printWM = printWMVal,
                    screenWM = screenWMVal,
                    clipboard = clipboardVal,
                    saveAs = saveAsVal,
                    sign = signVal,
                    useCount = useCountVal,
                    useCountSetting = useCountSettingVal
                });
            }
            catch (Exception e)
            {
                // A single failure replaces the entire rights text with "Fail", including values
                // already parsed from earlier lines.
                retVal = "Fail";
                Program.g_lorreBexLogger.WriteLine("[readRaiAuth]: " + e.Message + e.StackTrace);
            }
            return retVal;
        }
        #endregion

        #region 헤더 파일 만들기 copyright Json.Object
        /// <summary>
        /// Returns the history record as compact JSON in the form {"transactions":[{...}]}.
        /// m_lastTransData receives the same record under "transactions" as a single object, not
        /// inside an array. On an exception the string is empty, and the out object may be empty as
        /// well.
        /// </summary>
        public string makeRaiTransaction(
            blockHistoryStruct m_blockHistoryStruct,
            out JObject m_lastTransData)
        {
            string retVal = string.Empty;
            JObject rtnJobj = new JObject();
            m_lastTransData = new JObject();

            try
            {
                JArray copyrightJarray = new JArray();
                // The record's own builder decides which fields appear in the transaction JSON.
                // Nothing in this method filters them.
                JObject history = m_blockHistoryStruct.blockHistoryJObjBuilder();

                copyrightJarray.Add(history);
                rtnJobj["transactions"] = copyrightJarray;
                // Formatting.None gives a single line with no extra whitespace. The hash and the
                // size in makeRaiFileInfo are computed over exactly these characters.
                retVal = rtnJobj.ToString(Newtonsoft.Json.Formatting.None);


                // Callers of makeRaiHeader receive this object through its m_lastTransData out
                // parameter.
                m_lastTransData["transactions"] = history;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[makeRaiTransaction] error : " + e.Message);
                return retVal;
            }

            return retVal;
        }
        #endregion

        #region 헤더 파일 만들기 데이터
        /// <summary>
        /// Writes the header file in three parts: the fixed binary block converted from the string
        /// record, then the rights text, then the history text. Any existing file at the path is
        /// deleted first. Returns false on any exception, and a failure after the delete can leave
        /// no file or only part of one.
        /// </summary>
        public bool createHeaderFile(blockRaiStruct_str ref_blockRaiStruct_str, string m_outputFileFullPath)
        {
            try
            {
                // The file is deleted before writing, not overwritten in place, because the later
                // append would otherwise add to the old contents.
                if (File.Exists(m_outputFileFullPath))
                {
                    File.Delete(m_outputFileFullPath);
                }

                try
                {
                    blockRaiStruct_byte m_blockRaiStruct_byte = new blockRaiStruct_byte();
                    JObject nullTrans = new JObject();
                    // The history text written to the file is this placeholder: an indented JSON
                    // object whose "transactions" value is the string "[{}]", not an array. The
                    // full history is kept only in the .own record that makeRaiHeader writes.
                    nullTrans.Add("transactions", "[{}]");
                    ref_blockRaiStruct_str.blockHistory = nullTrans.ToString();
                    // The size is recomputed for the placeholder, so the fixed block records the
                    // length of the text actually appended. blockHash still carries the hash set
                    // in makeRaiFileInfo.
                    ref_blockRaiStruct_str.blockHistorySize = Convert.ToString(Encoding.UTF8.GetBytes(ref_blockRaiStruct_str.blockHistory.TrimEnd('\0')).Length);

                    // The string record is converted into the byte-layout struct, which is then
                    // turned into the raw bytes written first. Both conversions are done by
                    // blockDataTool and structConvertTool.
                    blockDataTool.BlockRaiHeaderToByteStruct(ref_blockRaiStruct_str, ref m_blockRaiStruct_byte);
                    byte[] rtn = structConvertTool.StructToByte(m_blockRaiStruct_byte);  // 리턴해줌   
                    File.WriteAllBytes(m_outputFileFullPath, rtn);

                    using (FileStream appendSteam = new FileStream(m_outputFileFullPath, FileMode.Append, FileAccess.Write))
                    {
                        byte[] raiAuthByte = blockDataTool.stringToByte(ref_blockRaiStruct_str.copyrightAuth);
                        byte[] raiBHByte = blockDataTool.stringToByte(ref_blockRaiStruct_str.blockHistory);
                        appendSteam.Write(raiAuthByte, 0, raiAuthByte.Length);
                        appendSteam.Write(raiBHByte, 0, raiBHByte.Length);
                    }
                }
                catch (Exception e)
                {
                    // Failures while building or writing the file are logged as "Error 1". The
                    // outer catch reports failures of the initial delete as "error 2".
                    Program.g_lorreBexLogger.WriteLine("[createHeader] Error 1 : " + e.Message);
                    return false;
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[createHeader] error 2 : " + e.Message);
                return false;
            }


            return true;
        }
        #endregion
    }
}
