/*
 * Runs single-statement deletes, counts and updates against the SQLite tables TB_TRANSACTION,
 * TB_FILE, TB_DIRECTORY, TB_CONTACTUSER and TB_NETTASK. Each method opens its own SQLiteConnection
 * from this.connectString, runs one command with values taken from the passed struct, and disposes
 * the connection, so no call depends on another and no transaction spans two calls. Exceptions
 * raised during the database work are caught and written to Program.g_lorreBexLogger instead of
 * being thrown. Count methods return the parsed count or 0, and update methods return a
 * one-element list whose returnVal holds the affected row count, 0 when nothing was written, or -1
 * after an exception.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Text;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        /// <summary>
        /// Deletes the TB_TRANSACTION row whose TR_IDX matches the argument. The returned list is
        /// created empty and nothing is ever added to it, so a caller gets the same empty list
        /// whether the delete removed a row, matched none or failed; only the log shows a failure.
        /// </summary>
        public System.Collections.Generic.List<dataStruct.tbTrDataStruct> deleteTB_TRANSACTION(dataStruct.tbTrDataStruct m_trData)
        {
            var returnVal = new System.Collections.Generic.List<dataStruct.tbTrDataStruct>();

            try
            {
                // The using block closes and disposes the connection even when an exception is
                // thrown, before control reaches the catch that logs it.
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var query = @"DELETE FROM TB_TRANSACTION WHERE TR_IDX = @TR_IDX";

                        // Collapses each pair of adjacent SQLSPACE strings into one before the
                        // text is used as the command.
                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE,SQLSPACE);
                        // TR_IDX is bound as a named parameter, so its value never becomes part of
                        // the SQL text.
                        sqlCmd.Parameters.AddWithValue("@TR_IDX",m_trData.TR_IDX);
                        // The affected-row count is discarded; a TR_IDX with no matching row
                        // deletes nothing and raises no error.
                        sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[deleteTB_TRANSACTION] error TB_TRANSACTION 데이터 제거에 실패했습니다. " + ex.Message);
            }

            return returnVal;
        }

        /// <summary>
        /// Counts TB_FILE rows whose owning directory, found through FI_DI_IDX = DI_IDX, has
        /// DI_DIRNAME equal to the argument's DI_DIRNAME and whose FI_FILENAME equals its
        /// FI_FILENAME. Returns 0 when nothing matches and also when the query fails, so to the
        /// caller a failure looks the same as no match.
        /// </summary>
        public int selectOverlapCount(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            int returnCount = 0;

            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var sb = new StringBuilder();
                        var query = string.Format(
                            "SELECT"        + SQLSPACE +
                                "count(*) as count" + SQLSPACE +
                                "FROM TB_FILE TBFILE"                   + SQLSPACE +
                                "JOIN TB_DIRECTORY TBDIRECTORY"         + SQLSPACE +
                                "ON TBFILE.FI_DI_IDX = TBDIRECTORY.DI_IDX" + SQLSPACE +
                                "WHERE TBDIRECTORY.DI_DIRNAME = @DI_DIRNAME AND FI_FILENAME = @FI_FILENAME"
                        );

                        sqlCmd.CommandText = query;
                        // The logged command text shows the @ placeholders, not the bound values,
                        // because it is written before the parameters are added.
                        Program.g_lorreBexLogger.WriteLine("[selectOverlapCount][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        sqlCmd.Parameters.AddWithValue("@DI_DIRNAME" , m_sqlData.DI_DIRNAME);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);

                        using (var adapter = sqlCmd.ExecuteReader())
                        {
                            // count(*) yields exactly one row, so the loop body runs once; if the
                            // value were not an integer, TryParse would set returnCount to 0.
                            while (adapter.Read())
                            {
                                int.TryParse(adapter["count"].ToString(), out returnCount);                                
                            }
                        }  
                    }
                }
            }
            catch(Exception ex)
            {
                // The log entry carries the stack trace rather than the exception message, under
                // the [selectOverlapFile] tag.
                Program.g_lorreBexLogger.WriteLine("[selectOverlapFile] err selectOverlapCount 검색에 실패했습니다. " + ex.StackTrace);
            }

            return returnCount;
        }

        /// <summary>
        /// Counts TB_FILE rows in directory FI_DI_IDX whose FI_FILENAME_VIEW equals the argument's,
        /// with no join to TB_DIRECTORY. For example, with two files in directory 5 both showing
        /// a.txt, passing FI_DI_IDX 5 and FI_FILENAME_VIEW a.txt returns 2; a failed query returns
        /// 0.
        /// </summary>
        public int dupOverlapCount(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            int returnCount = 0;

            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var sb = new StringBuilder();
                        var query = string.Format(
                            "SELECT" + SQLSPACE +
                                "count(*) as count" + SQLSPACE +
                                "FROM TB_FILE"                   + SQLSPACE +
                                "WHERE TB_FILE.FI_DI_IDX = @FI_DI_IDX AND FI_FILENAME_VIEW = @FI_FILENAME_VIEW"
                        );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[dupOverlapCount][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX", m_sqlData.FI_DI_IDX);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW);

                        using (var adapter = sqlCmd.ExecuteReader())
                        {
                            while (adapter.Read())
                            {
                                int.TryParse(adapter["count"].ToString(), out returnCount);                                
                            }
                        }  
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures here are logged under the same [selectOverlapFile] tag used by
                // selectOverlapCount, with the method name following it.
                Program.g_lorreBexLogger.WriteLine("[selectOverlapFile] err dupOverlapCount 검색에 실패했습니다. " + ex.StackTrace);
            }

            return returnCount;
        }

        /// <summary>
        /// Counts TB_FILE rows with the given FI_FILENAMECODE that are also marked usable; only
        /// FI_FILENAMECODE is read from the argument.
        /// </summary>
        public int selectFileNameCodeCount(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            int returnCount = 0;

            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var sb = new StringBuilder();
                        var query = string.Format(
                            "SELECT"        + SQLSPACE +
                                "count(*) as count" + SQLSPACE +
                                "FROM TB_FILE TBFILE"   + SQLSPACE +
                                "WHERE FI_FILENAMECODE = @FI_FILENAMECODE"          + SQLSPACE +
                                "AND FI_USABLE = @FI_USABLE"
                        );
   
                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[selectFileNameCodeCount][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        // FI_USABLE is fixed to 1, so rows holding any other FI_USABLE value are
                        // left out and a code present only on such rows counts as 0.
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", 1);

                        using (var adapter = sqlCmd.ExecuteReader())
                        {
                            while (adapter.Read())
                            {
                                int.TryParse(adapter["count"].ToString(), out returnCount);                                
                            }
                        }  
                    }
                }
            }
            catch(Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[selectFileNameCodeCount] 검색에 실패했습니다. " + ex.StackTrace);
            }

            return returnCount;
        }

        /// <summary>
        /// Writes new DI_SUPER_IDX, DI_SUPER_IDX_ORG, DI_ROOT_IDX and DI_LEVEL values to the
        /// TB_DIRECTORY row with the given DI_IDX. The single returned struct echoes those five
        /// input fields together with returnVal, the ExecuteNonQuery row count: a DI_IDX held by
        /// one row gives 1, an unknown DI_IDX gives 0, and an exception gives -1.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateTB_DIRECTORY(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            
            
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var query = string.Format(
                            "UPDATE TB_DIRECTORY SET DI_SUPER_IDX =@DI_SUPER_IDX, DI_SUPER_IDX_ORG =@DI_SUPER_IDX_ORG, DI_ROOT_IDX =@DI_ROOT_IDX, DI_LEVEL =@DI_LEVEL WHERE DI_IDX=@DI_IDX"
                        );

                        sqlCmd.CommandText = query;

                        Program.g_lorreBexLogger.WriteLine("[updateTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX",     m_sqlData.DI_SUPER_IDX  );
                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX_ORG", m_sqlData.DI_SUPER_IDX_ORG);
                        sqlCmd.Parameters.AddWithValue("@DI_ROOT_IDX",      m_sqlData.DI_ROOT_IDX   );
                        sqlCmd.Parameters.AddWithValue("@DI_LEVEL",         m_sqlData.DI_LEVEL      );
                        sqlCmd.Parameters.AddWithValue("@DI_IDX",           m_sqlData.DI_IDX        );


                        // ExecuteNonQuery returns the number of rows changed; that number, not a
                        // success flag, ends up in returnVal.
                        reVal = sqlCmd.ExecuteNonQuery();

                        // The echo is filled only after the command succeeds; if an exception is
                        // thrown earlier, the returned struct keeps its default field values and
                        // only returnVal, set to -1, is meaningful.
                        returnStruct.DI_IDX = m_sqlData.DI_IDX;
                        returnStruct.DI_SUPER_IDX = m_sqlData.DI_SUPER_IDX;
                        returnStruct.DI_SUPER_IDX_ORG = m_sqlData.DI_SUPER_IDX_ORG;
                        returnStruct.DI_ROOT_IDX = m_sqlData.DI_ROOT_IDX;
                        returnStruct.DI_LEVEL = m_sqlData.DI_LEVEL;
                    }
                }

            }
            catch(Exception ex)
            {
                // A successful UPDATE never reports -1 rows, so callers can tell an exception
                // apart from a no-match result of 0.
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_DIRECTORY] error updateTB_DIRECTORY 데이터 수정에 실패했습니다. " + ex.Message);
            }

            // returnVal is assigned outside the try so that both the row count and the -1 from the
            // catch reach the caller.
            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Sets only DI_ROOT_IDX and DI_LEVEL on the TB_DIRECTORY row with the given DI_IDX; the
        /// parent columns keep their stored values. returnVal follows the same 1, 0 or -1 pattern
        /// as updateTB_DIRECTORY.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateDI_LEVEL(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            
            
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var query = string.Format(
                            "UPDATE TB_DIRECTORY SET DI_ROOT_IDX =@DI_ROOT_IDX, DI_LEVEL =@DI_LEVEL WHERE DI_IDX=@DI_IDX"
                        );

                        sqlCmd.CommandText = query;

                        Program.g_lorreBexLogger.WriteLine("[updateDI_LEVEL][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@DI_ROOT_IDX",      m_sqlData.DI_ROOT_IDX   );
                        sqlCmd.Parameters.AddWithValue("@DI_LEVEL",         m_sqlData.DI_LEVEL      );
                        sqlCmd.Parameters.AddWithValue("@DI_IDX",           m_sqlData.DI_IDX        );


                        reVal = sqlCmd.ExecuteNonQuery();

                        // The echo copies DI_IDX, DI_SUPER_IDX and DI_LEVEL from the input.
                        // DI_ROOT_IDX is not copied, so it keeps the new struct's default even
                        // though it was written to the table, and DI_SUPER_IDX is echoed although
                        // this statement does not write it.
                        returnStruct.DI_IDX = m_sqlData.DI_IDX;
                        returnStruct.DI_SUPER_IDX = m_sqlData.DI_SUPER_IDX;
                        returnStruct.DI_LEVEL = m_sqlData.DI_LEVEL;
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateDI_LEVEL] error updateDI_LEVEL 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Moves a TB_FILE row to another directory by writing FI_DI_IDX and FI_DI_IDX_ORG for the
        /// row with the given FI_IDX.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateTB_FILE(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            
            
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var query = string.Format(
                            "UPDATE TB_FILE SET FI_DI_IDX =@FI_DI_IDX, FI_DI_IDX_ORG =@FI_DI_IDX_ORG WHERE FI_IDX=@FI_IDX"
                        );

                        sqlCmd.CommandText = query;

                        Program.g_lorreBexLogger.WriteLine("[updateTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX",        m_sqlData.FI_DI_IDX     );
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX_ORG",    m_sqlData.FI_DI_IDX_ORG );
                        sqlCmd.Parameters.AddWithValue("@FI_IDX",           m_sqlData.FI_IDX        );


                        reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE] error updateTB_FILE 데이터 수정에 실패했습니다. " + ex.Message);
            }

            // A fresh struct replaces the one created at the start, so the result carries only
            // returnVal and none of the input fields.
            returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Writes FI_DI_IDX and FI_FILENAME_VIEW for the TB_FILE row with the given FI_IDX, leaving
        /// FI_DI_IDX_ORG unchanged; the result carries only returnVal.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updatedupTB_FILE(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            
            
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var query = string.Format(
                            "UPDATE TB_FILE SET FI_DI_IDX =@FI_DI_IDX, FI_FILENAME_VIEW =@FI_FILENAME_VIEW WHERE FI_IDX=@FI_IDX"
                        );

                        sqlCmd.CommandText = query;

                        Program.g_lorreBexLogger.WriteLine("[updatedupTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // Parameters are matched to the SQL by name, so adding @FI_IDX before
                        // @FI_FILENAME_VIEW does not affect binding.
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX",        m_sqlData.FI_DI_IDX         );
                        sqlCmd.Parameters.AddWithValue("@FI_IDX",           m_sqlData.FI_IDX            );
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW  );


                        reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                // Failures are logged under the [updateTB_FILE] tag, so log searches for this
                // method need that name.
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE] error updateTB_FILE 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Writes DI_SUPER_IDX and DI_DIRNAME for the TB_DIRECTORY row with the given DI_IDX;
        /// DI_SUPER_IDX_ORG, DI_ROOT_IDX and DI_LEVEL are not touched, and the result carries only
        /// returnVal.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updatedupDI_DIRNAME(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            
            
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        var query = string.Format(
                            "UPDATE TB_DIRECTORY SET DI_SUPER_IDX =@DI_SUPER_IDX, DI_DIRNAME =@DI_DIRNAME WHERE DI_IDX=@DI_IDX"
                        );                       

                        sqlCmd.CommandText = query;

                        // The command text is logged under the [updatedupTB_FILE] tag.
                        Program.g_lorreBexLogger.WriteLine("[updatedupTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX", m_sqlData.DI_SUPER_IDX  );
                        sqlCmd.Parameters.AddWithValue("@DI_IDX",       m_sqlData.DI_IDX        );
                        sqlCmd.Parameters.AddWithValue("@DI_DIRNAME",   m_sqlData.DI_DIRNAME    );


                        reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updatedupDI_DIRNAME] error updatedupDI_DIRNAME 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Sets FI_SERVER_REGISTER on every TB_FILE row whose FI_FILENAME matches, and, when
        /// searchOption is FI_DI_IDX_FILENAME, also moves those rows to directory FI_DI_IDX in the
        /// same statement. Because the WHERE clause names no directory, rows sharing the file name
        /// across several directories are all changed and returnVal can exceed 1.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateFI_SERVER_REGISTER(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            var searchOption = string.Empty;
    
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {
                        if( m_sqlData.searchOption == dataStruct.sqliteSearchOption.FI_DI_IDX_FILENAME)
                        {
                            // The directory index is written into the SQL text, not bound, and
                            // ends with a comma so the FI_SERVER_REGISTER assignment that follows
                            // still parses. With FI_DI_IDX 12 the statement reads UPDATE TB_FILE
                            // SET FI_DI_IDX = 12, FI_SERVER_REGISTER = @FI_SERVER_REGISTER WHERE
                            // FI_FILENAME = @FI_FILENAME.
                            searchOption = "FI_DI_IDX = " + m_sqlData.FI_DI_IDX.ToString() + ",";
                        }

                        // For any other searchOption the local searchOption stays empty and only
                        // FI_SERVER_REGISTER is set; the doubled space left after SET does not
                        // change the SQL.
                        var query = "UPDATE TB_FILE SET " +
                                    searchOption +
                                    " FI_SERVER_REGISTER = @FI_SERVER_REGISTER" +
                                    " WHERE FI_FILENAME = @FI_FILENAME";
                        
                        sqlCmd.CommandText = query;

                        Program.g_lorreBexLogger.WriteLine("[updateTFI_SERVER_REGISTER][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_SERVER_REGISTER", m_sqlData.FI_SERVER_REGISTER);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME",        m_sqlData.FI_FILENAME       );

                        reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateFI_SERVER_REGISTER] error TB_FILE 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Stores FI_ORG_DATA on each TB_FILE row carrying the given FI_FILENAMECODE. Unlike
        /// selectFileNameCodeCount, no FI_USABLE condition applies, so rows with any FI_USABLE
        /// value are updated and returnVal counts all of them.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateFI_ORG_DATA(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {                      

                        var query = "UPDATE TB_FILE SET FI_ORG_DATA = @FI_ORG_DATA WHERE FI_FILENAMECODE = @FI_FILENAMECODE";
                        
                        sqlCmd.CommandText = query;

                        // Logged under the [updateTB_FILE] tag.
                        Program.g_lorreBexLogger.WriteLine("[updateTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_ORG_DATA",        m_sqlData.FI_ORG_DATA);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE",    m_sqlData.FI_FILENAMECODE);

                        reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateFI_ORG_DATA] error TB_FILE 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Works like updateFI_ORG_DATA but writes FI_ORG_HEADERDATA: every row with the given
        /// FI_FILENAMECODE is updated whatever its FI_USABLE value, and the result carries only
        /// returnVal.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateFI_ORG_HEADERDATA(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {                      
                        var query = "UPDATE TB_FILE SET FI_ORG_HEADERDATA = @FI_ORG_HEADERDATA WHERE FI_FILENAMECODE = @FI_FILENAMECODE";      
                        
                        sqlCmd.CommandText = query;

                        // Logged under the [updateTB_FILE] tag.
                        Program.g_lorreBexLogger.WriteLine("[updateTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_ORG_HEADERDATA",        m_sqlData.FI_ORG_HEADERDATA);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE",          m_sqlData.FI_FILENAMECODE);

                        reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateFI_ORG_HEADERDATA] error TB_FILE 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();

            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Builds the SET clause of a TB_CONTACTUSER update from only those of CU_FAVORITE,
        /// CU_ISEND and CU_IRECEIVE that are above zero, then applies it to the row with the given
        /// CU_IDX. The flag values are formatted into the SQL text, while CU_IDX is bound as a
        /// parameter.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateTB_CONTACTUSER(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
 
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {                      
                        var sb = new StringBuilder();
                        sb.AppendLine("SET" + this.SQLSPACE);
                        
                        // setLen marks the length right after the SET line; any later growth means
                        // an assignment was appended, which decides both whether a comma must
                        // precede the next one and whether the statement runs at all.
                        var setLen = sb.Length;
                        // Each flag is written only when it is greater than zero, so zero cannot
                        // be stored through this method. A call with all three at zero executes
                        // nothing and returns 0.
                        if( m_sqlData.CU_FAVORITE > 0)
                        {
                            sb.AppendLine(string.Format("CU_FAVORITE={0}",      m_sqlData.CU_FAVORITE) + this.SQLSPACE);
                        }

                        if( m_sqlData.CU_ISEND > 0)
                        {
                            // A leading comma goes in only when an earlier assignment exists. With
                            // CU_FAVORITE 0, CU_ISEND 2 and CU_IRECEIVE 1 the clause becomes SET,
                            // then CU_ISEND=2, then ,CU_IRECEIVE=1, each on its own line;
                            // AppendLine's line breaks count as whitespace in SQL.
                            sb.AppendLine((sb.Length > setLen ? "," : "") + string.Format("CU_ISEND={0}",         m_sqlData.CU_ISEND) + this.SQLSPACE);
                        }

                        if( m_sqlData.CU_IRECEIVE > 0)
                        {
                            sb.AppendLine((sb.Length > setLen ? "," : "") + string.Format("CU_IRECEIVE={0}",      m_sqlData.CU_IRECEIVE) + this.SQLSPACE);
                        }


                        var query = "UPDATE TB_CONTACTUSER "    + this.SQLSPACE +
                                    string.Format("{0}", sb)   + this.SQLSPACE +
                                    "WHERE CU_IDX = @CU_IDX";

                        
                        // Collapses adjacent SQLSPACE pairs that appear where the fixed pieces and
                        // the built clause are joined.
                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE,SQLSPACE);

                        sqlCmd.Parameters.AddWithValue("@CU_IDX",       m_sqlData.CU_IDX);

                        // Without this guard the statement would be a bare SET with no
                        // assignments, which SQLite rejects as a syntax error, and the catch would
                        // turn that into -1 instead of 0.
                        if( sb.Length > setLen)
                            reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_CONTACTUSER] error TB_CONTACTUSER 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }

        /// <summary>
        /// Applies the same build-only-what-is-set pattern to TB_NETTASK: NT_CODE and NT_COUNT are
        /// included when above zero and NT_OWN when non-empty, all written to the row with the
        /// given NT_IDX.
        /// </summary>
        public System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct> updateTB_NETTASK(lorreBex.dataStruct.tbSqlStruct m_sqlData)
        {
            var returnList = new System.Collections.Generic.List<lorreBex.dataStruct.tbSqlStruct>();
            long reVal = 0;
            var returnStruct = new lorreBex.dataStruct.tbSqlStruct();
 
            try
            {
                using(var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using(var sqlCmd = new SQLiteCommand(dbCon))
                    {                      
                        var sb = new StringBuilder();
                        sb.AppendLine("SET" + this.SQLSPACE);
                        
                        var setLen = sb.Length;
                        if( m_sqlData.NT_CODE > 0)
                        {
                            sb.AppendLine(string.Format("NT_CODE={0}",      m_sqlData.NT_CODE) + this.SQLSPACE);
                        }

                        // NT_OWN is bound as @NT_OWN, added only when it is used, while the
                        // numeric fields go into the text. A null NT_OWN throws on .Length, which
                        // the catch reports as -1, whereas an empty one is simply skipped.
                        if( m_sqlData.NT_OWN.Length > 0)
                        {
                            sb.AppendLine((sb.Length > setLen ? "," : "") + "NT_OWN=@NT_OWN" + this.SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NT_OWN", m_sqlData.NT_OWN);
                        }

                        if( m_sqlData.NT_COUNT > 0)
                        {
                            sb.AppendLine((sb.Length > setLen ? "," : "") + string.Format("NT_COUNT={0}",         m_sqlData.NT_COUNT) + this.SQLSPACE);
                        }

                        var query = "UPDATE TB_NETTASK "    + this.SQLSPACE +
                                    string.Format("{0}", sb)   + this.SQLSPACE +
                                    "WHERE NT_IDX = @NT_IDX";

                        
                        sqlCmd.CommandText = query.Replace(SQLSPACE + SQLSPACE,SQLSPACE);

                        sqlCmd.Parameters.AddWithValue("@NT_IDX",       m_sqlData.NT_IDX);

                        // With NT_CODE 0, NT_OWN empty and NT_COUNT 0 nothing is appended, the
                        // update is skipped and returnVal stays 0.
                        if( sb.Length > setLen)
                            reVal = sqlCmd.ExecuteNonQuery();
                    }
                }

            }
            catch(Exception ex)
            {
                reVal = -1;
                // The message text names TB_FILE; search the log by the [updateTB_NETTASK] tag to
                // find failures of this method.
                Program.g_lorreBexLogger.WriteLine("[updateTB_NETTASK] error TB_FILE 데이터 수정에 실패했습니다. " + ex.Message);
            }

            returnStruct = new lorreBex.dataStruct.tbSqlStruct();
            returnStruct.returnVal = reVal;
            returnList.Add(returnStruct);
            return returnList;
        }


    }
}
