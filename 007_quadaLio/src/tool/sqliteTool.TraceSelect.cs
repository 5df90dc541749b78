/*
 * Reads rows from the SQLite tables TB_USER, TB_FILE, TB_CRTRACE, and TB_NETTASK joined with
 * TB_NTPARAM. Each result row becomes a tbSqlStruct; two methods return a single long instead.
 * Every method opens its own connection from connectString, builds its SQL text, logs the command,
 * and reads the result with SQLiteDataReader. Connection, command and reader are all disposed
 * through using blocks. Several methods add optional filters only when m_sqlData.searchOption is 1
 * and the filter field is positive or non-empty. Failures are caught and logged:
 * selectTB_USERAUTOLOGIN then returns null, and the others return what they had collected so far,
 * or 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using quadaLio.dataStruct;
using lorreBex.dataStruct;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        /// <summary>
        /// Returns TB_USER rows whose AU_AUTOLOGIN equals the caller's value and copies only AU_ID,
        /// AU_MAC and AU_AUTOLOGIN into each result. An empty list means no row matched, while null
        /// means opening, querying or reading threw, so callers must tell the two apart.
        /// </summary>
        public List<tbSqlStruct> selectTB_USERAUTOLOGIN(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            try
            {
                // A new connection is made for each call, and the using block closes it on the
                // normal path and on the catch path alike.
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        // WHERE 1=1 lets every real condition start with AND. string.Format has no
                        // arguments here, so the built text is used as it stands.
                        string strQuery = string.Format("SELECT *" + SQLSPACE +
                                                        "FROM TB_USER" + SQLSPACE +
                                                        "WHERE 1=1" + SQLSPACE +
                                                        "AND AU_AUTOLOGIN = @AU_AUTOLOGIN");

                        sqlCmd.CommandText = strQuery;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_USER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // The login flag is bound as a parameter rather than written into the SQL
                        // text.
                        sqlCmd.Parameters.AddWithValue("@AU_AUTOLOGIN", m_sqlData.AU_AUTOLOGIN);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                m_inlist.AU_ID = reader["AU_ID"].ToString();
                                m_inlist.AU_MAC = reader["AU_MAC"].ToString();
                                // TryParse leaves AU_AUTOLOGIN at 0 when the column is NULL
                                // (ToString gives an empty string) or not an integer. A 0 in the
                                // result can therefore mean a stored 0 or an unreadable value.
                                long.TryParse(reader["AU_AUTOLOGIN"].ToString(), out m_inlist.AU_AUTOLOGIN);

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_USER] err TB_NETTASK 검색에 실패했습니다. " + ex.Message);
                // Returning null discards any rows already added to the list before the failure.
                return null;
            }

            return m_relist;
        }
        /// <summary>
        /// Returns FI_IDX and FI_DI_IDX of TB_FILE rows with FI_USABLE = 1, optionally narrowed to
        /// one FI_FILENAMECODE. Errors are logged and the rows gathered so far are returned, so an
        /// empty list covers both no match and an early failure.
        /// </summary>
        public List<tbSqlStruct> selectIDX(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // With searchOption 1, FI_FILENAMECODE must not be null, since Length
                            // on null throws and the catch then returns an empty list. An empty
                            // string skips the filter and returns every usable file.
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                // The leading space is needed because {0}{1} places this fragment
                                // directly after the usable value. For a code "X" the text ends as
                                // WHERE FI_USABLE=1 AND, a line break, then
                                // FI_FILENAMECODE=@FI_FILENAMECODE.
                                query.AppendLine(" AND ");
                                query.AppendLine("FI_FILENAMECODE=@FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                                Program.g_lorreBexLogger.WriteLine("[selectIDX][m_sqlData.FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                            }
                        }

                        // The usable flag goes into the text as the literal 1, while the file name
                        // code stays a bound parameter. That parameter was added above, before
                        // CommandText was assigned.
                        string strQuery = string.Format("SELECT" + SQLSPACE +
                                                        "FI_IDX, FI_DI_IDX" + SQLSPACE +
                                                        "FROM TB_FILE" + SQLSPACE +
                                                        "WHERE FI_USABLE={0}{1}", 1, query.ToString());


                        sqlCmd.CommandText = strQuery;
                        Program.g_lorreBexLogger.WriteLine("[selectIDX][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                long.TryParse(reader["FI_IDX"].ToString(), out m_inlist.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out m_inlist.FI_DI_IDX);
                                // The code is copied from the request rather than read from the
                                // row. Without the filter, every returned row therefore carries
                                // the caller's value, which may be empty.
                                m_inlist.FI_FILENAMECODE = m_sqlData.FI_FILENAMECODE;

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectIDX] err IDX 검색에 실패했습니다. " + ex.Message);
            }

            return m_relist;
        }
        /// <summary>
        /// Same query and result shape as selectIDX, but it selects files whose FI_USABLE is 2
        /// instead of 1. Changes to one method's filter or mapping apply to the other as well.
        /// </summary>
        public List<tbSqlStruct> selectIDXUnusable(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                query.AppendLine(" AND ");
                                query.AppendLine("FI_FILENAMECODE=@FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                                Program.g_lorreBexLogger.WriteLine("[selectIDXUnusable][m_sqlData.FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                            }
                        }

                        // Here {0} becomes 2, so the text reads WHERE FI_USABLE=2. When filtered,
                        // it continues with AND and the name-code parameter.
                        string strQuery = string.Format("SELECT" + SQLSPACE +
                                                        "FI_IDX, FI_DI_IDX" + SQLSPACE +
                                                        "FROM TB_FILE" + SQLSPACE +
                                                        "WHERE FI_USABLE={0}{1}", 2, query.ToString());

                        sqlCmd.CommandText = strQuery;
                        Program.g_lorreBexLogger.WriteLine("[selectIDXUnusable][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                long.TryParse(reader["FI_IDX"].ToString(), out m_inlist.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out m_inlist.FI_DI_IDX);
                                // As in selectIDX, the name code comes from the request, not from
                                // the row.
                                m_inlist.FI_FILENAMECODE = m_sqlData.FI_FILENAMECODE;

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectIDXUnusable] err IDX 검색에 실패했습니다. " + ex.Message);
            }

            return m_relist;
        }
        /// <summary>
        /// Counts joined TB_NETTASK and TB_NTPARAM pairs, linked by NT_IDX = NP_NT_IDX, that match
        /// the optional NT_CODE and NP_STAT filters. It returns 0 both for no match and when the
        /// query fails, so a zero alone does not show success.
        /// </summary>
        public long selectTaskingNP_STATCount(tbSqlStruct m_sqlData)
        {
            long m_returnVal = 0;
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // Filter values of 0 or less mean no filter. Both values are numbers
                            // and are formatted straight into the text; for example, NT_CODE 3 and
                            // NP_STAT 2 give AND NT_CODE=3 and AND NP_STAT=2 on separate lines
                            // after where 1=1.
                            if (m_sqlData.NT_CODE > 0)
                                query.AppendLine(string.Format("AND NT_CODE={0}", m_sqlData.NT_CODE) + SQLSPACE);
                            if (m_sqlData.NP_STAT > 0)
                                query.AppendLine(string.Format("AND NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);
                        }

                        // Count(*) is aliased NP_STAT_cnt so the reader can fetch it by name.
                        // Without GROUP BY, the query yields exactly one row even when nothing
                        // matches, carrying a count of 0.
                        string strQuery = string.Format("SELECT Count(*) as NP_STAT_cnt" + SQLSPACE +
                                                        "from TB_NETTASK as NT" + SQLSPACE +
                                                        "JOIN TB_NTPARAM as NP on NT.NT_IDX = NP.NP_NT_IDX" + SQLSPACE +
                                                        "where 1=1" + SQLSPACE +
                                                        string.Format("{0}", query));


                        sqlCmd.CommandText = strQuery;
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // TryParse writes straight into the return value and would reset
                                // it to 0 if the text were not a number.
                                long.TryParse(reader["NP_STAT_cnt"].ToString(), out m_returnVal);

                            }
                        }



                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTaskingNP_STATCount] err 검색에 실패했습니다. " + ex.Message);
            }

            return m_returnVal;
        }
        /// <summary>
        /// Returns the NP_IDX of one joined TB_NETTASK/TB_NTPARAM row that matches the optional
        /// NP_NT_IDX and NP_STAT filters. It returns 0 when none matches or the query fails.
        /// </summary>
        public long selectStandByNP_IDX(tbSqlStruct m_sqlData)
        {
            long m_returnVal = 0;
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // Filters with a value of 0 or less are skipped. When searchOption is
                            // not 1, no filter is applied and any joined row can be returned.
                            if (m_sqlData.NP_NT_IDX > 0)
                                query.AppendLine(string.Format("AND NP_NT_IDX={0}", m_sqlData.NP_NT_IDX) + SQLSPACE);
                            if (m_sqlData.NP_STAT > 0)
                                query.AppendLine(string.Format("AND NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);
                        }

                        // limit 1 keeps at most one row, so the read loop runs at most once and
                        // its single assignment is the result.
                        string strQuery = string.Format("SELECT NP_IDX" + SQLSPACE +
                                                        "from TB_NETTASK as NT" + SQLSPACE +
                                                        "JOIN TB_NTPARAM as NP on NT.NT_IDX = NP.NP_NT_IDX" + SQLSPACE +
                                                        "where 1=1" + SQLSPACE +
                                                        string.Format("{0}", query) + SQLSPACE + "limit 1");


                        sqlCmd.CommandText = strQuery;
                        Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                long.TryParse(reader["NP_IDX"].ToString(), out m_returnVal);
                                Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX]m_returnVal : " + m_returnVal);

                            }
                        }



                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX] err 검색에 실패했습니다. " + ex.Message);
            }

            return m_returnVal;
        }
        /// <summary>
        /// Returns TB_CRTRACE rows ordered by CTR_LEVEL, optionally narrowed by file index,
        /// CTR_SUPERID and CTR_NEXTID, with all ten columns copied into each result. Errors are
        /// logged and the rows read so far are returned.
        /// </summary>
        public List<tbSqlStruct> selectTB_CRTRACE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // The file index is a number and goes into the text literally; it is
                            // skipped when 0 or less.
                            if (m_sqlData.CTR_FI_IDX > 0)
                                query.AppendLine(string.Format("AND CTR_FI_IDX={0}", m_sqlData.CTR_FI_IDX) + SQLSPACE);
                            // When searchOption is 1, CTR_SUPERID and CTR_NEXTID must be non-null,
                            // because Length on null throws and the catch then yields an empty
                            // list. Empty strings just skip their filter.
                            if (m_sqlData.CTR_SUPERID.Length > 0)
                            {
                                // Each string filter adds its parameter only together with its own
                                // AND clause, so the bound parameters match the placeholders in
                                // the text.
                                query.AppendLine("AND CTR_SUPERID=@CTR_SUPERID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_SUPERID", m_sqlData.CTR_SUPERID);
                            }
                            if (m_sqlData.CTR_NEXTID.Length > 0)
                            {
                                query.AppendLine("AND CTR_NEXTID=@CTR_NEXTID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_NEXTID", m_sqlData.CTR_NEXTID);
                            }
                        }

                        string strQuery = "SELECT CTR_IDX, CTR_FI_IDX, CTR_COPYRIGHTINFO, CTR_GROUPID, CTR_SUPERID, CTR_LEVEL, CTR_NEXTID, CTR_REGDATE, CTR_ISDEL, CTR_STATE" + SQLSPACE +
                                          "FROM TB_CRTRACE" + SQLSPACE +
                                          "WHERE 1=1" + SQLSPACE +
                                          string.Format("{0}", query) + SQLSPACE + "ORDER BY CTR_LEVEL";


                        // Doubled SQLSPACE separators, such as those left around an empty filter
                        // block, are collapsed to one before the command is logged and run.
                        sqlCmd.CommandText = strQuery.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACE] query : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                // Number columns go through TryParse, so NULL or non-numeric
                                // values become 0. Text columns go through ToString, so NULL
                                // becomes an empty string.
                                long.TryParse(reader["CTR_IDX"].ToString(), out m_inlist.CTR_IDX);
                                long.TryParse(reader["CTR_FI_IDX"].ToString(), out m_inlist.CTR_FI_IDX);
                                m_inlist.CTR_COPYRIGHTINFO = reader["CTR_COPYRIGHTINFO"].ToString();
                                m_inlist.CTR_GROUPID = reader["CTR_GROUPID"].ToString();
                                m_inlist.CTR_SUPERID = reader["CTR_SUPERID"].ToString();
                                long.TryParse(reader["CTR_LEVEL"].ToString(), out m_inlist.CTR_LEVEL);
                                m_inlist.CTR_NEXTID = reader["CTR_NEXTID"].ToString();
                                m_inlist.CTR_REGDATE = reader["CTR_REGDATE"].ToString();
                                long.TryParse(reader["CTR_ISDEL"].ToString(), out m_inlist.CTR_ISDEL);
                                long.TryParse(reader["CTR_STATE"].ToString(), out m_inlist.CTR_STATE);

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACE] err TB_CRTRACE 검색에 실패했습니다. " + ex.Message);
            }

            return m_relist;
        }

        /// <summary>
        /// Same columns and ordering as selectTB_CRTRACE, but inner-joined to TB_FILE on CTR_FI_IDX
        /// = FI_IDX so it can filter by the file's FI_FILENAMECODE. Trace rows with no matching
        /// file are left out, and no TB_FILE column is returned.
        /// </summary>
        public List<tbSqlStruct> selectTB_CRTRACEJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // FI_FILENAMECODE is matched against TB_FILE through the join. All
                            // three string filters throw on null when searchOption is 1, which
                            // ends in an empty list.
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                query.AppendLine("AND FI_FILENAMECODE=@FI_FILENAMECODE" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                            }
                            if (m_sqlData.CTR_SUPERID.Length > 0)
                            {
                                query.AppendLine("AND CTR_SUPERID=@CTR_SUPERID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_SUPERID", m_sqlData.CTR_SUPERID);
                            }
                            if (m_sqlData.CTR_NEXTID.Length > 0)
                            {
                                query.AppendLine("AND CTR_NEXTID=@CTR_NEXTID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_NEXTID", m_sqlData.CTR_NEXTID);
                            }
                        }

                        string strQuery = "SELECT CTR_IDX, CTR_FI_IDX, CTR_COPYRIGHTINFO, CTR_GROUPID, CTR_SUPERID, CTR_LEVEL, CTR_NEXTID, CTR_REGDATE, CTR_ISDEL, CTR_STATE" + SQLSPACE +
                                          "FROM TB_CRTRACE  JOIN TB_FILE ON CTR_FI_IDX = FI_IDX" + SQLSPACE +
                                          "WHERE 1=1" + SQLSPACE +
                                          string.Format("{0}", query) + SQLSPACE + "ORDER BY CTR_LEVEL";


                        sqlCmd.CommandText = strQuery.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACE] query : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                long.TryParse(reader["CTR_IDX"].ToString(), out m_inlist.CTR_IDX);
                                long.TryParse(reader["CTR_FI_IDX"].ToString(), out m_inlist.CTR_FI_IDX);
                                m_inlist.CTR_COPYRIGHTINFO = reader["CTR_COPYRIGHTINFO"].ToString();
                                m_inlist.CTR_GROUPID = reader["CTR_GROUPID"].ToString();
                                m_inlist.CTR_SUPERID = reader["CTR_SUPERID"].ToString();
                                long.TryParse(reader["CTR_LEVEL"].ToString(), out m_inlist.CTR_LEVEL);
                                m_inlist.CTR_NEXTID = reader["CTR_NEXTID"].ToString();
                                m_inlist.CTR_REGDATE = reader["CTR_REGDATE"].ToString();
                                long.TryParse(reader["CTR_ISDEL"].ToString(), out m_inlist.CTR_ISDEL);
                                long.TryParse(reader["CTR_STATE"].ToString(), out m_inlist.CTR_STATE);

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACEJoinTB_FILE] err TB_CRTRACE 검색에 실패했습니다. " + ex.Message);
            }

            return m_relist;
        }
        /// <summary>
        /// Lists usable files (FI_USABLE = 1) that have at least one TB_CRTRACE row. The result is
        /// one row per file, ordered by FI_IDX.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILEJoinTB_CRTRACE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            int FI_USABLE = 1;//TB_CRTRACE를 갖는중 정상인 파일
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        // The inner join produces one row per trace, and GROUP BY over the file
                        // columns folds them back together. A file with three trace rows therefore
                        // comes back once, and a file with none is absent.
                        string strQuery = "SELECT FI_IDX, FI_FILENAME, FI_FILENAME_VIEW, FI_FILENAMECODE" + SQLSPACE +
                                          "FROM TB_FILE  JOIN TB_CRTRACE ON FI_IDX = CTR_FI_IDX" + SQLSPACE +
                                          string.Format("WHERE FI_USABLE={0}", FI_USABLE) + SQLSPACE +
                                          "GROUP BY FI_IDX, FI_FILENAME, FI_FILENAME_VIEW, FI_FILENAMECODE" + SQLSPACE +
                                          "ORDER BY FI_IDX";

                        sqlCmd.CommandText = strQuery.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILEJoinTB_CRTRACE] query : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                long.TryParse(reader["FI_IDX"].ToString(), out m_inlist.FI_IDX);
                                m_inlist.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                m_inlist.FI_FILENAME_VIEW = reader["FI_FILENAME_VIEW"].ToString();
                                m_inlist.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACEJoinTB_FILE] err TB_CRTRACE 검색에 실패했습니다. " + ex.Message);
            }

            return m_relist;
        }
        /// <summary>
        /// Returns TB_CRTRACE rows ordered by CTR_LEVEL, either for one file index (searchOption 1
        /// with CTR_FI_IDX above 0) or for all files. Errors are logged and the rows read so far
        /// are returned.
        /// </summary>
        public List<tbSqlStruct> selectFI_IDXTB_CRTRACE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> m_relist = new List<tbSqlStruct>();
            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            int queryCheck=0;
                            // The leading AND is written only together with the index condition,
                            // so without CTR_FI_IDX every trace row is read.
                            if (m_sqlData.CTR_FI_IDX > 0)
                            {
                                queryCheck++;
                                query.AppendLine("AND ");
                                // The index is concatenated into the text as a number. For
                                // example, CTR_FI_IDX 42 gives AND, a line break, then CTR_FI_IDX
                                // = 42.
                                query.AppendLine("CTR_FI_IDX = " + m_sqlData.CTR_FI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectFI_IDXTB_CRTRACE][m_sqlData.CTR_FI_IDX] : " + m_sqlData.CTR_FI_IDX);
                            }
                        }

                        // {0} receives the filter block. When no index is given it is empty, and
                        // the query reads WHERE 1=1 followed directly by ORDER BY CTR_LEVEL.
                        string strQuery = string.Format("SELECT" + SQLSPACE +
                                                        "CTR_IDX," + SQLSPACE +
                                                        "CTR_FI_IDX," + SQLSPACE +
                                                        "CTR_COPYRIGHTINFO," + SQLSPACE +
                                                        "CTR_GROUPID ," + SQLSPACE +
                                                        "CTR_SUPERID ," + SQLSPACE +
                                                        "CTR_NEXTID ," + SQLSPACE +
                                                        "CTR_LEVEL ," + SQLSPACE +
                                                        "CTR_REGDATE ," + SQLSPACE +
                                                        "CTR_ISDEL ," + SQLSPACE +
                                                        "CTR_STATE" + SQLSPACE +
                                                        "FROM TB_CRTRACE" + SQLSPACE +
                                                        "WHERE 1=1" + SQLSPACE +
                                                        "{0}" + SQLSPACE +
                                                        "ORDER BY CTR_LEVEL" +
                                                        "", query.ToString());


                        sqlCmd.CommandText = strQuery;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct m_inlist = new tbSqlStruct();

                                // Columns are fetched by name, so the order of CTR_NEXTID and
                                // CTR_LEVEL in the SELECT list does not affect the mapping.
                                long.TryParse(reader["CTR_IDX"].ToString(), out m_inlist.CTR_IDX);
                                long.TryParse(reader["CTR_FI_IDX"].ToString(), out m_inlist.CTR_FI_IDX);
                                m_inlist.CTR_COPYRIGHTINFO = reader["CTR_COPYRIGHTINFO"].ToString();
                                m_inlist.CTR_GROUPID = reader["CTR_GROUPID"].ToString();
                                m_inlist.CTR_SUPERID = reader["CTR_SUPERID"].ToString();
                                m_inlist.CTR_NEXTID = reader["CTR_NEXTID"].ToString();
                                long.TryParse(reader["CTR_LEVEL"].ToString(), out m_inlist.CTR_LEVEL);
                                m_inlist.CTR_REGDATE = reader["CTR_REGDATE"].ToString();
                                long.TryParse(reader["CTR_ISDEL"].ToString(), out m_inlist.CTR_ISDEL);
                                long.TryParse(reader["CTR_STATE"].ToString(), out m_inlist.CTR_STATE);

                                m_relist.Add(m_inlist);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACEJoinTB_FILE] err TB_CRTRACE 검색에 실패했습니다. " + ex.Message);
            }

            return m_relist;
        }
        /// <summary>
        /// Returns usable files (FI_USABLE = 1) whose deletion date is set and has been reached,
        /// with FI_COPYRIGHT_ID, FI_FILENAME and FI_FILENAMECODE for each. Errors are logged and
        /// the rows read so far are returned.
        /// </summary>
        public List<tbSqlStruct> selectDElFilnamecodeList(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> List = new List<tbSqlStruct>();

            try
            {
                using (var connn = new SQLiteConnection(connectString))
                {
                    connn.Open();
                    using (var sqlCmd = new SQLiteCommand(connn))
                    {
                        StringBuilder query = new StringBuilder();
                        DateTime localTime = DateTime.Now;
                        // The current local time is rendered in the same text layout as FI_DELDATE
                        // and compared as text. This works because each field is zero-padded and
                        // ordered from year down to minute, so text order matches time order. A
                        // deletion date equal to the current minute counts as reached.
                        string m_today = localTime.ToString("yyyy-MM-dd-HH:mm");
                        string strQuery = string.Format("SELECT" + SQLSPACE +
                                                        "FI_COPYRIGHT_ID," + SQLSPACE +
                                                        "FI_FILENAME," + SQLSPACE +
                                                        "FI_FILENAMECODE" + SQLSPACE +
                                                        "FROM TB_FILE" + SQLSPACE +
                                                        "WHERE 1=1" + SQLSPACE +
                                                        "AND FI_DELDATE !='0000-00-00-00:00'" + SQLSPACE +
                                                        "AND FI_DELDATE <= @todayDate" + SQLSPACE +
                                                        "AND FI_USABLE = 1");

                        sqlCmd.CommandText = strQuery;
                        // The time is bound as a parameter and compared with SQLite's text
                        // ordering. FI_DELDATE values must use the same layout and local time for
                        // the comparison to reflect the actual order of times.
                        sqlCmd.Parameters.AddWithValue("@todayDate", m_today);
                        Program.g_lorreBexLogger.WriteLine("[selectDElFilnamecodeList][m_today : " + m_today);
                        Program.g_lorreBexLogger.WriteLine("[selectDElFilnamecodeList][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct tempStruct = new tbSqlStruct();

                                tempStruct.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"].ToString();
                                tempStruct.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                tempStruct.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();
                                List.Add(tempStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectDElFilnamecodeList] err TB_FILE 검색에 실패했습니다. " + ex.Message);
            }

            return List;
        }



    }
}
