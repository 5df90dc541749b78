/*
 * Adds and removes rows in a local SQLite database, one table per method. Every method follows the
 * same path. It opens a new connection from connectString and builds one SQL statement. It binds
 * values from the given tbSqlStruct as named parameters, runs ExecuteNonQuery, and wraps the
 * outcome in a one-element list. Any exception is caught, logged through Program.g_lorreBexLogger
 * and reported as -1. No connection outlives a call. The only shared inputs are connectString,
 * SQLSPACE and the logger.
 */
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        /******************************************************
         * @method           : insertTB_FILESENDER
         * @brief            : TB_FILESENDER 테이블에 정보 삽입
         * @param            : FILESENDER 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> insertTB_FILESENDER(tbSqlStruct m_sqlData)
        {
            // This holds the single result record returned to the caller. The record is added only
            // after the try/catch, so the list always has exactly one element, whether or not the
            // insert worked.
            List<tbSqlStruct> list = new List<tbSqlStruct>(); 
            // This stays 0 if the statement runs but reports no rows. It becomes the new rowid on
            // success and -1 on any exception, so a caller can tell the three outcomes apart from
            // returnVal alone.
            long result = 0;

            // Every failure lands in the single catch below instead of reaching the caller. That
            // covers opening the database, preparing the SQL and a constraint violation during the
            // insert.
            try
            {
                // A new connection per call makes the LastInsertRowId read below meaningful,
                // because no other statement can run on this connection between the insert and the
                // read. The using blocks dispose the command and the connection before the catch
                // block runs.
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // SQLite pairs the fourteen columns with the fourteen placeholders by
                        // position. A column added or moved here needs the same change in the
                        // VALUES list and a matching AddWithValue call.
                        string queryString ="INSERT INTO" + SQLSPACE +
                                            "TB_FILESENDER (FS_CU_IDX, FS_FI_IDX, FS_SEND_TIME, FS_RCV_STATE, FS_RCV_TIME, FS_DEL_FILE, FS_DEL_FILE_TIME, FS_MOD_FILE, FS_MOD_FILE_TIME, FS_RETURN_FILE, FS_RETURN_FILE_TIME, FS_DEL_SEND_FILE, FS_DEL_SEND_FILE_START, FS_DEL_SEND_FILE_END)" + SQLSPACE +
                                            "VALUES (@FS_CU_IDX, @FS_FI_IDX, @FS_SEND_TIME, @FS_RCV_STATE, @FS_RCV_TIME, @FS_DEL_FILE, @FS_DEL_FILE_TIME, @FS_MOD_FILE, @FS_MOD_FILE_TIME, @FS_RETURN_FILE, @FS_RETURN_FILE_TIME, @FS_DEL_SEND_FILE, @FS_DEL_SEND_FILE_START, @FS_DEL_SEND_FILE_END)";
                        // The logged text is the query before the doubled-SQLSPACE collapse on the
                        // next statement, so it can differ from the text that actually runs.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_FILESENDER][queryString] : " + queryString);

                        // This collapses each pair of adjacent SQLSPACE strings into one.
                        // String.Replace works left to right on non-overlapping matches, so three
                        // in a row become two, not one.
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // Values are bound by name, not by position. The object cast lets
                        // AddWithValue choose each parameter's type from the field's runtime
                        // value.
                        sqlCmd.Parameters.AddWithValue("@FS_CU_IDX", (object)m_sqlData.FS_CU_IDX);
                        sqlCmd.Parameters.AddWithValue("@FS_FI_IDX", (object)m_sqlData.FS_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@FS_SEND_TIME", (object)m_sqlData.FS_SEND_TIME);
                        sqlCmd.Parameters.AddWithValue("@FS_RCV_STATE", (object)m_sqlData.FS_RCV_STATE);
                        sqlCmd.Parameters.AddWithValue("@FS_RCV_TIME", (object)m_sqlData.FS_RCV_TIME);
                        sqlCmd.Parameters.AddWithValue("@FS_DEL_FILE", (object)m_sqlData.FS_DEL_FILE);
                        sqlCmd.Parameters.AddWithValue("@FS_DEL_FILE_TIME", (object)m_sqlData.FS_DEL_FILE_TIME);
                        sqlCmd.Parameters.AddWithValue("@FS_MOD_FILE", (object)m_sqlData.FS_MOD_FILE);
                        sqlCmd.Parameters.AddWithValue("@FS_MOD_FILE_TIME", (object)m_sqlData.FS_MOD_FILE_TIME);
                        sqlCmd.Parameters.AddWithValue("@FS_RETURN_FILE", (object)m_sqlData.FS_RETURN_FILE);
                        sqlCmd.Parameters.AddWithValue("@FS_RETURN_FILE_TIME", (object)m_sqlData.FS_RETURN_FILE_TIME);
                        sqlCmd.Parameters.AddWithValue("@FS_DEL_SEND_FILE", (object)m_sqlData.FS_DEL_SEND_FILE);
                        sqlCmd.Parameters.AddWithValue("@FS_DEL_SEND_FILE_START", (object)m_sqlData.FS_DEL_SEND_FILE_START);
                        sqlCmd.Parameters.AddWithValue("@FS_DEL_SEND_FILE_END", (object)m_sqlData.FS_DEL_SEND_FILE_END);

                        // For this single-row INSERT, ExecuteNonQuery returns the number of rows
                        // written, 1 when it succeeds.
                        result = sqlCmd.ExecuteNonQuery();

                        // Only a positive count triggers the id lookup. For example, a successful
                        // insert gives 1, which is then replaced by the assigned rowid, say 42. A
                        // count of 0 is passed through unchanged.
                        if (result > 0)
                        {
                            // LastInsertRowId gives the rowid of the most recent successful insert
                            // on this connection, which can only be the statement just run.
                            result = connection.LastInsertRowId;
                        }
                    }                    
                }                
            }
            catch (Exception e)
            {
                // This overrides whatever result held, so a failure reads as -1 no matter how far
                // the method got before the exception.
                result = -1;
                // Only the exception message is logged, not the stack trace or the bound values.
                Program.g_lorreBexLogger.WriteLine("[insertTB_FILESENDER] error insertTB_FILESENDER 삽입에 실패했습니다. " + e.Message);
            }
            // The return record is built outside the try block so that the success path and the
            // failure path share it.
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : insertTB_FILERECEIVER
         * @brief            : TB_FILERECEIVER 테이블에 정보 삽입
         * @param            : FILERECEIVER 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> insertTB_FILERECEIVER(tbSqlStruct m_sqlData)
        {
            // This follows the same flow as insertTB_FILESENDER. It returns a one-element list
            // whose returnVal is the new rowid, 0 when nothing was written, or -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The seven columns pair with the seven placeholders by position. The
                        // @FR_RCV_RETURNE_DATE placeholder must be spelled exactly as in the
                        // AddWithValue call below, or that value is not bound.
                        string queryString = "INSERT INTO" + SQLSPACE +
                                            "TB_FILERECEIVER (FR_CU_IDX, FR_FI_IDX, FR_RCV_DEL_FILE, FR_RCV_DEL_DATE, FR_RCV_RETURN_FILE, FR_RCV_RETURNE_DATE, FR_DEL_DATE)" + SQLSPACE +
                                            "VALUES (@FR_CU_IDX, @FR_FI_IDX, @FR_RCV_DEL_FILE, @FR_RCV_DEL_DATE, @FR_RCV_RETURN_FILE, @FR_RCV_RETURNE_DATE, @FR_DEL_DATE)";
                        // As with the sender insert, this logs the text before the SQLSPACE
                        // collapse and before any values are bound.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_FILERECEIVER][queryString] : " + queryString);

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // Each placeholder is bound from the FR_ field of the same name in
                        // m_sqlData.
                        sqlCmd.Parameters.AddWithValue("@FR_CU_IDX", (object)m_sqlData.FR_CU_IDX);
                        sqlCmd.Parameters.AddWithValue("@FR_FI_IDX", (object)m_sqlData.FR_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@FR_RCV_DEL_FILE", (object)m_sqlData.FR_RCV_DEL_FILE);
                        sqlCmd.Parameters.AddWithValue("@FR_RCV_DEL_DATE", (object)m_sqlData.FR_RCV_DEL_DATE);
                        sqlCmd.Parameters.AddWithValue("@FR_RCV_RETURN_FILE", (object)m_sqlData.FR_RCV_RETURN_FILE);
                        sqlCmd.Parameters.AddWithValue("@FR_RCV_RETURNE_DATE", (object)m_sqlData.FR_RCV_RETURNE_DATE);
                        sqlCmd.Parameters.AddWithValue("@FR_DEL_DATE", (object)m_sqlData.FR_DEL_DATE);

                        // ExecuteNonQuery returns 1 when the single row is stored.
                        result = sqlCmd.ExecuteNonQuery();

                        if (result > 0)
                        {
                            // The count is swapped for the rowid, read from this call's own
                            // connection.
                            result = connection.LastInsertRowId;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The -1 marker replaces any count or rowid already in result.
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_FILERECEIVER] error insertTB_FILERECEIVER 삽입에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : insertTB_REQUEST_LIST
         * @brief            : TB_REQUEST_LIST 테이블에 정보 삽입 (pki 연동 관련 부분)
         * @param            : REQUEST_LIST 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> insertTB_REQUEST_LIST(tbSqlStruct m_sqlData)
        {
            // Unlike the two inserts above, this returns the affected-row count (1 on success),
            // not the new rowid. A caller that needs the id must look it up separately.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // RQL_REGDATE is not taken from the struct. SQLite's datetime('now')
                        // stamps it when the statement runs, as UTC text in YYYY-MM-DD HH:MM:SS
                        // form, so nine columns receive eight bound values.
                        string queryString =    "INSERT INTO" + SQLSPACE +
                                                "TB_REQUEST_LIST (RQL_FI_IDX, RQL_REQ_ID, RQL_CLASSIFICATION, RQL_APPROVER, RQL_DRAFTER, RQL_REGDATE, RQL_STATE, RQL_ORDER, RQL_REASON)" + SQLSPACE +
                                                "VALUES (@RQL_FI_IDX, @RQL_REQ_ID, @RQL_CLASSIFICATION, @RQL_APPROVER, @RQL_DRAFTER, datetime('now'), @RQL_STATE, @RQL_ORDER, @RQL_REASON);";

                        // Nothing is logged before execution in this method, so the log shows this
                        // insert only when it fails.
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // The eight bindings match the eight @ placeholders by name. Their order
                        // here does not matter.
                        sqlCmd.Parameters.AddWithValue("@RQL_FI_IDX", (object)m_sqlData.RQL_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@RQL_REQ_ID", (object)m_sqlData.RQL_REQ_ID);
                        sqlCmd.Parameters.AddWithValue("@RQL_CLASSIFICATION", (object)m_sqlData.RQL_CLASSIFICATION);
                        sqlCmd.Parameters.AddWithValue("@RQL_APPROVER", (object)m_sqlData.RQL_APPROVER);
                        sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", (object)m_sqlData.RQL_DRAFTER);
                        sqlCmd.Parameters.AddWithValue("@RQL_STATE", (object)m_sqlData.RQL_STATE);
                        sqlCmd.Parameters.AddWithValue("@RQL_ORDER", (object)m_sqlData.RQL_ORDER);
                        sqlCmd.Parameters.AddWithValue("@RQL_REASON", (object)m_sqlData.RQL_REASON);

                        // result keeps this count, and no LastInsertRowId lookup follows.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a failed Open, reduces to -1 with only its message
                // logged.
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_REQUEST_LIST] 파일 전송 리스트 등록 실패 :  " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : insertTB_COPYRIGHT_INFO
         * @brief            : TB_COPYRIGHT_INFO 테이블에 정보 삽입 (pki 연동 관련 부분)
         * @param            : COPYRIGHT_INFO 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> insertTB_COPYRIGHT_INFO(tbSqlStruct m_sqlData)
        {
            // Like insertTB_REQUEST_LIST, this reports the affected-row count rather than a rowid.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // All fifteen columns come from m_sqlData, CI_RQL_IDX included. This
                        // method reads no other table, so that index value is inserted exactly as
                        // the caller supplied it.
                        string queryString =    "INSERT INTO" + SQLSPACE +
                                                "TB_COPYRIGHT_INFO (CI_RQL_IDX, CI_REDIST, CI_READONLY, CI_RENAME, CI_COPY_INFO, CI_PRINT, CI_SCREEN_WM, CI_SAVEAS, CI_EXPORT, CI_COPY, CI_PRINT_WM, CI_CLIPBOARD, CI_SIGN, CI_USECOUNT, CI_USECOUNTSETTING)" + SQLSPACE +
                                                "VALUES (@CI_RQL_IDX, @CI_REDIST, @CI_READONLY, @CI_RENAME, @CI_COPY_INFO, @CI_PRINT, @CI_SCREEN_WM, @CI_SAVEAS, @CI_EXPORT, @CI_COPY, @CI_PRINT_WM, @CI_CLIPBOARD, @CI_SIGN, @CI_USECOUNT, @CI_USECOUNTSETTING)";

                        // The collapsed text becomes the command. The query is not logged for this
                        // insert.
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // The fifteen AddWithValue calls mirror the fifteen placeholders one to
                        // one. Each new column needs one more call here.
                        sqlCmd.Parameters.AddWithValue("@CI_RQL_IDX", (object)m_sqlData.CI_RQL_IDX);
                        sqlCmd.Parameters.AddWithValue("@CI_REDIST", (object)m_sqlData.CI_REDIST);
                        sqlCmd.Parameters.AddWithValue("@CI_READONLY", (object)m_sqlData.CI_READONLY);
                        sqlCmd.Parameters.AddWithValue("@CI_RENAME", (object)m_sqlData.CI_RENAME);
                        sqlCmd.Parameters.AddWithValue("@CI_COPY_INFO", (object)m_sqlData.CI_COPY_INFO);
                        sqlCmd.Parameters.AddWithValue("@CI_PRINT", (object)m_sqlData.CI_PRINT);
                        sqlCmd.Parameters.AddWithValue("@CI_SCREEN_WM", (object)m_sqlData.CI_SCREEN_WM);
                        sqlCmd.Parameters.AddWithValue("@CI_SAVEAS", (object)m_sqlData.CI_SAVEAS);
                        sqlCmd.Parameters.AddWithValue("@CI_EXPORT", (object)m_sqlData.CI_EXPORT);
                        sqlCmd.Parameters.AddWithValue("@CI_COPY", (object)m_sqlData.CI_COPY);
                        sqlCmd.Parameters.AddWithValue("@CI_PRINT_WM", (object)m_sqlData.CI_PRINT_WM);
                        sqlCmd.Parameters.AddWithValue("@CI_CLIPBOARD", (object)m_sqlData.CI_CLIPBOARD);
                        sqlCmd.Parameters.AddWithValue("@CI_SIGN", (object)m_sqlData.CI_SIGN);
                        sqlCmd.Parameters.AddWithValue("@CI_USECOUNT", (object)m_sqlData.CI_USECOUNT);
                        sqlCmd.Parameters.AddWithValue("@CI_USECOUNTSETTING", (object)m_sqlData.CI_USECOUNTSETTING);

                        // A successful insert yields 1, and result stays at that value.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Failure gives -1. The log label shares its wording with the request-list insert,
                // so the bracketed method name is what tells the two apart.
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_COPYRIGHT_INFO] 파일 전송 리스트 등록 실패 :  " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : insertTB_USER
         * @brief            : TB_USER 테이블에 정보 삽입 (pki 연동 관련 부분)
         * @param            : USER 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> insertTB_USER(tbSqlStruct m_sqlData)
        {
            // This returns the affected-row count, 1 for a stored user or -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // string.Format receives no arguments, so the text passes through
                        // unchanged as long as it holds no braces. A brace added to this SQL would
                        // be read as a format item and make Format throw, which ends as -1.
                        string queryString = string.Format("INSERT INTO TB_USER (" + SQLSPACE + "AU_ID, AU_PASSWORD" + SQLSPACE + ") VALUES (" + SQLSPACE + "@AU_ID, @AU_PASSWORD" + SQLSPACE + ")");
                        // No doubled-SQLSPACE collapse is applied here, so the spacing built into
                        // the string is sent exactly as written.
                        sqlCmd.CommandText = queryString;

                        // AU_ID and AU_PASSWORD are stored exactly as they appear in the struct.
                        // This method does no hashing or encoding of its own.
                        sqlCmd.Parameters.AddWithValue("@AU_ID", (object)m_sqlData.AU_ID);
                        sqlCmd.Parameters.AddWithValue("@AU_PASSWORD", (object)m_sqlData.AU_PASSWORD);

                        // A duplicate or rejected row raises an exception from SQLite rather than
                        // returning 0, so it surfaces as -1.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                // Only the exception message is written, not the values that were bound.
                Program.g_lorreBexLogger.WriteLine("[insertTB_USER] error 사용자 패스워드 해시 값 삽입에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : insertTB_CRTRACE
         * @brief            : TB_CRTRACE 테이블에 정보 삽입 (pki 연동 관련 부분)
         * @param            : CRTRACE 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> insertTB_CRTRACE(tbSqlStruct m_sqlData)
        {
            // This returns the affected-row count, 1 on success or -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // CTR_REGDATE is filled by SQLite's datetime('now') at execution time, not
                        // from the struct, which leaves eight bound values for the nine columns.
                        string queryString = string.Format("INSERT INTO TB_CRTRACE (" + SQLSPACE + "CTR_GROUPID, CTR_FI_IDX, CTR_COPYRIGHTINFO, CTR_SUPERID, CTR_LEVEL, CTR_NEXTID, CTR_REGDATE, CTR_ISDEL, CTR_STATE" + SQLSPACE + ") VALUES (" + SQLSPACE + "@CTR_GROUPID, @CTR_FI_IDX, @CTR_COPYRIGHTINFO, @CTR_SUPERID, @CTR_LEVEL, @CTR_NEXTID, datetime('now'), @CTR_ISDEL, @CTR_STATE" + SQLSPACE + ")");
                        sqlCmd.CommandText = queryString;
                        // This logs the command text before any parameters are added, so the
                        // values themselves never reach the log.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // These parameters are added in a different order from the column list.
                        // That is harmless because each value is matched by its @name, not by
                        // position.
                        sqlCmd.Parameters.AddWithValue("@CTR_FI_IDX", (object)m_sqlData.CTR_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@CTR_COPYRIGHTINFO", (object)m_sqlData.CTR_COPYRIGHTINFO);
                        sqlCmd.Parameters.AddWithValue("@CTR_GROUPID", (object)m_sqlData.CTR_GROUPID);
                        sqlCmd.Parameters.AddWithValue("@CTR_SUPERID", (object)m_sqlData.CTR_SUPERID);
                        sqlCmd.Parameters.AddWithValue("@CTR_NEXTID", (object)m_sqlData.CTR_NEXTID);
                        sqlCmd.Parameters.AddWithValue("@CTR_LEVEL", (object)m_sqlData.CTR_LEVEL);
                        sqlCmd.Parameters.AddWithValue("@CTR_ISDEL", (object)m_sqlData.CTR_ISDEL);
                        sqlCmd.Parameters.AddWithValue("@CTR_STATE", (object)m_sqlData.CTR_STATE);

                        // The count from ExecuteNonQuery is returned without a rowid lookup.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                // The -1 marker replaces any earlier value of result.
                Program.g_lorreBexLogger.WriteLine("[insertTB_CRTRACE] error TB_CRTRACE 삽입에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_FILE
         * @brief            : TB_FILE 테이블에 정보 삭제 (pki 연동 관련 부분)
         * @param            : FILE 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_FILE(tbSqlStruct m_sqlData)
        {
            // This returns how many rows were deleted. That is 0 when nothing matches, more than 1
            // if several live rows share the same FI_FILENAMECODE, and -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Both conditions must hold. A row with the same code but an FI_USABLE of
                        // 2 is left in place, and deleteTB_FILEUnUsable is the method that removes
                        // such rows.
                        string queryString = string.Format("DELETE FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE AND FI_USABLE = @FI_USABLE");
                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", (object)m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", 1); // DB 무결성 확보를 위해서라도 살아있는 데이터만 삭제하도록 한다.
                        // These two lines log the values actually bound, which the command-text
                        // log above does not show.
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE][FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE][FI_USABLE] : " + 1);

                        // The deleted-row count is returned as is. 0 is not treated as an error.
                        result = sqlCmd.ExecuteNonQuery();                        
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE] error TB_FILE 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_FILEUnUsable
         * @brief            : TB_FILE 테이블에 정보 삭제 (pki 연동 관련 부분)
         * @param            : FILE 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_FILEUnUsable(tbSqlStruct m_sqlData)
        {
            // This runs the same statement as deleteTB_FILE and differs only in the FI_USABLE
            // value it binds: 2 here against 1 there. Rows whose FI_USABLE is neither value are
            // removed by neither method.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string queryString = string.Format("DELETE FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE AND FI_USABLE = @FI_USABLE");
                        sqlCmd.CommandText = queryString;
                        // Only the command text is logged here, not the code or the FI_USABLE
                        // value.
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILEUnUsable][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // The same FI_FILENAMECODE field drives the match as in deleteTB_FILE, so
                        // calling both methods with one struct clears rows with that code in both
                        // states.
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", (object)m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", 2); // 보호의 효력이 없는 놈들은 몽땅 지워버린다.

                        // A 0 result just means no rows with that code had FI_USABLE 2.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_FILEUnUsable] error TB_FILE 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_CONTACTUSER
         * @brief            : TB_CONTACTUSER 테이블에 정보 삭제 (KEEP 연동 관련 부분)
         * @param            : 없음
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_CONTACTUSER(tbSqlStruct m_sqlData)
        {
            // The statement has no WHERE clause, so each call removes every row of TB_CONTACTUSER.
            // The result is the number of rows deleted, 0 for a table that was already empty, or
            // -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Every row goes, whatever m_sqlData holds.
                        string queryString = string.Format("DELETE FROM TB_CONTACTUSER");
                        sqlCmd.CommandText = queryString;

                        // ExecuteNonQuery reports the number of rows removed by the unconditional
                        // delete.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_CONTACTUSER] error TB_CONTACTUSER 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_CONTACTGROUP
         * @brief            : TB_CONTACTGROUP 테이블에 정보 삭제 (KEEP 연동 관련 부분)
         * @param            : 없음
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_CONTACTGROUP(tbSqlStruct m_sqlData)
        {
            // This empties TB_CONTACTGROUP completely and leaves TB_CONTACTUSER untouched.
            // Clearing both tables takes two calls, each returning its own count.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Again there is no WHERE clause, so the whole table is cleared in one
                        // statement.
                        string queryString = string.Format("DELETE FROM TB_CONTACTGROUP");
                        sqlCmd.CommandText = queryString;

                        // result is the number of group rows deleted.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_CONTACTGROUP] error TB_CONTACTGROUP 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_DIRECTORY
         * @brief            : TB_DIRECTORY 테이블에 정보 삭제 (KEEP 연동 관련 부분)
         * @param            : DIRECTORY 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            // This removes the TB_DIRECTORY row whose DI_IDX equals the struct's FI_DI_IDX value.
            // It returns the deleted-row count, 0 when no directory has that index, or -1 on an
            // exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The placeholder is named @FI_DI_IDX while the column is DI_IDX. The name
                        // only has to match the AddWithValue call below, not the column.
                        string queryString = string.Format("DELETE FROM TB_DIRECTORY WHERE DI_IDX = @FI_DI_IDX");
                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // The bound index is logged before execution, so a failed or zero-row
                        // delete can be traced to the value used.
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_DIRECTORY][FI_DI_IDX] : " + m_sqlData.FI_DI_IDX);

                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX", (object)m_sqlData.FI_DI_IDX);                        

                        // The returned count is the number of rows removed from TB_DIRECTORY by
                        // this statement.
                        result = sqlCmd.ExecuteNonQuery();                        
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_DIRECTORY] error TB_FILE 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_NETTASK
         * @brief            : TB_NETTASK 테이블에 정보 삭제
         * @param            : NETTASK 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_NETTASK(tbSqlStruct m_sqlData)
        {
            // This deletes one TB_NETTASK row selected by NT_IDX and returns the deleted-row
            // count, 0 when no row matches, or -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string queryString = "DELETE FROM TB_NETTASK WHERE NT_IDX = @NT_IDX";
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // Only NT_IDX is used from m_sqlData. This method issues no delete on
                        // TB_NTPARAM, which has its own method below.
                        sqlCmd.Parameters.AddWithValue("@NT_IDX", (object)m_sqlData.NT_IDX);        

                        // Nothing is logged on success, only on failure.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_NETTASK] error TB_NETTASK 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }

        /******************************************************
         * @method           : deleteTB_NTPARAM
         * @brief            : TB_NTPARAM 테이블에 정보 삭제
         * @param            : NTPARAM 정보
         * @retval           : 작업결과
         ******************************************************/
        public List<tbSqlStruct> deleteTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            // This deletes TB_NTPARAM rows selected by NP_IDX and returns their count, 0 when none
            // match, or -1 on an exception.
            List<tbSqlStruct> list = new List<tbSqlStruct>();
            long result = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string queryString = "DELETE FROM TB_NTPARAM WHERE NP_IDX = @NP_IDX";
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // NP_IDX is the only struct field this method reads.
                        sqlCmd.Parameters.AddWithValue("@NP_IDX", (object)m_sqlData.NP_IDX);

                        // The count goes straight into returnVal without further checks.
                        result = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                // The log label names deleteTB_NTPARAM, which identifies this method even though
                // the message text mentions another table.
                Program.g_lorreBexLogger.WriteLine("[deleteTB_NTPARAM] error TB_NETTASK 데이터 제거에 실패했습니다. " + e.Message);
            }
            tbSqlStruct m_tbSqlStruct = new tbSqlStruct();
            m_tbSqlStruct.returnVal = result;
            list.Add(m_tbSqlStruct);
            return list;
        }
    }
}
