/*
 * Runs read-only SELECT queries against the SQLite tables for directories, contacts, contact
 * groups, network tasks, their parameters, transactions and users, and turns each result row into
 * a new struct. Every method opens its own connection from connectString, builds the SQL text from
 * fixed pieces joined with SQLSPACE, and adds optional filter clauses taken from the fields of the
 * passed struct. Most filters apply only when searchOption is 1 and a field is above zero or
 * non-empty. The same tbSqlStruct type carries both the search criteria in and the rows out.
 * Errors are caught and written to the shared logger rather than thrown.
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
        /// <summary>
        /// Returns TB_DIRECTORY rows, optionally filtered by parent index, own index and exact
        /// name, all combined with AND; an empty list means no match or a caught failure.
        /// </summary>
        public List<tbSqlStruct> selectTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            // Rows are added here as they are read, so if an exception hits mid-read the caller
            // gets the rows read before it rather than an empty list.
            List<tbSqlStruct> li = new List<tbSqlStruct>();
            try
            {
                // A fresh connection is opened and disposed on each call, so no connection state
                // carries over between queries.
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        StringBuilder sbQuery = new StringBuilder();
                        // Any searchOption other than 1 leaves sbQuery empty, and the query then
                        // returns the whole table.
                        if (m_sqlData.searchOption == 1)
                        {
                            // Counts the conditions appended so far, so a separator goes in only
                            // between conditions and the leading AND can be dropped when none
                            // apply.
                            int countWhere = 0;
                            // The fragment is appended after a fixed WHERE 1=1, so it must begin
                            // with AND to join onto that always-true condition.
                            sbQuery.AppendLine("AND ");

                            // The index is written straight into the SQL text as a number, not
                            // bound as a parameter; zero or negative means no filter on the
                            // parent.
                            if (m_sqlData.DI_SUPER_IDX > 0)
                            {
                                countWhere++;
                                sbQuery.AppendLine("DI_SUPER_IDX = " + m_sqlData.DI_SUPER_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_SUPER_IDX] : " + m_sqlData.DI_SUPER_IDX);
                            }

                            if (m_sqlData.DI_IDX > 0)
                            {
                                // A separator is needed only when an earlier condition was
                                // written; for example, with parent 5 and index 9 the fragment
                                // reads AND, DI_SUPER_IDX = 5, AND, DI_IDX = '9', each on its own
                                // line.
                                if (countWhere > 0)
                                {
                                    sbQuery.AppendLine(" AND ");
                                }
                                countWhere++;
                                sbQuery.AppendLine("DI_IDX = '" + m_sqlData.DI_IDX + "'");
                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_IDX] : " + m_sqlData.DI_IDX);
                            }

                            // A null DI_DIRNAME throws here; the catch below then logs the error
                            // and the method returns an empty list.
                            if (m_sqlData.DI_DIRNAME.Length > 0)
                            {
                                if (countWhere > 0)
                                {
                                    sbQuery.AppendLine(" AND ");
                                }
                                countWhere++;
                                // The name is bound as a parameter, so its text is never spliced
                                // into the SQL.
                                sbQuery.AppendLine("DI_DIRNAME = @DI_DIRNAME");
                                sqlCmd.Parameters.AddWithValue("@DI_DIRNAME", m_sqlData.DI_DIRNAME);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_DIRNAME] : " + m_sqlData.DI_DIRNAME);
                            }
                            // Without this clear a lone AND would follow WHERE 1=1, and the
                            // statement would fail to parse.
                            if (countWhere == 0)
                            {
                                sbQuery.Clear();
                            }
                        }

                        // The built fragment fills {0}; with name "docs" only, the tail reads
                        // WHERE 1=1, then AND, then DI_DIRNAME = @DI_DIRNAME.
                        string sqlCmdText = string.Format(
                                "SELECT" + SQLSPACE + "DI_IDX," + SQLSPACE +
                                        "DI_DIRNAME," + SQLSPACE +
                                        "DI_SUPER_IDX," + SQLSPACE +
                                        "DI_SUPER_IDX_ORG," + SQLSPACE +
                                        "DI_ROOT_IDX ," + SQLSPACE +
                                        "DI_LEVEL" + SQLSPACE +
                                      "FROM TB_DIRECTORY" + SQLSPACE +
                                      "WHERE 1=1" + SQLSPACE +
                                      "{0}", sbQuery.ToString());
                        sqlCmd.CommandText = sqlCmdText;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // A NULL column reads as an empty string, TryParse then fails,
                                    // and the field is set to 0; text columns read back as an
                                    // empty string.
                                    long.TryParse(rdr["DI_IDX"].ToString(), out tbSql.DI_IDX);
                                    tbSql.DI_DIRNAME = rdr["DI_DIRNAME"].ToString();
                                    long.TryParse(rdr["DI_SUPER_IDX"].ToString(), out tbSql.DI_SUPER_IDX);
                                    long.TryParse(rdr["DI_SUPER_IDX_ORG"].ToString(), out tbSql.DI_SUPER_IDX_ORG);
                                    long.TryParse(rdr["DI_ROOT_IDX"].ToString(), out tbSql.DI_ROOT_IDX);
                                    long.TryParse(rdr["DI_LEVEL"].ToString(), out tbSql.DI_LEVEL);
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY] err TB_DIRECTORY 검색에 실패했습니다. " + ex.Message);
            }
            return li;
        }

        /// <summary>
        /// Looks up TB_DIRECTORY rows that share a given name and, if one is given, a parent index;
        /// the count of rows shows whether that name already exists under that parent.
        /// </summary>
        public List<tbSqlStruct> selectDupTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> li = new List<tbSqlStruct>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        StringBuilder sbQuery = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // Unlike selectTB_DIRECTORY, each condition carries its own AND, so no
                            // counter is needed, and an empty fragment leaves just WHERE 1=1.
                            if (m_sqlData.DI_DIRNAME.Length > 0)
                            {
                                sbQuery.AppendLine("AND DI_DIRNAME = @DI_DIRNAME");
                                sqlCmd.Parameters.AddWithValue("@DI_DIRNAME", m_sqlData.DI_DIRNAME);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_DIRNAME] : " + m_sqlData.DI_DIRNAME);
                            }

                            // The parent index is bound as a parameter here, while
                            // selectTB_DIRECTORY writes it into the text.
                            if (m_sqlData.DI_SUPER_IDX > 0)
                            {
                                sbQuery.AppendLine("AND DI_SUPER_IDX = @DI_SUPER_IDX");
                                sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX", m_sqlData.DI_SUPER_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_DIRECTORY] : " + m_sqlData.DI_SUPER_IDX);
                            }
                        }

                        // The selected columns match selectTB_DIRECTORY, so the row reading below
                        // can use the same column names.
                        string sqlCmdText = string.Format(
                                "SELECT" + SQLSPACE + "DI_IDX," + SQLSPACE +
                                        "DI_DIRNAME," + SQLSPACE +
                                        "DI_SUPER_IDX," + SQLSPACE +
                                        "DI_SUPER_IDX_ORG," + SQLSPACE +
                                        "DI_ROOT_IDX," + SQLSPACE +
                                        "DI_LEVEL" + SQLSPACE +
                                      "FROM TB_DIRECTORY" + SQLSPACE +
                                      "WHERE 1=1" + SQLSPACE +
                                      "{0}", sbQuery.ToString());
                        sqlCmd.CommandText = sqlCmdText;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // DI_DIRNAME is not copied from the row, so each returned
                                    // struct keeps whatever name a new tbSqlStruct holds; callers
                                    // here get indexes and level only.
                                    long.TryParse(rdr["DI_IDX"].ToString(), out tbSql.DI_IDX);
                                    long.TryParse(rdr["DI_SUPER_IDX"].ToString(), out tbSql.DI_SUPER_IDX);
                                    long.TryParse(rdr["DI_SUPER_IDX_ORG"].ToString(), out tbSql.DI_SUPER_IDX_ORG);
                                    long.TryParse(rdr["DI_ROOT_IDX"].ToString(), out tbSql.DI_ROOT_IDX);
                                    long.TryParse(rdr["DI_LEVEL"].ToString(), out tbSql.DI_LEVEL);
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY] err TB_DIRECTORY 검색에 실패했습니다. " + ex.Message);
            }
            // On failure the logged message carries the selectTB_DIRECTORY tag, so log lines from
            // the two methods look the same.
            return li;
        }

        /// <summary>
        /// Returns contacts that have a mail address, ordered by department code, filtered by at
        /// most one criterion.
        /// </summary>
        public List<tbSqlStruct> selectTB_CONTACTUSER(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> li = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        StringBuilder sbQuery = new StringBuilder();
                        // Only the first set criterion in this else-if chain is applied; for
                        // example, with both CU_EU_ID and CU_MAIL set, only CU_EU_ID filters and
                        // the mail is ignored.
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.CU_EU_ID.Length > 0)
                            {
                                sbQuery.AppendLine("AND CU_EU_ID=@CU_EU_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CU_EU_ID", m_sqlData.CU_EU_ID);
                            }
                            else if (m_sqlData.CU_MAIL.Length > 0)
                            {
                                sbQuery.AppendLine("AND CU_MAIL=@CU_MAIL" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CU_MAIL", m_sqlData.CU_MAIL);
                            }
                            else if (m_sqlData.CU_ISEND > 0)
                            {
                                // Flag values above zero are formatted into the SQL text as
                                // numbers; zero cannot be searched for because zero means no
                                // filter.
                                sbQuery.AppendLine(string.Format("AND CU_ISEND={0}", m_sqlData.CU_ISEND) + SQLSPACE);
                            }
                            else if (m_sqlData.CU_IRECEIVE > 0)
                            {
                                sbQuery.AppendLine(string.Format("AND CU_IRECEIVE={0}", m_sqlData.CU_IRECEIVE) + SQLSPACE);
                            }
                            else if (m_sqlData.CU_FAVORITE > 0)
                            {
                                sbQuery.AppendLine(string.Format("AND CU_FAVORITE={0}", m_sqlData.CU_FAVORITE) + SQLSPACE);
                            }
                            else if (m_sqlData.CU_DEPARTMENT.Length > 0)
                            {
                                sbQuery.AppendLine("AND CU_DEPARTMENT=@CU_DEPARTMENT" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CU_DEPARTMENT", m_sqlData.CU_DEPARTMENT);
                            }
                        }

                        // CU_MAIL IS NOT NULL is always part of the WHERE clause, so contacts
                        // without a mail address never appear, even with no filter.
                        string sqlCmdText =
                                "SELECT *" + SQLSPACE +
                                "FROM TB_CONTACTUSER" + SQLSPACE +
                                "WHERE CU_MAIL IS NOT NULL" + SQLSPACE + string.Format("{0}", sbQuery) + SQLSPACE +
                                "ORDER BY CU_DEPARTMENTCODE";
                        // The string concatenation can leave two separators side by side, and this
                        // single pass collapses each such pair into one.
                        sqlCmd.CommandText = sqlCmdText.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // Every row is read into a new struct; numeric columns that
                                    // are NULL or not numbers become 0.
                                    long.TryParse(rdr["CU_IDX"].ToString(), out tbSql.CU_IDX);
                                    tbSql.CU_NAME = rdr["CU_NAME"].ToString();
                                    tbSql.CU_EU_ID = rdr["CU_EU_ID"].ToString();
                                    tbSql.CU_MAIL = rdr["CU_MAIL"].ToString();
                                    tbSql.CU_DEPARTMENT = rdr["CU_DEPARTMENT"].ToString();
                                    tbSql.CU_DEPARTMENTCODE = rdr["CU_DEPARTMENTCODE"].ToString();
                                    long.TryParse(rdr["CU_LEVEL"].ToString(), out tbSql.CU_LEVEL);
                                    tbSql.CU_LEVELNAME = rdr["CU_LEVELNAME"].ToString();
                                    long.TryParse(rdr["CU_ISEND"].ToString(), out tbSql.CU_ISEND);
                                    long.TryParse(rdr["CU_IRECEIVE"].ToString(), out tbSql.CU_IRECEIVE);
                                    long.TryParse(rdr["CU_FAVORITE"].ToString(), out tbSql.CU_FAVORITE);
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and the rows read so far are returned, as in the other list
                // methods.
                Program.g_lorreBexLogger.WriteLine("[selectTB_NETTASK] err TB_NETTASK 검색에 실패했습니다. " + ex.Message);
            }

            return li;
        }

        /// <summary>
        /// Returns contact groups ordered by code; code and name filters, when both are set, are
        /// combined so a row must match both.
        /// </summary>
        public List<tbSqlStruct> selectTB_CONTACTGROUP(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> li = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        StringBuilder sbQuery = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // These are separate if statements, not an else-if chain, so both
                            // conditions can be applied at once.
                            if (m_sqlData.CG_CODE.Length > 0)
                            {
                                sbQuery.AppendLine("AND CG_CODE=@CG_CODE" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CG_CODE", m_sqlData.CG_CODE);
                            }
                            if (m_sqlData.CG_NAME.Length > 0)
                            {
                                sbQuery.AppendLine("AND CG_NAME=@CG_NAME" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CG_NAME", m_sqlData.CG_NAME);
                            }
                        }

                        // WHERE 1=1 lets each optional clause start with AND whether or not
                        // another came before it.
                        string sqlCmdText =
                                "SELECT *" + SQLSPACE +
                                "FROM TB_CONTACTGROUP" + SQLSPACE +
                                "WHERE 1=1" + SQLSPACE + string.Format("{0}", sbQuery) + SQLSPACE +
                                "ORDER BY CG_CODE";
                        sqlCmd.CommandText = sqlCmdText.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        // The logged text shows the @ placeholders, not the bound values.
                        Program.g_lorreBexLogger.WriteLine("[selectTB_CONTACTGROUP] query : " + sqlCmd.CommandText);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // CG_HIDDEN and CG_DEPTH are read as numbers and fall back to
                                    // 0 when NULL or not numeric.
                                    long.TryParse(rdr["CG_IDX"].ToString(), out tbSql.CG_IDX);
                                    tbSql.CG_NAME = rdr["CG_NAME"].ToString();
                                    tbSql.CG_PARENT_NAME = rdr["CG_PARENT_NAME"].ToString();
                                    tbSql.CG_CODE = rdr["CG_CODE"].ToString();
                                    tbSql.CG_PARENT_CODE = rdr["CG_PARENT_CODE"].ToString();
                                    long.TryParse(rdr["CG_HIDDEN"].ToString(), out tbSql.CG_HIDDEN);
                                    long.TryParse(rdr["CG_DEPTH"].ToString(), out tbSql.CG_DEPTH);
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_NETTASK] err TB_NETTASK 검색에 실패했습니다. " + ex.Message);
            }

            return li;
        }

        /// <summary>
        /// Returns network tasks ordered by NT_IDX, filtered by at most one criterion.
        /// </summary>
        public List<tbSqlStruct> selectTB_NETTASK(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> li = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        StringBuilder sbQuery = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            // This query has no fixed WHERE, so the fragment supplies the keyword
                            // itself, and exactly one condition follows it.
                            sbQuery.AppendLine("WHERE" + SQLSPACE);

                            // The priority runs index, code, owner, count; the first value above
                            // zero or non-empty wins and the rest are ignored.
                            if (m_sqlData.NT_IDX > 0)
                            {
                                sbQuery.AppendLine(string.Format("NT_IDX={0}", m_sqlData.NT_IDX) + SQLSPACE);
                            }
                            else if (m_sqlData.NT_CODE > 0)
                            {
                                sbQuery.AppendLine(string.Format("NT_CODE={0}", m_sqlData.NT_CODE) + SQLSPACE);
                            }
                            else if (m_sqlData.NT_OWN.Length > 0)
                            {
                                // A null NT_OWN throws here when neither index nor code is set,
                                // and the method then returns an empty list.
                                sbQuery.AppendLine("NT_OWN=@NT_OWN" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NT_OWN", m_sqlData.NT_OWN);
                            }
                            else if (m_sqlData.NT_COUNT > 0)
                            {
                                sbQuery.AppendLine(string.Format("NT_COUNT={0}", m_sqlData.NT_COUNT) + SQLSPACE);
                            }
                            else
                            {
                                // With searchOption 1 but no criterion set, the bare WHERE is
                                // removed so the statement still parses and lists every task.
                                sbQuery.Clear();
                            }
                        }

                        // The fragment sits between the FROM and ORDER BY clauses; for example,
                        // NT_CODE 3 gives SELECT *, FROM TB_NETTASK, WHERE, NT_CODE=3, ORDER BY
                        // NT_IDX.
                        string sqlCmdText =
                                "SELECT *" + SQLSPACE +
                                "FROM TB_NETTASK" + SQLSPACE + string.Format("{0}", sbQuery) + SQLSPACE +
                                "ORDER BY NT_IDX";
                        sqlCmd.CommandText = sqlCmdText.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // Each returned struct fills only the four task fields; the
                                    // rest keep their default values.
                                    long.TryParse(rdr["NT_IDX"].ToString(), out tbSql.NT_IDX);
                                    long.TryParse(rdr["NT_CODE"].ToString(), out tbSql.NT_CODE);
                                    long.TryParse(rdr["NT_COUNT"].ToString(), out tbSql.NT_COUNT);
                                    tbSql.NT_OWN = rdr["NT_OWN"].ToString();
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_NETTASK] err TB_NETTASK 검색에 실패했습니다. " + ex.Message);
            }

            return li;
        }

        /// <summary>
        /// Returns TB_NTPARAM rows ordered by NP_IDX, filtered by the first set criterion in a
        /// fixed priority order.
        /// </summary>
        public List<tbSqlStruct> selectTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> li = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        StringBuilder sbQuery = new StringBuilder();
                        // Same pattern as TB_NETTASK: WHERE is kept only when exactly one
                        // condition follows, chosen by the priority order of the chain below.
                        if (m_sqlData.searchOption == 1)
                        {
                            sbQuery.AppendLine("WHERE" + SQLSPACE);

                            // For example, with NP_NT_IDX 7 and NP_WORKIP set, only NP_NT_IDX=7 is
                            // applied because it comes earlier in the chain.
                            if (m_sqlData.NP_IDX > 0)
                            {
                                sbQuery.AppendLine(string.Format("NP_IDX={0}", m_sqlData.NP_IDX) + SQLSPACE);
                            }
                            else if (m_sqlData.NP_STAT > 0)
                            {
                                sbQuery.AppendLine(string.Format("NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);
                            }
                            else if (m_sqlData.NP_REGDATE.Length > 0)
                            {
                                // String criteria are bound as parameters; a null string reached
                                // in the chain throws and ends in an empty result.
                                sbQuery.AppendLine("NP_REGDATE=@NP_REGDATE" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_REGDATE", m_sqlData.NP_REGDATE);
                            }
                            else if (m_sqlData.NP_NT_IDX > 0)
                            {
                                sbQuery.AppendLine(string.Format("NP_NT_IDX={0}", m_sqlData.NP_NT_IDX) + SQLSPACE);
                            }
                            else if (m_sqlData.NP_FI_IDX > 0)
                            {
                                sbQuery.AppendLine(string.Format("NP_FI_IDX={0}", m_sqlData.NP_FI_IDX) + SQLSPACE);
                            }
                            else if (m_sqlData.NP_WORKIP.Length > 0)
                            {
                                sbQuery.AppendLine("NP_WORKIP=@NP_WORKIP" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_WORKIP", m_sqlData.NP_WORKIP);
                            }
                            else if (m_sqlData.NP_WORKPORT > 0)
                            {
                                sbQuery.AppendLine(string.Format("NP_WORKPORT={0}", m_sqlData.NP_WORKPORT) + SQLSPACE);
                            }
                            else if (m_sqlData.NP_RCV_USER_ID.Length > 0)
                            {
                                sbQuery.AppendLine("NP_RCV_USER_ID=@NP_RCV_USER_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID", m_sqlData.NP_RCV_USER_ID);
                            }
                            else if (m_sqlData.NP_RCV_USER_PK.Length > 0)
                            {
                                sbQuery.AppendLine("NP_RCV_USER_PK=@NP_RCV_USER_PK" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK", m_sqlData.NP_RCV_USER_PK);
                            }
                            else if (m_sqlData.NP_EDW_ID.Length > 0)
                            {
                                sbQuery.AppendLine("NP_EDW_ID=@NP_EDW_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_EDW_ID", m_sqlData.NP_EDW_ID);
                            }
                            else if (m_sqlData.NP_TOKEN.Length > 0)
                            {
                                sbQuery.AppendLine("NP_TOKEN=@NP_TOKEN" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_TOKEN", m_sqlData.NP_TOKEN);
                            }
                            else
                            {
                                // With no criterion set the bare WHERE is dropped, and every row
                                // is returned.
                                sbQuery.Clear();
                            }
                        }

                        // No fixed WHERE is written here, so an empty fragment leaves an
                        // unfiltered, ordered query.
                        string sqlCmdText =
                                "SELECT *" + SQLSPACE +
                                "FROM TB_NTPARAM" + SQLSPACE + string.Format("{0}", sbQuery) + SQLSPACE +
                                "ORDER BY NP_IDX";
                        sqlCmd.CommandText = sqlCmdText.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // NP_STAT and NP_WORKPORT can be search criteria but are not
                                    // read back, so they keep their default values in the results.
                                    long.TryParse(rdr["NP_IDX"].ToString(), out tbSql.NP_IDX);
                                    long.TryParse(rdr["NP_NT_IDX"].ToString(), out tbSql.NP_NT_IDX);
                                    long.TryParse(rdr["NP_FI_IDX"].ToString(), out tbSql.NP_FI_IDX);
                                    tbSql.NP_REGDATE = rdr["NP_REGDATE"].ToString();
                                    tbSql.NP_WORKIP = rdr["NP_WORKIP"].ToString();
                                    tbSql.NP_RCV_USER_ID = rdr["NP_RCV_USER_ID"].ToString();
                                    tbSql.NP_RCV_USER_PK = rdr["NP_RCV_USER_PK"].ToString();
                                    tbSql.NP_EDW_ID = rdr["NP_EDW_ID"].ToString();
                                    tbSql.NP_TOKEN = rdr["NP_TOKEN"].ToString();
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_NETTASK] err TB_NETTASK 검색에 실패했습니다. " + ex.Message);
            }

            return li;
        }

        public List<tbTrDataStruct> selectTB_TRANSACTION(string _copyrightHash)
        {
            List<tbTrDataStruct> li = new List<tbTrDataStruct>();

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        // ORDER BY TR_IDX with LIMIT 1 keeps only the row with the lowest index
                        // when several share the hash.
                        string sqlCmdText =
                                "SELECT *" + SQLSPACE +
                                "FROM TB_TRANSACTION" + SQLSPACE +
                                "WHERE TR_COPYRIGHTHASH=@TR_COPYRIGHTHASH" + SQLSPACE +
                                "ORDER BY TR_IDX" + SQLSPACE +
                                "LIMIT 1";
                        sqlCmd.CommandText = sqlCmdText.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        // The parameter is bound after the command text is set, which works as
                        // long as it is added before the command runs.
                        sqlCmd.Parameters.AddWithValue("@TR_COPYRIGHTHASH", _copyrightHash);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // Except for TR_IDX, every column is kept as a string, so a NULL
                                // column reads as an empty string.
                                tbTrDataStruct sqlStruct = new tbTrDataStruct();
                                {
                                    long.TryParse(rdr["TR_IDX"].ToString(), out sqlStruct.TR_IDX);
                                    sqlStruct.TR_COPYRIGHTHASH = rdr["TR_COPYRIGHTHASH"].ToString();
                                    sqlStruct.TR_DATETIME = rdr["TR_DATETIME"].ToString();
                                    sqlStruct.TR_NANOTIME = rdr["TR_NANOTIME"].ToString();
                                    sqlStruct.TR_CODE = rdr["TR_CODE"].ToString();
                                    sqlStruct.TR_LEVEL = rdr["TR_LEVEL"].ToString();
                                    sqlStruct.TR_FROM = rdr["TR_FROM"].ToString();
                                    sqlStruct.TR_TO = rdr["TR_TO"].ToString();
                                    sqlStruct.TR_USER = rdr["TR_USER"].ToString();
                                    sqlStruct.TR_FILENAME = rdr["TR_FILENAME"].ToString();
                                    sqlStruct.TR_FROMFILENAME = rdr["TR_FROMFILENAME"].ToString();
                                    sqlStruct.TR_TOFILENAME = rdr["TR_TOFILENAME"].ToString();
                                    sqlStruct.TR_RUNAS = rdr["TR_RUNAS"].ToString();
                                    sqlStruct.TR_SPOT = rdr["TR_SPOT"].ToString();
                                    sqlStruct.TR_MANUAL = rdr["TR_MANUAL"].ToString();
                                    sqlStruct.TR_NONCE = rdr["TR_NONCE"].ToString();
                                    sqlStruct.TR_FILENAMECODE = rdr["TR_FILENAMECODE"].ToString();
                                    sqlStruct.TR_COPYRIGHTINFO = rdr["TR_COPYRIGHTINFO"].ToString();
                                }
                                li.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and an empty list is returned, which looks the same as a
                // hash with no row.
                Program.g_lorreBexLogger.WriteLine("[selectTB_TRANSACTION] err TB_TRANSACTION 검색에 실패했습니다. " + ex.Message);
            }

            return li;
        }

        /// <summary>
        /// Returns the TB_USER rows whose AU_ID equals the given string, or null if the query
        /// throws.
        /// </summary>
        public List<tbSqlStruct> selectTB_USER(string _appPropertyData)
        {
            List<tbSqlStruct> li = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(this.connectString))
                {
                    con.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(con))
                    {
                        // The id is always bound as a parameter, so no searchOption or empty-value
                        // checks apply here.
                        string sqlCmdText =
                                "SELECT *" + SQLSPACE +
                                "FROM TB_USER" + SQLSPACE +
                                "WHERE 1=1" + SQLSPACE +
                                "AND AU_ID = @AU_ID";

                        sqlCmd.CommandText = sqlCmdText;
                        // The logged command text shows @AU_ID, not the id itself.
                        Program.g_lorreBexLogger.WriteLine("[selectTB_USER][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@AU_ID", _appPropertyData);

                        using (SQLiteDataReader rdr = sqlCmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                tbSqlStruct tbSql = new tbSqlStruct();
                                {
                                    // AU_AUTOLOGIN is the only column read as a number and becomes
                                    // 0 when NULL or not numeric.
                                    tbSql.AU_ID = rdr["AU_ID"].ToString();
                                    tbSql.AU_PASSWORD = rdr["AU_PASSWORD"].ToString();
                                    tbSql.AU_MAC = rdr["AU_MAC"].ToString();
                                    long.TryParse(rdr["AU_AUTOLOGIN"].ToString(), out tbSql.AU_AUTOLOGIN);
                                }
                                li.Add(tbSql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_USER] err TB_NETTASK 검색에 실패했습니다. " + ex.Message);
                // Unlike the other methods, a failure returns null, so callers must tell null
                // (error) from an empty list (no such user).
                return null;
            }
            return li;
        }
    }
}
