/*
 * Reads and writes a SQLite database: two LIKE searches over TB_FILE and TB_DIRECTORY, and two
 * single-column updates on TB_REQUEST_LIST and TB_USER. Each method opens and disposes its own
 * connection from connectString and logs its SQL through Program.g_lorreBexLogger. Each catches
 * every exception and logs it rather than rethrowing. Searches return tbSqlStruct rows with
 * returnVal set to 1. Updates return a one-element list whose returnVal holds the affected row
 * count, or -1 on failure.
 */
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;


namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        /// <summary>
        /// These are the values stored in TB_FILE.FI_USABLE. The file search casts usable to its
        /// number, 1, and formats it into the SQL text.
        /// </summary>
        private enum FI_USABLE
        {
            usable = 1,
            unusable = 2
        }

        /// <summary>
        /// 파일명 like 로 검색
        /// </summary>
        /// <param name="m_sqlData"></param>
        /// <param name="Keyword"></param>
        /// <returns></returns>
        public List<tbSqlStruct> searchTB_FILENAMEWhereLike(tbSqlStruct m_sqlData, string Keyword)
        {
            // Rows are added one by one, so if an exception occurs mid-read, the rows already
            // collected are still returned. An empty list can mean either no match or a failure.
            List<tbSqlStruct> returnStruct = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();

                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Only the enum constant goes through string.Format. The keyword is bound
                        // as @Keyword and joined to '%' by SQLite's || operator, so it matches as
                        // a substring. For Keyword "rep", the pattern becomes '%rep%'.
                        string queryString = string.Format("SELECT" + SQLSPACE +
                                    "FI_IDX" + SQLSPACE +
                                    ",FI_FILENAME" + SQLSPACE +
                                    ",FI_FILENAME_VIEW" + SQLSPACE +
                                    ",FI_FILENAMECODE" + SQLSPACE +
                                    "FROM TB_FILE" + SQLSPACE +
                                    "WHERE FI_USABLE={0}" + SQLSPACE +
                                    "AND FI_FILENAME_VIEW like '%' || @Keyword || '%'"
                                    , (int)FI_USABLE.usable);

                        sqlCmd.CommandText = queryString;
                        // A null keyword becomes empty, giving '%%', which matches every usable
                        // row whose FI_FILENAME_VIEW is not NULL. Any % or _ inside the keyword
                        // still acts as a LIKE wildcard.
                        sqlCmd.Parameters.AddWithValue("@Keyword", Keyword ?? string.Empty);
                               
                        Program.g_lorreBexLogger.WriteLine("[searchTB_FILENAMEWhereLike][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct retData = new tbSqlStruct();

                                retData.returnVal = 1;
                                // A NULL column reads as DBNull, whose ToString is empty, so
                                // TryParse fails and FI_IDX stays 0.
                                long.TryParse(reader["FI_IDX"].ToString(), out retData.FI_IDX);
                                retData.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                retData.FI_FILENAME_VIEW = reader["FI_FILENAME_VIEW"].ToString();
                                // NULL text columns become empty strings through ToString, never
                                // null.
                                retData.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();

                                returnStruct.Add(retData);

                                Program.g_lorreBexLogger.WriteLine("[searchTB_FILENAMEWhereLike]" + retData.DI_DIRNAME + retData.FI_FILENAME_VIEW);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[searchTB_FILENAMEWhereLike] err TB_FILE 검색에 실패했습니다. " + e.Message + e.StackTrace);
            }

            return returnStruct;

        }

        /// <summary>
        /// 디렉토리명 검색
        /// </summary>
        /// <param name="m_sqlData"></param>
        /// <param name="Keyword"></param>
        /// <returns></returns>
        public List<tbSqlStruct> searchTB_DI_DIRNAMEWhereLike(tbSqlStruct m_sqlData, string Keyword)
        {
            List<tbSqlStruct> returnStruct = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();

                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Unlike the file search, no FI_USABLE-style filter applies here, so every
                        // directory whose name contains the keyword is returned.
                        string queryString = "SELECT" + SQLSPACE +
                                    "DI_IDX" + SQLSPACE +
                                    ",DI_DIRNAME" + SQLSPACE +
                                    ",DI_SUPER_IDX" + SQLSPACE +
                                    ",DI_ROOT_IDX" + SQLSPACE +
                                    ",DI_LEVEL" + SQLSPACE +
                                    "FROM TB_DIRECTORY" + SQLSPACE +
                                    "WHERE DI_DIRNAME LIKE '%' || @Keyword || '%'";

                        sqlCmd.CommandText = queryString;
                        sqlCmd.Parameters.AddWithValue("@Keyword", Keyword ?? string.Empty);

                        Program.g_lorreBexLogger.WriteLine("[searchTB_DI_DIRNAMEWhereLike][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct retData = new tbSqlStruct();

                                retData.returnVal = 1;
                                long.TryParse(reader["DI_IDX"].ToString(), out retData.DI_IDX);
                                retData.DI_DIRNAME = reader["DI_DIRNAME"].ToString();
                                // Parent, root and level each fall back to 0 for NULL or
                                // non-numeric values, which looks the same as a stored 0.
                                long.TryParse(reader["DI_SUPER_IDX"].ToString(), out retData.DI_SUPER_IDX);
                                long.TryParse(reader["DI_ROOT_IDX"].ToString(), out retData.DI_ROOT_IDX);
                                long.TryParse(reader["DI_LEVEL"].ToString(), out retData.DI_LEVEL);
                                returnStruct.Add(retData);

                                Program.g_lorreBexLogger.WriteLine("[searchTB_DI_DIRNAMEWhereLike]" + retData.DI_DIRNAME + retData.FI_FILENAME);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[searchTB_DI_DIRNAMEWhereLike] err TB_DIRECTORY 검색에 실패했습니다. " + e.Message + e.StackTrace);
            }

            return returnStruct;
        }

        /// <summary>
        /// TB_REQUEST_LIST state 값 업데이트
        /// </summary>
        /// <param name="m_sqlData"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public List<tbSqlStruct> updateTB_REQUEST_LIST_STATE(tbSqlStruct m_sqlData, int state)
        {
            // This list holds exactly one element on return, added in finally whether the update
            // ran or threw.
            List<tbSqlStruct> areturnValue = new List<tbSqlStruct>();
            long nValue = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        StringBuilder sbSql = new StringBuilder();
                        // WHERE 1 = 1 is always true, so only RQL_IDX limits the update; both
                        // values are bound as parameters.
                        string queryString = "UPDATE TB_REQUEST_LIST " + SQLSPACE
                                                                    + "SET RQL_STATE = @RQL_STATE" + SQLSPACE
                                                                    + "WHERE 1 = 1 AND RQL_IDX = @RQL_IDX";

                        // This is logged before the Replace below, so the log can show doubled
                        // SQLSPACE separators that the executed command lacks.
                        Program.g_lorreBexLogger.WriteLine("[updateTB_REQUEST_LIST_STATE][queryString] : " + queryString);
                        // Collapses each pair of adjacent SQLSPACE values into one.
                        cmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        cmd.Parameters.AddWithValue("@RQL_IDX", m_sqlData.RQL_IDX);
                        cmd.Parameters.AddWithValue("@RQL_STATE", state);

                        Program.g_lorreBexLogger.WriteLine("[updateTB_REQUEST_LIST_STATE][m_sqlData.RQL_IDX] : " + m_sqlData.RQL_IDX);
                        Program.g_lorreBexLogger.WriteLine("[updateTB_REQUEST_LIST_STATE][RQL_STATE] : " + state);

                        // Rows changed: 0 when no row has this RQL_IDX, 1 for a single match.
                        nValue = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // -1 marks an exception, which differs from 0, meaning the statement ran but
                // matched no row.
                nValue = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_REQUEST_LIST_STATE] error :" + ex.Message);
            }
            finally
            {
                tbSqlStruct retdata = new tbSqlStruct();
                retdata.returnVal = nValue;
                areturnValue.Add(retdata);
            }

            return areturnValue;

        }

        /// <summary>
        /// TB_USER 비밀번호 업데이트
        /// </summary>
        /// <param name="m_sqlData"></param>
        /// <returns></returns>
        public List<tbSqlStruct> updateTB_USER_PWHash(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> areturnValue = new List<tbSqlStruct>();
            long nValue = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        StringBuilder sbSql = new StringBuilder();
                        // AU_PASSWORD is written exactly as the caller put it in m_sqlData; this
                        // method does not transform it.
                        string queryString = "UPDATE TB_USER " + SQLSPACE
                                                                    + "SET AU_PASSWORD = @AU_PASSWORD" + SQLSPACE
                                                                    + "WHERE 1 = 1 AND AU_ID = @AU_ID";

                        Program.g_lorreBexLogger.WriteLine("[updateTB_USER_PWHash][queryString] : " + queryString);
                        cmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        cmd.Parameters.AddWithValue("@AU_PASSWORD", m_sqlData.AU_PASSWORD);
                        cmd.Parameters.AddWithValue("@AU_ID", m_sqlData.AU_ID);

                        // Only AU_ID is logged; the logged query shows the password only as its
                        // @AU_PASSWORD placeholder.
                        Program.g_lorreBexLogger.WriteLine("[updateTB_USER_PWHash][m_sqlData.AU_ID] : " + m_sqlData.AU_ID);

                        // This follows the state update's convention: the affected-row count, or
                        // -1 set in the catch below.
                        nValue = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                nValue = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_USER_PWHash] error :" + ex.Message);
            }
            finally
            {
                tbSqlStruct retdata = new tbSqlStruct();
                retdata.returnVal = nValue;
                areturnValue.Add(retdata);
            }

            return areturnValue;

        }

    } // class sqliteTool
} // namespace quadaLio.tool
