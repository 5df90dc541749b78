using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using raltaVik.dataStruct;

namespace raltaVik.tool
{
    /// <summary>
    /// The user's block-data DB on the secure disk, R:\&lt;user&gt;\p_DB\&lt;sha256(user)&gt;_lorreBex.raidb,
    /// the file quadaLio and evleLor open. The service writes the network tasks (TB_NETTASK,
    /// TB_NTPARAM) and the password hashes (TB_USER) there. A missing file or table is created with
    /// the schema of quadaLio's sqliteTool; nothing is written while the disk is not mounted.
    /// </summary>
    class sqliteTool
    {
        private readonly String SQLSPACE = " ";
        private string m_lorreBexDbFullPath = string.Empty;
        private string connectString = string.Empty;

        /// <summary>NP_STAT of a task evleLor has not taken yet, and of one it has finished.</summary>
        public const int NP_STAT_NONE = 1;
        public const int NP_STAT_END = 3;

        /// <summary>FI_USABLE of a TB_FILE row that only stands for the file of a task until evleLor adds the real one.</summary>
        private const int FI_UNUSABLE = 2;

        public sqliteTool(string _appPropertyData)
        {
            if (string.IsNullOrEmpty(_appPropertyData))
            {
                throw new ArgumentException("로그인 사용자가 없습니다.");
            }
            // The DB lives on the secure disk: with R: not mounted there is nothing to open.
            if (!Directory.Exists(pathTool.convertPath("R:\\")))
            {
                throw new IOException("보안 디스크(R:)가 마운트되지 않았습니다.");
            }

            string m_dbDir = pathTool.convertPath("R:\\" + _appPropertyData.Replace("@", "_") + "\\p_DB\\");
            Directory.CreateDirectory(m_dbDir);
            m_lorreBexDbFullPath = pathTool.convertPath("R:\\" + _appPropertyData.Replace("@", "_") + "\\p_DB\\" + computeSHA256Hash(_appPropertyData) + "_lorreBex.raidb");
            if (!File.Exists(m_lorreBexDbFullPath))
            {
                SQLiteConnection.CreateFile(m_lorreBexDbFullPath);
            }
            this.connectString = "Data Source=" + this.m_lorreBexDbFullPath + ";Version=3;";

            checkTable("TB_FILE", "CREATE TABLE TB_FILE (" +
                SQLSPACE + "FI_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                SQLSPACE + "FI_FILENAME TEXT," +
                SQLSPACE + "FI_FILENAME_VIEW TEXT," +
                SQLSPACE + "FI_FILENAMECODE TEXT," +
                SQLSPACE + "FI_FILENAMECODE_OLD TEXT," +
                SQLSPACE + "FI_SIZE INTEGER," +
                SQLSPACE + "FI_DI_IDX INTEGER," +
                SQLSPACE + "FI_DI_IDX_ORG INTEGER," +
                SQLSPACE + "FI_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," +
                SQLSPACE + "FI_COPYRIGHT_ID TEXT," +
                SQLSPACE + "FI_USABLE INTEGER," +
                SQLSPACE + "FI_SERVER_REGISTER INTEGER," +
                SQLSPACE + "FI_ORG_DATA TEXT," +
                SQLSPACE + "FI_ORG_HEADERDATA TEXT," +
                SQLSPACE + "FI_DELDATE TEXT," +
                SQLSPACE + "FI_RETDATE TEXT," +
                SQLSPACE + "FI_USECOUNT INT," +
                SQLSPACE + "FI_USEDCOUNT INT," +
                SQLSPACE + "FI_SMARTCONTVIEW INT," +
                SQLSPACE + "FI_SMARTCONTVIEWDATE TEXT" +
                SQLSPACE + ")");
            checkTable("TB_NETTASK", "CREATE TABLE TB_NETTASK (" +
                SQLSPACE + "NT_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                SQLSPACE + "NT_CODE INTEGER," +
                SQLSPACE + "NT_OWN TEXT," +
                SQLSPACE + "NT_COUNT INTEGER" +
                SQLSPACE + ")");
            checkTable("TB_NTPARAM", "CREATE TABLE TB_NTPARAM (" +
                SQLSPACE + "NP_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                SQLSPACE + "NP_STAT INTEGER," +
                SQLSPACE + "NP_COMMAND TEXT," +
                SQLSPACE + "NP_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," +
                SQLSPACE + "NP_NT_IDX INTEGER," +
                SQLSPACE + "NP_FI_IDX INTEGER," +
                SQLSPACE + "NP_WORKIP TEXT," +
                SQLSPACE + "NP_WORKPORT INTEGER," +
                SQLSPACE + "NP_AU_ID TEXT," +
                SQLSPACE + "NP_RCV_USER_ID TEXT," +
                SQLSPACE + "NP_RCV_USER_PK TEXT," +
                SQLSPACE + "NP_EDW_ID TEXT," +
                SQLSPACE + "NP_TOKEN TEXT," +
                SQLSPACE + "NP_AGENT_SEND_VERSION TEXT" +
                SQLSPACE + ")");
            checkTable("TB_USER", "CREATE TABLE TB_USER (" + SQLSPACE +
                "AU_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE +
                "AU_ID TEXT," + SQLSPACE +
                "AU_MAC TEXT," + SQLSPACE +
                "AU_PASSWORD TEXT," + SQLSPACE +
                "AU_AUTOLOGINPWHASH TEXT," + SQLSPACE +
                "AU_AUTOLOGINDATE TEXT," + SQLSPACE +
                "AU_AUTOLOGIN INTEGER " + SQLSPACE +
                ")");
        }

