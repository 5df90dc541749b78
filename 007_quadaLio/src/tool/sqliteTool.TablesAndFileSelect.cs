/*
 * Creates the local SQLite tables and reads file, directory and sender rows for the rest of the
 * program. Each method opens its own connection from connectString and builds its SQL from literal
 * pieces joined with SQLSPACE. It writes that text to Program.g_lorreBexLogger, runs it, and
 * disposes the command and connection before returning. The create methods return the
 * ExecuteNonQuery result, or -1 after logging an exception. The select methods map each row into a
 * new tbSqlStruct with returnVal set to 1 and return the list, which may be empty or only partly
 * filled when an exception was logged. Beyond reading connectString and SQLSPACE, the methods keep
 * no state between calls, so they can be called in any order.
 */
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        #region [createTable]

        /// <summary>
        /// TB_RESPONSE_LIST 생성
        /// </summary>
        private int createTableTB_RESPONSE_LIST()
        {
            // Any exception from opening the connection, building the text or executing it lands
            // in the catch below, so callers get -1 instead of an exception.
            try
            {
                // The connection lives only for this call. The using block closes it even when the
                // command throws, and it does so before the catch runs.
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // string.Format gets no arguments here, so the text passes through
                        // unchanged. A literal brace added to the column list would be read as a
                        // placeholder and throw FormatException, which ends in -1. RSL_IDX is
                        // INTEGER PRIMARY KEY AUTOINCREMENT, so SQLite assigns it on insert and
                        // does not reuse numbers of deleted rows.
                        string preSqlCmd = string.Format(
                            "CREATE TABLE TB_RESPONSE_LIST (" + SQLSPACE +
                            "RSL_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                            "RSL_FI_IDX INTEGER," + SQLSPACE +
                            "RSL_RQL_REQ_ID TEXT," + SQLSPACE +
                            "RSL_CLASSIFICATION INTEGER," + SQLSPACE +
                            "RSL_APPROVER TEXT," + SQLSPACE +
                            "RSL_DRAFTER TEXT," + SQLSPACE +
                            "RSL_REGDATE TEXT," + SQLSPACE +
                            "RSL_STATE INTEGER," + SQLSPACE +
                            "RSL_ORDER INTEGER," + SQLSPACE +
                            "RSL_REASON TEXT" + SQLSPACE +
                            ")"
                        );
                        // The statement has no IF NOT EXISTS. Run against a database that already
                        // holds TB_RESPONSE_LIST, SQLite raises an error, which is logged and
                        // returned as -1.
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_RESPONSE_LIST][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // Returns whatever ExecuteNonQuery reports for this DDL statement. Only
                        // the catch path produces -1.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Only e.Message is logged. The exception is not rethrown, so the -1 below is the
                // caller's only sign of failure.
                Program.g_lorreBexLogger.WriteLine("[createTableTB_RESPONSE_LIST] err TB_RESPONSE_LIST 생성에 실패했습니다. " + e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// TB_COPYRIGHT_INFO 생성
        /// </summary>
        private int createTableTB_COPYRIGHT_INFO()
        {
            // Follows the same steps as createTableTB_RESPONSE_LIST: one connection per call, the
            // statement logged before execution, and -1 on any exception.
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // Apart from CI_IDX and the two INTEGER columns CI_RQL_IDX and CI_RSL_IDX,
                        // all sixteen remaining columns are TEXT. Under SQLite's TEXT affinity a
                        // number written into them is stored as text. As before, the statement
                        // fails with -1 if TB_COPYRIGHT_INFO already exists.
                        string preSqlCmd = string.Format(
                            "CREATE TABLE TB_COPYRIGHT_INFO (" + SQLSPACE +
                            "CI_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                            "CI_RQL_IDX INTEGER," + SQLSPACE +
                            "CI_RSL_IDX INTEGER," + SQLSPACE +
                            "CI_REDIST TEXT," + SQLSPACE +
                            "CI_READONLY TEXT," + SQLSPACE +
                            "CI_RENAME TEXT," + SQLSPACE +
                            "CI_COPY_INFO TEXT," + SQLSPACE +
                            "CI_PRINT TEXT," + SQLSPACE +
                            "CI_SCREEN_WM TEXT," + SQLSPACE +
                            "CI_SAVEAS TEXT," + SQLSPACE +
                            "CI_EXPORT TEXT," + SQLSPACE +
                            "CI_RET_DATE TEXT," + SQLSPACE +
                            "CI_COPY TEXT," + SQLSPACE +
                            "CI_DEL_DATE TEXT," + SQLSPACE +
                            "CI_PRINT_WM TEXT," + SQLSPACE +
                            "CI_CLIPBOARD TEXT," + SQLSPACE +
                            "CI_SIGN TEXT," + SQLSPACE +
                            "CI_USECOUNT TEXT," + SQLSPACE +
                            "CI_USECOUNTSETTING TEXT" + SQLSPACE +
                            ")"
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_COPYRIGHT_INFO][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // The value reported by ExecuteNonQuery is returned unchanged.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Failure is logged with the exception message and reported only through the -1
                // return value.
                Program.g_lorreBexLogger.WriteLine("[createTableTB_COPYRIGHT_INFO] err TB_COPYRIGHT_INFO 생성에 실패했습니다. " + e.Message);
                return -1;
            }
            finally
            {
            }
        }


        /// <summary>
        /// TB_FILE_TRANSFER 생성
        /// </summary>
        private int createTableTB_FILE_TRANSFER()
        {
            // Same connect, log and execute steps as the other create methods. Any exception,
            // including one for a table that already exists, becomes -1.
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // FT_REGDATE is the only column with a default. An INSERT that leaves it
                        // out gets SQLite's CURRENT_TIMESTAMP, UTC text in the form YYYY-MM-DD
                        // HH:MM:SS. NOT NULL makes SQLite reject an explicit null for it.
                        string preSqlCmd = string.Format(
                            "CREATE TABLE TB_FILE_TRANSFER (" + SQLSPACE +
                            "FT_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                            "FT_FILENAME TEXT," + SQLSPACE +
                            "FT_FILESIZE INTEGER," + SQLSPACE +
                            "FT_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + SQLSPACE +
                            "FT_PRIVATECNT INTEGER," + SQLSPACE +
                            "FT_VIRUS_DETECTION INTEGER," + SQLSPACE +
                            "FT_FILE_EXTENSION INTEGER," + SQLSPACE +
                            "FT_APPROVAL_FILE INTEGER," + SQLSPACE +
                            "FT_RECEIVE_FILE INTEGER," + SQLSPACE +
                            "FT_SA_IDX INTEGER," + SQLSPACE +
                            "FT_RESEND INTEGER," + SQLSPACE +
                            "FT_REQUEST INTEGER," + SQLSPACE +
                            "FT_APPROVAL_ID TEXT," + SQLSPACE +
                            "FT_APPROVAL_NAME TEXT," + SQLSPACE +
                            "FT_RECIPIENT_ID TEXT," + SQLSPACE +
                            "FT_RECIPIENT_NAME TEXT" + SQLSPACE +
                            ")"
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILE_TRANSFER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // Returns the ExecuteNonQuery result. The catch below supplies -1 instead.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the message and reports failure through -1 without rethrowing.
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILE_TRANSFER] err TB_FILE_TRANSFER 생성에 실패했습니다. " + e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// TB_SECURITY_AREA 생성
        /// </summary>
        private int createTableTB_SECURITY_AREA()
        {
            // Same one-connection-per-call pattern, with -1 when anything throws.
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // Four columns: SA_IDX is filled in by SQLite, and the other three are
                        // declared TEXT.
                        string preSqlCmd = string.Format(
                            "CREATE TABLE TB_SECURITY_AREA (" + SQLSPACE +
                            "SA_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                            "SA_FT_IDX TEXT," + SQLSPACE +
                            "SA_PRIVATEINFO TEXT," + SQLSPACE +
                            "SA_VIRUS_DETECTION TEXT" + SQLSPACE +
                            ")"
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_SECURITY_AREA][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // Returns the ExecuteNonQuery result. The catch supplies -1 instead.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_SECURITY_AREA] err TB_SECURITY_AREA 생성에 실패했습니다. " + e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// TB_USER 생성
        /// </summary>
        private int createTableTB_USER()
        {
            // Same pattern as the other create methods. Because there is no IF NOT EXISTS, a
            // second call on the same database returns -1.
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // AU_AUTOLOGIN is the only INTEGER column besides the key.
                        // AU_AUTOLOGINDATE is TEXT, so any ordering SQLite applies to it compares
                        // strings, not dates. The extra space after INTEGER on the last column
                        // does not change the statement.
                        string preSqlCmd = string.Format(
                            "CREATE TABLE TB_USER (" + SQLSPACE +
                            "AU_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                            "AU_ID TEXT," + SQLSPACE +
                            "AU_MAC TEXT," + SQLSPACE +
                            "AU_PASSWORD TEXT," + SQLSPACE +
                            "AU_AUTOLOGINPWHASH TEXT," + SQLSPACE +
                            "AU_AUTOLOGINDATE TEXT," + SQLSPACE +
                            "AU_AUTOLOGIN INTEGER " + SQLSPACE +
                            ")"
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_USER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // Returns the ExecuteNonQuery result. The catch supplies -1 instead.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_USER] err TB_USER 생성에 실패했습니다. " + e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Creates TB_CRTRACE with the same connect, log and execute steps as the other create
        /// methods, and returns -1 on failure.
        /// </summary>
        private int createTableTB_CRTRACE()
        {
            try
            {
                using (SQLiteConnection sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // CTR_REGDATE gets CURRENT_TIMESTAMP when an INSERT omits it, like
                        // FT_REGDATE, and NOT NULL rejects an explicit null. The comma after
                        // CTR_ISDEL INTEGER is followed only by whitespace and the next column
                        // definition, so the list remains valid SQL.
                        string preSqlCmd = string.Format(
                            "CREATE TABLE TB_CRTRACE (" + SQLSPACE +
                            "CTR_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                            "CTR_FI_IDX INTEGER," + SQLSPACE +
                            "CTR_COPYRIGHTINFO TEXT," + SQLSPACE +
                            "CTR_GROUPID TEXT," + SQLSPACE +
                            "CTR_SUPERID TEXT," + SQLSPACE +
                            "CTR_LEVEL INTEGER," + SQLSPACE +
                            "CTR_NEXTID TEXT," + SQLSPACE +
                            "CTR_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + SQLSPACE +
                            "CTR_ISDEL INTEGER, " + SQLSPACE +
                            "CTR_STATE INTEGER " + SQLSPACE +
                            ")"
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_CRTRACE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the message and returns -1. Callers see the same value whether the table
                // already existed or the connection failed.
                Program.g_lorreBexLogger.WriteLine("[createTableTB_CRTRACE] err TB_CRTRACE 생성에 실패했습니다. " + e.Message);
                return -1;
            }
            finally
            {
            }
        }


        #endregion

        #region [Select TB_FILE]

        /// <summary>
        /// Select Filename
        /// </summary>
        public List<tbSqlStruct> selectTB_FILE(tbSqlStruct m_sqlData)
        {
            // Declared outside the try, so rows read before an exception are still returned. An
            // empty list can mean either no match or a failed query.
            List<tbSqlStruct> returnList = new List<tbSqlStruct>();

            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        StringBuilder andStringBuilder = new StringBuilder();

                        // Filters apply only when searchOption is 1. Any other value returns every
                        // row with FI_USABLE = 1.
                        if (m_sqlData.searchOption == 1)
                        {
                            int nSearchCount = 0;
                            // The leading AND joins the filters to the WHERE FI_USABLE clause. It
                            // is removed again below if no filter ends up being added.
                            andStringBuilder.AppendLine("AND ");
                            // Numeric filters are written straight into the text, since a long
                            // prints only as digits and a sign. A value of 0 or less means no
                            // filter on that column.
                            if (m_sqlData.FI_IDX > 0)
                            {
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_IDX = " + m_sqlData.FI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_IDX] : " + m_sqlData.FI_IDX);
                            }
                            // String filters are bound as parameters, and an empty string means no
                            // filter. If FI_FILENAME is null, reading Length throws
                            // NullReferenceException, and the catch leaves the list empty.
                            if (m_sqlData.FI_FILENAME.Length > 0)
                            {
                                // nSearchCount counts the conditions already written, so AND goes
                                // only between them. Example: FI_IDX 5 and FI_FILENAME a.txt give
                                // the lines AND, FI_IDX = 5, AND, FI_FILENAME = @FI_FILENAME. That
                                // reads as FI_USABLE=1 AND FI_IDX = 5 AND FI_FILENAME = 'a.txt'.
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine(" AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_FILENAME = @FI_FILENAME");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAME] : " + m_sqlData.FI_FILENAME);
                            }
                            // FI_FILENAME_VIEW works like FI_FILENAME: a parameter when non-empty,
                            // skipped when empty, and an exception when null.
                            if (m_sqlData.FI_FILENAME_VIEW.Length > 0)
                            {
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine(" AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_FILENAME_VIEW = @FI_FILENAME_VIEW");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAME_VIEW] : " + m_sqlData.FI_FILENAME_VIEW);
                            }
                            // FI_DI_IDX is inlined like FI_IDX and ignored at 0 or below.
                            if (m_sqlData.FI_DI_IDX > 0)
                            {
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine(" AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_DI_IDX = " + m_sqlData.FI_DI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_DI_IDX] : " + m_sqlData.FI_DI_IDX);
                            }
                            // FI_FILENAMECODE is bound as its own parameter. It must not be null,
                            // for the same reason as the other string fields.
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine(" AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_FILENAMECODE = @FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                            }
                            // FI_SERVER_REGISTER filters only when above 0, so this method cannot
                            // search for rows whose FI_SERVER_REGISTER is 0.
                            if (m_sqlData.FI_SERVER_REGISTER > 0)
                            {
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine(" AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_SERVER_REGISTER = " + m_sqlData.FI_SERVER_REGISTER);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_SERVER_REGISTER] : " + m_sqlData.FI_SERVER_REGISTER);
                            }
                            // With searchOption 1 but no field set, only the lone AND would
                            // remain, leaving WHERE FI_USABLE=1 AND with nothing after it, which
                            // SQLite rejects. Clearing the builder turns this into an unfiltered
                            // search instead.
                            if (nSearchCount == 0)
                            {
                                andStringBuilder.Length = 0;
                            }
                        }

                        // {0} becomes 1, so only rows with FI_USABLE = 1 are returned. {1} appends
                        // the filter text, which is empty when no filter applies.
                        string preSqlCmd = string.Format(
                        "SELECT " + SQLSPACE +
                        "FI_IDX," + SQLSPACE +
                        "FI_FILENAME," + SQLSPACE +
                        "FI_FILENAME_VIEW," + SQLSPACE +
                        "FI_FILENAMECODE," + SQLSPACE +
                        "FI_REGDATE," + SQLSPACE +
                        "FI_COPYRIGHT_ID," + SQLSPACE +
                        "FI_SIZE," + SQLSPACE +
                        "FI_DI_IDX," + SQLSPACE +
                        "FI_DI_IDX_ORG," + SQLSPACE +
                        "FI_SERVER_REGISTER," + SQLSPACE +
                        "FI_ORG_DATA," + SQLSPACE +
                        "FI_ORG_HEADERDATA," + SQLSPACE +
                        "FI_DELDATE," + SQLSPACE +
                        "FI_RETDATE," + SQLSPACE +
                        "FI_USECOUNT," + SQLSPACE +
                        "FI_USEDCOUNT," + SQLSPACE +
                        "FI_SMARTCONTVIEW," + SQLSPACE +
                        "FI_SMARTCONTVIEWDATE" + SQLSPACE +
                        "FROM TB_FILE" + SQLSPACE +
                        "WHERE FI_USABLE={0}" + SQLSPACE +
                        "{1}",
                            1,
                            andStringBuilder.ToString()
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // Parameters added above are bound when the reader executes the statement.
                        using (var sqlReader = sqlCmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                // A NULL column reads as DBNull, whose ToString is the empty
                                // string, so NULL text columns arrive as empty strings, never as
                                // null.
                                tbSqlStruct sqlData = new tbSqlStruct();
                                sqlData.returnVal = 1;
                                sqlData.FI_FILENAME = sqlReader["FI_FILENAME"].ToString();
                                sqlData.FI_FILENAME_VIEW = sqlReader["FI_FILENAME_VIEW"].ToString();
                                sqlData.FI_FILENAMECODE = sqlReader["FI_FILENAMECODE"].ToString();
                                sqlData.FI_REGDATE = sqlReader["FI_REGDATE"].ToString();
                                sqlData.FI_COPYRIGHT_ID = sqlReader["FI_COPYRIGHT_ID"].ToString();
                                sqlData.FI_ORG_DATA = sqlReader["FI_ORG_DATA"].ToString();
                                sqlData.FI_ORG_HEADERDATA = sqlReader["FI_ORG_HEADERDATA"].ToString();
                                sqlData.FI_DELDATE = sqlReader["FI_DELDATE"].ToString();
                                sqlData.FI_RETDATE = sqlReader["FI_RETDATE"].ToString();
                                sqlData.FI_SMARTCONTVIEWDATE = sqlReader["FI_SMARTCONTVIEWDATE"].ToString();
                                // TryParse sets its target to 0 when parsing fails. A NULL or
                                // non-numeric value therefore becomes 0 instead of an exception: a
                                // NULL FI_USECOUNT, read as an empty string, yields FI_USECOUNT =
                                // 0.
                                long.TryParse(sqlReader["FI_IDX"].ToString(), out sqlData.FI_IDX);
                                long.TryParse(sqlReader["FI_DI_IDX"].ToString(), out sqlData.FI_DI_IDX);
                                long.TryParse(sqlReader["FI_DI_IDX_ORG"].ToString(), out sqlData.FI_DI_IDX_ORG);
                                long.TryParse(sqlReader["FI_SIZE"].ToString(), out sqlData.FI_SIZE);
                                long.TryParse(sqlReader["FI_SERVER_REGISTER"].ToString(), out sqlData.FI_SERVER_REGISTER);
                                long.TryParse(sqlReader["FI_USECOUNT"].ToString(), out sqlData.FI_USECOUNT);
                                long.TryParse(sqlReader["FI_USEDCOUNT"].ToString(), out sqlData.FI_USEDCOUNT);
                                long.TryParse(sqlReader["FI_SMARTCONTVIEW"].ToString(), out sqlData.FI_SMARTCONTVIEW);
                                returnList.Add(sqlData);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged. Rows added before the failure stay in the list that is
                // returned below.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE] err TB_FILE 검색에 실패했습니다. " + e.Message);
            }
            finally
            {
            }
            return returnList;
        }

        /// <summary>
        /// Select Filename
        /// </summary>
        public List<tbSqlStruct> selectDupTB_FILE(tbSqlStruct m_sqlData)
        {
            // Uses the same filter-building scheme as selectTB_FILE, limited to the file name,
            // view name and FI_DI_IDX, and reads fewer columns.
            List<tbSqlStruct> returnList = new List<tbSqlStruct>();

            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        StringBuilder andStringBuilder = new StringBuilder();

                        // Without searchOption 1, every usable row is returned, whatever fields
                        // are set.
                        if (m_sqlData.searchOption == 1)
                        {
                            int nSearchCount = 0;
                            andStringBuilder.AppendLine("AND ");
                            // Only three fields can filter here. FI_IDX, FI_FILENAMECODE and
                            // FI_SERVER_REGISTER are ignored even when set. The first condition
                            // needs no preceding AND because the AND line above already supplies
                            // it.
                            if (m_sqlData.FI_FILENAME.Length > 0)
                            {
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_FILENAME = @FI_FILENAME");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                                // Log lines in this method use the [selectTB_FILE] tag, so in the
                                // log they read the same as entries from selectTB_FILE.
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAME] : " + m_sqlData.FI_FILENAME);
                            }
                            if (m_sqlData.FI_FILENAME_VIEW.Length > 0)
                            {
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine("AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_FILENAME_VIEW = @FI_FILENAME_VIEW");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAME_VIEW] : " + m_sqlData.FI_FILENAME_VIEW);
                            }
                            if (m_sqlData.FI_DI_IDX > 0)
                            {
                                if (nSearchCount > 0)
                                {
                                    andStringBuilder.AppendLine("AND ");
                                }
                                nSearchCount++;
                                andStringBuilder.AppendLine("FI_DI_IDX = " + m_sqlData.FI_DI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_DI_IDX] : " + m_sqlData.FI_DI_IDX);
                            }
                            // Drops the dangling AND when none of the three fields was set,
                            // leaving a query on FI_USABLE alone.
                            if (nSearchCount == 0)
                            {
                                andStringBuilder.Length = 0;
                            }
                        }

                        // Only nine columns are selected. Fields such as FI_REGDATE on each
                        // returned tbSqlStruct keep whatever value a new tbSqlStruct starts with.
                        string preSqlCmd = string.Format(
                        "SELECT " + SQLSPACE +
                        "FI_IDX," + SQLSPACE +
                        "FI_FILENAME," + SQLSPACE +
                        "FI_FILENAME_VIEW," + SQLSPACE +
                        "FI_FILENAMECODE," + SQLSPACE +
                        "FI_SIZE," + SQLSPACE +
                        "FI_DI_IDX," + SQLSPACE +
                        "FI_DI_IDX_ORG," + SQLSPACE +
                        "FI_SERVER_REGISTER" + SQLSPACE +
                        "FROM TB_FILE" + SQLSPACE +
                        "WHERE FI_USABLE={0}" + SQLSPACE +
                        "{1}",
                            1,
                            andStringBuilder.ToString()
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (var sqlReader = sqlCmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                tbSqlStruct sqlData = new tbSqlStruct();
                                sqlData.returnVal = 1;
                                sqlData.FI_FILENAME = sqlReader["FI_FILENAME"].ToString();
                                sqlData.FI_FILENAME_VIEW = sqlReader["FI_FILENAME_VIEW"].ToString();
                                sqlData.FI_FILENAMECODE = sqlReader["FI_FILENAMECODE"].ToString();
     
                                // As in selectTB_FILE, a numeric column that is NULL or unparsable
                                // leaves its field at 0.
                                long.TryParse(sqlReader["FI_IDX"].ToString(), out sqlData.FI_IDX);
                                long.TryParse(sqlReader["FI_DI_IDX"].ToString(), out sqlData.FI_DI_IDX);
                                long.TryParse(sqlReader["FI_DI_IDX_ORG"].ToString(), out sqlData.FI_DI_IDX_ORG);
                                long.TryParse(sqlReader["FI_SIZE"].ToString(), out sqlData.FI_SIZE);
                                long.TryParse(sqlReader["FI_SERVER_REGISTER"].ToString(), out sqlData.FI_SERVER_REGISTER);
                                returnList.Add(sqlData);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged only. Rows already read are returned.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE] err TB_FILE 검색에 실패했습니다. " + e.Message);
            }
            finally
            {
            }
            return returnList;
        }


        #endregion

        #region [Select TB_FileJoinDirectory]

        /// <summary>
        /// TB_FILE JOIN TB_DIRECTORY
        /// </summary>
        public List<tbSqlStruct> selectTB_FileJoinDirectory(tbSqlStruct m_sqlData)
        {
            // Rows already added survive an exception, because the list is returned after the
            // catch.
            List<tbSqlStruct> returnList = new List<tbSqlStruct>();
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        StringBuilder andStringBuilder = new StringBuilder();

                        // Only FI_IDX can filter this query, and only when searchOption is 1 and
                        // FI_IDX is above 0. Otherwise every directory row is returned.
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FI_IDX > 0)
                            {
                                // The filter tests FI_IDX, which is NULL on rows for directories
                                // without files, so adding it drops those rows and keeps only the
                                // matching file with its directory.
                                andStringBuilder.AppendLine("AND");
                                andStringBuilder.AppendLine("FI_IDX = " + m_sqlData.FI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory][m_sqlData.FI_IDX] : " + m_sqlData.FI_IDX);
                            }
                        }

                        // The format string uses only {1}, so the 1 passed for {0} is ignored.
                        // WHERE 1=1 lets the optional AND clause be appended as is. Starting from
                        // TB_DIRECTORY with a LEFT OUTER JOIN yields one row per file in each
                        // directory, plus one row for each directory that has no file.
                        string preSqlCmd = string.Format(
                            "SELECT" + SQLSPACE +
                            "TBFILE.FI_IDX as FI_IDX" + SQLSPACE +
                            ",TBDIRECTORY.DI_IDX as DI_IDX" + SQLSPACE +
                            ",TBFILE.FI_FILENAME as FI_FILENAME" + SQLSPACE +
                            ",TBFILE.FI_FILENAME_VIEW as FI_FILENAME_VIEW" + SQLSPACE +
                            ",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE" + SQLSPACE +
                            ",TBFILE.FI_SIZE as FI_SIZE" + SQLSPACE +
                            ",TBDIRECTORY.DI_IDX as DI_IDX" + SQLSPACE +
                            ",TBDIRECTORY.DI_DIRNAME as DI_DIRNAME" + SQLSPACE +
                            ",TBDIRECTORY.DI_SUPER_IDX as DI_SUPER_IDX" + SQLSPACE +
                            ",TBDIRECTORY.DI_SUPER_IDX_ORG as DI_SUPER_IDX_ORG" + SQLSPACE +
                            ",TBDIRECTORY.DI_ROOT_IDX as DI_ROOT_IDX" + SQLSPACE +
                            ",TBDIRECTORY.DI_LEVEL as DI_LEVEL" + SQLSPACE +
                            "FROM TB_DIRECTORY TBDIRECTORY" + SQLSPACE +
                            "LEFT OUTER JOIN TB_FILE TBFILE ON TBDIRECTORY.DI_IDX = TBFILE.FI_DI_IDX" + SQLSPACE +
                            "WHERE 1=1 {1}",
                            1, andStringBuilder.ToString());
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (var sqlReader = sqlCmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                tbSqlStruct sqlData = new tbSqlStruct();
                                sqlData.returnVal = 1;
                                // On a row for a directory without a file, FI_IDX and FI_SIZE
                                // parse to 0 and the three FI_ name fields are empty strings.
                                long.TryParse(sqlReader["FI_IDX"].ToString(), out sqlData.FI_IDX);
                                long.TryParse(sqlReader["DI_IDX"].ToString(), out sqlData.DI_IDX);
                                sqlData.FI_FILENAME = sqlReader["FI_FILENAME"].ToString();
                                sqlData.FI_FILENAME_VIEW = sqlReader["FI_FILENAME_VIEW"].ToString();
                                sqlData.FI_FILENAMECODE = sqlReader["FI_FILENAMECODE"].ToString();
                                long.TryParse(sqlReader["FI_SIZE"].ToString(), out sqlData.FI_SIZE);
                                // DI_IDX is selected twice under the same alias, and both copies
                                // hold TBDIRECTORY.DI_IDX, so reading it again by name gives the
                                // same number.
                                long.TryParse(sqlReader["DI_IDX"].ToString(), out sqlData.DI_IDX);
                                sqlData.DI_DIRNAME = sqlReader["DI_DIRNAME"].ToString();
                                long.TryParse(sqlReader["DI_SUPER_IDX"].ToString(), out sqlData.DI_SUPER_IDX);
                                long.TryParse(sqlReader["DI_SUPER_IDX_ORG"].ToString(), out sqlData.DI_SUPER_IDX_ORG);
                                long.TryParse(sqlReader["DI_ROOT_IDX"].ToString(), out sqlData.DI_ROOT_IDX);
                                // DI_LEVEL, like the other DI_ numbers, falls back to 0 when NULL.
                                long.TryParse(sqlReader["DI_LEVEL"].ToString(), out sqlData.DI_LEVEL);
                                returnList.Add(sqlData);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the TB_FILE selects, this log line also carries the stack trace.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory] err TB_FILE 검색에 실패했습니다. " + e.Message + e.StackTrace);
            }
            finally
            {
            }
            return returnList;
        }

        /// <summary>
        ///  TB_FILESENDER JOIN TB_CONTACTUSER
        /// </summary>
        public List<tbSqlStruct> selectTB_FILESENDERJoinTB_CONTACTUSER()
        {
            // Takes no filter. The list is empty or only partly filled when the query fails.
            List<tbSqlStruct> returnList = new List<tbSqlStruct>();
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        // GROUP BY on all three selected columns collapses repeated sender rows,
                        // so each distinct FS_CU_IDX with its contact appears once. The LEFT JOIN
                        // keeps senders whose FS_CU_IDX matches no CU_IDX, with empty CU_EU_ID and
                        // CU_NAME.
                        string preSqlCmd = string.Format(
                            "SELECT" + SQLSPACE +
                            "TBFILESENDER.FS_CU_IDX as FS_CU_IDX" + SQLSPACE +
                            ",TBCONTACTUSER.CU_EU_ID as CU_EU_ID" + SQLSPACE +
                            ",TBCONTACTUSER.CU_NAME as CU_NAME" + SQLSPACE +
                            "FROM TB_FILESENDER TBFILESENDER" + SQLSPACE +
                            "LEFT JOIN TB_CONTACTUSER TBCONTACTUSER ON TBFILESENDER.FS_CU_IDX = TBCONTACTUSER.CU_IDX" + SQLSPACE +
                            "GROUP by TBFILESENDER.FS_CU_IDX, TBCONTACTUSER.CU_EU_ID, TBCONTACTUSER.CU_NAME"
                        );
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILESENDERJoinTB_CONTACTUSER][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (var sqlReader = sqlCmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                tbSqlStruct sqlData = new tbSqlStruct();
                                sqlData.returnVal = 1;
                                // A NULL FS_CU_IDX, read as an empty string, parses to 0, so all
                                // NULL sender references show up as 0.
                                long.TryParse(sqlReader["FS_CU_IDX"].ToString(), out sqlData.FS_CU_IDX);
                                sqlData.CU_EU_ID = sqlReader["CU_EU_ID"].ToString();
                                sqlData.CU_NAME = sqlReader["CU_NAME"].ToString();
                                returnList.Add(sqlData);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only logged. The list built so far is returned below.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILESENDERJoinTB_CONTACTUSER] err TB_FILE 검색에 실패했습니다. " + e.Message + e.StackTrace);
            }
            finally
            {
            }
            return returnList;
        }

        #endregion
    }
}
