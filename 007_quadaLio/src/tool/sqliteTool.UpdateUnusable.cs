/*
 * Runs single SQLite statements against the TB_NTPARAM, TB_RESPONSE_LIST, TB_FILE, TB_REQUEST_LIST
 * and TB_COPYRIGHT_INFO tables. Each method opens its own connection from connectString, runs one
 * command and disposes both before returning, so calls share no connection or transaction. Inputs
 * arrive in a tbSqlStruct whose fields serve either as filters or as new values. Write methods
 * wrap the outcome in a one-element list whose returnVal holds the affected-row count, 0 when
 * nothing ran, or -1 after a logged exception. Select methods return one struct per row. TB_FILE
 * rows with FI_USABLE 2 have their own insert, search and delete methods, keyed on
 * FI_FILENAMECODE.
 */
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
        #region updateQuery
        /// <summary>
        /// Builds a partial UPDATE of the TB_NTPARAM row chosen by NP_IDX and writes only fields
        /// that carry a value: numbers greater than zero and strings of nonzero length. A field
        /// holding 0 or an empty string therefore cannot be written through this method;
        /// updateNP_STAT_by_NP_IDX can store a zero NP_STAT. A null string field throws on its
        /// Length check and ends in the catch with -1.
        /// </summary>
        public List<tbSqlStruct> updateTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            // Holds exactly one entry on return, so the outcome is always at index 0.
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            // Stays 0 when no assignment was built and the command was skipped, which separates
            // "nothing to change" from a failure (-1).
            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        // Parameters are added to sqlCmd while this text is built, so each
                        // placeholder and its value are registered together on the command that
                        // later executes.
                        StringBuilder query2 = new StringBuilder();
                        // Each assignment below ends with a comma so any combination can be
                        // chained; the trailing comma is stripped after the last field.
                        query2.AppendLine("SET" + SQLSPACE);

                        // Numeric fields are written into the SQL text directly, while string
                        // fields go through named parameters.
                        if (m_sqlData.NP_STAT > 0)
                        {
                            query2.AppendLine($"NP_STAT={m_sqlData.NP_STAT}," + SQLSPACE);
                        }

                        if (m_sqlData.NP_REGDATE.Length > 0)
                        {
                            query2.AppendLine("NP_REGDATE=@NP_REGDATE," + SQLSPACE);
                            // The parameter is added only when its placeholder is emitted, which
                            // keeps the parameter set in step with the SET text.
                            sqlCmd.Parameters.AddWithValue("@NP_REGDATE", m_sqlData.NP_REGDATE);
                        }

                        if (m_sqlData.NP_NT_IDX > 0)
                        {
                            query2.AppendLine($"NP_NT_IDX={m_sqlData.NP_NT_IDX}," + SQLSPACE);
                        }

                        if (m_sqlData.NP_FI_IDX > 0)
                        {
                            query2.AppendLine($"NP_FI_IDX={m_sqlData.NP_FI_IDX}," + SQLSPACE);
                        }

                        if (m_sqlData.NP_WORKIP.Length > 0)
                        {
                            query2.AppendLine("NP_WORKIP=@NP_WORKIP," + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_WORKIP", m_sqlData.NP_WORKIP);
                        }

                        if (m_sqlData.NP_WORKPORT > 0)
                        {
                            query2.AppendLine($"NP_WORKPORT={m_sqlData.NP_WORKPORT}," + SQLSPACE);
                        }

                        if (m_sqlData.NP_RCV_USER_ID.Length > 0)
                        {
                            query2.AppendLine("NP_RCV_USER_ID=@NP_RCV_USER_ID," + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID", m_sqlData.NP_RCV_USER_ID);
                        }

                        if (m_sqlData.NP_RCV_USER_PK.Length > 0)
                        {
                            query2.AppendLine("NP_RCV_USER_PK=@NP_RCV_USER_PK," + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK", m_sqlData.NP_RCV_USER_PK);
                        }

                        if (m_sqlData.NP_EDW_ID.Length > 0)
                        {
                            query2.AppendLine("NP_EDW_ID=@NP_EDW_ID," + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_EDW_ID", m_sqlData.NP_EDW_ID);
                        }

                        if (m_sqlData.NP_TOKEN.Length > 0)
                        {
                            query2.AppendLine("NP_TOKEN=@NP_TOKEN," + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_TOKEN", m_sqlData.NP_TOKEN);
                        }

                        string setText = query2.ToString();
                        // Removing the last comma drops the separator after the final assignment.
                        // Example: NP_STAT 3 plus a token give "NP_STAT=3, NP_TOKEN=@NP_TOKEN,"
                        // and the last comma goes, leaving a valid list. lastComma is -1 when no
                        // assignment appended one.
                        int lastComma = setText.LastIndexOf(',');
                        if (lastComma >= 0) setText = setText.Remove(lastComma, 1);
                        string query = "UPDATE TB_NTPARAM " + SQLSPACE
                           + setText + SQLSPACE
                           + "WHERE NP_IDX = @NP_IDX"

                           ;
                        // Merges doubled SQLSPACE separators that appear where one fragment ends
                        // with SQLSPACE and the next begins with it.
                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // The guard that follows runs the command only when an assignment was
                        // built; otherwise res stays 0. When no row has this NP_IDX,
                        // ExecuteNonQuery returns 0.
                        sqlCmd.Parameters.AddWithValue("@NP_IDX", m_sqlData.NP_IDX);

                        //* 정상적인 경우 1 , 오류인경우 -1 체크  
                        if (lastComma >= 0)
                            res = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, from opening the database through executing the command, is
                // reported as -1 instead of being thrown, so the result must be checked through
                // returnVal.
                res = -1;
                // Only the exception message is logged, not the SQL text or the stack trace.
                Program.g_lorreBexLogger.WriteLine("[updateTB_NTPARAM] error TB_FILE 데이터 수정에 실패했습니다. " + e.Message);
            }

            // The returned struct is new and carries only returnVal; its other fields keep the
            // defaults tbSqlStruct gives them.
            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);

            return resultList;
        }

        /// <summary>
        /// Sets RSL_STATE on every TB_RESPONSE_LIST row whose RSL_RQL_REQ_ID matches, so one call
        /// can change several rows and returnVal then holds that count. If RSL_STATE is not
        /// positive, nothing follows SET, SQLite rejects the statement, and the result is -1.
        /// </summary>
        public List<tbSqlStruct> updateTB_RESPONSE_LIST(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        StringBuilder query2 = new StringBuilder();
                        query2.AppendLine("SET" + SQLSPACE);

                        if (m_sqlData.RSL_STATE > 0)
                        {
                            // There is only one assignment, so no trailing comma is written and
                            // none has to be stripped, unlike the TB_NTPARAM builder.
                            query2.AppendLine($"RSL_STATE={m_sqlData.RSL_STATE}" + SQLSPACE);
                        }

                        string query = "UPDATE TB_RESPONSE_LIST " + SQLSPACE
                           + $"{query2}" + SQLSPACE
                           + "WHERE RSL_RQL_REQ_ID = @RSL_RQL_REQ_ID"

                           ;
                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // When no row has this request id, the count is 0.
                        sqlCmd.Parameters.AddWithValue("@RSL_RQL_REQ_ID", m_sqlData.RSL_RQL_REQ_ID);

                        //* 정상적인 경우 1 , 오류인경우 -1 체크  
                        res = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_RESPONSE_LIST] error TB_RESPONSE_LIST 데이터 수정에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);

            return resultList;
        }

        /// <summary>
        /// Overwrites FI_USECOUNT with the caller's value on every TB_FILE row sharing the given
        /// FI_FILENAMECODE. It writes an absolute value, so any increment must already be applied
        /// to FI_USECOUNT before the call.
        /// </summary>
        public List<tbSqlStruct> updateTB_FILE_USECOUNT(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        // The count is written into the text as given, so zero and negative values
                        // are stored too, unlike the positive-only checks in updateTB_NTPARAM.
                        string query = "UPDATE TB_FILE " + SQLSPACE
                           + $"SET FI_USECOUNT = {m_sqlData.FI_USECOUNT}" + SQLSPACE
                           + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // The returned count is 0 when no row has this file code.
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);

                        //* 정상적인 경우 1 , 오류인경우 -1 체크  
                        res = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_USEDCOUNT] error TB_FILE 데이터 수정에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);

            return resultList;
        }

        /// <summary>
        /// Same shape as updateTB_FILE_USECOUNT, but targets the separate FI_USEDCOUNT column.
        /// Neither method reads or changes the other's column.
        /// </summary>
        public List<tbSqlStruct> updateTB_FILE_USEDCOUNT(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        string query = "UPDATE TB_FILE " + SQLSPACE
                           + $"SET FI_USEDCOUNT = {m_sqlData.FI_USEDCOUNT}" + SQLSPACE
                           + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);


                        //* 정상적인 경우 1 , 오류인경우 -1 체크  
                        res = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_USEDCOUNT] error TB_FILE 데이터 수정에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);
            return resultList;
        }

        /// <summary>
        /// Stores FI_SMARTCONTVIEWDATE on all rows with the given file code. The value is bound
        /// exactly as held in the struct, so its text form is whatever the caller produced and is
        /// not computed by SQLite.
        /// </summary>
        public List<tbSqlStruct> updateTB_FILE_SevenDay(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        string query = "UPDATE TB_FILE " + SQLSPACE
                           + "SET FI_SMARTCONTVIEWDATE = @FI_SMARTCONTVIEWDATE" + SQLSPACE
                           + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";
                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        // Parameters are matched by name, so the order in which they are added
                        // does not have to follow their order in the SQL.
                        sqlCmd.Parameters.AddWithValue("@FI_SMARTCONTVIEWDATE", m_sqlData.FI_SMARTCONTVIEWDATE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);

                        //* 정상적인 경우 1 , 오류인경우 -1 체크  
                        res = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_SevenDay] error TB_FILE 데이터 수정에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);

            return resultList;
        }

        /// <summary>
        /// Writes FI_SMARTCONTVIEW for rows with the given file code, placing the struct's value
        /// directly in the SET clause. FI_SMARTCONTVIEWDATE is left untouched here and is set by
        /// updateTB_FILE_SevenDay.
        /// </summary>
        public List<tbSqlStruct> updateTB_FILE_donotlook(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        string query = "UPDATE TB_FILE " + SQLSPACE
                           + $"SET FI_SMARTCONTVIEW = {m_sqlData.FI_SMARTCONTVIEW}" + SQLSPACE
                           + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);


                        //* 정상적인 경우 1 , 오류인경우 -1 체크  
                        res = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_donotlook] error TB_FILE 데이터 수정에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);
            return resultList;
        }

        #endregion

        #region insertQuery

        /// <summary>
        /// Inserts a TB_FILE row whose FI_USABLE is fixed at 2, whatever the struct holds. That
        /// value makes the row visible to unusable_selectTB_FILE and removable by
        /// unusable_deleteTB_FILE. FI_REGDATE is filled by SQLite's datetime('now'), which yields
        /// UTC text, so the caller supplies no timestamp.
        /// </summary>
        public List<tbSqlStruct> unusable_insertTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            // Stays 0 on failure, so an FI_IDX of 0 in the result means no row was created.
            long lastId = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        string query = string.Format(
                            $"INSERT INTO TB_FILE ({SQLSPACE}FI_FILENAME, FI_FILENAMECODE, FI_SIZE, FI_DI_IDX, FI_REGDATE, FI_USABLE{SQLSPACE})" +
                            $" VALUES ({SQLSPACE}@FI_FILENAME, @FI_FILENAMECODE, @FI_SIZE, @FI_DI_IDX, datetime('now'), @FI_USABLE{SQLSPACE})"
                            );

                        sqlCmd.CommandText = query;

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_SIZE", m_sqlData.FI_SIZE);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX", m_sqlData.FI_DI_IDX);
                        // The literal 2 is the same value the other unusable_ methods filter on.
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", 2);
                        res = sqlCmd.ExecuteNonQuery();
                        // LastInsertRowId is kept per connection, so it must be read here, before
                        // the using block disposes dbCon. A later read on another connection would
                        // not refer to this insert.
                        lastId = dbCon.LastInsertRowId;
                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[unusable_insertTB_FILE] error TB_FILE 삽입에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            // Returning the new key in FI_IDX lets the caller address the row by index without
            // searching for it again.
            rv.FI_IDX = lastId;
            resultList.Add(rv);

            return resultList;
        }


        #endregion

        #region selectQuery

        /// <summary>
        /// Lists TB_FILE rows with FI_USABLE 2. When searchOption is 1, each of FI_IDX,
        /// FI_FILENAME, FI_DI_IDX and FI_FILENAMECODE that holds a value adds an equality test, and
        /// all tests are joined with AND. With any other searchOption, every FI_USABLE 2 row is
        /// returned. A null string key throws on Length, and the method returns an empty list.
        /// </summary>
        public List<tbSqlStruct> unusable_selectTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> reulstList = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        StringBuilder whereString = new StringBuilder();

                        if (m_sqlData.searchOption == 1)
                        {
                            int chkCount = 0;
                            // The leading AND joins the optional tests to the fixed FI_USABLE
                            // condition. chkCount records whether any test followed it and whether
                            // the next test needs its own AND.
                            whereString.AppendLine("AND ");

                            if (m_sqlData.FI_IDX > 0)
                            {
                                chkCount++;
                                // The integer keys are placed into the text directly; the two
                                // string keys use parameters.
                                whereString.AppendLine("FI_IDX = " + m_sqlData.FI_IDX);
                            }

                            if (m_sqlData.FI_FILENAME.Length > 0)
                            {
                                if (chkCount > 0)
                                {
                                    whereString.AppendLine(" AND ");
                                }
                                chkCount++;

                                whereString.AppendLine("FI_FILENAME = @FI_FILENAME");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                            }

                            if (m_sqlData.FI_DI_IDX > 0)
                            {
                                if (chkCount > 0)
                                {
                                    whereString.AppendLine(" AND ");
                                }
                                chkCount++;

                                whereString.AppendLine("FI_DI_IDX = " + m_sqlData.FI_DI_IDX);
                            }

                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                if (chkCount > 0)
                                {
                                    whereString.AppendLine(" AND ");
                                }
                                chkCount++;

                                whereString.AppendLine("FI_FILENAMECODE = @FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                            }

                            // With searchOption 1 but no usable key, clearing the builder removes
                            // the dangling AND, so only the FI_USABLE filter is left. Example:
                            // FI_IDX 5 plus a file code build "WHERE FI_USABLE=2 AND FI_IDX = 5
                            // AND FI_FILENAMECODE = @FI_FILENAMECODE".
                            if (chkCount == 0)
                            {
                                whereString.Length = 0;
                            }
                        }

                        // {0} receives the fixed 2 and {1} the optional AND chain; an empty chain
                        // leaves only the FI_USABLE test.
                        string query = string.Format(
                            "SELECT " + SQLSPACE + "FI_IDX," + SQLSPACE + "FI_FILENAME," + SQLSPACE + "FI_FILENAMECODE," + SQLSPACE + "FI_SIZE," + SQLSPACE + "FI_DI_IDX," + SQLSPACE + "FI_ORG_DATA," + SQLSPACE + "FI_ORG_HEADERDATA"
                            + SQLSPACE + "FROM TB_FILE" + SQLSPACE + "WHERE FI_USABLE={0}" + SQLSPACE + "{1}"
                            , 2
                            , whereString.ToString());

                        sqlCmd.CommandText = query;

                        // The logged text shows placeholders such as @FI_FILENAME, not their bound
                        // values.
                        Program.g_lorreBexLogger.WriteLine($"{query.ToString()}");

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct resultStruct = new tbSqlStruct();
                                // Every returned row carries returnVal 1. No match and a failure
                                // both give an empty list.
                                resultStruct.returnVal = 1;
                                resultStruct.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                resultStruct.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();
                                resultStruct.FI_ORG_DATA = reader["FI_ORG_DATA"].ToString();
                                resultStruct.FI_ORG_HEADERDATA = reader["FI_ORG_HEADERDATA"].ToString();
                                // A NULL column reads as an empty string, TryParse then fails and
                                // sets the out field to 0.
                                long.TryParse(reader["FI_IDX"].ToString(), out resultStruct.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out resultStruct.FI_DI_IDX);
                                long.TryParse(reader["FI_SIZE"].ToString(), out resultStruct.FI_SIZE);

                                reulstList.Add(resultStruct);
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Rows already read before an exception stay in the returned list.
                Program.g_lorreBexLogger.WriteLine("[unusable_selectTB_FILE] err TB_FILE 검색에 실패했습니다. " + e.Message);
            }

            return reulstList;
        }


        #endregion

        #region deleteQuery
        /// <summary>
        /// Deletes TB_FILE rows that match FI_FILENAMECODE only when their FI_USABLE is 2, so rows
        /// sharing the code with any other FI_USABLE value survive. returnVal is the number of rows
        /// removed, 0 when none matched.
        /// </summary>
        public List<tbSqlStruct> unusable_deleteTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> resultList = new List<tbSqlStruct>();

            long res = 0;
            tbSqlStruct rv;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        string query = string.Format(
                            "DELETE FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE AND FI_USABLE = @FI_USABLE");

                        sqlCmd.CommandText = query;

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", 2);

                        res = sqlCmd.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[unusable_deleteTB_FILE] error TB_FILE 데이터 제거에 실패했습니다. " + e.Message);
            }

            rv = new tbSqlStruct();
            rv.returnVal = res;
            resultList.Add(rv);

            return resultList;
        }
        #endregion

        #region updateNP_STAT_by_NP_IDX
        /// <summary>
        /// Writes NP_STAT even when it is 0 or negative, values updateTB_NTPARAM would skip. It
        /// returns the affected-row count as a plain int instead of a one-element list; -1 still
        /// marks a caught exception.
        /// </summary>
        public int updateNP_STAT_by_NP_IDX(tbSqlStruct m_sqlData)
        {
            int res = 0;

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        string query = "UPDATE TB_NTPARAM SET NP_STAT=@NP_STAT WHERE NP_IDX = @NP_IDX";

                        sqlCmd.CommandText = query;

                        // Logged before the values are bound; the text shows only the
                        // placeholders.
                        Program.g_lorreBexLogger.WriteLine("[updateNP_STAT_by_NP_IDX][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@NP_IDX", m_sqlData.NP_IDX);
                        sqlCmd.Parameters.AddWithValue("@NP_STAT", m_sqlData.NP_STAT);


                        // The result is 0 when no row has this NP_IDX.
                        res = sqlCmd.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception e)
            {
                res = -1;
                Program.g_lorreBexLogger.WriteLine("[updateNP_STAT_by_NP_IDX] error TB_FILE 데이터 수정에 실패했습니다. " + e.Message);
            }

            return res;
        }
        #endregion


        #region selectTB_REQUEST_LIST			
        public List<tbSqlStruct> selectTB_REQUEST_LIST(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> reulstList = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        StringBuilder whereString = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.RQL_DRAFTER.Length > 0)
                            {
                                // Each branch writes its own WHERE keyword because only one branch
                                // can run.
                                whereString.AppendLine("WHERE RQL_DRAFTER=@RQL_DRAFTER" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", m_sqlData.RQL_DRAFTER);
                            }
                            else if (m_sqlData.RQL_REGDATE.Length > 0)
                            {
                                whereString.AppendLine("WHERE RQL_REGDATE=@RQL_REGDATE" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@RQL_REGDATE", m_sqlData.RQL_REGDATE);
                            }
                            else if (m_sqlData.RQL_STATE > 0)
                            {
                                // RQL_STATE is written into the text as a number; the string
                                // filters are bound as parameters.
                                whereString.AppendLine($"WHERE RQL_STATE={m_sqlData.RQL_STATE}" + SQLSPACE);
                            }
                            else if (m_sqlData.RQL_REQ_ID.Length > 0)
                            {
                                whereString.AppendLine("WHERE RQL_REQ_ID=@RQL_REQ_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@RQL_REQ_ID", m_sqlData.RQL_REQ_ID);
                            }
                        }

                        // RQL_DRAFTER and RQL_REQ_ID are not selected, so those fields are not
                        // filled in the results even when they served as filters.
                        string query = string.Format(
                            "SELECT" + SQLSPACE + "RQL_IDX," + SQLSPACE + "RQL_APPROVER," + SQLSPACE + "RQL_REGDATE," + SQLSPACE + "RQL_STATE," + SQLSPACE + "RQL_REASON"
                            + SQLSPACE + "FROM TB_REQUEST_LIST" + SQLSPACE + "{0}"
                            , whereString.ToString());

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // returnVal is not assigned here, unlike in
                                // unusable_selectTB_FILE; only the five selected columns are
                                // copied.
                                tbSqlStruct resultStruct = new tbSqlStruct();
                                // [이름]	RQL_APPROVER	varchar(20)
                                resultStruct.RQL_APPROVER = reader["RQL_APPROVER"].ToString();
                                // [일자]	RQL_REGDATE	datetime default (datetime('now'))
                                resultStruct.RQL_REGDATE = reader["RQL_REGDATE"].ToString();
                                // [사유]	RQL_REASON	text
                                resultStruct.RQL_REASON = reader["RQL_REASON"].ToString();
                                // [요청 인덱스]	RQL_IDX	integer
                                long.TryParse(reader["RQL_IDX"].ToString(), out resultStruct.RQL_IDX);
                                // [상태]	RQL_STATE	integer default 0
                                long.TryParse(reader["RQL_STATE"].ToString(), out resultStruct.RQL_STATE);

                                reulstList.Add(resultStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // As in the other selects, the failure is logged and any rows read so far are
                // returned.
                Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST] err TB_REQUEST_LIST 검색에 실패했습니다. " + e.Message);
            }

            return reulstList;
        }

        #endregion

        #region selectCOPYRIGHTINFO

        /// <summary>
        /// Reads TB_COPYRIGHT_INFO rows. With searchOption 1, a positive RQL_IDX filters on
        /// CI_RQL_IDX, and only when it is not positive does a positive RSL_IDX filter on
        /// CI_RSL_IDX. With neither, every row is returned.
        /// </summary>
        public List<tbSqlStruct> selectTB_COPYRIGHT_INFO(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> reulstList = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection dbCon = new SQLiteConnection(connectString))
                {
                    dbCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(dbCon))
                    {
                        StringBuilder whereString = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.RQL_IDX > 0)
                            {
                                whereString.AppendLine($"WHERE CI_RQL_IDX='{m_sqlData.RQL_IDX}'" + SQLSPACE);
                            }
                            else if (m_sqlData.RSL_IDX > 0)
                            {
                                whereString.AppendLine($"WHERE CI_RSL_IDX='{m_sqlData.RSL_IDX}'" + SQLSPACE);
                            }
                        }

                        // Only the permission, count and date columns are selected; the CI_RQL_IDX
                        // and CI_RSL_IDX keys used for filtering are not returned.
                        string query = string.Format(
                            "SELECT" + SQLSPACE + "CI_REDIST," + SQLSPACE + "CI_READONLY," + SQLSPACE + "CI_RENAME," + SQLSPACE + "CI_COPY_INFO," + SQLSPACE + "CI_PRINT," + SQLSPACE + "CI_SCREEN_WM," + SQLSPACE + "CI_SAVEAS," + SQLSPACE + "CI_EXPORT," + SQLSPACE + "CI_RET_DATE," + SQLSPACE + "CI_COPY," + SQLSPACE + "CI_DEL_DATE," + SQLSPACE + "CI_PRINT_WM," + SQLSPACE + "CI_CLIPBOARD," + SQLSPACE + "CI_SIGN," + SQLSPACE + "CI_USECOUNT," + SQLSPACE + "CI_USECOUNTSETTING"
                            + SQLSPACE + "FROM TB_COPYRIGHT_INFO" + SQLSPACE + "{0}"
                            , whereString.ToString());

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_COPYRIGHT_INFO][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct resultStruct = new tbSqlStruct();

                                // The two date columns are kept as text, in whatever form SQLite
                                // returns them.
                                resultStruct.CI_RET_DATE = reader["CI_RET_DATE"].ToString();
                                resultStruct.CI_DEL_DATE = reader["CI_DEL_DATE"].ToString();

                                // Each flag or count is parsed to long. NULL or non-numeric values
                                // become 0, so they look the same as a stored 0.
                                long.TryParse(reader["CI_REDIST"].ToString(), out resultStruct.CI_REDIST);
                                long.TryParse(reader["CI_READONLY"].ToString(), out resultStruct.CI_READONLY);
                                long.TryParse(reader["CI_RENAME"].ToString(), out resultStruct.CI_RENAME);
                                long.TryParse(reader["CI_COPY_INFO"].ToString(), out resultStruct.CI_COPY_INFO);
                                long.TryParse(reader["CI_PRINT"].ToString(), out resultStruct.CI_PRINT);
                                long.TryParse(reader["CI_SCREEN_WM"].ToString(), out resultStruct.CI_SCREEN_WM);
                                long.TryParse(reader["CI_SAVEAS"].ToString(), out resultStruct.CI_SAVEAS);
                                long.TryParse(reader["CI_EXPORT"].ToString(), out resultStruct.CI_EXPORT);
                                long.TryParse(reader["CI_COPY"].ToString(), out resultStruct.CI_COPY);
                                long.TryParse(reader["CI_PRINT_WM"].ToString(), out resultStruct.CI_PRINT_WM);
                                long.TryParse(reader["CI_CLIPBOARD"].ToString(), out resultStruct.CI_CLIPBOARD);
                                long.TryParse(reader["CI_SIGN"].ToString(), out resultStruct.CI_SIGN);
                                long.TryParse(reader["CI_USECOUNT"].ToString(), out resultStruct.CI_USECOUNT);
                                long.TryParse(reader["CI_USECOUNTSETTING"].ToString(), out resultStruct.CI_USECOUNTSETTING);

                                reulstList.Add(resultStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, and rows read before the failure stay in the
                // returned list.
                Program.g_lorreBexLogger.WriteLine("[selectTB_COPYRIGHT_INFO] err TB_COPYRIGHT_INFO 검색에 실패했습니다. " + e.Message);
            }

            return reulstList;
        }
        #endregion
    }
}