        public static string computeSHA256Hash(string input)
        {
            using (SHA256Managed sha256 = new SHA256Managed())
            {
                byte[] hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hashBytes)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        private void checkTable(string _tableName, string _createSql)
        {
            using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
            {
                sqlCon.Open();
                using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                {
                    sqlCmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @tableName";
                    sqlCmd.Parameters.AddWithValue("@tableName", _tableName);
                    if (Convert.ToInt32(sqlCmd.ExecuteScalar()) > 0)
                    {
                        return;
                    }
                }
                using (SQLiteCommand sqlCmd = new SQLiteCommand(_createSql, sqlCon))
                {
                    Program.g_lorreBexLogger.WriteLine("[checkTable] " + _tableName + " 생성");
                    sqlCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Adds one waiting task (NP_STAT 1) of the code: the code's TB_NETTASK row (made on first
        /// use), a TB_NTPARAM row and, when the task names a file that TB_FILE does not hold yet, an
        /// unusable TB_FILE row for evleLor's join. Returns the NP_IDX.
        /// </summary>
        public long insertTask(tbSqlStruct m_sqlData, string _appPropertyData)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectString))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    long m_ntIdx = selectNT_IDX(conn, m_sqlData.NT_CODE);
                    if (m_ntIdx == 0)
                    {
                        using (SQLiteCommand sqlCmd = new SQLiteCommand("INSERT INTO TB_NETTASK (NT_CODE, NT_OWN, NT_COUNT) VALUES (@NT_CODE, @NT_OWN, 0)", conn))
                        {
                            sqlCmd.Parameters.AddWithValue("@NT_CODE", m_sqlData.NT_CODE);
                            sqlCmd.Parameters.AddWithValue("@NT_OWN", _appPropertyData);
                            sqlCmd.ExecuteNonQuery();
                            m_ntIdx = conn.LastInsertRowId;
                        }
                    }

                    long m_fiIdx = 0;
                    if (m_sqlData.FI_FILENAMECODE.Length > 0)
                    {
                        using (SQLiteCommand sqlCmd = new SQLiteCommand("SELECT FI_IDX FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE ORDER BY (FI_USABLE = 1) DESC, FI_IDX DESC LIMIT 1", conn))
                        {
                            sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                            object m_found = sqlCmd.ExecuteScalar();
                            if (m_found != null)
                            {
                                m_fiIdx = Convert.ToInt64(m_found);
                            }
                        }
                        if (m_fiIdx == 0)
                        {
                            using (SQLiteCommand sqlCmd = new SQLiteCommand("INSERT INTO TB_FILE (FI_FILENAME, FI_FILENAME_VIEW, FI_FILENAMECODE, FI_FILENAMECODE_OLD, FI_DI_IDX, FI_USABLE) VALUES (@FI_FILENAME, @FI_FILENAME, @FI_FILENAMECODE, @FI_FILENAMECODE_OLD, 1, @FI_USABLE)", conn))
                            {
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE_OLD", m_sqlData.FI_FILENAMECODE_OLD);
                                sqlCmd.Parameters.AddWithValue("@FI_USABLE", FI_UNUSABLE);
                                sqlCmd.ExecuteNonQuery();
                                m_fiIdx = conn.LastInsertRowId;
                            }
                        }
                    }

                    long m_npIdx;
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(conn))
                    {
                        sqlCmd.CommandText = "INSERT INTO TB_NTPARAM (NP_STAT, NP_COMMAND, NP_NT_IDX, NP_FI_IDX, NP_WORKIP, NP_WORKPORT," + SQLSPACE +
                            "NP_AU_ID, NP_RCV_USER_ID, NP_RCV_USER_PK, NP_EDW_ID, NP_TOKEN, NP_AGENT_SEND_VERSION)" + SQLSPACE +
                            "VALUES (@NP_STAT, @NP_COMMAND, @NP_NT_IDX, @NP_FI_IDX, @NP_WORKIP, @NP_WORKPORT," + SQLSPACE +
                            "@NP_AU_ID, @NP_RCV_USER_ID, @NP_RCV_USER_PK, @NP_EDW_ID, @NP_TOKEN, @NP_AGENT_SEND_VERSION)";
                        sqlCmd.Parameters.AddWithValue("@NP_STAT", NP_STAT_NONE);
                        sqlCmd.Parameters.AddWithValue("@NP_COMMAND", m_sqlData.NP_COMMAND);
                        sqlCmd.Parameters.AddWithValue("@NP_NT_IDX", m_ntIdx);
                        sqlCmd.Parameters.AddWithValue("@NP_FI_IDX", m_fiIdx);
                        sqlCmd.Parameters.AddWithValue("@NP_WORKIP", m_sqlData.NP_WORKIP);
                        sqlCmd.Parameters.AddWithValue("@NP_WORKPORT", m_sqlData.NP_WORKPORT);
                        sqlCmd.Parameters.AddWithValue("@NP_AU_ID", m_sqlData.NP_AU_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID", m_sqlData.NP_RCV_USER_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK", m_sqlData.NP_RCV_USER_PK);
                        sqlCmd.Parameters.AddWithValue("@NP_EDW_ID", m_sqlData.NP_EDW_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_TOKEN", m_sqlData.NP_TOKEN);
                        sqlCmd.Parameters.AddWithValue("@NP_AGENT_SEND_VERSION", m_sqlData.NP_AGENT_SEND_VERSION);
                        sqlCmd.ExecuteNonQuery();
                        m_npIdx = conn.LastInsertRowId;
                    }

                    updateNT_COUNT(conn, m_ntIdx);
                    tran.Commit();
                    return m_npIdx;
                }
            }
        }

