using System;
using System.Collections.Generic;
using System.Data.SQLite;
using lorreBex.dataStruct;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        #region 5117 query 이름 (lorreBex sqlTool 이 보내는 queryType)

        /// <summary>
        /// queryType "selectFileSenderJoinUser" = selectTB_FILESENDERJoinTB_CONTACTUSER
        /// </summary>
        public List<tbSqlStruct> selectFileSenderJoinUser(tbSqlStruct m_sqlData)
        {
            return selectTB_FILESENDERJoinTB_CONTACTUSER();
        }

        /// <summary>
        /// queryType "selectFileSenderJoinTB_FILE" = selectTB_FILESENDERJoinTB_FILE
        /// </summary>
        public List<tbSqlStruct> selectFileSenderJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            return selectTB_FILESENDERJoinTB_FILE(m_sqlData);
        }

        /// <summary>
        /// queryType "selectReceiverJoinUser" = selectTB_FILERECEIVERJoinTB_CONTACTUSER
        /// </summary>
        public List<tbSqlStruct> selectReceiverJoinUser(tbSqlStruct m_sqlData)
        {
            return selectTB_FILERECEIVERJoinTB_CONTACTUSER();
        }

        /// <summary>
        /// queryType "selectReceiverJoinTB_FILE" = selectTB_FILERECEIVERJoinTB_FILE
        /// </summary>
        public List<tbSqlStruct> selectReceiverJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            return selectTB_FILERECEIVERJoinTB_FILE(m_sqlData);
        }

        #endregion

        /// <summary>
        /// Moves one folder (like updateTB_DIRECTORY) and carries its root and level down to every
        /// folder below it. One row comes back per direct child, so the caller can compare the
        /// count with the children it knows; an error returns one row with returnVal = -1.
        /// </summary>
        public List<tbSqlStruct> updateTB_DIRECTORYPlusChild(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> returnList = new List<tbSqlStruct>();

            try
            {
                using (var dbCon = new SQLiteConnection(this.connectString))
                {
                    dbCon.Open();
                    using (var dbTrans = dbCon.BeginTransaction())
                    {
                        using (var sqlCmd = new SQLiteCommand(dbCon))
                        {
                            sqlCmd.Transaction = dbTrans;
                            sqlCmd.CommandText = "UPDATE TB_DIRECTORY SET DI_SUPER_IDX =@DI_SUPER_IDX, DI_SUPER_IDX_ORG =@DI_SUPER_IDX_ORG, DI_ROOT_IDX =@DI_ROOT_IDX, DI_LEVEL =@DI_LEVEL WHERE DI_IDX=@DI_IDX";
                            Program.g_lorreBexLogger.WriteLine("[updateTB_DIRECTORYPlusChild][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                            sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX", m_sqlData.DI_SUPER_IDX);
                            sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX_ORG", m_sqlData.DI_SUPER_IDX_ORG);
                            sqlCmd.Parameters.AddWithValue("@DI_ROOT_IDX", m_sqlData.DI_ROOT_IDX);
                            sqlCmd.Parameters.AddWithValue("@DI_LEVEL", m_sqlData.DI_LEVEL);
                            sqlCmd.Parameters.AddWithValue("@DI_IDX", m_sqlData.DI_IDX);
                            sqlCmd.ExecuteNonQuery();
                        }

                        // 하위 폴더를 단계별로 내려가며 root / level 갱신
                        List<long> parentList = new List<long>() { m_sqlData.DI_IDX };
                        long childLevel = m_sqlData.DI_LEVEL + 1;
                        bool isDirectChild = true;

                        while (parentList.Count > 0)
                        {
                            List<long> childList = new List<long>();

                            foreach (long parentIdx in parentList)
                            {
                                using (var sqlCmd = new SQLiteCommand(dbCon))
                                {
                                    sqlCmd.Transaction = dbTrans;
                                    sqlCmd.CommandText = "SELECT DI_IDX FROM TB_DIRECTORY WHERE DI_SUPER_IDX=@DI_SUPER_IDX";
                                    sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX", parentIdx);

                                    using (var sqlReader = sqlCmd.ExecuteReader())
                                    {
                                        while (sqlReader.Read())
                                        {
                                            long childIdx = 0;
                                            long.TryParse(sqlReader["DI_IDX"].ToString(), out childIdx);
                                            // 자기 자신 아래로 옮겨진 폴더가 다시 나오지 않도록
                                            if (childIdx != m_sqlData.DI_IDX)
                                                childList.Add(childIdx);
                                        }
                                    }
                                }
                            }

                            foreach (long childIdx in childList)
                            {
                                using (var sqlCmd = new SQLiteCommand(dbCon))
                                {
                                    sqlCmd.Transaction = dbTrans;
                                    sqlCmd.CommandText = "UPDATE TB_DIRECTORY SET DI_ROOT_IDX =@DI_ROOT_IDX, DI_LEVEL =@DI_LEVEL WHERE DI_IDX=@DI_IDX";
                                    sqlCmd.Parameters.AddWithValue("@DI_ROOT_IDX", m_sqlData.DI_ROOT_IDX);
                                    sqlCmd.Parameters.AddWithValue("@DI_LEVEL", childLevel);
                                    sqlCmd.Parameters.AddWithValue("@DI_IDX", childIdx);
                                    sqlCmd.ExecuteNonQuery();
                                }

                                if (isDirectChild)
                                {
                                    tbSqlStruct sqlData = new tbSqlStruct();
                                    sqlData.returnVal = 1;
                                    sqlData.DI_IDX = childIdx;
                                    sqlData.DI_SUPER_IDX = m_sqlData.DI_IDX;
                                    sqlData.DI_ROOT_IDX = m_sqlData.DI_ROOT_IDX;
                                    sqlData.DI_LEVEL = childLevel;
                                    returnList.Add(sqlData);
                                }
                            }

                            isDirectChild = false;
                            childLevel++;
                            parentList = childList;
                        }

                        dbTrans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[updateTB_DIRECTORYPlusChild] error TB_DIRECTORY 데이터 수정에 실패했습니다. " + ex.Message);
                returnList.Clear();
                returnList.Add(new tbSqlStruct() { returnVal = -1 });
            }

            return returnList;
        }

        /// <summary>
        /// Files that were sent to or received from a contact (TB_FILESENDER / TB_FILERECEIVER),
        /// one row per usable file.
        /// </summary>
        public List<tbSqlStruct> selectMAP_FILE_CONTACT(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> returnList = new List<tbSqlStruct>();
            try
            {
                using (var sqlConnect = new SQLiteConnection(connectString))
                {
                    sqlConnect.Open();
                    using (var sqlCmd = new SQLiteCommand(sqlConnect))
                    {
                        string preSqlCmd =
                            "SELECT DISTINCT" + SQLSPACE +
                            "TBFILE.FI_IDX as FI_IDX" + SQLSPACE +
                            ",TBFILE.FI_FILENAME as FI_FILENAME" + SQLSPACE +
                            ",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE" + SQLSPACE +
                            "FROM TB_FILE TBFILE" + SQLSPACE +
                            "WHERE TBFILE.FI_USABLE = 1 AND (" + SQLSPACE +
                            "TBFILE.FI_IDX IN (SELECT FS_FI_IDX FROM TB_FILESENDER)" + SQLSPACE +
                            "OR TBFILE.FI_IDX IN (SELECT FR_FI_IDX FROM TB_FILERECEIVER))" + SQLSPACE +
                            "ORDER BY TBFILE.FI_IDX";
                        sqlCmd.CommandText = preSqlCmd;
                        Program.g_lorreBexLogger.WriteLine("[selectMAP_FILE_CONTACT][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (var sqlReader = sqlCmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                tbSqlStruct sqlData = new tbSqlStruct();
                                sqlData.returnVal = 1;
                                long.TryParse(sqlReader["FI_IDX"].ToString(), out sqlData.FI_IDX);
                                sqlData.FI_FILENAME = sqlReader["FI_FILENAME"].ToString();
                                sqlData.FI_FILENAMECODE = sqlReader["FI_FILENAMECODE"].ToString();
                                returnList.Add(sqlData);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[selectMAP_FILE_CONTACT] err TB_FILE 검색에 실패했습니다. " + e.Message + e.StackTrace);
            }
            return returnList;
        }
    }
}
