/*
 * Reads sender, receiver, contact and request/response rows from the SQLite database named by
 * connectString and returns each row as a tbSqlStruct. Every method takes the same path: it opens
 * its own connection, builds a SELECT text, logs that text and reads the rows in reader order into
 * a list. Some of the queries add an equality filter after WHERE 1=1. Columns are converted with
 * ToString, and numeric ones also go through long.TryParse. The only state shared between calls is
 * connectString and Program.g_lorreBexLogger, so no call order is needed, and errors are caught
 * and logged rather than thrown, leaving whatever list was built so far.
 */
using quadaLio.dataStruct;
using lorreBex.dataStruct;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Text;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        #region DataBindGrid
        /// <summary>
        /// Returns sender rows joined to their TB_FILE record, narrowed to one FS_CU_IDX only when
        /// searchOption is 1 and FS_CU_IDX is positive; m_sqlData is read for those two fields
        /// alone. With searchOption 1 and FS_CU_IDX 0, or with any other searchOption, the WHERE
        /// clause stays at 1=1 and every sender row comes back.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILESENDERJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            // Created before the try, so rows read before an exception are still returned; an
            // empty result means either no rows matched or something failed before the first row,
            // and the list alone does not tell which.
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                // Each call gets a fresh connection, which the using block closes and disposes
                // when the block ends, including when an exception leaves it.
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // Holds the optional filter text that later replaces the {1} placeholder;
                        // left empty, the query keeps WHERE 1=1 and matches all rows.
                        StringBuilder sqlWhere = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FS_CU_IDX > 0)
                            {
                                sqlWhere.AppendLine("AND");
                                // AppendLine ends both AND and the condition with a newline, which
                                // keeps the SQL tokens apart. Example: FS_CU_IDX 42 turns the tail
                                // into WHERE 1=1 followed by AND and then FS_CU_IDX = 42 on
                                // separate lines. The number is written into the SQL text itself,
                                // not passed as a command parameter.
                                sqlWhere.AppendLine($"FS_CU_IDX = {m_sqlData.FS_CU_IDX}");
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILESENDERJoinTB_FILE][m_sqlData.FS_CU_IDX] : " + m_sqlData.FS_CU_IDX);
                            }
                        }


                        // In this interpolated string the doubled braces produce a literal {1},
                        // which string.Format fills in below, and SQLSPACE is placed between the
                        // fragments. Any further brace added to this text would also be read by
                        // string.Format as a format item.
                        string sqlstr =
                            $"SELECT" + SQLSPACE +
                            $"TBFILESENDER.FS_FI_IDX as FS_FI_IDX" + SQLSPACE +
                            $",TBFILESENDER.FS_IDX as FS_IDX" + SQLSPACE +
                            $",TBFILE.FI_IDX as FI_IDX" + SQLSPACE +
                            $",TBFILE.FI_FILENAME as FI_FILENAME" + SQLSPACE +
                            $",TBFILE.FI_FILENAME_VIEW as FI_FILENAME_VIEW" + SQLSPACE +
                            $",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE" + SQLSPACE +
                            $",TBFILE.FI_SIZE as FI_SIZE" + SQLSPACE +
                            $",TBFILE.FI_DI_IDX as FI_DI_IDX" + SQLSPACE +
                            $",TBFILE.FI_DI_IDX_ORG as FI_DI_IDX_ORG" + SQLSPACE +
                            $",TBFILE.FI_SERVER_REGISTER as FI_SERVER_REGISTER" + SQLSPACE +
                            $",TBFILE.FI_ORG_DATA as FI_ORG_DATA" + SQLSPACE +
                            $",TBFILE.FI_ORG_HEADERDATA as FI_ORG_HEADERDATA" + SQLSPACE +
                            $"FROM TB_FILESENDER TBFILESENDER" + SQLSPACE +
                            $"LEFT JOIN TB_FILE TBFILE ON TBFILESENDER.FS_FI_IDX = TBFILE.FI_IDX" + SQLSPACE +
                            $"WHERE 1=1 {{1}}";
                        // The template holds only {1}, so the second argument, the filter text, is
                        // what lands after WHERE 1=1.
                        sqlstr = string.Format(sqlstr, 1, sqlWhere.ToString());
                        sqlCmd.CommandText = sqlstr;
                        // The logged text is the exact SQL about to run, including any filter
                        // value.
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILESENDERJoinTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            // Rows come out in whatever order SQLite returns them, because the
                            // query has no ORDER BY; each row becomes one new tbSqlStruct.
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                // Every row built by the methods here is marked with returnVal 1.
                                resData.returnVal = 1;

                                // A NULL column reads as DBNull, whose ToString is an empty
                                // string, so TryParse fails and leaves 0. Because of the LEFT
                                // JOIN, a sender row with no matching TB_FILE row is kept with
                                // FI_IDX 0, FI_SIZE 0 and empty FI_ text fields rather than being
                                // dropped.
                                long.TryParse(dataReader["FS_FI_IDX"].ToString(), out resData.FS_FI_IDX);
                                long.TryParse(dataReader["FS_IDX"].ToString(), out resData.FS_IDX);
                                long.TryParse(dataReader["FI_IDX"].ToString(), out resData.FI_IDX);
                                // Text columns are copied as ToString gives them; NULL becomes an
                                // empty string, not null.
                                resData.FI_FILENAME = dataReader["FI_FILENAME"].ToString();
                                resData.FI_FILENAME_VIEW = dataReader["FI_FILENAME_VIEW"].ToString();
                                resData.FI_FILENAMECODE = dataReader["FI_FILENAMECODE"].ToString();
                                long.TryParse(dataReader["FI_SIZE"].ToString(), out resData.FI_SIZE);
                                long.TryParse(dataReader["FI_DI_IDX"].ToString(), out resData.FI_DI_IDX);
                                long.TryParse(dataReader["FI_DI_IDX_ORG"].ToString(), out resData.FI_DI_IDX_ORG);
                                long.TryParse(dataReader["FI_SERVER_REGISTER"].ToString(), out resData.FI_SERVER_REGISTER);
                                resData.FI_ORG_DATA = dataReader["FI_ORG_DATA"].ToString();
                                resData.FI_ORG_HEADERDATA = dataReader["FI_ORG_HEADERDATA"].ToString();

                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here, from opening the connection to reading a column. It is
                // logged with message and stack trace and not rethrown, and the method then
                // returns the rows gathered before the failure.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory] err TB_FILE 검색에 실패했습니다. " + ex.Message + ex.StackTrace);
            }

            return ls_data;
        }

        /// <summary>
        /// Returns TB_FILESENDER rows with all the listed columns. When searchOption is 1 and
        /// FS_IDX is positive, only the row with that FS_IDX is returned.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILESENDER(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        StringBuilder sqlWhere = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            int optionCount = 0;
                            if (m_sqlData.FS_IDX > 0)
                            {
                                sqlWhere.AppendLine("AND ");
                                optionCount++;
                                // Example: FS_IDX 5 appends AND and then FS_IDX = 5 on separate
                                // lines after WHERE 1=1. An FS_IDX of 0 or below appends nothing,
                                // so every row is returned.
                                sqlWhere.AppendLine($"FS_IDX = {m_sqlData.FS_IDX}");
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FS_IDX] : " + m_sqlData.FS_IDX);
                            }
                        }
                        // Here the doubled braces leave a literal {0} at the end, so string.Format
                        // inserts the filter text as its only argument.
                        string sqlStr =
                            $"SELECT " + SQLSPACE +
                            $"FS_IDX," + SQLSPACE +
                            $"FS_CU_IDX," + SQLSPACE +
                            $"FS_FI_IDX," + SQLSPACE +
                            $"FS_SEND_TIME," + SQLSPACE +
                            $"FS_RCV_STATE," + SQLSPACE +
                            $"FS_RCV_TIME," + SQLSPACE +
                            $"FS_DEL_FILE," + SQLSPACE +
                            $"FS_DEL_FILE_TIME," + SQLSPACE +
                            $"FS_MOD_FILE," + SQLSPACE +
                            $"FS_MOD_FILE_TIME," + SQLSPACE +
                            $"FS_RETURN_FILE," + SQLSPACE +
                            $"FS_RETURN_FILE_TIME," + SQLSPACE +
                            $"FS_DEL_SEND_FILE," + SQLSPACE +
                            $"FS_DEL_SEND_FILE_START," + SQLSPACE +
                            $"FS_DEL_SEND_FILE_END" + SQLSPACE +
                            $"FROM TB_FILESENDER" + SQLSPACE +
                            $"WHERE 1=1" + SQLSPACE +
                            $"{{0}}";
                        // With an empty filter the statement ends at WHERE 1=1 followed by
                        // SQLSPACE.
                        sqlStr = string.Format(sqlStr, sqlWhere.ToString());
                        sqlCmd.CommandText = sqlStr;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                resData.returnVal = 1;

                                // Send, receive, delete, modify and return times are kept as the
                                // text the reader gives, so no date parsing happens here; NULL
                                // gives an empty string.
                                resData.FS_SEND_TIME = dataReader["FS_SEND_TIME"].ToString();
                                resData.FS_RCV_TIME = dataReader["FS_RCV_TIME"].ToString();
                                resData.FS_DEL_FILE_TIME = dataReader["FS_DEL_FILE_TIME"].ToString();
                                resData.FS_MOD_FILE_TIME = dataReader["FS_MOD_FILE_TIME"].ToString();
                                resData.FS_RETURN_FILE_TIME = dataReader["FS_RETURN_FILE_TIME"].ToString();
                                resData.FS_DEL_SEND_FILE_START = dataReader["FS_DEL_SEND_FILE_START"].ToString();
                                resData.FS_DEL_SEND_FILE_END = dataReader["FS_DEL_SEND_FILE_END"].ToString();

                                // Keys and state flags fall back to 0 when the column is NULL or
                                // not a valid long, so a 0 here cannot be told apart from a stored
                                // 0.
                                long.TryParse(dataReader["FS_IDX"].ToString(), out resData.FS_IDX);
                                long.TryParse(dataReader["FS_CU_IDX"].ToString(), out resData.FS_CU_IDX);
                                long.TryParse(dataReader["FS_FI_IDX"].ToString(), out resData.FS_FI_IDX);
                                long.TryParse(dataReader["FS_RCV_STATE"].ToString(), out resData.FS_RCV_STATE);
                                long.TryParse(dataReader["FS_DEL_FILE"].ToString(), out resData.FS_DEL_FILE);
                                long.TryParse(dataReader["FS_MOD_FILE"].ToString(), out resData.FS_MOD_FILE);
                                long.TryParse(dataReader["FS_RETURN_FILE"].ToString(), out resData.FS_RETURN_FILE);
                                long.TryParse(dataReader["FS_DEL_SEND_FILE"].ToString(), out resData.FS_DEL_SEND_FILE);


                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the message is logged here, without the stack trace; the list is returned
                // as filled so far.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILESENDER] err TB_FILESENDER 검색에 실패했습니다. " + ex.Message);
            }

            return ls_data;
        }

        /// <summary>
        /// Returns one row for each distinct receiving contact, with its CU_EU_ID and CU_NAME. It
        /// takes no filter and reads no input.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILERECEIVERJoinTB_CONTACTUSER()
        {
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // GROUP BY merges all TB_FILERECEIVER rows with the same FR_CU_IDX and
                        // contact fields into one, so a contact who received ten files appears
                        // once. The LEFT JOIN keeps receivers that have no TB_CONTACTUSER match,
                        // and for them CU_EU_ID and CU_NAME come back empty.
                        string sqlstr =
                            $"SELECT" + SQLSPACE +
                            $"TBFILERECEIVER.FR_CU_IDX as FR_CU_IDX" + SQLSPACE +
                            $",TBCONTACTUSER.CU_EU_ID as CU_EU_ID" + SQLSPACE +
                            $",TBCONTACTUSER.CU_NAME as CU_NAME" + SQLSPACE +
                            $"FROM TB_FILERECEIVER TBFILERECEIVER" + SQLSPACE +
                            $"LEFT JOIN TB_CONTACTUSER TBCONTACTUSER ON TBFILERECEIVER.FR_CU_IDX = TBCONTACTUSER.CU_IDX" + SQLSPACE +
                            $"GROUP by TBFILERECEIVER.FR_CU_IDX, TBCONTACTUSER.CU_EU_ID, TBCONTACTUSER.CU_NAME";
                        sqlCmd.CommandText = sqlstr;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVERJoinTB_CONTACTUSER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                resData.returnVal = 1;

                                // A NULL FR_CU_IDX parses to 0, so receiver rows with no contact
                                // key end up under 0.
                                long.TryParse(dataReader["FR_CU_IDX"].ToString(), out resData.FR_CU_IDX);
                                resData.CU_EU_ID = dataReader["CU_EU_ID"].ToString();
                                resData.CU_NAME = dataReader["CU_NAME"].ToString();


                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, errors are logged with the stack trace and swallowed.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVERJoinTB_CONTACTUSER] err TB_FILE 검색에 실패했습니다. " + ex.Message + ex.StackTrace);
            }

            return ls_data;
        }

        /// <summary>
        /// The receiver-side counterpart of the sender join returns receiver rows joined to TB_FILE
        /// on FR_FI_IDX. The result is limited to one FR_CU_IDX only when searchOption is 1 and
        /// FR_CU_IDX is positive.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILERECEIVERJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        StringBuilder sqlWhere = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FR_CU_IDX > 0)
                            {
                                sqlWhere.AppendLine("AND");
                                // Example: FR_CU_IDX 3 appends AND and then FR_CU_IDX = 3 on
                                // separate lines after WHERE 1=1.
                                sqlWhere.AppendLine($"FR_CU_IDX = {m_sqlData.FR_CU_IDX}");
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVERJoinTB_FILE][m_sqlData.FR_CU_IDX] : " + m_sqlData.FR_CU_IDX);
                            }
                        }

                        // The template has the same shape as in the sender join: the literal {1}
                        // at the end receives the filter text.
                        string sqlstr =
                            $"SELECT" + SQLSPACE +
                            $"TBFILERECEIVER.FR_FI_IDX as FR_FI_IDX" + SQLSPACE +
                            $",TBFILERECEIVER.FR_IDX as FR_IDX" + SQLSPACE +
                            $",TBFILE.FI_IDX as FI_IDX" + SQLSPACE +
                            $",TBFILE.FI_FILENAME as FI_FILENAME" + SQLSPACE +
                            $",TBFILE.FI_FILENAME_VIEW as FI_FILENAME_VIEW" + SQLSPACE +
                            $",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE" + SQLSPACE +
                            $",TBFILE.FI_SIZE as FI_SIZE" + SQLSPACE +
                            $",TBFILE.FI_DI_IDX as FI_DI_IDX" + SQLSPACE +
                            $",TBFILE.FI_DI_IDX_ORG as FI_DI_IDX_ORG" + SQLSPACE +
                            $",TBFILE.FI_SERVER_REGISTER as FI_SERVER_REGISTER" + SQLSPACE +
                            $",TBFILE.FI_ORG_DATA as FI_ORG_DATA" + SQLSPACE +
                            $",TBFILE.FI_ORG_HEADERDATA as FI_ORG_HEADERDATA" + SQLSPACE +
                            $"FROM TB_FILERECEIVER TBFILERECEIVER" + SQLSPACE +
                            $"LEFT JOIN TB_FILE TBFILE ON TBFILERECEIVER.FR_FI_IDX = TBFILE.FI_IDX" + SQLSPACE +
                            $"WHERE 1=1 {{1}}";
                        sqlstr = string.Format(sqlstr, 1, sqlWhere.ToString());
                        sqlCmd.CommandText = sqlstr;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVERJoinTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                resData.returnVal = 1;

                                // A receiver row with no TB_FILE match keeps its FR_ keys but gets
                                // FI_IDX 0, FI_SIZE 0 and empty file name fields.
                                long.TryParse(dataReader["FR_FI_IDX"].ToString(), out resData.FR_FI_IDX);
                                long.TryParse(dataReader["FR_IDX"].ToString(), out resData.FR_IDX);
                                long.TryParse(dataReader["FI_IDX"].ToString(), out resData.FI_IDX);
                                resData.FI_FILENAME = dataReader["FI_FILENAME"].ToString();
                                resData.FI_FILENAME_VIEW = dataReader["FI_FILENAME_VIEW"].ToString();
                                resData.FI_FILENAMECODE = dataReader["FI_FILENAMECODE"].ToString();
                                long.TryParse(dataReader["FI_SIZE"].ToString(), out resData.FI_SIZE);
                                long.TryParse(dataReader["FI_DI_IDX"].ToString(), out resData.FI_DI_IDX);
                                long.TryParse(dataReader["FI_DI_IDX_ORG"].ToString(), out resData.FI_DI_IDX_ORG);
                                long.TryParse(dataReader["FI_SERVER_REGISTER"].ToString(), out resData.FI_SERVER_REGISTER);
                                resData.FI_ORG_DATA = dataReader["FI_ORG_DATA"].ToString();
                                resData.FI_ORG_HEADERDATA = dataReader["FI_ORG_HEADERDATA"].ToString();

                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the stack trace, and the partly filled list is still
                // returned.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory] err TB_FILE 검색에 실패했습니다. " + ex.Message + ex.StackTrace);
            }

            return ls_data;
        }

        /// <summary>
        /// Returns TB_FILERECEIVER rows, or only the row with the given FR_IDX when searchOption is
        /// 1 and FR_IDX is positive.
        /// </summary>
        public List<tbSqlStruct> selectTB_FILERECEIVER(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        StringBuilder sqlWhere = new StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            int optionCount = 0;
                            if (m_sqlData.FR_IDX > 0)
                            {
                                sqlWhere.AppendLine("AND ");
                                optionCount++;
                                // Example: FR_IDX 8 appends AND and then FR_IDX = 8 on separate
                                // lines; an FR_IDX of 0 or below leaves the query unfiltered.
                                sqlWhere.AppendLine($"FR_IDX = {m_sqlData.FR_IDX}");
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVER][m_sqlData.FR_IDX] : " + m_sqlData.FR_IDX);
                            }
                        }
                        // The reader keys below must match these column names exactly, with
                        // FR_RCV_RETURNE_DATE spelled as it is here. A name missing from the
                        // result makes the reader indexer throw, which lands in the catch and cuts
                        // the list short.
                        string sqlStr =
                            $"SELECT " + SQLSPACE +
                            $"FR_IDX," + SQLSPACE +
                            $"FR_CU_IDX," + SQLSPACE +
                            $"FR_FI_IDX," + SQLSPACE +
                            $"FR_RCV_DEL_FILE," + SQLSPACE +
                            $"FR_RCV_DEL_DATE," + SQLSPACE +
                            $"FR_RCV_RETURN_FILE," + SQLSPACE +
                            $"FR_RCV_RETURNE_DATE," + SQLSPACE +
                            $"FR_DEL_DATE" + SQLSPACE +
                            $"FROM TB_FILERECEIVER" + SQLSPACE +
                            $"WHERE 1=1" + SQLSPACE +
                            $"{{0}}";
                        sqlStr = string.Format(sqlStr, sqlWhere.ToString());
                        sqlCmd.CommandText = sqlStr;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                resData.returnVal = 1;

                                // Date columns stay as text, and NULL becomes an empty string.
                                resData.FR_RCV_DEL_DATE = dataReader["FR_RCV_DEL_DATE"].ToString();
                                resData.FR_RCV_RETURNE_DATE = dataReader["FR_RCV_RETURNE_DATE"].ToString();
                                resData.FR_DEL_DATE = dataReader["FR_DEL_DATE"].ToString();

                                // Keys and delete and return flags fall back to 0 when NULL or not
                                // parseable.
                                long.TryParse(dataReader["FR_IDX"].ToString(), out resData.FR_IDX);
                                long.TryParse(dataReader["FR_CU_IDX"].ToString(), out resData.FR_CU_IDX);
                                long.TryParse(dataReader["FR_FI_IDX"].ToString(), out resData.FR_FI_IDX);
                                long.TryParse(dataReader["FR_RCV_DEL_FILE"].ToString(), out resData.FR_RCV_DEL_FILE);
                                long.TryParse(dataReader["FR_RCV_RETURN_FILE"].ToString(), out resData.FR_RCV_RETURN_FILE);


                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged here, without the stack trace.
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILERECEIVER] err TB_FILERECEIVER 검색에 실패했습니다. " + ex.Message);
            }

            return ls_data;
        }

        /// <summary>
        /// Returns every TB_REQUEST_LIST row with file name, code and size from TB_FILE. The query
        /// builds no WHERE clause, so the result is never filtered.
        /// </summary>
        public List<tbSqlStruct> selectTB_REQUEST_LISTJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // TBREQUESTLIST.* brings back every request column, so the RQL_ names read
                        // below must exist in that table. If one is missing, the reader indexer
                        // throws and the list comes back empty. The file columns are aliased so
                        // they can be read by their plain names.
                        string sqlstr =
                            $"SELECT" + SQLSPACE +
                            $"TBREQUESTLIST.*" + SQLSPACE +
                            $",TBFILE.FI_FILENAME as FI_FILENAME" + SQLSPACE +
                            $",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE" + SQLSPACE +
                            $",TBFILE.FI_SIZE as FI_SIZE" + SQLSPACE +
                            $"FROM TB_REQUEST_LIST TBREQUESTLIST" + SQLSPACE +
                            $"LEFT JOIN TB_FILE TBFILE ON TBREQUESTLIST.RQL_FI_IDX = TBFILE.FI_IDX";
                        sqlCmd.CommandText = sqlstr;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LISTJoinTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                resData.returnVal = 1;

                                // A request whose RQL_FI_IDX matches no file keeps its RQL_ fields
                                // but gets an empty file name and code and an FI_SIZE of 0.
                                resData.FI_FILENAME = dataReader["FI_FILENAME"].ToString();
                                resData.FI_FILENAMECODE = dataReader["FI_FILENAMECODE"].ToString();
                                resData.RQL_APPROVER = dataReader["RQL_APPROVER"].ToString();
                                resData.RQL_REGDATE = dataReader["RQL_REGDATE"].ToString();
                                resData.RQL_REASON = dataReader["RQL_REASON"].ToString();

                                // RQL_IDX and RQL_STATE become 0 when NULL or not a valid long;
                                // approver, date and reason stay as text.
                                long.TryParse(dataReader["FI_SIZE"].ToString(), out resData.FI_SIZE);
                                long.TryParse(dataReader["RQL_IDX"].ToString(), out resData.RQL_IDX);
                                long.TryParse(dataReader["RQL_STATE"].ToString(), out resData.RQL_STATE);


                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LISTJoinTB_FILE] err TB_FILE 검색에 실패했습니다. " + ex.Message + ex.StackTrace);
            }

            return ls_data;
        }

        /// <summary>
        /// Works the same way as the request query, but over TB_RESPONSE_LIST joined on RSL_FI_IDX,
        /// and it also reads RSL_DRAFTER and RSL_RQL_REQ_ID. No filter is built, so every response
        /// row is returned.
        /// </summary>
        public List<tbSqlStruct> selectTB_RESPONSE_LISTJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> ls_data = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(connectString))
                {
                    //Connection to File DB
                    sqlCon.Open();

                    //CREATE SQL COMMAND
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // The RSL_ columns come from TBRESPONSELIST.* and must exist under those
                        // names, or reading them throws into the catch.
                        string sqlstr =
                            $"SELECT" + SQLSPACE +
                            $"TBRESPONSELIST.*" + SQLSPACE +
                            $",TBFILE.FI_FILENAME as FI_FILENAME" + SQLSPACE +
                            $",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE" + SQLSPACE +
                            $",TBFILE.FI_SIZE as FI_SIZE" + SQLSPACE +
                            $"FROM TB_RESPONSE_LIST TBRESPONSELIST" + SQLSPACE +
                            $"LEFT JOIN TB_FILE TBFILE ON TBRESPONSELIST.RSL_FI_IDX = TBFILE.FI_IDX";
                        sqlCmd.CommandText = sqlstr;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_RESPONSE_LISTJoinTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        //Command to db
                        using (SQLiteDataReader dataReader = sqlCmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                tbSqlStruct resData = new tbSqlStruct();
                                resData.returnVal = 1;

                                resData.FI_FILENAME = dataReader["FI_FILENAME"].ToString();
                                resData.FI_FILENAMECODE = dataReader["FI_FILENAMECODE"].ToString();
                                resData.RSL_DRAFTER = dataReader["RSL_DRAFTER"].ToString();
                                resData.RSL_REGDATE = dataReader["RSL_REGDATE"].ToString();
                                resData.RSL_REASON = dataReader["RSL_REASON"].ToString();
                                // RSL_RQL_REQ_ID is kept as text and not parsed as a number.
                                resData.RSL_RQL_REQ_ID = dataReader["RSL_RQL_REQ_ID"].ToString();

                                // A response with no matching file gets FI_SIZE 0; RSL_IDX and
                                // RSL_STATE also fall back to 0 when NULL.
                                long.TryParse(dataReader["FI_SIZE"].ToString(), out resData.FI_SIZE);
                                long.TryParse(dataReader["RSL_IDX"].ToString(), out resData.RSL_IDX);
                                long.TryParse(dataReader["RSL_STATE"].ToString(), out resData.RSL_STATE);



                                ls_data.Add(resData);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the stack trace, and callers see only a shorter or
                // empty list.
                Program.g_lorreBexLogger.WriteLine("[selectTB_RESPONSE_LISTJoinTB_FILE] err TB_FILE 검색에 실패했습니다. " + ex.Message + ex.StackTrace);
            }

            return ls_data;
        }
        #endregion


    }
}