        /// <summary>
        /// A task of the code has ended: NT_COUNT is counted again as the tasks of the code not yet
        /// ended. Returns -1 when the code has no TB_NETTASK row, else the new NT_COUNT.
        /// </summary>
        public long endTask(long _ntCode)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectString))
            {
                conn.Open();
                long m_ntIdx = selectNT_IDX(conn, _ntCode);
                if (m_ntIdx == 0)
                {
                    return -1;
                }
                return updateNT_COUNT(conn, m_ntIdx);
            }
        }

        private long selectNT_IDX(SQLiteConnection conn, long _ntCode)
        {
            using (SQLiteCommand sqlCmd = new SQLiteCommand("SELECT NT_IDX FROM TB_NETTASK WHERE NT_CODE = @NT_CODE ORDER BY NT_IDX LIMIT 1", conn))
            {
                sqlCmd.Parameters.AddWithValue("@NT_CODE", _ntCode);
                object m_found = sqlCmd.ExecuteScalar();
                return m_found == null ? 0 : Convert.ToInt64(m_found);
            }
        }

        private long updateNT_COUNT(SQLiteConnection conn, long _ntIdx)
        {
            long m_count;
            using (SQLiteCommand sqlCmd = new SQLiteCommand("SELECT COUNT(*) FROM TB_NTPARAM WHERE NP_NT_IDX = @NT_IDX AND NP_STAT <> @NP_STAT", conn))
            {
                sqlCmd.Parameters.AddWithValue("@NT_IDX", _ntIdx);
                sqlCmd.Parameters.AddWithValue("@NP_STAT", NP_STAT_END);
                m_count = Convert.ToInt64(sqlCmd.ExecuteScalar());
            }
            using (SQLiteCommand sqlCmd = new SQLiteCommand("UPDATE TB_NETTASK SET NT_COUNT = @NT_COUNT WHERE NT_IDX = @NT_IDX", conn))
            {
                sqlCmd.Parameters.AddWithValue("@NT_COUNT", m_count);
                sqlCmd.Parameters.AddWithValue("@NT_IDX", _ntIdx);
                sqlCmd.ExecuteNonQuery();
            }
            return m_count;
        }

        /// <summary>
        /// The newest TB_USER row of the user, or null when there is none.
        /// </summary>
        public tbSqlStruct selectTB_USER(string _auId)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectString))
            {
                conn.Open();
                using (SQLiteCommand sqlCmd = new SQLiteCommand("SELECT * FROM TB_USER WHERE AU_ID = @AU_ID ORDER BY AU_IDX DESC LIMIT 1", conn))
                {
                    sqlCmd.Parameters.AddWithValue("@AU_ID", _auId);
                    using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return null;
                        }
                        tbSqlStruct m_user = new tbSqlStruct();
                        long.TryParse(reader["AU_IDX"].ToString(), out m_user.AU_IDX);
                        m_user.AU_ID = reader["AU_ID"].ToString();
                        m_user.AU_MAC = reader["AU_MAC"].ToString();
                        m_user.AU_PASSWORD = reader["AU_PASSWORD"].ToString();
                        m_user.AU_AUTOLOGINPWHASH = reader["AU_AUTOLOGINPWHASH"].ToString();
                        m_user.AU_AUTOLOGINDATE = reader["AU_AUTOLOGINDATE"].ToString();
                        long.TryParse(reader["AU_AUTOLOGIN"].ToString(), out m_user.AU_AUTOLOGIN);
                        return m_user;
                    }
                }
            }
        }

        /// <summary>
        /// Sets one column of the user's TB_USER row, adding the row when the user has none.
        /// _column is one of the TB_USER column names of this class's callers, never client text.
        /// </summary>
        public void updateTB_USER(string _auId, string _column, object _value)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectString))
            {
                conn.Open();
                using (SQLiteCommand sqlCmd = new SQLiteCommand("UPDATE TB_USER SET " + _column + " = @VALUE WHERE AU_ID = @AU_ID", conn))
                {
                    sqlCmd.Parameters.AddWithValue("@VALUE", _value);
                    sqlCmd.Parameters.AddWithValue("@AU_ID", _auId);
                    if (sqlCmd.ExecuteNonQuery() > 0)
                    {
                        return;
                    }
                }
                using (SQLiteCommand sqlCmd = new SQLiteCommand("INSERT INTO TB_USER (AU_ID, " + _column + ") VALUES (@AU_ID, @VALUE)", conn))
                {
                    sqlCmd.Parameters.AddWithValue("@VALUE", _value);
                    sqlCmd.Parameters.AddWithValue("@AU_ID", _auId);
                    sqlCmd.ExecuteNonQuery();
                }
            }
        }
    }
}
