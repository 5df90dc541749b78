/*
 * Reads and writes rows of a SQLite database for the partial sqliteTool class. Two queries read
 * TB_FILE rows into tbSqlStruct lists, and seven methods each insert one row, into TB_FILE,
 * TB_DIRECTORY, TB_NETTASK, TB_NTPARAM, TB_TRANSACTION, TB_CONTACTUSER or TB_CONTACTGROUP, from
 * the fields of a struct. Every method opens its own connection from connectString, runs one
 * parameterized command and disposes the connection before returning, so calls share no connection
 * or transaction and need no set order. Failures are caught and written to
 * Program.g_lorreBexLogger instead of being thrown. The queries then return whatever rows they
 * collected, and six of the seven inserts return one tbSqlStruct whose returnVal holds the new
 * rowid or -1.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using quadaLio.dataStruct;
using lorreBex.dataStruct;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        public List<tbSqlStruct> selectRETFilnamecodeList(tbSqlStruct m_sqlData)
        {
            // Created before the try, so the caller gets an empty list rather than null when no
            // row matches or the query throws.
            List<tbSqlStruct> rList = new List<tbSqlStruct>();

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    // The connection lives only for this call. The using blocks close it and
                    // dispose the command and reader even when an exception jumps to the catch
                    // below.
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        StringBuilder sb = new StringBuilder();
                        DateTime today = DateTime.Now;
                        // Zero-padded fields ordered from year down to minute make string order
                        // match time order, and the <= test below depends on that. With an
                        // unpadded hour such as "H:mm", "9:30" would sort after "10:00" because
                        // the character '9' is greater than '1'.
                        string m_today = today.ToString("yyyy-MM-dd-HH:mm");

                        // The != test must stay. As a string, the all-zero value sorts before any
                        // real timestamp, so without this test rows carrying it would pass the <=
                        // test on every run.
                        string queryString = String.Format(
                            "SELECT" +
                            SQLSPACE + "FI_COPYRIGHT_ID," +
                            SQLSPACE + "FI_FILENAME," +
                            SQLSPACE + "FI_FILENAMECODE" + SQLSPACE +
                            "FROM TB_FILE" + SQLSPACE +
                            "WHERE 1=1" + SQLSPACE +
                            "AND FI_RETDATE != '0000-00-00-00:00'" + SQLSPACE +
                            "AND FI_RETDATE <= @todayDate" + SQLSPACE +
                            "AND FI_USABLE = 1");

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString;

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@todayDate", m_today);

                        // CommandText holds only the @todayDate placeholder, so the bound cutoff
                        // is logged separately so that a log reader can see which minute the query
                        // compared against.
                        Program.g_lorreBexLogger.WriteLine("[selectRETFilnamecodeList][m_today : " + m_today);
                        Program.g_lorreBexLogger.WriteLine("[selectRETFilnamecodeList][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // 쿼리 실행 및 결과 읽기
                        using (var data = sqlCmd.ExecuteReader())
                        {
                            // Each matching row becomes a fresh tbSqlStruct with only these three
                            // fields set; every other field keeps its default.
                            while (data.Read())
                            {
                                // 데이터 읽기 예제
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                // A NULL column reads as DBNull, whose ToString() is an empty
                                // string, so NULL values arrive as "" instead of raising an
                                // exception.
                                sqlStruct.FI_COPYRIGHT_ID = data["FI_COPYRIGHT_ID"].ToString();
                                sqlStruct.FI_FILENAME = data["FI_FILENAME"].ToString();
                                sqlStruct.FI_FILENAMECODE = data["FI_FILENAMECODE"].ToString();

                                rList.Add(sqlStruct);
                            }
                        }

                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // Rows added before a failure during reading stay in rList. After an error the
                // caller can receive a partial list that looks like a complete one; only this log
                // line tells them apart.
                Program.g_lorreBexLogger.WriteLine("[selectRETFilnamecodeList] err TB_FILE 검색에 실패했습니다. " + ex.Message);
            }
            
            // Reached both after success and after a caught exception.
            return rList;
        }

        /// <summary>
        /// Looks up usable TB_FILE rows that carry the given FI_FILENAMECODE and returns them with
        /// their FI_USECOUNT and FI_USEDCOUNT values. FI_FILENAMECODE is the only field it reads
        /// from m_sqlData.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILE_USECOUNT(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        StringBuilder sb = new StringBuilder();

                        string queryString = String.Format(
                            "SELECT" +
                            SQLSPACE + "FI_COPYRIGHT_ID," +
                            SQLSPACE + "FI_FILENAME," +
                            SQLSPACE + "FI_FILENAMECODE," +
                            SQLSPACE + "FI_USECOUNT," +
                            SQLSPACE + "FI_USEDCOUNT" + SQLSPACE +
                            "FROM TB_FILE" + SQLSPACE +
                            "WHERE 1=1" + SQLSPACE +
                            "AND FI_FILENAMECODE = @FILENAMECODE" + SQLSPACE +
                            "AND FI_USABLE = 1");

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString;

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@FILENAMECODE", m_sqlData.FI_FILENAMECODE ?? "");

                        // A null FI_FILENAMECODE was bound above as an empty string, so the query
                        // still runs and matches only rows whose code is that same empty string.
                        // This log line uses the selectRETFilnamecodeList tag, so its entries
                        // share a prefix with that method's entries.
                        Program.g_lorreBexLogger.WriteLine("[selectRETFilnamecodeList][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // 쿼리 실행 및 결과 읽기
                        using (var data = sqlCmd.ExecuteReader())
                        {
                            // Several usable rows may share one code, and all of them are added,
                            // in the order SQLite returns them, since the query has no ORDER BY.
                            while (data.Read())
                            {
                                // 데이터 읽기 예제
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                sqlStruct.FI_COPYRIGHT_ID = data["FI_COPYRIGHT_ID"].ToString();
                                sqlStruct.FI_FILENAME = data["FI_FILENAME"].ToString();
                                sqlStruct.FI_FILENAMECODE = data["FI_FILENAMECODE"].ToString();
                                // TryParse writes straight into the struct through out, which
                                // compiles only while FI_USECOUNT and FI_USEDCOUNT are fields and
                                // not properties. A value that does not parse, including the ""
                                // from a NULL column, leaves the field at 0, while "15" gives 15.
                                long.TryParse(data["FI_USECOUNT"].ToString(), out sqlStruct.FI_USECOUNT);
                                long.TryParse(data["FI_USEDCOUNT"].ToString(), out sqlStruct.FI_USEDCOUNT);

                                rList.Add(sqlStruct);
                            }
                        }

                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // The tag and message match the handler of the other query, so the log line alone
                // does not show which of the two queries failed.
                Program.g_lorreBexLogger.WriteLine("[selectRETFilnamecodeList] err TB_FILE 검색에 실패했습니다. " + ex.Message);
            }

            return rList;
        }

        /// <summary>
        /// Inserts one TB_FILE row built from m_sqlData and returns a one-element list whose
        /// returnVal is the new rowid, or -1 when anything in the try block throws. FI_REGDATE is
        /// not taken from the struct: SQLite's datetime('now') fills it with UTC time in
        /// "YYYY-MM-DD HH:MM:SS" form.
        /// </summary>
        public List<tbSqlStruct> insertTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();
            // Holds 0 only until ExecuteScalar assigns it, so the caller sees either the new rowid
            // or the -1 set in the catch.
            long lastInsertId = 0;
            
            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        string queryString = String.Format(
                            "INSERT INTO TB_FILE (" + 
                            SQLSPACE + "FI_FILENAME, FI_FILENAME_VIEW, FI_FILENAMECODE, FI_SIZE, FI_DI_IDX, FI_DI_IDX_ORG, FI_REGDATE, FI_COPYRIGHT_ID, " +
                            "FI_USABLE, FI_SERVER_REGISTER, FI_ORG_DATA, FI_ORG_HEADERDATA, FI_DELDATE, FI_RETDATE, FI_USECOUNT, FI_USEDCOUNT," +
                            "FI_SMARTCONTVIEW, FI_SMARTCONTVIEWDATE" +
                            SQLSPACE + ") VALUES (" +
                            SQLSPACE + "@FI_FILENAME,@FI_FILENAME_VIEW, @FI_FILENAMECODE, @FI_SIZE, @FI_DI_IDX, @FI_DI_IDX_ORG, datetime('now'), @FI_COPYRIGHT_ID, " +
                            "@FI_USABLE, @FI_SERVER_REGISTER, @FI_ORG_DATA, @FI_ORG_HEADERDATA, @FI_DELDATE, @FI_RETDATE, @FI_USECOUNT, @FI_USEDCOUNT, " +
                            "@FI_SMARTCONTVIEW, @FI_SMARTCONTVIEWDATE" +
                            SQLSPACE + "); " +
                            "SELECT last_insert_rowid();"
                        );

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString;
                        // The command text holds two statements, the INSERT and then SELECT
                        // last_insert_rowid(). The log shows it with @ placeholders, not the bound
                        // values.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                        // Parameters are bound by name, so the order of these calls need not
                        // follow the column list. Each @name must still match a placeholder in the
                        // command text exactly.
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_COPYRIGHT_ID", m_sqlData.FI_COPYRIGHT_ID);
                        sqlCmd.Parameters.AddWithValue("@FI_SIZE", m_sqlData.FI_SIZE);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX", m_sqlData.FI_DI_IDX);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX_ORG", m_sqlData.FI_DI_IDX_ORG);
                        // Bound as the constant 1 whatever m_sqlData holds, so a new row passes
                        // the FI_USABLE = 1 filter that both query methods above apply.
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", 1);
                        sqlCmd.Parameters.AddWithValue("@FI_SERVER_REGISTER", m_sqlData.FI_SERVER_REGISTER);
                        sqlCmd.Parameters.AddWithValue("@FI_ORG_DATA", m_sqlData.FI_ORG_DATA);
                        sqlCmd.Parameters.AddWithValue("@FI_ORG_HEADERDATA", m_sqlData.FI_ORG_HEADERDATA);
                        sqlCmd.Parameters.AddWithValue("@FI_DELDATE", m_sqlData.FI_DELDATE);
                        sqlCmd.Parameters.AddWithValue("@FI_RETDATE", m_sqlData.FI_RETDATE);
                        sqlCmd.Parameters.AddWithValue("@FI_USECOUNT", m_sqlData.FI_USECOUNT);
                        sqlCmd.Parameters.AddWithValue("@FI_USEDCOUNT", m_sqlData.FI_USEDCOUNT);
                        sqlCmd.Parameters.AddWithValue("@FI_SMARTCONTVIEW", m_sqlData.FI_SMARTCONTVIEW);
                        sqlCmd.Parameters.AddWithValue("@FI_SMARTCONTVIEWDATE", m_sqlData.FI_SMARTCONTVIEWDATE);

                        // ExecuteScalar runs both statements and returns the first column of the
                        // first row produced, which is the value of last_insert_rowid(). That
                        // function is tied to the connection, and this connection belongs to this
                        // call alone, so the id cannot come from an insert made by another method.
                        // The boxed Int64 is unboxed by the cast. If the largest rowid in the
                        // table is 41, the new row normally gets 42 and returnVal becomes 42.
                        lastInsertId = ((long)sqlCmd.ExecuteScalar());
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // -1 marks failure for the caller, since a default rowid from a successful insert
                // is positive.
                lastInsertId = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_FILE] error TB_FILE 삽입에 실패했습니다. " + ex.Message);
            }

            // Built outside the try, so the list holds exactly one element after both success and
            // failure, and callers read the outcome from rList[0].returnVal.
            tbSqlStruct sqlStructReturn = new tbSqlStruct();
            sqlStructReturn.returnVal = lastInsertId;
            rList.Add(sqlStructReturn);

            return rList;
        }

        /// <summary>
        /// Inserts one TB_DIRECTORY row from the directory name, the parent and root indexes and
        /// the level in m_sqlData. SQLite's datetime('now') sets DI_REGDATE. Returns the new rowid
        /// in a one-element list, as insertTB_FILE does.
        /// </summary>
        public List<tbSqlStruct> insertTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();
            // Holds the affected-row count first and the rowid afterwards, so one variable carries
            // the result out of the using blocks to the return code below.
            long lastInsertId = 0;

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        string queryString = String.Format(
                            "INSERT INTO TB_DIRECTORY (" +
                            SQLSPACE + "DI_DIRNAME, DI_SUPER_IDX, DI_SUPER_IDX_ORG, DI_ROOT_IDX, DI_REGDATE, DI_LEVEL" +
                            SQLSPACE + ") VALUES (" +
                            SQLSPACE + "@DI_DIRNAME, @DI_SUPER_IDX, @DI_SUPER_IDX_ORG, @DI_ROOT_IDX, datetime('now'), @DI_LEVEL" +
                            SQLSPACE + ")");

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString;
                        // Logged before the parameters are added, so only the placeholder text
                        // appears.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@DI_DIRNAME", m_sqlData.DI_DIRNAME);
                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX", m_sqlData.DI_SUPER_IDX);
                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX_ORG", m_sqlData.DI_SUPER_IDX_ORG);
                        sqlCmd.Parameters.AddWithValue("@DI_ROOT_IDX", m_sqlData.DI_ROOT_IDX);
                        sqlCmd.Parameters.AddWithValue("@DI_LEVEL", m_sqlData.DI_LEVEL);

                        // 쿼리 실행
                        lastInsertId = ((long)sqlCmd.ExecuteNonQuery());
                        // ExecuteNonQuery reports how many rows the INSERT changed, and a
                        // successful single-row insert reports 1, so the count is replaced by
                        // conn.LastInsertRowId. A count of 1 with new rowid 7 gives returnVal 7. A
                        // count of 0 would leave returnVal at 0, a third outcome besides a rowid
                        // and -1.
                        if (lastInsertId > 0)
                        {
                            // 새로 삽입된 행의 ID 가져오기
                            lastInsertId = conn.LastInsertRowId;
                        }
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // Every exception in the try, from Open() through execution, ends here, so -1 does
                // not say which step failed; the log message does.
                lastInsertId = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_DIRECTORY] error TB_DIRECTORY 삽입에 실패했습니다. " + ex.Message);
            }
            
            // Holds one element on every path, as in insertTB_FILE.
            tbSqlStruct sqlStructReturn = new tbSqlStruct();
            sqlStructReturn.returnVal = lastInsertId;
            rList.Add(sqlStructReturn);
            return rList;
        }

        /// <summary>
        /// Inserts a TB_NETTASK row with the code, owner and count from m_sqlData. Returns the new
        /// rowid, 0 if no row was reported changed, or -1 on an exception.
        /// </summary>
        public List<tbSqlStruct> insertTB_NETTASK(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();
            long lastInsertId = 0;

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        string queryString = "INSERT INTO" + SQLSPACE +
                            "TB_NETTASK (NT_CODE, NT_OWN, NT_COUNT)" + SQLSPACE +
                            "VALUES (@NT_CODE, @NT_OWN, @NT_COUNT)";

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        // Replace collapses each adjacent pair of SQLSPACE into one in a single
                        // left-to-right pass, so a run of three becomes two. The log comes after
                        // that step and shows the exact text sent.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_NETTASK][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@NT_CODE", m_sqlData.NT_CODE);
                        sqlCmd.Parameters.AddWithValue("@NT_OWN", m_sqlData.NT_OWN);
                        sqlCmd.Parameters.AddWithValue("@NT_COUNT", m_sqlData.NT_COUNT);

                        // 쿼리 실행
                        lastInsertId = ((long)sqlCmd.ExecuteNonQuery());

                        // A positive count means the row was written, so LastInsertRowId of this
                        // private connection identifies it.
                        if (lastInsertId > 0)
                        {
                            // 새로 삽입된 행의 ID 가져오기
                            lastInsertId = conn.LastInsertRowId;
                        }
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // Replaces any count or rowid already set, so a failure after execution still
                // reports -1.
                lastInsertId = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_NETTASK] error TB_NETTASK 삽입에 실패했습니다. " + ex.Message);
            }
            
            tbSqlStruct sqlStructReturn = new tbSqlStruct();
            sqlStructReturn.returnVal = lastInsertId;
            rList.Add(sqlStructReturn);

            return rList;
        }
        /// <summary>
        /// Inserts a TB_NTPARAM row holding status, command, the NP_NT_IDX and NP_FI_IDX indexes,
        /// work IP and port, receiver id and key, NP_EDW_ID and token. Returns the rowid, 0 or -1
        /// like the other inserts. The command text is not logged here; only failures are.
        /// </summary>
        public List<tbSqlStruct> insertTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();
            long lastInsertId = 0;

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        string queryString = "INSERT INTO" + SQLSPACE +
                            "TB_NTPARAM (NP_STAT, NP_COMMAND, NP_NT_IDX, NP_FI_IDX, NP_WORKIP, NP_WORKPORT," + SQLSPACE +
                            "NP_RCV_USER_ID, NP_RCV_USER_PK, NP_EDW_ID, NP_TOKEN)" + SQLSPACE +
                            "VALUES (@NP_STAT, @NP_COMMAND, @NP_NT_IDX, @NP_FI_IDX, @NP_WORKIP, @NP_WORKPORT," + SQLSPACE +
                            "@NP_RCV_USER_ID, @NP_RCV_USER_PK, @NP_EDW_ID, @NP_TOKEN)";

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@NP_STAT", m_sqlData.NP_STAT);
                        sqlCmd.Parameters.AddWithValue("@NP_COMMAND", m_sqlData.NP_COMMAND);
                        sqlCmd.Parameters.AddWithValue("@NP_NT_IDX", m_sqlData.NP_NT_IDX);
                        sqlCmd.Parameters.AddWithValue("@NP_FI_IDX", m_sqlData.NP_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@NP_WORKIP", m_sqlData.NP_WORKIP);
                        sqlCmd.Parameters.AddWithValue("@NP_WORKPORT", m_sqlData.NP_WORKPORT);
                        sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID", m_sqlData.NP_RCV_USER_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK", m_sqlData.NP_RCV_USER_PK);
                        sqlCmd.Parameters.AddWithValue("@NP_EDW_ID", m_sqlData.NP_EDW_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_TOKEN", m_sqlData.NP_TOKEN);

                        // 쿼리 실행
                        lastInsertId = ((long)sqlCmd.ExecuteNonQuery());
                        // Same count-to-rowid swap as in insertTB_DIRECTORY.
                        if (lastInsertId > 0)
                        {
                            // 새로 삽입된 행의 ID 가져오기
                            lastInsertId = conn.LastInsertRowId;
                        }
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // The catch covers Open, parameter binding and execution alike.
                lastInsertId = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_NTPARAM] error TB_NTPARAM 삽입에 실패했습니다. " + ex.Message);
            }
            
            // Returned as a single-element list so callers handle every insert result the same
            // way.
            tbSqlStruct sqlStructReturn = new tbSqlStruct();
            sqlStructReturn.returnVal = lastInsertId;
            rList.Add(sqlStructReturn);

            return rList;
        }

        /// <summary>
        /// Inserts one TB_TRANSACTION row from the seventeen TR_ fields of m_trData. Unlike the
        /// other inserts, it takes a tbTrDataStruct and reports no rowid.
        /// </summary>
        public List<tbTrDataStruct> insertTB_TRANSACTION(tbTrDataStruct m_trData)
        {
            // No element is added to this list anywhere in the method, so the caller gets it empty
            // after both success and failure. Only the log shows an error.
            List<tbTrDataStruct> rList = new List<tbTrDataStruct>();

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    // Opens a fresh connection per call, as in the other methods.
                    conn.Open();
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        string queryString = "INSERT INTO" + SQLSPACE +
                            "TB_TRANSACTION (TR_DATETIME, TR_NANOTIME, TR_CODE, TR_LEVEL, TR_FROM, TR_TO," + SQLSPACE +
                            "TR_USER, TR_FILENAME, TR_FROMFILENAME, TR_TOFILENAME, TR_RUNAS, TR_SPOT, TR_MANUAL," + SQLSPACE +
                            "TR_NONCE, TR_FILENAMECODE, TR_COPYRIGHTINFO, TR_COPYRIGHTHASH" + SQLSPACE +
                             ") VALUES (" + SQLSPACE +
                             "@TR_DATETIME, @TR_NANOTIME, @TR_CODE, @TR_LEVEL, @TR_FROM, @TR_TO," + SQLSPACE +
                             "@TR_USER, @TR_FILENAME, @TR_FROMFILENAME, @TR_TOFILENAME, @TR_RUNAS, @TR_SPOT," + SQLSPACE +
                             "@TR_MANUAL, @TR_NONCE, @TR_FILENAMECODE, @TR_COPYRIGHTINFO, @TR_COPYRIGHTHASH)";

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@TR_DATETIME", m_trData.TR_DATETIME);
                        // TR_DATETIME above is read from the struct instead of being stamped with
                        // datetime('now'), so the caller decides both the row time and its format.
                        sqlCmd.Parameters.AddWithValue("@TR_NANOTIME", m_trData.TR_NANOTIME);
                        sqlCmd.Parameters.AddWithValue("@TR_CODE", m_trData.TR_CODE);
                        sqlCmd.Parameters.AddWithValue("@TR_LEVEL", m_trData.TR_LEVEL);
                        sqlCmd.Parameters.AddWithValue("@TR_FROM", m_trData.TR_FROM);
                        sqlCmd.Parameters.AddWithValue("@TR_TO", m_trData.TR_TO);
                        sqlCmd.Parameters.AddWithValue("@TR_USER", m_trData.TR_USER);
                        sqlCmd.Parameters.AddWithValue("@TR_FILENAME", m_trData.TR_FILENAME);
                        sqlCmd.Parameters.AddWithValue("@TR_FROMFILENAME", m_trData.TR_FROMFILENAME);
                        sqlCmd.Parameters.AddWithValue("@TR_TOFILENAME", m_trData.TR_TOFILENAME);
                        sqlCmd.Parameters.AddWithValue("@TR_RUNAS", m_trData.TR_RUNAS);
                        sqlCmd.Parameters.AddWithValue("@TR_SPOT", m_trData.TR_SPOT);
                        sqlCmd.Parameters.AddWithValue("@TR_MANUAL", m_trData.TR_MANUAL);
                        sqlCmd.Parameters.AddWithValue("@TR_NONCE", m_trData.TR_NONCE);
                        sqlCmd.Parameters.AddWithValue("@TR_FILENAMECODE", m_trData.TR_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@TR_COPYRIGHTINFO", m_trData.TR_COPYRIGHTINFO);
                        sqlCmd.Parameters.AddWithValue("@TR_COPYRIGHTHASH", m_trData.TR_COPYRIGHTHASH);

                        // 쿼리 실행
                        long lastInsertId = sqlCmd.ExecuteNonQuery();

                        if (lastInsertId > 0)
                        {
                            // 새로 삽입된 행의 ID 가져오기
                            lastInsertId = conn.LastInsertRowId;
                        }
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // Exceptions stop here and are not rethrown, so a failed insert is visible only
                // through this log line.
                Program.g_lorreBexLogger.WriteLine("[insertTB_TRANSACTION] err TB_TRANSACTION 검색에 실패했습니다. " + ex.Message);
            }
            return rList;
        }

        /// <summary>
        /// Inserts a TB_CONTACTUSER row with the name, CU_EU_ID, mail, department, department code,
        /// level and level name, and the CU_ISEND, CU_IRECEIVE and favorite values from m_sqlData.
        /// Returns the rowid, 0 or -1 as insertTB_DIRECTORY does.
        /// </summary>
        public List<tbSqlStruct> insertTB_CONTACTUSER(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();
            long lastInsertId = 0;

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        string queryString = "INSERT INTO" + SQLSPACE +
                            "TB_CONTACTUSER (CU_NAME, CU_EU_ID, CU_MAIL, CU_DEPARTMENT, CU_DEPARTMENTCODE," + SQLSPACE +
                            "CU_LEVEL, CU_LEVELNAME, CU_ISEND, CU_IRECEIVE, CU_FAVORITE)" + SQLSPACE +
                            "VALUES (@CU_NAME, @CU_EU_ID, @CU_MAIL, @CU_DEPARTMENT, @CU_DEPARTMENTCODE," + SQLSPACE +
                            "@CU_LEVEL, @CU_LEVELNAME, @CU_ISEND, @CU_IRECEIVE, @CU_FAVORITE)";
                        // Logged before Replace and under the insertTB_NTPARAM tag, so the logged
                        // text may still contain SQLSPACE pairs that the executed command no
                        // longer has.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_NTPARAM][queryString] : " + queryString);
                        

                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@CU_NAME", m_sqlData.CU_NAME);
                        sqlCmd.Parameters.AddWithValue("@CU_EU_ID", m_sqlData.CU_EU_ID);
                        sqlCmd.Parameters.AddWithValue("@CU_MAIL", m_sqlData.CU_MAIL);
                        sqlCmd.Parameters.AddWithValue("@CU_DEPARTMENT", m_sqlData.CU_DEPARTMENT);
                        sqlCmd.Parameters.AddWithValue("@CU_DEPARTMENTCODE", m_sqlData.CU_DEPARTMENTCODE);
                        sqlCmd.Parameters.AddWithValue("@CU_LEVEL", m_sqlData.CU_LEVEL);
                        sqlCmd.Parameters.AddWithValue("@CU_LEVELNAME", m_sqlData.CU_LEVELNAME);
                        sqlCmd.Parameters.AddWithValue("@CU_ISEND", m_sqlData.CU_ISEND);
                        sqlCmd.Parameters.AddWithValue("@CU_IRECEIVE", m_sqlData.CU_IRECEIVE);
                        sqlCmd.Parameters.AddWithValue("@CU_FAVORITE", m_sqlData.CU_FAVORITE);

                        // 쿼리 실행
                        lastInsertId = ((long)sqlCmd.ExecuteNonQuery());
                        // A positive count leads to LastInsertRowId of this connection, which
                        // names the new contact row.
                        if (lastInsertId > 0)
                        {
                            // 새로 삽입된 행의 ID 가져오기
                            lastInsertId = conn.LastInsertRowId;
                        }
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // Failure value, the same for every insert method here that fills returnVal.
                lastInsertId = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_CONTACTUSER] error TB_CONTACTUSER 삽입에 실패했습니다. " + ex.Message);
            }

            // Created outside the try so the list is never empty.
            tbSqlStruct sqlStructReturn = new tbSqlStruct();
            sqlStructReturn.returnVal = lastInsertId;
            rList.Add(sqlStructReturn);

            return rList;
        }

        /// <summary>
        /// Inserts a TB_CONTACTGROUP row with the group name and code, its parent's name and code,
        /// the hidden flag and the depth. Returns the new rowid, 0 or -1 in a one-element list.
        /// </summary>
        public List<tbSqlStruct> insertTB_CONTACTGROUP(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> rList = new List<tbSqlStruct>();
            long lastInsertId = 0;

            try
            {
                // SQLiteConnection 객체 생성 및 연결 열기
                using (var conn = new SQLiteConnection(connectString))
                {
                    conn.Open();

                    // SQL 쿼리와 매개변수
                    using (var sqlCmd = new SQLiteCommand(conn))
                    {
                        // 쿼리
                        string queryString = "INSERT INTO" + SQLSPACE +
                            "TB_CONTACTGROUP (CG_NAME, CG_PARENT_NAME, CG_CODE," + SQLSPACE +
                            "CG_PARENT_CODE, CG_HIDDEN, CG_DEPTH)" + SQLSPACE +
                            "VALUES (@CG_NAME, @CG_PARENT_NAME, @CG_CODE," + SQLSPACE +
                            "@CG_PARENT_CODE, @CG_HIDDEN, @CG_DEPTH)";
                        // Like the contact-user insert, this logs the text before Replace and
                        // under the insertTB_NTPARAM tag.
                        Program.g_lorreBexLogger.WriteLine("[insertTB_NTPARAM][queryString] : " + queryString);


                        // SQL 쿼리 설정
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // 매개 변수 설정
                        sqlCmd.Parameters.AddWithValue("@CG_NAME", m_sqlData.CG_NAME);
                        sqlCmd.Parameters.AddWithValue("@CG_PARENT_NAME", m_sqlData.CG_PARENT_NAME);
                        sqlCmd.Parameters.AddWithValue("@CG_CODE", m_sqlData.CG_CODE);
                        sqlCmd.Parameters.AddWithValue("@CG_PARENT_CODE", m_sqlData.CG_PARENT_CODE);
                        sqlCmd.Parameters.AddWithValue("@CG_HIDDEN", m_sqlData.CG_HIDDEN);
                        sqlCmd.Parameters.AddWithValue("@CG_DEPTH", m_sqlData.CG_DEPTH);

                        // 쿼리 실행
                        lastInsertId = ((long)sqlCmd.ExecuteNonQuery());
                        // The count becomes the new rowid only when at least one row was reported
                        // changed.
                        if (lastInsertId > 0)
                        {
                            // 새로 삽입된 행의 ID 가져오기
                            lastInsertId = conn.LastInsertRowId;
                        }
                    }
                }
            }
            // 다른 예외 처리
            catch (Exception ex)
            {
                // -1 here replaces any count or rowid set earlier in the try.
                lastInsertId = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_CONTACTGROUP] error TB_CONTACTGROUP 삽입에 실패했습니다. " + ex.Message);
            }

            // One element on every path; returnVal carries the outcome.
            tbSqlStruct sqlStructReturn = new tbSqlStruct();
            sqlStructReturn.returnVal = lastInsertId;
            rList.Add(sqlStructReturn);

            return rList;
        }
    }
}
