/*
 * Keeps one local SQLite database file for the application and gives the rest of the program read,
 * insert, delete and update calls on its tables. The constructor makes sure the working folder and
 * the file exist and fixes connectString. checkLorreBexTable then creates each missing table, and
 * checkExistTable adds a newer column to TB_NTPARAM when it is absent. Each later method opens its
 * own SQLiteConnection from connectString in a using block, runs its statements and closes it
 * again, so calls share no open connection or transaction. Callers pass filters and values in a
 * tbSqlStruct, where searchOption usually decides whether the filter fields are applied. Results
 * come back as lists of tbSqlStruct, or as a single element whose returnVal carries a count, a new
 * row id or -1; errors are logged instead of thrown.
 */
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using evleLor.dataStruct;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using quadaLio.tool;


namespace evleLor.tool
{
    /// <summary>
    /// An instance is bound to one database file, named at construction. It holds no open
    /// connection between calls, only the connection string and a folder-name prefix, so one
    /// instance can serve calls made one after another.
    /// </summary>
    public class sqliteTool
    {
        #region ::::::::::::::::::: MemberVariables
        /// <summary>
        /// Separator placed between concatenated SQL fragments. Several methods later collapse
        /// doubled copies of it with Replace before they run the text.
        /// </summary>
        readonly String SQLSPACE = " ";
        /// <summary>
        /// Stays empty until the constructor sets it, and every method builds its connection from
        /// it. For a path C:\x.db the value becomes "Data Source=C:\x.db;Version=3;".
        /// </summary>
        string connectString = String.Empty;
        #endregion

        /********************************************************
*         생성자
********************************************************/
        //명시적 초기화
        string recvTmpPath = Program.g_appPropertyData.Replace("@", "_");
        /// <summary>
        /// Creates the working directory under R: for this user, then creates an empty database
        /// file only if none exists at the given path. An existing file is left as it is, and its
        /// tables are checked later by checkLorreBexTable.
        /// </summary>
        public sqliteTool(string m_lorreBexDbFullPath)
        {
            // The folder is R:\ + recvTmpPath + \p_DB\, passed through pathTool.MapPath.
            // recvTmpPath is Program.g_appPropertyData with each '@' turned into '_'.
            // CreateDirectory also makes missing parent folders and does nothing when the folder
            // already exists. This call is outside the try block, so an exception here reaches
            // whoever constructs the object.
            System.IO.Directory.CreateDirectory(pathTool.MapPath("R:\\" + recvTmpPath + "\\p_DB\\"));
            Program.g_lorreBexLogger.WriteLine("사용자 DB 접근 경로 : " + m_lorreBexDbFullPath);
            // An existing file is never replaced, which keeps the rows stored in it. Only a
            // missing file leads to CreateFile.
            if (!System.IO.File.Exists(m_lorreBexDbFullPath))
            {
                try
                {
                    // CreateFile writes an empty file, and SQLite treats an empty file as a new
                    // database when it is first opened. The tables come later from
                    // checkLorreBexTable.
                    SQLiteConnection.CreateFile(m_lorreBexDbFullPath);
                }
                catch (Exception exceptionErr)
                {
                    // A failure only shows a message box on the default desktop and returns
                    // nothing to the caller. The constructor goes on to set connectString for the
                    // same path, so later calls try that path anyway and log their own errors.
                    MessageBox.Show("lorreBex Block Data DB" + "  생성을 실패 하였습니다. \n\n전자지갑 손상이 의심됩니다. 운영자에게 문의 하세요.\n\n" + exceptionErr.Message, "lorreBex 실행 오류", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }

            // Version=3 selects the SQLite 3 file format. No other connection options are set, so
            // the library defaults apply to every connection this class opens.
            connectString = "Data Source=" + m_lorreBexDbFullPath + ";Version=3;";
        }



        /********************************************************
* lorreBexDB
********************************************************/
        public int connectLorreBexDb()
        {
            SQLiteConnection connection = null;
            // Opens a connection and closes it straight away, to test that the file can be opened.
            // The result is 0 when Open succeeds and -1 when the constructor or Open throws; the
            // exception text goes to the log.
            try
            {
                connection = new SQLiteConnection(connectString, true);
                connection.Open(); // database 연결 Open
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[connectLorreBexDb] " + "lorreBex Block Data DB" + "  생성을 실패 하였습니다." + exceptionErr.Message);
                // The failure is reported only through the -1 result and the log line. No message
                // box appears here, unlike in the constructor.
                return -1;
            }
            finally
            {
                connection.Close(); // database 연결 Close
            }

            // Reached only when Open did not throw. Nothing is read or written, so success means
            // only that the file could be opened.
            return 0;
        }


        /********************************************************
        * 테이블 존재 여부 확인
        * @table_file            TB_FILE            파일 테이블
        * @table_directory       TB_DIRECTORY       폴더 테이블
        * @table_nettask         TB_NETTASK         
        * @table_param           TB_NTPARAM         
        * @table_transaction     TB_TRANSACTION     
        * @table_contactUser     TB_CONTACTUSER     
        * @table_contactGroup    TB_CONTACTGROUP    
        * @table_file_receiver   TB_FILERECEIVER    
        * @table_file_sender     TB_FILESENDER      
        ********************************************************/
        public int checkLorreBexTable()
        {
            // cnt holds the result of the last create that ran. Every table may already exist, or
            // CREATE TABLE may report no changed rows; in both cases ExecuteNonQuery gives 0, so 0
            // is the normal successful result of this method.
            int cnt = 0;
            // The tables are checked one at a time in a fixed order. The first create that fails
            // stops the run and returns its own code, from -1 for TB_FILE to -11 for TB_USER, and
            // the tables after it stay uncreated until the next call. checkExistTable returns 0 on
            // its own error, and that case also leads to a create attempt.
            if (checkExistTable("TB_FILE") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILE이 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_FILE();
                if (cnt < 0) return -1;
            }
            // The DI_DIRNAME built in this branch stays in a local tbSqlStruct and is not passed
            // to any insert. A new TB_DIRECTORY is therefore left empty by this method.
            if (checkExistTable("TB_DIRECTORY") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_DIRECTORY가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_DIRECTORY();

                tbSqlStruct tmpSqlData = new tbSqlStruct();
                tmpSqlData.DI_DIRNAME = "lorreBexDriver:" + "\\" + recvTmpPath + "\\p_Data\\";//lorreBexDriver:\\p_Data 경로 LocalRepository와 연동하여 사용하므로 변경 금지
                if (cnt < 0) return -2;
            }
            if (checkExistTable("TB_NETTASK") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_NETTASK가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_NETTASK();
                if (cnt < 0) return -3;
            }
            // This check has a side effect. When TB_NTPARAM exists without NP_AGENT_SEND_VERSION,
            // checkExistTable adds that column before it returns 1, so the create branch does not
            // run and the old rows keep their data.
            if (checkExistTable("TB_NTPARAM") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_NTPARAM가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_NTPARAM();
                if (cnt < 0) return -4;
            }
            if (checkExistTable("TB_TRANSACTION") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_TRANSACTION가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_TRANSACTION();
                if (cnt < 0) return -5;
            }
            if (checkExistTable("TB_CONTACTUSER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_CONTACTUSER가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_CONTACTUSER();
                if (cnt < 0) return -6;
            }
            if (checkExistTable("TB_CONTACTGROUP") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_CONTACTGROUP가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_CONTACTGROUP();
                if (cnt < 0) return -7;
            }
            // TB_FILERECEIVER and TB_FILESENDER come after TB_CONTACTUSER and TB_FILE, the tables
            // their FOREIGN KEY clauses name. This holds for both a first run and a partly built
            // file.
            if (checkExistTable("TB_FILERECEIVER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILERECEIVER가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_FILERECEIVER();
                if (cnt < 0) return -8;
            }
            if (checkExistTable("TB_FILESENDER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILESENDER가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_FILESENDER();
                if (cnt < 0) return -9;
            }
            if (checkExistTable("TB_REQUEST_LIST") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_REQUEST_LIST 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_REQUEST_LIST();
                if (cnt < 0) return -10;
            }
            if (checkExistTable("TB_USER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_USER 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_USER();
                if (cnt < 0) return -11;
            }
            // TB_CRTRACE is checked last. Its failure code is -1, the same code a TB_FILE failure
            // gives, so a caller cannot tell those two apart from the return value alone.
            if (checkExistTable("TB_CRTRACE") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_CRTRACE이 존재하지 않습니다. 신규 테이블을 생성합니다.");
                cnt = createTableTB_CRTRACE();
                if (cnt < 0) return -1;
            }
            // Returns the result of the last create that ran, or the initial 0 when every table
            // was already present.
            return cnt;
        }
        int checkExistTable(string tableName)
        {
            // Looks up the name in sqlite_master and returns the number of tables with that exact
            // name: 1 when present, 0 when absent. Any exception, such as a file that cannot be
            // opened, also returns 0, so callers cannot tell an error from an absent table. Only
            // for TB_NTPARAM does it also run the column check and migration.
            bool columnExists = false;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The table name is bound as @tableName, not pasted into the text. The
                        // comparison with name is exact and case sensitive, because = in SQLite
                        // uses binary collation unless another collation is declared.
                        sqlCmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @tableName";
                        sqlCmd.CommandType = System.Data.CommandType.Text;
                        sqlCmd.Parameters.AddWithValue("@tableName", tableName);

                        // COUNT(*) returns a long, which is narrowed to int here. The value is 0
                        // or 1, because sqlite_master cannot hold two tables with the same name.
                        int tableExists = Convert.ToInt32(sqlCmd.ExecuteScalar()); // 테이블 존재 여부 확인
                        Program.g_lorreBexLogger.WriteLine("tableName : " + tableName);
                        Program.g_lorreBexLogger.WriteLine("tableExists : " + tableExists);

                        //TB_NTPARAM의 NP_AGENT_SEND_VERSION 열 존재 여부 확인
                        if (tableExists > 0 && tableName == "TB_NTPARAM")
                        {
                            sqlCmd.CommandText = "PRAGMA table_info(TB_NTPARAM)";
                            using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                            {
                                columnExists = false;
                                // The loop stops at the first name that matches. For a table made
                                // by createTableTB_NTPARAM that is the last of its fourteen
                                // columns, so every earlier column name is logged first.
                                while (reader.Read())
                                {
                                    Program.g_lorreBexLogger.WriteLine("reader.ToString() : " + reader["name"].ToString());
                                    if (reader["name"].ToString() == "NP_AGENT_SEND_VERSION")
                                    {
                                        columnExists = true;
                                        Program.g_lorreBexLogger.WriteLine("columnExists 1: " + columnExists.ToString());
                                        break;
                                    }
                                }
                                Program.g_lorreBexLogger.WriteLine("columnExists 2: " + columnExists.ToString());
                            }
                            // The reader has been disposed by this point, so the command's
                            // connection is free. alterTB_NTPARAM opens a second connection while
                            // this one is still open, and its result is not checked, so a failed
                            // ALTER shows only in the log.
                            if (!columnExists)
                            {
                                alterTB_NTPARAM();
                            }
                        }

                        // The column check does not change the value returned. An existing
                        // TB_NTPARAM still reports 1 whether or not a column was added.
                        return tableExists;
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("오류 : " + exceptionErr.Message);
                // Errors are turned into 0, which checkLorreBexTable reads as "table absent". A
                // database that cannot be read therefore leads to a CREATE attempt, and that
                // attempt fails in turn and returns its negative code.
                return 0;
            }
        }
        int alterTB_NTPARAM()
        {
            // Adds the NP_AGENT_SEND_VERSION TEXT column to an existing TB_NTPARAM. Rows already
            // in the table read NULL in the new column. The method returns ExecuteNonQuery's
            // count, or -1 when the statement fails, for example when the column already exists.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format( 
                                        @"ALTER TABLE TB_NTPARAM ADD COLUMN NP_AGENT_SEND_VERSION TEXT"
                                    );
                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[alterTB_NTPARAM][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // The string.Format around the SQL has no placeholders, so the text is
                        // passed through as it is. A brace added to this text later would make
                        // Format throw.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[alterTB_NTPARAM] " + "실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }

        void deletedb()
        {
            // Drops TB_FILE with all its rows. Nothing is returned; a failure such as a missing
            // table is only logged.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append("    DROP TABLE TB_FILE   ");

                        sqlCmd.CommandText = sb.ToString();
                        sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[deletedb] err " + "TB_FILE" + " 삭제에 실패했습니다. " + exceptionErr.Message);
            }
        }

        //생성
        int createTableTB_FILE()
        {
            // Builds the CREATE TABLE text by joining column definitions with SQLSPACE, logs it
            // and runs it. The result is ExecuteNonQuery's value, or -1 on any exception.
            // string.Format receives no arguments here, so the text must not contain { or }, or
            // Format throws before SQLite sees it.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // FI_IDX is AUTOINCREMENT, so ids only grow and the id of a deleted row is
                        // never handed out again. FI_REGDATE defaults to CURRENT_TIMESTAMP, which
                        // SQLite writes as UTC text in the form YYYY-MM-DD HH:MM:SS. FI_USABLE
                        // holds the values of the FI_USABLE enum below.
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_FILE (" + SQLSPACE 
                                        + "FI_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"		+ SQLSPACE
                                        + "FI_FILENAME TEXT,"			                    + SQLSPACE//파일이름(메타에 들어감)
                                        + "FI_FILENAME_VIEW TEXT,"			                + SQLSPACE//파일이름(보여지는 이름)
                                        + "FI_FILENAMECODE TEXT,"							+ SQLSPACE
                                        + "FI_SIZE INTEGER,"								+ SQLSPACE
                                        + "FI_DI_IDX INTEGER,"								+ SQLSPACE
                                        + "FI_DI_IDX_ORG INTEGER,"								+ SQLSPACE
                                        + "FI_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + SQLSPACE
                                        + "FI_COPYRIGHT_ID TEXT,"							+ SQLSPACE
                                        + "FI_USABLE INTEGER," + SQLSPACE
                                        + "FI_SERVER_REGISTER INTEGER," + SQLSPACE
                                        + "FI_ORG_DATA TEXT," + SQLSPACE
                                        + "FI_ORG_HEADERDATA TEXT," + SQLSPACE
                                        + "FI_DELDATE TEXT," + SQLSPACE 
                                        + "FI_RETDATE TEXT," + SQLSPACE 
                                        + "FI_USECOUNT INT," + SQLSPACE 
                                        + "FI_USEDCOUNT INT," + SQLSPACE 
                                        + "FI_SMARTCONTVIEW INT," + SQLSPACE 
                                        + "FI_SMARTCONTVIEWDATE TEXT" + SQLSPACE 
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // For CREATE TABLE, ExecuteNonQuery reports no changed rows, so success
                        // returns 0 and checkLorreBexTable's test for a negative value sees it as
                        // success.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILE] err " + "TB_FILE" + " 생성에 실패했습니다. " + exceptionErr.Message);
                // Errors include the table already existing, so calling this directly for a table
                // that is present returns -1.
                return -1;
            }
        }
        int createTableTB_DIRECTORY()
        {
            // Same pattern as createTableTB_FILE. It returns 0 on success and -1 on an exception,
            // and the error text is logged under this method's name.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // DI_SUPER_IDX, DI_SUPER_IDX_ORG and DI_ROOT_IDX are plain INTEGER columns
                        // with no constraint. SQLite does not check that they name an existing
                        // DI_IDX. DI_REGDATE is filled from CURRENT_TIMESTAMP when an insert gives
                        // no value for it.
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_DIRECTORY (" + SQLSPACE 
                                        + "DI_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"				+ SQLSPACE
                                        + "DI_DIRNAME TEXT,"										+ SQLSPACE
                                        + "DI_SUPER_IDX INTEGER,"									+ SQLSPACE
                                        + "DI_SUPER_IDX_ORG INTEGER,"							    + SQLSPACE
                                        + "DI_ROOT_IDX INTEGER,"									+ SQLSPACE
                                        + "DI_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + SQLSPACE
                                        + "DI_LEVEL INTEGER"										+ SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();                                                                 
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_DIRECTORY] err " + "TB_DIRECTORY" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_NETTASK()
        {
            // Creates the task table. TB_NTPARAM rows refer to it through NP_NT_IDX, the column
            // that selectTaskingNP_STATCount and selectStandByNP_IDX join on.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The columns are joined with SQLSPACE placed before each one rather than
                        // after. The resulting text has the same single spaces between
                        // definitions.
                        string query = string.Format(
                                        @"CREATE TABLE " + "TB_NETTASK (" + SQLSPACE + "NT_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"
                                        + SQLSPACE + "NT_CODE INTEGER,"
                                        + SQLSPACE + "NT_OWN TEXT,"
                                        + SQLSPACE + "NT_COUNT INTEGER" + SQLSPACE
                                        +")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_NETTASK][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_NETTASK] err " + "TB_NETTASK" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_NTPARAM()
        {
            // Creates TB_NTPARAM with NP_AGENT_SEND_VERSION already present. A new file therefore
            // ends up with the same columns that checkExistTable's migration gives an older file.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // NP_REGDATE is filled from CURRENT_TIMESTAMP when an insert leaves it
                        // out, and insertTB_NTPARAM does leave it out. NP_AGENT_SEND_VERSION is
                        // not written by any insert in this class.
                        string query = string.Format(
                                        "CREATE TABLE " + "TB_NTPARAM (" + SQLSPACE + "NP_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"+SQLSPACE
                                        + "NP_STAT INTEGER," + SQLSPACE
                                        + "NP_COMMAND TEXT," + SQLSPACE
                                        + "NP_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + SQLSPACE
                                        + "NP_NT_IDX INTEGER," + SQLSPACE
                                        + "NP_FI_IDX INTEGER," + SQLSPACE
                                        + "NP_WORKIP TEXT," + SQLSPACE
                                        + "NP_WORKPORT INTEGER," + SQLSPACE
                                        + "NP_AU_ID TEXT," + SQLSPACE
                                        + "NP_RCV_USER_ID TEXT," + SQLSPACE
                                        + "NP_RCV_USER_PK TEXT," + SQLSPACE
                                        + "NP_EDW_ID TEXT," + SQLSPACE
                                        + "NP_TOKEN TEXT," + SQLSPACE
                                        + "NP_AGENT_SEND_VERSION TEXT" + SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_NTPARAM][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_NTPARAM] err " + "TB_NTPARAM" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_TRANSACTION()
        {
            // Creates the transaction log table. Every data column is declared TEXT, including
            // sizes and indexes such as TR_DATASIZE and TR_FILEIDX.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Because the columns have TEXT affinity, a number bound to them is stored
                        // as its text form. Comparisons against them therefore work on strings,
                        // not numbers.
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_TRANSACTION (" + SQLSPACE
                                        + "TR_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"	+ SQLSPACE
                                        + "TR_COPYRIGHTINFO TEXT,"	+ SQLSPACE
                                        + "TR_COPYRIGHTHASH TEXT,"	+ SQLSPACE
                                        + "TR_EDWID TEXT,"			+ SQLSPACE   
                                        + "TR_DATASIZE TEXT,"		+ SQLSPACE
                                        + "TR_DATANAME TEXT,"		+ SQLSPACE
                                        + "TR_DATAHASH TEXT,"		+ SQLSPACE
                                        + "TR_DATANAMECODE TEXT,"	+ SQLSPACE
                                        + "TR_HEADERHASH TEXT,"		+ SQLSPACE
                                        + "TR_NONCE TEXT,"			+ SQLSPACE
                                        + "TR_COPYRIGHTAUTHSIZE TEXT,"+ SQLSPACE
                                        + "TR_BLOCKHISTORYSIZE TEXT,"+ SQLSPACE
                                        + "TR_BLOCKHASH TEXT,"		+ SQLSPACE
                                        + "TR_COPYRIGHTAUTH TEXT,"	+ SQLSPACE
                                        + "TR_LEVEL TEXT,"			+ SQLSPACE
                                        + "TR_FILEIDX TEXT,"		+ SQLSPACE
                                        + "TR_HEADERSIZE TEXT,"		+ SQLSPACE
                                        + "TR_FILESIZE TEXT,"		+ SQLSPACE
                                        + "TR_PRE_BLOCK_HASH TEXT,"	+ SQLSPACE
                                        + "TR_TRANSACTIONID TEXT,"	+ SQLSPACE
                                        + "TR_RUNAS TEXT,"			+ SQLSPACE
                                        + "TR_SPOT TEXT,"			+ SQLSPACE
                                        + "TR_MANUAL TEXT,"			+ SQLSPACE
                                        + "TR_CODE TEXT,"			+ SQLSPACE
                                        + "TR_FILENAME TEXT,"		+ SQLSPACE
                                        + "TR_FILENAMECODE TEXT,"	+ SQLSPACE
                                        + "TR_FROMFILENAME TEXT,"	+ SQLSPACE
                                        + "TR_TOFILENAME TEXT,"		+ SQLSPACE
                                        + "TR_HEADERFILENAME TEXT,"	+ SQLSPACE                                                                                                                                          
                                        + "TR_FROM TEXT,"			+ SQLSPACE
                                        + "TR_TO TEXT,"				+ SQLSPACE
                                        + "TR_USER TEXT,"			+ SQLSPACE
                                        + "TR_DATETIME TEXT,"		+ SQLSPACE
                                        + "TR_NANOTIME TEXT,"		+ SQLSPACE
                                        + "TR_MESSAGE TEXT"			+ SQLSPACE
                                        + ")");

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_TRANSACTION][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_TRANSACTION] err " + "TB_NTPARAM" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_CONTACTUSER()
        {
            // Creates the contact table. CU_LEVEL, CU_ISEND, CU_IRECEIVE and CU_FAVORITE are
            // INTEGER columns, and the rest are TEXT. No select or insert for this table appears
            // in this class.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_CONTACTUSER (" + SQLSPACE
                                        + "CU_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE
                                        + "CU_NAME  TEXT," + SQLSPACE
                                        + "CU_EU_ID TEXT," + SQLSPACE
                                        + "CU_MAIL TEXT," + SQLSPACE
                                        + "CU_DEPARTMENT TEXT," + SQLSPACE
                                        + "CU_DEPARTMENTCODE TEXT," + SQLSPACE
                                        + "CU_LEVEL INTEGER," + SQLSPACE
                                        + "CU_LEVELNAME TEXT," + SQLSPACE
                                        + "CU_ISEND INTEGER," + SQLSPACE
                                        + "CU_IRECEIVE INTEGER," + SQLSPACE
                                        + "CU_FAVORITE INTEGER" + SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTUSER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTUSER] err " + "TB_CONTACTUSER" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_CONTACTGROUP()
        {
            // Creates the contact group table. CG_CODE and CG_PARENT_CODE are plain TEXT columns
            // with no constraint linking one to the other.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_CONTACTGROUP (" + SQLSPACE
                                        + "CG_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"	+ SQLSPACE
                                        + "CG_NAME TEXT,"	+ SQLSPACE
                                        + "CG_PARENT_NAME TEXT,"	+ SQLSPACE
                                        + "CG_CODE TEXT,"	+ SQLSPACE
                                        + "CG_PARENT_CODE TEXT,"	+ SQLSPACE
                                        + "CG_HIDDEN INTEGER,"	+ SQLSPACE
                                        + "CG_DEPTH INTEGER" + SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTGROUP][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTGROUP] err " + "TB_CONTACTGROUP" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_FILERECEIVER()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (var cmd = new SQLiteCommand("PRAGMA foreign_keys = ON;", connection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // FR_CU_IDX references TB_CONTACTUSER(CU_IDX) and FR_FI_IDX references
                        // TB_FILE(FI_IDX). SQLite accepts these clauses even when the parent table
                        // does not exist yet.
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_FILERECEIVER (" + SQLSPACE
                                        + "FR_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE
                                        + "FR_CU_IDX INTEGER," + SQLSPACE
                                        + "FR_FI_IDX INTEGER," + SQLSPACE
                                        + "FR_RCV_DEL_FILE INTEGER," + SQLSPACE
                                        + "FR_RCV_DEL_DATE TEXT," + SQLSPACE
                                        + "FR_RCV_RETURN_FILE INTEGER," + SQLSPACE
                                        + "FR_RCV_RETURNE_DATE TEXT," + SQLSPACE
                                        + "FR_DEL_DATE TEXT," + SQLSPACE
                                        + "FOREIGN KEY (FR_CU_IDX) REFERENCES TB_CONTACTUSER(CU_IDX)," + SQLSPACE
                                        + "FOREIGN KEY (FR_FI_IDX) REFERENCES TB_FILE(FI_IDX)" + SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILERECEIVER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILERECEIVER] err " + "TB_FILERECEIVER" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_FILESENDER()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (var cmd = new SQLiteCommand("PRAGMA foreign_keys = ON;", connection))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_FILESENDER (" + SQLSPACE
                                        + "FS_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE
                                        + "FS_CU_IDX INTEGER," + SQLSPACE
                                        + "FS_FI_IDX INTEGER," + SQLSPACE
                                        + "FS_SEND_TIME TEXT," + SQLSPACE
                                        + "FS_RCV_STATE INTEGER," + SQLSPACE
                                        + "FS_RCV_TIME TEXT," + SQLSPACE
                                        + "FS_DEL_FILE INTEGER," + SQLSPACE
                                        + "FS_DEL_FILE_TIME TEXT," + SQLSPACE
                                        + "FS_MOD_FILE INTEGER," + SQLSPACE
                                        + "FS_MOD_FILE_TIME TEXT," + SQLSPACE
                                        + "FS_RETURN_FILE INTEGER," + SQLSPACE
                                        + "FS_RETURN_FILE_TIME TEXT," + SQLSPACE
                                        + "FS_DEL_SEND_FILE INTEGER," + SQLSPACE
                                        + "FS_DEL_SEND_FILE_START TEXT," + SQLSPACE
                                        + "FS_DEL_SEND_FILE_END TEXT," + SQLSPACE
                                        + "FOREIGN KEY (FS_CU_IDX) REFERENCES TB_CONTACTUSER(CU_IDX)," + SQLSPACE
                                        + "FOREIGN KEY (FS_FI_IDX) REFERENCES TB_FILE(FI_IDX)" + SQLSPACE
                                        +")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILESENDER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILESENDER] err " + "TB_FILESENDER" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_REQUEST_LIST()
        {
            // Creates the request table. RQL_IDX is AUTOINCREMENT, so the id returned by
            // insertTB_REQUEST_LIST only grows. RQL_REGDATE has no default, so its value comes
            // from the caller.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // RQL_STATE is an INTEGER column. selectTB_REQUEST_LIST's options compare
                        // it against the literal values 0, 1, 2 and 3.
                        string query = string.Format(
                                        @"CREATE TABLE " + "TB_REQUEST_LIST (" + SQLSPACE
                                        + "RQL_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE
                                        + "RQL_CLASSIFICATION INTEGER," + SQLSPACE
                                        + "RQL_FILENAME TEXT," + SQLSPACE
                                        + "RQL_FILENAMECODE TEXT," + SQLSPACE
                                        + "RQL_FILESIZE INTEGER," + SQLSPACE
                                        + "RQL_APPROVER TEXT," + SQLSPACE
                                        + "RQL_DRAFTER TEXT," + SQLSPACE
                                        + "RQL_REGDATE TEXT," + SQLSPACE
                                        + "RQL_STATE INTEGER," + SQLSPACE
                                        + "RQL_ORDER INTEGER," + SQLSPACE
                                        + "RQL_REASON TEXT" + SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_REQUEST_LIST][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();                                                                     
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_REQUEST_LIST] err " + "TB_REQUEST_LIST" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_USER()
        {
            // Creates TB_USER with seven columns. AU_AUTOLOGIN is the only INTEGER column besides
            // the key; the rest are TEXT.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format(
                                        @"CREATE TABLE " + "TB_USER (" + SQLSPACE
                                        + "AU_IDX INTEGER PRIMARY KEY AUTOINCREMENT," + SQLSPACE
                                        + "AU_ID TEXT," + SQLSPACE
                                        + "AU_MAC TEXT," + SQLSPACE
                                        + "AU_PASSWORD TEXT," + SQLSPACE
                                        + "AU_AUTOLOGINPWHASH TEXT," + SQLSPACE
                                        + "AU_AUTOLOGINDATE TEXT," + SQLSPACE
                                        + "AU_AUTOLOGIN INTEGER " + SQLSPACE
                                        +")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_USER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_USER] err " + "TB_USER" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }
        int createTableTB_CRTRACE()
        {
            // Creates the trace table that the selectTB_CRTRACE methods read, ordered by
            // CTR_LEVEL. The result is 0 on success and -1 on any exception.
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // CTR_REGDATE defaults to CURRENT_TIMESTAMP. insertTB_CRTRACE writes
                        // datetime('now') explicitly, which gives the same UTC YYYY-MM-DD HH:MM:SS
                        // text, so rows look alike whichever way the date was set.
                        string query = string.Format(
                                        @"CREATE TABLE " 
                                        + "TB_CRTRACE (" + SQLSPACE 
                                        + "CTR_IDX INTEGER PRIMARY KEY AUTOINCREMENT,"		+ SQLSPACE
                                        + "CTR_FI_IDX INTEGER,"			                    + SQLSPACE
                                        + "CTR_COPYRIGHTINFO TEXT,"			                + SQLSPACE
                                        + "CTR_GROUPID TEXT,"							    + SQLSPACE
                                        + "CTR_SUPERID TEXT,"								+ SQLSPACE
                                        + "CTR_LEVEL INTEGER,"								+ SQLSPACE
                                        + "CTR_NEXTID TEXT,"								+ SQLSPACE
                                        + "CTR_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + SQLSPACE
                                        + "CTR_ISDEL INTEGER, "                             + SQLSPACE
                                        + "CTR_STATE INTEGER "                               + SQLSPACE
                                        + ")"
                                    );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_CRTRACE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_CRTRACE] err " + "TB_CRTRACE" + " 생성에 실패했습니다. " + exceptionErr.Message);
                return -1;
            }
        }

        //검색
        enum FI_USABLE
        {
            /// <summary>
            /// Values stored in TB_FILE.FI_USABLE. insertTB_FILE, selectTB_FILE, selectIDX and
            /// deleteTB_FILE use 1. The unusable_ methods, selectIDXUnusable and
            /// deleteTB_FILEUnUsable use 2. The join queries and the updates keyed by
            /// FI_FILENAMECODE do not look at this column, so they touch rows of both kinds.
            /// </summary>
            usable = 1,
            unusable = 2
        }
        public List<tbSqlStruct> selectTB_FILE(tbSqlStruct m_sqlData)
        {
            // Returns usable rows (FI_USABLE 1), each with returnVal set to 1. With searchOption
            // 1, each FI_IDX, FI_DI_IDX and FI_SERVER_REGISTER above 0, and each non-empty
            // FI_FILENAME, FI_FILENAME_VIEW and FI_FILENAMECODE, adds an equality test, all joined
            // with AND. Any other searchOption returns every usable row. A null string field
            // throws inside the try and gives an empty list.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Only searchOption 1 reads the filter fields. With 0 or any other value
                        // they are ignored, even when they are set.
                        if (m_sqlData.searchOption == 1)
                        {
                            int qCnt = 0;
                            // The leading AND is written before it is known whether any test
                            // applies. When at least one does, it joins the tests to WHERE
                            // FI_USABLE=1. For example, FI_IDX 5 and FI_FILENAME "a" give "WHERE
                            // FI_USABLE=1 AND FI_IDX = 5 AND FI_FILENAME = @FI_FILENAME".
                            sb.AppendLine("AND ");
                            if (m_sqlData.FI_IDX > 0)
                            {
                                qCnt++;
                                // Numeric fields are written into the SQL text as numbers. String
                                // fields are bound as parameters, so quotes inside a file name
                                // cannot change the statement.
                                sb.AppendLine("FI_IDX = " + m_sqlData.FI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_IDX] : " + m_sqlData.FI_IDX);
                            }
                            // Calling .Length needs a non-null string. A null here throws, the
                            // catch logs it, and the method returns an empty list.
                            if (m_sqlData.FI_FILENAME.Length > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                sb.AppendLine("FI_FILENAME = @FI_FILENAME");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAME] : " + m_sqlData.FI_FILENAME);
                            }
                            if (m_sqlData.FI_FILENAME_VIEW.Length > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                sb.AppendLine("FI_FILENAME_VIEW = @FI_FILENAME_VIEW");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAME_VIEW] : " + m_sqlData.FI_FILENAME_VIEW);
                            }
                            if (m_sqlData.FI_DI_IDX > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;

                                sb.AppendLine("FI_DI_IDX = " + m_sqlData.FI_DI_IDX);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_DI_IDX] : " + m_sqlData.FI_DI_IDX);
                            }
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                sb.AppendLine("FI_FILENAMECODE = @FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                            }
                            if (m_sqlData.FI_SERVER_REGISTER > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;

                                sb.AppendLine("FI_SERVER_REGISTER = " + m_sqlData.FI_SERVER_REGISTER);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][m_sqlData.FI_SERVER_REGISTER] : " + m_sqlData.FI_SERVER_REGISTER);
                            }
                            // No test was added, so the lone AND would leave the WHERE clause
                            // ending in AND, which SQLite rejects. Clearing the builder makes the
                            // query stop at the FI_USABLE test.
                            if (qCnt == 0)
                            {
                                sb.Length = 0;
                            }
                        }
                        // {0} becomes 1 from the enum and {1} becomes the optional tests. The
                        // AppendLine newlines count as whitespace in SQL. Because the tests are
                        // passed as an argument, braces inside them do not disturb Format.
                        string queryString = string.Format(  
                              "SELECT " + SQLSPACE + "FI_IDX,"
                                        + SQLSPACE + "FI_FILENAME,"
                                        + SQLSPACE + "FI_FILENAME_VIEW,"
                                        + SQLSPACE + "FI_FILENAMECODE,"
                                        + SQLSPACE + "FI_REGDATE,"
                                        + SQLSPACE + "FI_COPYRIGHT_ID,"
                                        + SQLSPACE + "FI_SIZE,"
                                        + SQLSPACE + "FI_DI_IDX,"
                                        + SQLSPACE + "FI_DI_IDX_ORG,"
                                        + SQLSPACE + "FI_SERVER_REGISTER,"
                                        + SQLSPACE + "FI_ORG_DATA,"
                                        + SQLSPACE + "FI_ORG_HEADERDATA,"
                                        + SQLSPACE + "FI_DELDATE,"
                                        + SQLSPACE + "FI_RETDATE,"
                                        + SQLSPACE + "FI_USECOUNT,"
                                        + SQLSPACE + "FI_USEDCOUNT,"
                                        + SQLSPACE + "FI_SMARTCONTVIEW,"
                                        + SQLSPACE + "FI_SMARTCONTVIEWDATE"
                                        + SQLSPACE + "FROM TB_FILE"
                                        + SQLSPACE + "WHERE FI_USABLE={0}"
                                        + SQLSPACE + "{1}",
                                        (int)FI_USABLE.usable, sb.ToString()
                                                          );

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        // Each row becomes a new tbSqlStruct. Columns are read by name, so the
                        // order of the SELECT list does not matter.
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                // returnVal 1 marks an element as a real row. The list holds no
                                // separate status entry, so an empty list means no match or an
                                // error.
                                sqlStruct.returnVal = 1;
                                sqlStruct.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                sqlStruct.FI_FILENAME_VIEW = reader["FI_FILENAME_VIEW"].ToString();
                                sqlStruct.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();
                                sqlStruct.FI_REGDATE = reader["FI_REGDATE"].ToString();
                                sqlStruct.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"].ToString();
                                sqlStruct.FI_ORG_DATA = reader["FI_ORG_DATA"].ToString();
                                sqlStruct.FI_ORG_HEADERDATA = reader["FI_ORG_HEADERDATA"].ToString();
                                sqlStruct.FI_DELDATE = reader["FI_DELDATE"].ToString();
                                sqlStruct.FI_RETDATE = reader["FI_RETDATE"].ToString();
                                sqlStruct.FI_SMARTCONTVIEWDATE = reader["FI_SMARTCONTVIEWDATE"].ToString();
                                // A NULL column reaches TryParse as an empty string, since
                                // DBNull's ToString is empty. TryParse then fails and leaves 0, so
                                // callers see NULL and 0 the same way.
                                long.TryParse(reader["FI_IDX"].ToString(), out sqlStruct.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out sqlStruct.FI_DI_IDX);
                                long.TryParse(reader["FI_DI_IDX_ORG"].ToString(), out sqlStruct.FI_DI_IDX_ORG);
                                long.TryParse(reader["FI_SIZE"].ToString(), out sqlStruct.FI_SIZE);
                                long.TryParse(reader["FI_SERVER_REGISTER"].ToString(), out sqlStruct.FI_SERVER_REGISTER);
                                long.TryParse(reader["FI_USECOUNT"].ToString(), out sqlStruct.FI_USECOUNT);
                                long.TryParse(reader["FI_USEDCOUNT"].ToString(), out sqlStruct.FI_USEDCOUNT);
                                long.TryParse(reader["FI_SMARTCONTVIEW"].ToString(), out sqlStruct.FI_SMARTCONTVIEW);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_FILE] err " + "TB_FILE 검색에 실패했습니다. " + exceptionErr.Message);
            }

            // After an error the list holds only the rows read before it, possibly none. Callers
            // get no separate failure signal.
            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_FileJoinDirectory(tbSqlStruct m_sqlData)
        {
            // Lists each directory with its files through a LEFT OUTER JOIN starting from
            // TB_DIRECTORY. A directory with no files appears once, with FI_IDX 0 and empty file
            // fields. A directory with three files appears three times. FI_USABLE is not tested,
            // so usable and unusable files both appear.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // With searchOption 1 and FI_IDX above 0, the result narrows to the row of
                        // that file. In every other case all directories are listed.
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FI_IDX > 0)
                            {
                                sb.AppendLine("AND");
                                sb.AppendLine("FI_IDX = " + m_sqlData.FI_IDX);
                                Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory][m_sqlData.FI_IDX] : " + m_sqlData.FI_IDX);
                            }
                        }

                        // Only {1} appears in the text, so the optional "AND FI_IDX = n" follows
                        // WHERE 1=1. The first argument goes unused by the format string.
                        string queryString = string.Format(
                                        "SELECT"
                                       + SQLSPACE + "TBFILE.FI_IDX as FI_IDX"
                                       + SQLSPACE + ",TBDIRECTORY.DI_IDX as DI_IDX"
                                       + SQLSPACE + ",TBFILE.FI_FILENAME as FI_FILENAME"
                                       + SQLSPACE + ",TBFILE.FI_FILENAMECODE as FI_FILENAMECODE"
                                       + SQLSPACE + ",TBFILE.FI_SIZE as FI_SIZE"
                                       + SQLSPACE + ",TBDIRECTORY.DI_IDX as DI_IDX"
                                       + SQLSPACE + ",TBDIRECTORY.DI_DIRNAME as DI_DIRNAME"
                                       + SQLSPACE + ",TBDIRECTORY.DI_SUPER_IDX as DI_SUPER_IDX"
                                       + SQLSPACE + ",TBDIRECTORY.DI_SUPER_IDX_ORG as DI_SUPER_IDX_ORG"
                                       + SQLSPACE + ",TBDIRECTORY.DI_ROOT_IDX as DI_ROOT_IDX"
                                       + SQLSPACE + ",TBDIRECTORY.DI_LEVEL as DI_LEVEL"
                                       + SQLSPACE + "FROM TB_DIRECTORY TBDIRECTORY"
                                       + SQLSPACE + "LEFT OUTER JOIN TB_FILE TBFILE ON TBDIRECTORY.DI_IDX = TBFILE.FI_DI_IDX"
                                       + SQLSPACE + "WHERE 1=1 {1}",
                                        (int)FI_USABLE.usable, sb.ToString()
                                                          );


                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                sqlStruct.returnVal = 1;
                                // For an empty directory FI_IDX is NULL, so the struct keeps 0,
                                // and FI_FILENAME reads as an empty string.
                                long.TryParse(reader["FI_IDX"].ToString(), out sqlStruct.FI_IDX);
                                long.TryParse(reader["DI_IDX"].ToString(), out sqlStruct.DI_IDX);
                                sqlStruct.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                sqlStruct.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();
                                long.TryParse(reader["FI_SIZE"].ToString(), out sqlStruct.FI_SIZE);
                                long.TryParse(reader["DI_IDX"].ToString(), out sqlStruct.DI_IDX);
                                sqlStruct.DI_DIRNAME = reader["DI_DIRNAME"].ToString();
                                long.TryParse(reader["DI_SUPER_IDX"].ToString(), out sqlStruct.DI_SUPER_IDX);
                                long.TryParse(reader["DI_SUPER_IDX_ORG"].ToString(), out sqlStruct.DI_SUPER_IDX_ORG);
                                long.TryParse(reader["DI_ROOT_IDX"].ToString(), out sqlStruct.DI_ROOT_IDX);
                                long.TryParse(reader["DI_LEVEL"].ToString(), out sqlStruct.DI_LEVEL);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_FileJoinDirectory] err " + "TB_FILE 검색에 실패했습니다. " + exceptionErr.Message + exceptionErr.StackTrace);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            // Returns directory rows. With searchOption 1, each DI_SUPER_IDX and DI_IDX above 0
            // and a non-empty DI_DIRNAME are joined with AND. When none are set the added text is
            // cleared and every directory is returned. returnVal is not set on these elements.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Same leading-AND pattern as selectTB_FILE. "AND " is written first, and
                        // if no test follows it is cleared at the end so the query stops at WHERE
                        // 1=1.
                        if (m_sqlData.searchOption == 1)
                        {
                            int qCnt = 0;
                            sb.AppendLine("AND ");
                            if (m_sqlData.DI_SUPER_IDX > 0)
                            {
                                qCnt++;
                                sb.AppendLine("DI_SUPER_IDX = " + m_sqlData.DI_SUPER_IDX);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_SUPER_IDX] : " + m_sqlData.DI_SUPER_IDX);
                            }
                            if (m_sqlData.DI_IDX > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                // The value is quoted, but DI_IDX has INTEGER affinity. SQLite
                                // converts the text '7' to 7 before comparing, so the row with
                                // DI_IDX 7 still matches.
                                sb.AppendLine("DI_IDX = '" + m_sqlData.DI_IDX + "'");

                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_IDX] : " + m_sqlData.DI_IDX);
                            }
                            if (m_sqlData.DI_DIRNAME.Length > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                sb.AppendLine("DI_DIRNAME = @DI_DIRNAME");
                                sqlCmd.Parameters.AddWithValue("@DI_DIRNAME", m_sqlData.DI_DIRNAME);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][m_sqlData.DI_DIRNAME] : " + m_sqlData.DI_DIRNAME);
                            }
                            // With no tests, clearing the builder leaves only "WHERE 1=1", which
                            // matches every row.
                            if (qCnt == 0)
                            {
                                sb.Length = 0;
                            }
                        }
                        // WHERE 1=1 lets the optional text start with AND whether or not anything
                        // follows it.
                        string queryString = string.Format( 
                                                        "SELECT"
                                                       + SQLSPACE + "DI_IDX,"
                                                       + SQLSPACE + "DI_DIRNAME,"
                                                       + SQLSPACE + "DI_SUPER_IDX,"
                                                       + SQLSPACE + "DI_SUPER_IDX_ORG,"
                                                       + SQLSPACE + "DI_ROOT_IDX ,"
                                                       + SQLSPACE + "DI_LEVEL"
                                                       + SQLSPACE + "FROM TB_DIRECTORY"
                                                       + SQLSPACE + "WHERE 1=1"
                                                       + SQLSPACE + "{0}",
                                                       sb.ToString()
                                                          );

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                // DI_ROOT_IDX and DI_LEVEL fall back to 0 when NULL, following the
                                // TryParse rule used throughout this class.
                                long.TryParse(reader["DI_IDX"].ToString(), out sqlStruct.DI_IDX);
                                sqlStruct.DI_DIRNAME = reader["DI_DIRNAME"].ToString();
                                long.TryParse(reader["DI_SUPER_IDX"].ToString(), out sqlStruct.DI_SUPER_IDX);
                                long.TryParse(reader["DI_SUPER_IDX_ORG"].ToString(), out sqlStruct.DI_SUPER_IDX_ORG);
                                long.TryParse(reader["DI_ROOT_IDX"].ToString(), out sqlStruct.DI_ROOT_IDX);
                                long.TryParse(reader["DI_LEVEL"].ToString(), out sqlStruct.DI_LEVEL);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_DIRECTORY] err " + "TB_DIRECTORY 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_NETTASK(tbSqlStruct m_sqlData)
        {
            // Returns TB_NETTASK rows ordered by NT_IDX. With searchOption 1 only the first set
            // field among NT_IDX, NT_CODE, NT_OWN and NT_COUNT filters the rows; the later ones
            // are ignored. With none set, or with another searchOption, all rows are returned.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Unlike selectTB_FILE, this is an else-if chain. NT_IDX 3 together with
                        // NT_CODE 9 filters only on NT_IDX=3.
                        if (m_sqlData.searchOption == 1)
                        {
                            sb.AppendLine("WHERE" + SQLSPACE);
                            if (m_sqlData.NT_IDX > 0)
                            {
                                sb.AppendLine(string.Format( "NT_IDX={0}", m_sqlData.NT_IDX) + SQLSPACE);
                            }else if (m_sqlData.NT_CODE > 0)
                            {
                                sb.AppendLine(string.Format("NT_CODE={0}", m_sqlData.NT_CODE) + SQLSPACE);
                            }
                            else if (m_sqlData.NT_OWN.Length > 0)
                            {
                                sb.AppendLine("NT_OWN=@NT_OWN" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NT_OWN", m_sqlData.NT_OWN);
                            }
                            else if (m_sqlData.NT_COUNT > 0)
                            {
                                sb.AppendLine(string.Format("NT_COUNT={0}", m_sqlData.NT_COUNT) + SQLSPACE);
                            }
                            else
                            {
                                // None of the fields was set, so the WHERE written earlier is
                                // removed. The statement becomes a plain SELECT ordered by NT_IDX.
                                sb.Clear();
                            }
                        }
                        // The StringBuilder goes in through string.Format. When it is empty, the
                        // SQLSPACEs on both sides meet, and the next line narrows them.
                        string queryString = "SELECT *"
                                          + SQLSPACE + "FROM TB_NETTASK" + SQLSPACE
                                          + string.Format( "{0}",sb) + SQLSPACE
                                          + "ORDER BY NT_IDX";

                        // Replace makes a single pass, so it narrows doubled spaces. Any remaining
                        // extra spaces or newlines do no harm to SQLite.
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                      
                                long.TryParse(reader["NT_IDX"].ToString(), out sqlStruct.NT_IDX);
                                long.TryParse(reader["NT_CODE"].ToString(), out sqlStruct.NT_CODE);
                                long.TryParse(reader["NT_COUNT"].ToString(), out sqlStruct.NT_COUNT);
                                sqlStruct.NT_OWN = reader["NT_OWN"].ToString();

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_NETTASK] err " + "TB_NETTASK 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            // Returns TB_NTPARAM rows ordered by NP_IDX. With searchOption 1 only the first set
            // field is used, in the order NP_IDX, NP_STAT, NP_REGDATE, NP_NT_IDX, NP_FI_IDX,
            // NP_WORKIP, NP_WORKPORT, NP_RCV_USER_ID, NP_RCV_USER_PK, NP_EDW_ID, NP_TOKEN. For
            // example, NP_STAT 2 with NP_NT_IDX 7 filters only on NP_STAT=2.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Because the chain calls .Length on string fields, each string field
                        // reached must be non-null. Otherwise the method throws inside the try and
                        // returns an empty list.
                        if (m_sqlData.searchOption == 1)
                        {
                            // "WHERE " is written first and removed in the final else when no
                            // field applies.
                            sb.AppendLine("WHERE" + SQLSPACE);
                            if (m_sqlData.NP_IDX > 0)
                            {
                                sb.AppendLine(string.Format("NP_IDX={0}", m_sqlData.NP_IDX) + SQLSPACE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_IDX] : " + m_sqlData.NP_IDX);
                            }
                            else if (m_sqlData.NP_STAT > 0)
                            {
                                sb.AppendLine(string.Format("NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_STAT] : " + m_sqlData.NP_STAT);
                            }
                            else if (m_sqlData.NP_REGDATE.Length > 0)
                            {
                                sb.AppendLine("NP_REGDATE=@NP_REGDATE" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_REGDATE", m_sqlData.NP_REGDATE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_REGDATE] : " + m_sqlData.NP_REGDATE);
                            }
                            else if (m_sqlData.NP_NT_IDX > 0)
                            {
                                sb.AppendLine(string.Format("NP_NT_IDX={0}", m_sqlData.NP_NT_IDX) + SQLSPACE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_NT_IDX] : " + m_sqlData.NP_NT_IDX);
                            }
                            else if (m_sqlData.NP_FI_IDX > 0)
                            {
                                sb.AppendLine(string.Format("NP_FI_IDX={0}", m_sqlData.NP_FI_IDX) + SQLSPACE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_FI_IDX] : " + m_sqlData.NP_FI_IDX);
                            }
                            else if (m_sqlData.NP_WORKIP.Length > 0)
                            {
                                sb.AppendLine("NP_WORKIP=@NP_WORKIP" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_WORKIP", m_sqlData.NP_WORKIP);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_WORKIP] : " + m_sqlData.NP_WORKIP);
                            }
                            else if (m_sqlData.NP_WORKPORT > 0)
                            {
                                sb.AppendLine(string.Format("NP_WORKPORT={0}", m_sqlData.NP_WORKPORT) + SQLSPACE);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_WORKPORT] : " + m_sqlData.NP_WORKPORT);
                            }
                            else if (m_sqlData.NP_RCV_USER_ID.Length > 0)
                            {
                                sb.AppendLine("NP_RCV_USER_ID=@NP_RCV_USER_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID", m_sqlData.NP_RCV_USER_ID);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_RCV_USER_ID] : " + m_sqlData.NP_RCV_USER_ID);
                            }
                            else if (m_sqlData.NP_RCV_USER_PK.Length > 0)
                            {
                                sb.AppendLine("NP_RCV_USER_PK=@NP_RCV_USER_PK" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK", m_sqlData.NP_RCV_USER_PK);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_RCV_USER_PK] : " + m_sqlData.NP_RCV_USER_PK);
                            }
                            else if (m_sqlData.NP_EDW_ID.Length > 0)
                            {
                                sb.AppendLine("NP_EDW_ID=@NP_EDW_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_EDW_ID", m_sqlData.NP_EDW_ID);

                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_EDW_ID] : " + m_sqlData.NP_EDW_ID);
                            }
                            else if (m_sqlData.NP_TOKEN.Length > 0)
                            {
                                sb.AppendLine("NP_TOKEN=@NP_TOKEN" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@NP_TOKEN", m_sqlData.NP_TOKEN);

                                // The token value is bound but not written to the log, unlike the
                                // other filters.
                                Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][m_sqlData.NP_TOKEN] : (hidden)");
                            }
                            else
                            {
                                // No field was set, so every TB_NTPARAM row is returned.
                                sb.Clear();
                            }
                        }
                        string queryString = "SELECT *"
                                          + SQLSPACE + "FROM TB_NTPARAM" + SQLSPACE
                                          + string.Format("{0}", sb)              + SQLSPACE
                                          + "ORDER BY NP_IDX";
                        Program.g_lorreBexLogger.WriteLine("[selectTB_NTPARAM][queryString] : " + queryString);

                        // The unreplaced text is logged just above, so the log can show double
                        // spaces that the executed command no longer has.
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                
                                // Only the ids, NP_REGDATE, NP_WORKIP and the receiver, EDW and
                                // token strings are copied into the result. NP_STAT, NP_COMMAND,
                                // NP_WORKPORT, NP_AU_ID and NP_AGENT_SEND_VERSION are read from
                                // the row but not placed in it.
                                long.TryParse(reader["NP_IDX"].ToString(),      out sqlStruct.NP_IDX);
                                long.TryParse(reader["NP_NT_IDX"].ToString(),   out sqlStruct.NP_NT_IDX);
                                long.TryParse(reader["NP_FI_IDX"].ToString(),   out sqlStruct.NP_FI_IDX);
                                sqlStruct.NP_REGDATE        = reader["NP_REGDATE"].ToString();
                                sqlStruct.NP_WORKIP         = reader["NP_WORKIP"].ToString();
                                sqlStruct.NP_RCV_USER_ID    = reader["NP_RCV_USER_ID"].ToString();
                                sqlStruct.NP_RCV_USER_PK    = reader["NP_RCV_USER_PK"].ToString();
                                sqlStruct.NP_EDW_ID         = reader["NP_EDW_ID"].ToString();
                                sqlStruct.NP_TOKEN          = reader["NP_TOKEN"].ToString();

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_NETTASK] err " + "TB_NETTASK 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbTrDataStruct> selectTB_TRANSACTION(string _copyrightHash)
        {
            //트랜젝션 내역 리스트 생성
            List<tbTrDataStruct>
            tbSqlDataList = new List<tbTrDataStruct>();

            // Returns at most one row: the match on TR_COPYRIGHTHASH with the lowest TR_IDX. Since
            // TR_IDX is AUTOINCREMENT, that is the earliest inserted match. The list is empty when
            // nothing matches or an error occurs.
            try
            {
                using (SQLiteConnection connection
                     = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd
                         = new SQLiteCommand(connection))
                    {
                        // ORDER BY TR_IDX with LIMIT 1 makes the chosen row fixed even when
                        // several rows share a hash.
                        string queryString = "SELECT *"
                                        + SQLSPACE + "FROM TB_TRANSACTION"      + SQLSPACE
                                        + "WHERE TR_COPYRIGHTHASH=@TR_COPYRIGHTHASH" + SQLSPACE
                                        + "ORDER BY TR_IDX" + SQLSPACE
                                        + "LIMIT 1";
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        // The parameter is added after CommandText is set. Values are bound when
                        // the command runs, so the order of these two lines does not matter.
                        sqlCmd.Parameters.AddWithValue("@TR_COPYRIGHTHASH", _copyrightHash);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbTrDataStruct tbTDStructData = new tbTrDataStruct();
                                long.TryParse(reader["TR_IDX"].ToString(), out tbTDStructData.TR_IDX);
                                tbTDStructData.TR_COPYRIGHTHASH = reader["TR_COPYRIGHTHASH"].ToString();
                                tbTDStructData.TR_DATETIME = reader["TR_DATETIME"].ToString();
                                tbTDStructData.TR_NANOTIME = reader["TR_NANOTIME"].ToString();
                                tbTDStructData.TR_CODE = reader["TR_CODE"].ToString();
                                tbTDStructData.TR_LEVEL = reader["TR_LEVEL"].ToString();
                                tbTDStructData.TR_FROM = reader["TR_FROM"].ToString();
                                tbTDStructData.TR_TO = reader["TR_TO"].ToString();
                                tbTDStructData.TR_USER = reader["TR_USER"].ToString();
                                tbTDStructData.TR_FILENAME = reader["TR_FILENAME"].ToString();
                                tbTDStructData.TR_FROMFILENAME = reader["TR_FROMFILENAME"].ToString();
                                tbTDStructData.TR_TOFILENAME = reader["TR_TOFILENAME"].ToString();
                                tbTDStructData.TR_RUNAS = reader["TR_RUNAS"].ToString();
                                tbTDStructData.TR_SPOT = reader["TR_SPOT"].ToString();
                                tbTDStructData.TR_MANUAL = reader["TR_MANUAL"].ToString();
                                tbTDStructData.TR_NONCE = reader["TR_NONCE"].ToString();
                                tbTDStructData.TR_FILENAMECODE = reader["TR_FILENAMECODE"].ToString();
                                tbTDStructData.TR_COPYRIGHTINFO = reader["TR_COPYRIGHTINFO"].ToString();

                                tbSqlDataList.Add(tbTDStructData);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_TRANSACTION] err " + "TB_TRANSACTION 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlDataList;
        }
        public List<tbSqlStruct> selectIDX(tbSqlStruct m_sqlData)
        {
            // Returns FI_IDX and FI_DI_IDX of usable files (FI_USABLE 1). With searchOption 1 and
            // a non-empty FI_FILENAMECODE the result narrows to that code; otherwise every usable
            // file is listed.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //리턴 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                sb.AppendLine(" AND ");
                                sb.AppendLine("FI_FILENAMECODE=@FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                                Program.g_lorreBexLogger.WriteLine("[selectIDX][m_sqlData.FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                            }
                        }
                        // {0}{1} sit side by side with no space between them. The optional text
                        // begins with " AND ", so the result reads "WHERE FI_USABLE=1 AND
                        // FI_FILENAMECODE=@FI_FILENAMECODE".
                        string queryString = string.Format( "SELECT" + SQLSPACE + "FI_IDX, FI_DI_IDX"
                                                       + SQLSPACE + "FROM TB_FILE"
                                                       + SQLSPACE + "WHERE FI_USABLE={0}{1}",
                                                       (int)FI_USABLE.usable,
                                                       sb.ToString()
                                                          );
                        

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectIDX][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                long.TryParse(reader["FI_IDX"].ToString(), out sqlStruct.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out sqlStruct.FI_DI_IDX);
                                // The code is copied from the argument, not read from the row.
                                // When no code filter applied, every element carries the caller's
                                // FI_FILENAMECODE, not the code stored in its own row.
                                sqlStruct.FI_FILENAMECODE = m_sqlData.FI_FILENAMECODE;
                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectIDX] err " + "IDX 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectIDXUnusable(tbSqlStruct m_sqlData)
        {
            // Mirror of selectIDX for rows with FI_USABLE 2. It returns FI_IDX and FI_DI_IDX,
            // narrowed by FI_FILENAMECODE when searchOption is 1 and a code is given.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //리턴 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                sb.AppendLine(" AND ");
                                sb.AppendLine("FI_FILENAMECODE=@FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                                Program.g_lorreBexLogger.WriteLine("[selectIDXUnusable][m_sqlData.FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                            }
                        }
                        // Same query shape as selectIDX, with 2 placed in {0}.
                        string queryString = string.Format("SELECT" + SQLSPACE + "FI_IDX, FI_DI_IDX"
                                                       + SQLSPACE + "FROM TB_FILE"
                                                       + SQLSPACE + "WHERE FI_USABLE={0}{1}",
                                                       (int)FI_USABLE.unusable,
                                                       sb.ToString()
                                                          );
                      

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectIDXUnusable][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                long.TryParse(reader["FI_IDX"].ToString(), out sqlStruct.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out sqlStruct.FI_DI_IDX);
                                sqlStruct.FI_FILENAMECODE = m_sqlData.FI_FILENAMECODE;
                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectIDXUnusable] err " + "IDX 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public long selectTaskingNP_STATCount(tbSqlStruct m_sqlData)
        {
            // Counts TB_NTPARAM rows joined to their TB_NETTASK row. With searchOption 1, NT_CODE
            // and NP_STAT each add a test when above 0, and both apply together. It returns 0 on
            // error, the same value as no matching rows.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Unlike selectTB_NTPARAM's first-match chain, these two tests add up.
                        // NT_CODE 4 with NP_STAT 1 counts only rows meeting both.
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.NT_CODE > 0)
                            {
                                sb.AppendLine(string.Format("AND NT_CODE={0}", m_sqlData.NT_CODE) + SQLSPACE);
                            }
                            if (m_sqlData.NP_STAT > 0)
                            {
                                sb.AppendLine(string.Format("AND NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);
                            }
                        }
                        // The join is an inner join, so a parameter row whose NP_NT_IDX names no
                        // task is not counted. COUNT(*) with no GROUP BY always yields exactly one
                        // row.
                        string queryString = string.Format(  "SELECT Count(*) as NP_STAT_cnt"                                                                                            + SQLSPACE
                                                        + "from TB_NETTASK as NT"                                                                        + SQLSPACE
                                                        +"JOIN TB_NTPARAM as NP on NT.NT_IDX = NP.NP_NT_IDX"                                          + SQLSPACE
                                                        + "where 1=1" + SQLSPACE + string.Format("{0}", sb)
                                                          );

                        sqlCmd.CommandText = queryString;
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The loop reads that single row. NP_STAT_cnt is the alias given
                                // to the count in the query.
                                long.TryParse(reader["NP_STAT_cnt"].ToString(), out m_returnVal);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTaskingNP_STATCount] err " + "검색에 실패했습니다. " + exceptionErr.Message);
            }

            // Returns 0 both for "none" and after an exception, which is only logged.
            return m_returnVal;
        }
        public long selectStandByNP_IDX(tbSqlStruct m_sqlData)
        {
            // Returns the NP_IDX of one parameter row joined to a task, filtered by NP_NT_IDX and
            // NP_STAT when they are above 0, or 0 when nothing matches. Since AUTOINCREMENT ids
            // start at 1, 0 never names a real row.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.NP_NT_IDX > 0)
                            {
                                sb.AppendLine(string.Format("AND NP_NT_IDX={0}", m_sqlData.NP_NT_IDX) + SQLSPACE);
                                Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX][m_sqlData.NP_NT_IDX] : " + m_sqlData.NP_NT_IDX);
                            }
                            if (m_sqlData.NP_STAT > 0)
                            {
                                sb.AppendLine(string.Format("AND NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);
                                Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX][m_sqlData.NP_STAT] : " + m_sqlData.NP_STAT);
                            }
                        }
                        // limit 1 is used with no ORDER BY, so SQL does not fix which matching row
                        // is returned when several qualify.
                        string queryString = string.Format(    "SELECT NP_IDX" + SQLSPACE
                                                        + "from TB_NETTASK as NT"                                                                        + SQLSPACE
                                                        + "JOIN TB_NTPARAM as NP on NT.NT_IDX = NP.NP_NT_IDX"                                          + SQLSPACE
                                                        + "where 1=1" + SQLSPACE + string.Format("{0}", sb)+ SQLSPACE                                                
                                                        + "limit 1"
                                                          );

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // At most one row is read because of the limit. An unparsable
                                // value leaves 0.
                                long.TryParse(reader["NP_IDX"].ToString(), out m_returnVal);
                                Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX]m_returnVal : " + m_returnVal);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectStandByNP_IDX] err " + "검색에 실패했습니다. " + exceptionErr.Message);
            }

            return m_returnVal;
        }
        public List<tbSqlStruct> selectTB_CRTRACE(tbSqlStruct m_sqlData)
        {
            // Returns trace rows ordered by CTR_LEVEL, lowest first. With searchOption 1,
            // CTR_FI_IDX above 0, a non-empty CTR_SUPERID and a non-empty CTR_NEXTID each add an
            // AND test. CTR_SUPERID and CTR_NEXTID must be non-null, or the list comes back empty.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // The tests add up, so CTR_FI_IDX 10 with CTR_SUPERID "x" returns rows
                        // meeting both. Without searchOption 1 the whole table is returned.
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.CTR_FI_IDX > 0)
                            {
                                sb.AppendLine(string.Format("AND CTR_FI_IDX={0}", m_sqlData.CTR_FI_IDX) + SQLSPACE);
                            }
                            if (m_sqlData.CTR_SUPERID.Length > 0)
                            {
                                sb.AppendLine("AND CTR_SUPERID=@CTR_SUPERID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_SUPERID", m_sqlData.CTR_SUPERID);
                            }
                            if (m_sqlData.CTR_NEXTID.Length > 0)
                            {
                                sb.AppendLine("AND CTR_NEXTID=@CTR_NEXTID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_NEXTID", m_sqlData.CTR_NEXTID);
                            }
                        }
                        // The column list is explicit, so adding a column to TB_CRTRACE does not
                        // change what this method reads.
                        string queryString = "SELECT CTR_IDX, CTR_FI_IDX, CTR_COPYRIGHTINFO, CTR_GROUPID, CTR_SUPERID, CTR_LEVEL, CTR_NEXTID, CTR_REGDATE, CTR_ISDEL, CTR_STATE"
                                          + SQLSPACE + "FROM TB_CRTRACE"
                                          + SQLSPACE + "WHERE 1=1" + SQLSPACE
                                          + string.Format("{0}",sb) + SQLSPACE
                                          + "ORDER BY CTR_LEVEL";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACE] query : " + sqlCmd.CommandText);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                // CTR_LEVEL, CTR_ISDEL and CTR_STATE become 0 when NULL or not
                                // numeric.
                                long.TryParse(reader["CTR_IDX"].ToString(), out sqlStruct.CTR_IDX);
                                long.TryParse(reader["CTR_FI_IDX"].ToString(), out sqlStruct.CTR_FI_IDX);
                                sqlStruct.CTR_COPYRIGHTINFO = reader["CTR_COPYRIGHTINFO"].ToString();
                                sqlStruct.CTR_GROUPID = reader["CTR_GROUPID"].ToString();
                                sqlStruct.CTR_SUPERID = reader["CTR_SUPERID"].ToString();
                                long.TryParse(reader["CTR_LEVEL"].ToString(), out sqlStruct.CTR_LEVEL);
                                sqlStruct.CTR_NEXTID = reader["CTR_NEXTID"].ToString();
                                sqlStruct.CTR_REGDATE = reader["CTR_REGDATE"].ToString();
                                long.TryParse(reader["CTR_ISDEL"].ToString(), out sqlStruct.CTR_ISDEL);
                                long.TryParse(reader["CTR_STATE"].ToString(), out sqlStruct.CTR_STATE);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACE] err " + "TB_CRTRACE 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_CRTRACEJoinTB_FILE(tbSqlStruct m_sqlData)
        {
            // Same as selectTB_CRTRACE but joined to TB_FILE, which allows a filter on
            // FI_FILENAMECODE. Because the join is inner, trace rows whose CTR_FI_IDX matches no
            // file row are left out. FI_USABLE is not tested. Only trace columns are returned.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                sb.AppendLine("AND FI_FILENAMECODE=@FI_FILENAMECODE" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                            }
                            if (m_sqlData.CTR_SUPERID.Length > 0)
                            {
                                sb.AppendLine("AND CTR_SUPERID=@CTR_SUPERID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_SUPERID", m_sqlData.CTR_SUPERID);
                            }
                            if (m_sqlData.CTR_NEXTID.Length > 0)
                            {
                                sb.AppendLine("AND CTR_NEXTID=@CTR_NEXTID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@CTR_NEXTID", m_sqlData.CTR_NEXTID);
                            }
                        }
                        // FI_FILENAMECODE comes from TB_FILE and the CTR_ columns from TB_CRTRACE.
                        // None of these names occur in both tables, so no table prefix is needed.
                        string queryString = "SELECT CTR_IDX, CTR_FI_IDX, CTR_COPYRIGHTINFO, CTR_GROUPID, CTR_SUPERID, CTR_LEVEL, CTR_NEXTID, CTR_REGDATE, CTR_ISDEL, CTR_STATE"
                                          + SQLSPACE + "FROM TB_CRTRACE  JOIN TB_FILE ON CTR_FI_IDX = FI_IDX"
                                          + SQLSPACE + "WHERE 1=1" + SQLSPACE
                                          + string.Format("{0}", sb) + SQLSPACE
                                          + "ORDER BY CTR_LEVEL";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACE] query : " + sqlCmd.CommandText);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                long.TryParse(reader["CTR_IDX"].ToString(), out sqlStruct.CTR_IDX);
                                long.TryParse(reader["CTR_FI_IDX"].ToString(), out sqlStruct.CTR_FI_IDX);
                                sqlStruct.CTR_COPYRIGHTINFO = reader["CTR_COPYRIGHTINFO"].ToString();
                                sqlStruct.CTR_GROUPID = reader["CTR_GROUPID"].ToString();
                                sqlStruct.CTR_SUPERID = reader["CTR_SUPERID"].ToString();
                                long.TryParse(reader["CTR_LEVEL"].ToString(), out sqlStruct.CTR_LEVEL);
                                sqlStruct.CTR_NEXTID = reader["CTR_NEXTID"].ToString();
                                sqlStruct.CTR_REGDATE = reader["CTR_REGDATE"].ToString();
                                long.TryParse(reader["CTR_ISDEL"].ToString(), out sqlStruct.CTR_ISDEL);
                                long.TryParse(reader["CTR_STATE"].ToString(), out sqlStruct.CTR_STATE);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_CRTRACEJoinTB_FILE] err " + "TB_CRTRACE 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_COPYRIGHT_INFOWithFILE_INFO(tbSqlStruct m_sqlData)
        {
            // Reads TB_REQUEST_LIST rows, each left-joined to a TB_FILE row and to rows of
            // TB_COPYRIGHT_INFO. A request with no match still appears, with empty strings and 0
            // in the joined fields. With searchOption 1, a non-empty RQL_REQ_ID narrows the
            // result.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (m_sqlData.searchOption == 1)
                        {
                            if (m_sqlData.RQL_REQ_ID.Length > 0)
                            {
                                sb.AppendLine("AND RQL_REQ_ID=@RQL_REQ_ID" + SQLSPACE);
                                sqlCmd.Parameters.AddWithValue("@RQL_REQ_ID", m_sqlData.RQL_REQ_ID);
                            }
                        }
                        // SELECT * over the three tables gives each column its own name. Values
                        // are fetched by name below, so the column order does not matter.
                        string queryString = "SELECT *"
                                          + SQLSPACE + "FROM TB_REQUEST_LIST as TBREQUESTLIST"
                                          + SQLSPACE + "left join TB_FILE as TBFILE on TBREQUESTLIST.RQL_FI_IDX = TBFILE.FI_IDX"
                                          + SQLSPACE + "left join TB_COPYRIGHT_INFO as TBCOPYRIGHTINFO on TBREQUESTLIST.RQL_IDX = TBCOPYRIGHTINFO.CI_RQL_IDX"
                                          + SQLSPACE + "WHERE 1=1" + SQLSPACE
                                          + string.Format("{0}", sb);

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[selectTB_COPYRIGHT_INFOWithFILE_INFO] query : " + sqlCmd.CommandText);

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                sqlStruct.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                sqlStruct.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();
                                sqlStruct.CI_RET_DATE = reader["CI_RET_DATE"].ToString();
                                sqlStruct.CI_DEL_DATE = reader["CI_DEL_DATE"].ToString();
                                // The CI_ flag and count columns are parsed the same way as
                                // elsewhere. NULL, which includes a request with no matching
                                // TB_COPYRIGHT_INFO row, becomes 0.
                                long.TryParse(reader["CI_REDIST"].ToString(), out sqlStruct.CI_REDIST);
                                long.TryParse(reader["CI_READONLY"].ToString(), out sqlStruct.CI_READONLY);
                                long.TryParse(reader["CI_RENAME"].ToString(), out sqlStruct.CI_RENAME);
                                long.TryParse(reader["CI_COPY_INFO"].ToString(), out sqlStruct.CI_COPY_INFO);
                                long.TryParse(reader["CI_PRINT"].ToString(), out sqlStruct.CI_PRINT);
                                long.TryParse(reader["CI_SCREEN_WM"].ToString(), out sqlStruct.CI_SCREEN_WM);
                                long.TryParse(reader["CI_SAVEAS"].ToString(), out sqlStruct.CI_SAVEAS);
                                long.TryParse(reader["CI_EXPORT"].ToString(), out sqlStruct.CI_EXPORT);
                                long.TryParse(reader["CI_COPY"].ToString(), out sqlStruct.CI_COPY);
                                long.TryParse(reader["CI_PRINT_WM"].ToString(), out sqlStruct.CI_PRINT_WM);
                                long.TryParse(reader["CI_CLIPBOARD"].ToString(), out sqlStruct.CI_CLIPBOARD);
                                long.TryParse(reader["CI_SIGN"].ToString(), out sqlStruct.CI_SIGN);
                                long.TryParse(reader["CI_USECOUNT"].ToString(), out sqlStruct.CI_USECOUNT);
                                long.TryParse(reader["CI_USECOUNTSETTING"].ToString(), out sqlStruct.CI_USECOUNTSETTING);
                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_COPYRIGHT_INFOWithFILE_INFO] err " + "검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }

        //삽입
        public List<tbSqlStruct> insertTB_FILE(tbSqlStruct m_sqlData)
        {
            // Inserts one file row with FI_USABLE set to 1 and FI_REGDATE set by datetime('now')
            // in UTC. It returns one element whose returnVal is the inserted count, 1, or -1 on
            // error. The new FI_IDX is not reported; selectIDX by FI_FILENAMECODE can find it
            // afterwards.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                // TB_FILE 데이터 삽입
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Every placeholder has a parameter added below with the same name. Adding
                        // a column means adding it to the column list, to the VALUES list and as a
                        // parameter.
                        string query = string.Format( "INSERT INTO TB_FILE ("   + SQLSPACE + "FI_FILENAME, FI_FILENAME_VIEW, FI_FILENAMECODE, FI_SIZE, FI_DI_IDX, FI_DI_IDX_ORG, "
                                                        + "FI_REGDATE, FI_COPYRIGHT_ID, FI_USABLE, FI_SERVER_REGISTER, FI_ORG_DATA, FI_ORG_HEADERDATA, FI_DELDATE, FI_RETDATE, FI_USECOUNT, FI_USEDCOUNT,"
                                                      + "FI_SMARTCONTVIEW, FI_SMARTCONTVIEWDATE" + SQLSPACE
                                                        + ") VALUES ("+ SQLSPACE + "@FI_FILENAME, @FI_FILENAME_VIEW, @FI_FILENAMECODE, @FI_SIZE, @FI_DI_IDX, @FI_DI_IDX_ORG, "
                                                        + "datetime('now'), @FI_COPYRIGHT_ID, @FI_USABLE, @FI_SERVER_REGISTER, @FI_ORG_DATA, @FI_ORG_HEADERDATA, @FI_DELDATE, @FI_RETDATE, @FI_USECOUNT, @FI_USEDCOUNT, @FI_SMARTCONTVIEW, @FI_SMARTCONTVIEWDATE" + SQLSPACE
                                                          + ")"
                                                          );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[insertTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME_VIEW", m_sqlData.FI_FILENAME_VIEW);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_COPYRIGHT_ID", m_sqlData.FI_COPYRIGHT_ID);
                        sqlCmd.Parameters.AddWithValue("@FI_SIZE", m_sqlData.FI_SIZE);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX", m_sqlData.FI_DI_IDX);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX_ORG", m_sqlData.FI_DI_IDX_ORG);
                        // The caller's FI_USABLE value is not used. Rows inserted here are always
                        // usable (1).
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", (int)FI_USABLE.usable);                 
                        sqlCmd.Parameters.AddWithValue("@FI_SERVER_REGISTER", m_sqlData.FI_SERVER_REGISTER);
                        sqlCmd.Parameters.AddWithValue("@FI_ORG_DATA", m_sqlData.FI_ORG_DATA);
                        sqlCmd.Parameters.AddWithValue("@FI_ORG_HEADERDATA", m_sqlData.FI_ORG_HEADERDATA);
                        sqlCmd.Parameters.AddWithValue("@FI_DELDATE", m_sqlData.FI_DELDATE);
                        sqlCmd.Parameters.AddWithValue("@FI_RETDATE", m_sqlData.FI_RETDATE);
                        sqlCmd.Parameters.AddWithValue("@FI_USECOUNT", m_sqlData.FI_USECOUNT);
                        sqlCmd.Parameters.AddWithValue("@FI_USEDCOUNT", m_sqlData.FI_USEDCOUNT);
                        sqlCmd.Parameters.AddWithValue("@FI_SMARTCONTVIEW", m_sqlData.FI_SMARTCONTVIEW);
                        sqlCmd.Parameters.AddWithValue("@FI_SMARTCONTVIEWDATE", m_sqlData.FI_SMARTCONTVIEWDATE);

                       // The parameters are added after CommandText is set, which is fine because
                       // binding happens at this call.
                       m_returnVal = sqlCmd.ExecuteNonQuery();
                     }  
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_FILE] error " + "TB_FILE 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            // The list always holds exactly one element, on success or failure. Callers read
            // returnVal from its first element.
            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> insertTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            // Inserts one directory and returns its new DI_IDX in returnVal, or -1 on error.
            // DI_REGDATE is set by datetime('now').
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                // TB_DIRECTORY 데이터 삽입
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open(); //database 연결 Open
                    using (SQLiteCommand sqlCmd
                         = new SQLiteCommand(connection))
                    {
                        // DI_SUPER_IDX, DI_SUPER_IDX_ORG, DI_ROOT_IDX and DI_LEVEL are stored as
                        // given, with no check that they name existing rows.
                        string query = string.Format( "INSERT INTO TB_DIRECTORY ("
                                                        + SQLSPACE + "DI_DIRNAME, DI_SUPER_IDX, DI_SUPER_IDX_ORG, "
                                                        + "DI_ROOT_IDX, DI_REGDATE, DI_LEVEL" 
                                                        + SQLSPACE + ") VALUES ("
                                                        + SQLSPACE + "@DI_DIRNAME, @DI_SUPER_IDX, @DI_SUPER_IDX_ORG, "
                                                        + "@DI_ROOT_IDX, datetime('now'), @DI_LEVEL"
                                                        + SQLSPACE + ")"
                                                          );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[insertTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@DI_DIRNAME", m_sqlData.DI_DIRNAME);
                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX", m_sqlData.DI_SUPER_IDX);
                        sqlCmd.Parameters.AddWithValue("@DI_SUPER_IDX_ORG", m_sqlData.DI_SUPER_IDX_ORG);
                        sqlCmd.Parameters.AddWithValue("@DI_ROOT_IDX", m_sqlData.DI_ROOT_IDX);
                        sqlCmd.Parameters.AddWithValue("@DI_LEVEL", m_sqlData.DI_LEVEL);

                        m_returnVal =  sqlCmd.ExecuteNonQuery();
         
                        // LastInsertRowId belongs to the connection, and this connection has run
                        // only this insert, so it is the id of this row. With ids 1 to 3 already
                        // used, the result is 4, or higher if a larger id was ever used.
                        if (m_returnVal > 0)
                        {
                            m_returnVal = connection.LastInsertRowId;
                        }    // DB삽입한 글 row ID값 불러오기
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_DIRECTORY] error " + "TB_DIRECTORY 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> insertTB_NETTASK(tbSqlStruct m_sqlData)
        {
            // Inserts a task row and returns its new NT_IDX in returnVal, or -1 on error. NT_OWN
            // is bound as a parameter, while NT_CODE and NT_COUNT are bound as numbers.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The doubled-space Replace that follows leaves this text unchanged,
                        // because it has no doubled spaces.
                        string queryString = "INSERT INTO" + SQLSPACE + "TB_NETTASK (NT_CODE, NT_OWN, NT_COUNT)" + SQLSPACE
                                          + "VALUES (@NT_CODE, @NT_OWN, @NT_COUNT)";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        Program.g_lorreBexLogger.WriteLine("[insertTB_NETTASK][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@NT_CODE",  m_sqlData.NT_CODE);
                        sqlCmd.Parameters.AddWithValue("@NT_OWN",   m_sqlData.NT_OWN);
                        sqlCmd.Parameters.AddWithValue("@NT_COUNT", m_sqlData.NT_COUNT);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                        // The id is read only when a row was inserted. Otherwise returnVal keeps
                        // ExecuteNonQuery's 0.
                        if (m_returnVal > 0)
                        {
                            m_returnVal = connection.LastInsertRowId;
                        }    // DB삽입한 글 ID값 불러오기
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_NETTASK] error " + "TB_NETTASK 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();            //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                       //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> insertTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            // Inserts a parameter row and returns its new NP_IDX in returnVal, or -1 on error.
            // NP_REGDATE takes its CURRENT_TIMESTAMP default. NP_AU_ID and NP_AGENT_SEND_VERSION
            // are not in the column list, so they are stored as NULL.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The ten columns and the ten placeholders are in matching order. SQLite
                        // pairs the parameters by name, not by position.
                        string queryString = "INSERT INTO" + SQLSPACE + "TB_NTPARAM (NP_STAT, NP_COMMAND, NP_NT_IDX, NP_FI_IDX, NP_WORKIP, NP_WORKPORT,"+ SQLSPACE
                                          + "NP_RCV_USER_ID, NP_RCV_USER_PK, NP_EDW_ID, NP_TOKEN)"+ SQLSPACE
                                          + "VALUES (@NP_STAT, @NP_COMMAND, @NP_NT_IDX, @NP_FI_IDX, @NP_WORKIP, @NP_WORKPORT,"+ SQLSPACE
                                          + "@NP_RCV_USER_ID, @NP_RCV_USER_PK, @NP_EDW_ID, @NP_TOKEN)";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        sqlCmd.Parameters.AddWithValue("@NP_STAT",              m_sqlData.NP_STAT);
                        sqlCmd.Parameters.AddWithValue("@NP_COMMAND",           m_sqlData.NP_COMMAND);
                        sqlCmd.Parameters.AddWithValue("@NP_NT_IDX",            m_sqlData.NP_NT_IDX);
                        sqlCmd.Parameters.AddWithValue("@NP_FI_IDX",            m_sqlData.NP_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@NP_WORKIP",            m_sqlData.NP_WORKIP);
                        sqlCmd.Parameters.AddWithValue("@NP_WORKPORT",          m_sqlData.NP_WORKPORT);                    
                        sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID",       m_sqlData.NP_RCV_USER_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK",       m_sqlData.NP_RCV_USER_PK);
                        sqlCmd.Parameters.AddWithValue("@NP_EDW_ID",            m_sqlData.NP_EDW_ID);
                        sqlCmd.Parameters.AddWithValue("@NP_TOKEN",             m_sqlData.NP_TOKEN);    

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                        // With one row inserted, returnVal becomes the id that insertTB_NETTASK
                        // and selectStandByNP_IDX callers use to refer to this row.
                        if (m_returnVal > 0)
                        {
                            m_returnVal = connection.LastInsertRowId;
                        }    // DB삽입한 글 ID값 불러오기
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_NTPARAM] error " + "TB_NTPARAM 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();             //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                        //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbTrDataStruct> insertTB_TRANSACTION(tbTrDataStruct m_trData)
        {
            //DB 리턴 리스트 생성
            List<tbTrDataStruct>
            tbSqlDataList = new List<tbTrDataStruct>();

            // Writes one TB_TRANSACTION row from the struct's TR_ fields. TR_IDX is assigned by
            // SQLite, and the columns not listed, such as TR_BLOCKHASH, are stored as NULL.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection
                     = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd
                         = new SQLiteCommand(connection))
                    {
                        // Seventeen columns and seventeen placeholders. TR_DATETIME and
                        // TR_NANOTIME are whatever strings the caller supplies; no database clock
                        // is used here.
                        string queryString =
                            "INSERT INTO" + SQLSPACE + "TB_TRANSACTION (TR_DATETIME, TR_NANOTIME, TR_CODE, TR_LEVEL, TR_FROM, TR_TO,"                                                            + SQLSPACE
                                                   + "TR_USER, TR_FILENAME, TR_FROMFILENAME, TR_TOFILENAME, TR_RUNAS, TR_SPOT, TR_MANUAL,"                        + SQLSPACE
                                                   + "TR_NONCE, TR_FILENAMECODE, TR_COPYRIGHTINFO, TR_COPYRIGHTHASH"                                              + SQLSPACE
                                                   + ") VALUES ("                                                                                                 + SQLSPACE
                                                   + "@TR_DATETIME, @TR_NANOTIME, @TR_CODE, @TR_LEVEL, @TR_FROM, @TR_TO,"                                         + SQLSPACE
                                                   + "@TR_USER, @TR_FILENAME, @TR_FROMFILENAME, @TR_TOFILENAME, @TR_RUNAS, @TR_SPOT,"                             + SQLSPACE
                                                   + "@TR_MANUAL, @TR_NONCE, @TR_FILENAMECODE, @TR_COPYRIGHTINFO, @TR_COPYRIGHTHASH" + ")";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        // Parameters를 이용하여 SQL 인젝션 방지

                        sqlCmd.Parameters.AddWithValue("@TR_DATETIME", m_trData.TR_DATETIME);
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

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                        // The new row id goes into a local value only. It is not copied into the
                        // list this method returns.
                        if (m_returnVal > 0)
                        {
                            m_returnVal = connection.LastInsertRowId;
                        }    // DB삽입한 글 ID값 불러오기
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[insertTB_TRANSACTION] err " + "TB_TRANSACTION 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlDataList;
        }
        public List<tbSqlStruct> insertTB_CRTRACE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            // Inserts one trace row and returns the inserted count, 1, or -1 in returnVal. The new
            // CTR_IDX is not reported.
            long m_returnVal = 0;
            try
            {
                // TB_CRTRACE 데이터 삽입
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // CTR_REGDATE is set with datetime('now') rather than left to its default.
                        // Both give the same UTC text form.
                        string query = string.Format("INSERT INTO TB_CRTRACE ("       + SQLSPACE 
                                                                + "CTR_GROUPID, CTR_FI_IDX, CTR_COPYRIGHTINFO, CTR_SUPERID, "
                                                                + "CTR_LEVEL, CTR_NEXTID, "
                                                                + "CTR_REGDATE, CTR_ISDEL, CTR_STATE"
                                                    + SQLSPACE + ") VALUES ("
                                                                + SQLSPACE + "@CTR_GROUPID, @CTR_FI_IDX, @CTR_COPYRIGHTINFO, @CTR_SUPERID, "
                                                                + "@CTR_LEVEL, @CTR_NEXTID, "
                                                                + "datetime('now'), @CTR_ISDEL, @CTR_STATE"
                                                    + SQLSPACE + ")"
                                                          );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[insertTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@CTR_FI_IDX", m_sqlData.CTR_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@CTR_COPYRIGHTINFO", m_sqlData.CTR_COPYRIGHTINFO);
                        sqlCmd.Parameters.AddWithValue("@CTR_GROUPID", m_sqlData.CTR_GROUPID);
                        sqlCmd.Parameters.AddWithValue("@CTR_SUPERID", m_sqlData.CTR_SUPERID);                  
                        sqlCmd.Parameters.AddWithValue("@CTR_NEXTID", m_sqlData.CTR_NEXTID);
                        sqlCmd.Parameters.AddWithValue("@CTR_LEVEL", m_sqlData.CTR_LEVEL);
                        sqlCmd.Parameters.AddWithValue("@CTR_ISDEL", m_sqlData.CTR_ISDEL);
                        sqlCmd.Parameters.AddWithValue("@CTR_STATE", m_sqlData.CTR_STATE);

                        // This returns the inserted count, not the row id, unlike
                        // insertTB_DIRECTORY.
                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_CRTRACE] error " + "TB_CRTRACE 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        /// <summary>
        /// Writes to TB_RESPONSE_LIST, a table that checkLorreBexTable does not create, so this
        /// relies on that table already being in the file.
        /// </summary>
        public List<tbSqlStruct> insertTB_RESPONSE_LIST(tbSqlStruct m_sqlData)
        {
            // Same single-element result pattern: returnVal is 1 after an insert and -1 after any
            // exception.
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); 
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format("INSERT INTO TB_RESPONSE_LIST ("   + SQLSPACE 
                                                                + "RSL_FI_IDX, RSL_RQL_REQ_ID, RSL_CLASSIFICATION, RSL_APPROVER, RSL_DRAFTER, "
                                                                + "RSL_REGDATE, RSL_STATE, RSL_ORDER, RSL_REASON" 
                                                    + SQLSPACE + ") VALUES ("   + SQLSPACE
                                                                + "@RSL_FI_IDX, @RSL_RQL_REQ_ID, @RSL_CLASSIFICATION, @RSL_APPROVER, @RSL_DRAFTER, "
                                                                + "@RSL_REGDATE, @RSL_STATE, @RSL_ORDER, @RSL_REASON"
                                                    + SQLSPACE + ")"
                                                          );

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[insertTB_RESPONSE_LIST][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@RSL_FI_IDX", m_sqlData.RSL_FI_IDX);
                        sqlCmd.Parameters.AddWithValue("@RSL_RQL_REQ_ID", m_sqlData.RSL_RQL_REQ_ID);
                        sqlCmd.Parameters.AddWithValue("@RSL_CLASSIFICATION", m_sqlData.RSL_CLASSIFICATION);
                        sqlCmd.Parameters.AddWithValue("@RSL_APPROVER", m_sqlData.RSL_APPROVER);                  
                        sqlCmd.Parameters.AddWithValue("@RSL_DRAFTER", m_sqlData.RSL_DRAFTER);
                        sqlCmd.Parameters.AddWithValue("@RSL_REGDATE", m_sqlData.RSL_REGDATE);
                        sqlCmd.Parameters.AddWithValue("@RSL_STATE", m_sqlData.RSL_STATE);
                        sqlCmd.Parameters.AddWithValue("@RSL_ORDER", m_sqlData.RSL_ORDER);
                        sqlCmd.Parameters.AddWithValue("@RSL_REASON", m_sqlData.RSL_REASON);

                        // RSL_REGDATE is the caller's string. Nothing in this method fills a date.
                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_RESPONSE_LIST] error " + "TB_RESPONSE_LIST 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }

        //제거
        public List<tbSqlStruct> deleteTB_FILE(tbSqlStruct m_sqlData)
        {
            //DB 리턴 리스트 생성
            List<tbSqlStruct>
            tbSqlStructList = new List<tbSqlStruct>();

            // Deletes every usable row (FI_USABLE 1) with the given FI_FILENAMECODE, not just one.
            // returnVal is the number removed: 0 when none matched, -1 on error. Rows with the
            // same code and FI_USABLE 2 are kept.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection
                     = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The code and the usable flag are both bound as parameters. A null
                        // FI_FILENAMECODE binds SQL NULL, and = NULL matches no row, so nothing is
                        // deleted.
                        string query = string.Format("DELETE FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE AND FI_USABLE = @FI_USABLE");

                        sqlCmd.CommandText = query;
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        // Trace and receiver rows that point at the deleted FI_IDX are left as
                        // they are. This statement removes only TB_FILE rows.
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", (int)FI_USABLE.usable);

                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE][FI_FILENAMECODE] : " + m_sqlData.FI_FILENAMECODE);
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE][FI_USABLE] : " + (int)FI_USABLE.usable);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_FILE] error " + "TB_FILE 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();        //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                   //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> deleteTB_FILEUnUsable(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>();

            // Mirror of deleteTB_FILE for FI_USABLE 2. Usable rows with the same code survive.
            // unusable_deleteTB_FILE runs the same statement.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection
                     = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format("DELETE FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE AND FI_USABLE = @FI_USABLE");

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_FILEUnUsable][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        // The flag value 2 comes from the enum, not from the argument.
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", (int)FI_USABLE.unusable);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_FILEUnUsable] error " + "TB_FILE 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();        //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                   //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> deleteTB_DIRECTORY(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성

            // Deletes the directory whose DI_IDX equals the argument's FI_DI_IDX field, not its
            // DI_IDX field. returnVal is 0 or 1, or -1 on error.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format("DELETE FROM TB_DIRECTORY WHERE DI_IDX = @DI_IDX");

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        Program.g_lorreBexLogger.WriteLine("[deleteTB_DIRECTORY][DI_IDX] : " + m_sqlData.FI_DI_IDX);

                        // Files whose FI_DI_IDX holds this id are not changed, and neither are
                        // child directories.
                        sqlCmd.Parameters.AddWithValue("@DI_IDX", m_sqlData.FI_DI_IDX);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_DIRECTORY] error " + "TB_FILE 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();        //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                   //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> deleteTB_NETTASK(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성

            // Deletes one task by NT_IDX and returns the count, 0 or 1, or -1. TB_NTPARAM rows
            // whose NP_NT_IDX names this task remain.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string queryString = "DELETE FROM TB_NETTASK WHERE NT_IDX = @NT_IDX";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        // NT_IDX 0 matches nothing, because AUTOINCREMENT ids start at 1, so
                        // returnVal is then 0.
                        sqlCmd.Parameters.AddWithValue("@NT_IDX", m_sqlData.NT_IDX);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_NETTASK] error " + "TB_NETTASK 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();        //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                   //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> deleteTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성

            // Deletes one parameter row by NP_IDX and puts the count, 0 or 1, or -1 into
            // returnVal.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string queryString = "DELETE FROM TB_NTPARAM WHERE NP_IDX = @NP_IDX";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@NP_IDX", m_sqlData.NP_IDX);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_NTPARAM] error " + "TB_NETTASK 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();        //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                   //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbTrDataStruct> deleteTB_TRANSACTION(tbTrDataStruct m_trData)
        {
            //DB 리턴 리스트 생성
            List<tbTrDataStruct>
            tbSqlDataList = new List<tbTrDataStruct>();

            // Deletes one transaction row by TR_IDX. m_returnVal gets the count or -1 but is not
            // copied into the returned list.
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection
                     = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd
                         = new SQLiteCommand(connection))
                    {
                        string queryString = "DELETE FROM TB_TRANSACTION WHERE TR_IDX = @TR_IDX";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@TR_IDX", m_trData.TR_IDX);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[deleteTB_TRANSACTION] error " + "TB_TRANSACTION 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlDataList;
        }

        //수정
        public List<tbSqlStruct> replaceDI_VIEWPATH(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The LIKE pattern is built into the text from DI_SUPER_IDX followed by a
                        // backslash and %. For 12 it reads LIKE '12\%'. Without an ESCAPE clause
                        // the backslash is an ordinary character in SQLite LIKE, so it matches
                        // values that begin with "12\".
                        string query = string.Format("UPDATE TB_DIRECTORY " +
                                                     "SET DI_VIEWPATH = replace(DI_VIEWPATH, @DI_VIEWPATH_org, @DI_VIEWPATH) " +
                                                     "WHERE DI_VIEWPATH LIKE '" + m_sqlData.DI_SUPER_IDX + "\\%'");

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[replaceDI_VIEWPATH][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@DI_VIEWPATH", m_sqlData.DI_SUPER_IDX+"\\");
                        sqlCmd.Parameters.AddWithValue("@DI_IDX", m_sqlData.DI_IDX);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateDI_VIEWPATH] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> replaceVIEWFILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format("UPDATE TB_DIRECTORY SET DI_VIEWPATH=@DI_VIEWPATH WHERE DI_IDX=@DI_IDX");

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[replaceVIEWFILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@DI_IDX", m_sqlData.DI_IDX);

                        // returnVal is the number of updated rows, or -1 when ExecuteNonQuery
                        // throws.
                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[replaceVIEWFILE] error replaceVIEWFILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        //전송 되려는 파일은 현재 같은 경로 파일명을 체크해야 함.
        public int selectOverlapCount(tbSqlStruct m_sqlData)
        {
            int returnCount = 0;

            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();

                        // Counts files named FI_FILENAME whose directory, joined through
                        // FI_DI_IDX, has the given DI_VIEWPATH. The join is inner, so files with
                        // no directory row are not counted. FI_USABLE is not tested.
                        string query = string.Format("SELECT" + SQLSPACE + "count(*) as count"
                                                        + SQLSPACE + "FROM TB_FILE TBFILE"
                                                        + SQLSPACE + "JOIN TB_DIRECTORY TBDIRECTORY"
                                                        + SQLSPACE + "ON TBFILE.FI_DI_IDX = TBDIRECTORY.DI_IDX"
                                                        + SQLSPACE + "WHERE TBDIRECTORY.DI_VIEWPATH = @DI_VIEWPATH AND FI_FILENAME = @FI_FILENAME");

                        sqlCmd.CommandText = query;
                        Program.g_lorreBexLogger.WriteLine("[selectOverlapCount][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // COUNT(*) always returns one row, so this runs once. On an
                                // exception returnCount stays 0, the same as "no duplicate".
                                int.TryParse(reader["count"].ToString(), out returnCount);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectOverlapFile] err " + "TB_DIRECTORY 검색에 실패했습니다. " + exceptionErr.StackTrace);
            }

            return returnCount;
        }
        public List<tbSqlStruct> updateTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // With searchOption 1 the update also moves the file, writing FI_DI_IDX
                        // into the text as a number followed by a comma. For FI_DI_IDX 3 the
                        // statement is "UPDATE TB_FILE SET FI_DI_IDX = 3, FI_FILENAME =
                        // @FI_FILENAME WHERE FI_IDX = @FI_IDX".
                        string DI_IDXQuery = string.Empty;
                        if (m_sqlData.searchOption == 1)
                        {
                                DI_IDXQuery = "FI_DI_IDX = " + m_sqlData.FI_DI_IDX + ",";
                        }

                        // FI_FILENAME is always overwritten. To move a file without renaming it,
                        // the caller has to pass its current name. returnVal is 0 or 1, or -1 on
                        // error.
                        string queryString = "UPDATE TB_FILE SET " + DI_IDXQuery + " FI_FILENAME = @FI_FILENAME WHERE FI_IDX = @FI_IDX";

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[updateTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                        sqlCmd.Parameters.AddWithValue("@FI_IDX", m_sqlData.FI_IDX);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_NETTASK(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Only fields above 0 or non-empty go into SET, so no field can be reset
                        // to 0 or an empty string through this method. When no field applies, the
                        // statement is not run and returnVal stays 0.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.AppendLine( "SET" + SQLSPACE);
                        int qCnt = 0;
                        if (m_sqlData.NT_CODE > 0)
                        { 
                            // qCnt++ > 0 compares before it increments, so the first field gets no
                            // comma and each later one gets one. NT_CODE 4 with NT_COUNT 2 gives
                            // "SET NT_CODE=4 ,NT_COUNT=2".
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + string.Format("NT_CODE={0}",m_sqlData.NT_CODE) + SQLSPACE);
                        }
                        if (m_sqlData.NT_OWN.Length > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + "NT_OWN=@NT_OWN" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NT_OWN", m_sqlData.NT_OWN);
                        }
                        if (m_sqlData.NT_COUNT > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + string.Format("NT_COUNT={0}", m_sqlData.NT_COUNT) + SQLSPACE);
                        }

                        string queryString = "UPDATE TB_NETTASK "         + SQLSPACE
                                          + string.Format("{0}",sb)    + SQLSPACE
                                          + "WHERE NT_IDX = @NT_IDX";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@NT_IDX", m_sqlData.NT_IDX);

                        // Skipping the run avoids sending a SET with nothing after it. The 0
                        // result then means "nothing to update", which callers cannot tell apart
                        // from a missing NT_IDX.
                        if (qCnt > 0)
                            m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_NETTASK] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();             //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                        //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_NTPARAM(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Same pattern as updateTB_NETTASK, over ten NP_ fields. NP_COMMAND is not
                        // among them, so it cannot be changed here.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.AppendLine( "SET" + SQLSPACE);
                        int qCnt = 0;
                        if (m_sqlData.NP_STAT > 0)
                        {
                            // For example, NP_STAT 3 with a non-empty NP_TOKEN gives "SET
                            // NP_STAT=3 ,NP_TOKEN=@NP_TOKEN". NP_STAT 0 is skipped;
                            // updateNP_STAT_by_NP_IDX can write 0.
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + string.Format("NP_STAT={0}", m_sqlData.NP_STAT) + SQLSPACE);
                        }
                        if (m_sqlData.NP_REGDATE.Length > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + "NP_REGDATE=@NP_REGDATE" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_REGDATE", m_sqlData.NP_REGDATE);
                        }
                        if (m_sqlData.NP_NT_IDX > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + string.Format("NP_NT_IDX={0}", m_sqlData.NP_NT_IDX) + SQLSPACE);
                        }
                        if (m_sqlData.NP_FI_IDX > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + string.Format("NP_FI_IDX={0}", m_sqlData.NP_FI_IDX) + SQLSPACE);
                        }
                        if (m_sqlData.NP_WORKIP.Length > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + "NP_WORKIP=@NP_WORKIP" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_WORKIP", m_sqlData.NP_WORKIP);
                        }
                        if (m_sqlData.NP_WORKPORT > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + string.Format("NP_WORKPORT={0}", m_sqlData.NP_WORKPORT) + SQLSPACE);
                        }
                        if (m_sqlData.NP_RCV_USER_ID.Length > 0)
                        {
                            sb.AppendLine((qCnt++ > 0 ? "," : "") + "NP_RCV_USER_ID=@NP_RCV_USER_ID" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_ID", m_sqlData.NP_RCV_USER_ID);
                        }
                        if (m_sqlData.NP_RCV_USER_PK.Length > 0)
                        {
                            sb.AppendLine((qCnt++ > 0 ? "," : "") + "NP_RCV_USER_PK=@NP_RCV_USER_PK" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_RCV_USER_PK", m_sqlData.NP_RCV_USER_PK);
                        }
                        if (m_sqlData.NP_EDW_ID.Length > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + "NP_EDW_ID=@NP_EDW_ID" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_EDW_ID", m_sqlData.NP_EDW_ID);
                        }
                        if (m_sqlData.NP_TOKEN.Length > 0)
                        {
                            sb.AppendLine( (qCnt++ > 0 ? "," : "") + "NP_TOKEN=@NP_TOKEN" + SQLSPACE);
                            sqlCmd.Parameters.AddWithValue("@NP_TOKEN", m_sqlData.NP_TOKEN);
                        }

                        string queryString = "UPDATE TB_NTPARAM "         + SQLSPACE
                                          + string.Format("{0}",sb)    + SQLSPACE
                                          + "WHERE NP_IDX = @NP_IDX";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@NP_IDX", m_sqlData.NP_IDX);

                        // The statement runs only when at least one field was set. Otherwise
                        // returnVal stays 0.
                        if (qCnt > 0)
                            m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_NTPARAM] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_RESPONSE_LIST(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Updates RSL_STATE for every row with the given RSL_RQL_REQ_ID. returnVal
                        // is the updated count, or -1.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.AppendLine("SET" + SQLSPACE);
                        // RSL_STATE must be above 0. Otherwise the SET has no assignment, the
                        // statement cannot be prepared, and returnVal is -1.
                        if (m_sqlData.RSL_STATE > 0)
                        {
                            sb.AppendLine(string.Format("RSL_STATE={0}", m_sqlData.RSL_STATE) + SQLSPACE);
                        }

                        string queryString = "UPDATE TB_RESPONSE_LIST "         + SQLSPACE
                                          + string.Format("{0}",sb)             + SQLSPACE
                                          + "WHERE RSL_RQL_REQ_ID = @RSL_RQL_REQ_ID";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@RSL_RQL_REQ_ID", m_sqlData.RSL_RQL_REQ_ID);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_RESPONSE_LIST] error " + "TB_RESPONSE_LIST 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();             //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                        //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_FILE_USECOUNT(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); 
            long m_returnVal = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Sets FI_USECOUNT on every row with this FI_FILENAMECODE, usable or not.
                        // The number is written into the text; -1, for example, becomes "SET
                        // FI_USECOUNT = -1". returnVal is the updated count, or -1 on error.
                        string queryString = "UPDATE TB_FILE "         + SQLSPACE
                                          + string.Format("SET FI_USECOUNT = {0}",m_sqlData.FI_USECOUNT)    + SQLSPACE
                                          + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_USEDCOUNT] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
		public List<tbSqlStruct> updateTB_FILE_USEDCOUNT(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Same as updateTB_FILE_USECOUNT but for FI_USEDCOUNT. Every row sharing
                        // the code gets the same value.
                        string queryString = "UPDATE TB_FILE "         + SQLSPACE
                                          + string.Format("SET FI_USEDCOUNT = {0}",m_sqlData.FI_USEDCOUNT)    + SQLSPACE
                                          + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_USEDCOUNT] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_FILE_SevenDay(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Writes the caller's FI_SMARTCONTVIEWDATE string to every row with the
                        // code, as a bound parameter. No date is computed here.
                        string queryString = "UPDATE TB_FILE "         + SQLSPACE
                                          + "SET FI_SMARTCONTVIEWDATE = @FI_SMARTCONTVIEWDATE" + SQLSPACE
                                          + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@FI_SMARTCONTVIEWDATE", m_sqlData.FI_SMARTCONTVIEWDATE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE); 

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_SevenDay] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_FILE_donotlook(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Writes FI_SMARTCONTVIEW as a number into every row with the code. 0 is
                        // written as well, unlike in the conditional SET builders above.
                        string queryString = "UPDATE TB_FILE "         + SQLSPACE
                                          + string.Format("SET FI_SMARTCONTVIEW = {0}",m_sqlData.FI_SMARTCONTVIEW)    + SQLSPACE
                                          + "WHERE FI_FILENAMECODE = @FI_FILENAMECODE";

                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE); 

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_FILE_donotlook] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }

        //ParserSerial 관련 코드
        public List<tbSqlStruct> unusable_insertTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            // Holds the id of the new row. It stays 0 when the insert throws, and AUTOINCREMENT
            // never gives 0, so FI_IDX 0 in the result signals failure together with returnVal -1.
            long m_last_insert_rowid = 0;
            try
            {
                // TB_FILE 데이터 삽입
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        string query = string.Format( "INSERT INTO TB_FILE ("    + SQLSPACE + "FI_FILENAME, FI_FILENAMECODE, FI_SIZE, FI_DI_IDX, FI_REGDATE, FI_USABLE" + SQLSPACE
                                                        + ") VALUES ("+ SQLSPACE + "@FI_FILENAME, @FI_FILENAMECODE, @FI_SIZE, @FI_DI_IDX, datetime('now'), @FI_USABLE" + SQLSPACE
                                                        + ")"
                                                          );

                        sqlCmd.CommandText = query;
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_SIZE", m_sqlData.FI_SIZE);
                        sqlCmd.Parameters.AddWithValue("@FI_DI_IDX", m_sqlData.FI_DI_IDX);
                        // Rows from this method have FI_USABLE 2 and only five set columns. The
                        // rest, such as FI_FILENAME_VIEW and FI_COPYRIGHT_ID, are NULL.
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", (int)FI_USABLE.unusable);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                        // Read straight after the insert on the same connection, so it is this
                        // row's id.
                        m_last_insert_rowid = connection.LastInsertRowId; // LastInsertRowId값 불러오기
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[unusable_insertTB_FILE] error " + "TB_FILE 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            // Unlike insertTB_FILE, the caller gets both the inserted count in returnVal and the
            // new id in FI_IDX.
            tbSqlStruct.FI_IDX = m_last_insert_rowid;
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public List<tbSqlStruct> unusable_selectTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // Same AND-building pattern as selectTB_FILE, but limited to FI_IDX,
                        // FI_FILENAME, FI_DI_IDX and FI_FILENAMECODE, and only for rows with
                        // FI_USABLE 2. FI_FILENAME and FI_FILENAMECODE must be non-null, or the
                        // list comes back empty.
                        if (m_sqlData.searchOption == 1)
                        {
                            int qCnt = 0;
                            sb.AppendLine("AND ");
                            if (m_sqlData.FI_IDX > 0)
                            {
                                qCnt++;
                                sb.AppendLine("FI_IDX = " + m_sqlData.FI_IDX);
                            }
                            if (m_sqlData.FI_FILENAME.Length > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                sb.AppendLine("FI_FILENAME = @FI_FILENAME");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAME", m_sqlData.FI_FILENAME);
                            }
                            if (m_sqlData.FI_DI_IDX > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;

                                sb.AppendLine("FI_DI_IDX = " + m_sqlData.FI_DI_IDX);
                            }
                            if (m_sqlData.FI_FILENAMECODE.Length > 0)
                            {
                                if (qCnt > 0)
                                {
                                    sb.AppendLine(" AND ");
                                }
                                qCnt++;
                                sb.AppendLine("FI_FILENAMECODE = @FI_FILENAMECODE");
                                sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                            }
                            if (qCnt == 0)
                            {
                                sb.Length = 0;
                            }
                        }

                        // Only five columns are selected, so the other fields of each returned
                        // struct are not filled from the row.
                        string queryString = string.Format(  
                                 "SELECT " + SQLSPACE + "FI_IDX,"
                                           + SQLSPACE + "FI_FILENAME,"
                                           + SQLSPACE + "FI_FILENAMECODE,"
                                           + SQLSPACE + "FI_SIZE,"
                                           + SQLSPACE + "FI_DI_IDX"
                                           + SQLSPACE + "FROM TB_FILE"
                                           + SQLSPACE + "WHERE FI_USABLE={0}"
                                           + SQLSPACE + "{1}",
                                           (int)FI_USABLE.unusable, sb.ToString()
                                                          );

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine(queryString.ToString());

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                sqlStruct.returnVal = 1;
                                sqlStruct.FI_FILENAME = reader["FI_FILENAME"].ToString();
                                sqlStruct.FI_FILENAMECODE = reader["FI_FILENAMECODE"].ToString();
                                long.TryParse(reader["FI_IDX"].ToString(), out sqlStruct.FI_IDX);
                                long.TryParse(reader["FI_DI_IDX"].ToString(), out sqlStruct.FI_DI_IDX);
                                long.TryParse(reader["FI_SIZE"].ToString(), out sqlStruct.FI_SIZE);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[unusable_selectTB_FILE] err " + "TB_FILE 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> unusable_deleteTB_FILE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>();

            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Same statement and bindings as deleteTB_FILEUnUsable. It removes every
                        // row with FI_USABLE 2 and this code, and returnVal is the count, or -1.
                        string query = string.Format("DELETE FROM TB_FILE WHERE FI_FILENAMECODE = @FI_FILENAMECODE AND FI_USABLE = @FI_USABLE");

                        sqlCmd.CommandText = query;
                        sqlCmd.Parameters.AddWithValue("@FI_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@FI_USABLE", (int)FI_USABLE.unusable);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[unusable_deleteTB_FILE] error " + "TB_FILE 데이터 제거에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();        //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                   //list에 STURCT 넣기

            return tbSqlStructList;
        }
        public int updateNP_STAT_by_NP_IDX(tbSqlStruct m_sqlData)
        {
            // Returns the updated row count as an int, 0 or 1, or -1 on error, rather than a list.
            int m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // NP_STAT is written as given, including 0. updateTB_NTPARAM skips a value
                        // that is not above 0.
                        string queryString = "UPDATE TB_NTPARAM SET NP_STAT=@NP_STAT WHERE NP_IDX = @NP_IDX";

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[updateNP_STAT_by_NP_IDX][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                        sqlCmd.Parameters.AddWithValue("@NP_IDX", m_sqlData.NP_IDX);                                            
                        sqlCmd.Parameters.AddWithValue("@NP_STAT", m_sqlData.NP_STAT);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateNP_STAT_by_NP_IDX] error " + "TB_FILE 데이터 수정에 실패했습니다. " + exceptionErr.Message);
            }

            return m_returnVal;
        }

        //확인서 통합
        public List<tbSqlStruct> insertTB_REQUEST_LIST(tbSqlStruct m_sqlData, int state)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // Inserts one request. RQL_FILENAME and RQL_FILENAMECODE come from the
                        // argument's FI_FILENAME and FI_FILENAMECODE. RQL_CLASSIFICATION,
                        // RQL_FILESIZE and RQL_REASON are stored as NULL.
                        string queryString = "INSERT INTO" + SQLSPACE 
                                          + "TB_REQUEST_LIST (RQL_FILENAME, RQL_FILENAMECODE, RQL_APPROVER, RQL_DRAFTER, RQL_REGDATE, RQL_STATE, RQL_ORDER)" + SQLSPACE
                                          + "VALUES (@RQL_FILENAME, @RQL_FILENAMECODE, @RQL_APPROVER, @RQL_DRAFTER, @RQL_REGDATE, @RQL_STATE, @RQL_ORDER)";

                        Program.g_lorreBexLogger.WriteLine("[insertTB_REQUEST_LIST][queryString] : " + queryString);
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        sqlCmd.Parameters.AddWithValue("@RQL_FILENAME", m_sqlData.FI_FILENAME);
                        sqlCmd.Parameters.AddWithValue("@RQL_FILENAMECODE", m_sqlData.FI_FILENAMECODE);
                        sqlCmd.Parameters.AddWithValue("@RQL_APPROVER", m_sqlData.RQL_APPROVER);
                        sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", m_sqlData.RQL_DRAFTER);
                        sqlCmd.Parameters.AddWithValue("@RQL_REGDATE", m_sqlData.RQL_REGDATE);
                        // The state comes from the separate parameter, not from the struct's
                        // RQL_STATE. It is compared later in selectTB_REQUEST_LIST's options 3 to
                        // 5.
                        sqlCmd.Parameters.AddWithValue("@RQL_STATE", state);
                        sqlCmd.Parameters.AddWithValue("@RQL_ORDER", m_sqlData.RQL_ORDER);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                        // Returns the new RQL_IDX when a row was inserted, and -1 on error.
                        if (m_returnVal > 0)
                        {
                            m_returnVal = connection.LastInsertRowId;
                        }    // DB삽입한 글 ID값 불러오기
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[insertTB_REQUEST_LIST] error " + "TB_REQUEST_LIST 삽입에 실패했습니다. " + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct();            //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal; //리턴 값
            tbSqlStructList.Add(tbSqlStruct);                       //list에 STURCT 넣기

            return tbSqlStructList;
        }
        /// <summary>
        /// Returns every request id. searchOption 1 adds no condition, so it returns the same
        /// rows.
        /// </summary>
        public List<tbSqlStruct> selectAP_IDX(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //트랜젝션 내역 리스트 생성

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        // The builder is never written to, so {0} becomes empty and the query is
                        // "WHERE 1 = 1", whatever the argument holds.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();

                        string queryString = string.Format( "SELECT " + SQLSPACE + "RQL_IDX"
                                                        + SQLSPACE + "FROM TB_REQUEST_LIST"
                                                        + SQLSPACE + "WHERE 1 = 1 " + SQLSPACE + "{0}", 
                                                        sb.ToString());

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectAP_IDX]" + queryString.ToString());

                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                sqlStruct.returnVal = 1;
                                long.TryParse(reader["RQL_IDX"].ToString(), out sqlStruct.RQL_IDX);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectAP_IDX] err " + "TB_REQUEST_LIST 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> selectTB_REQUEST_LIST(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>();

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        // searchOption decides the filter. With 1, all rows are returned. With 2,
                        // rows drafted by Program.g_appPropertyData. With 3 and 4, rows drafted by
                        // others with RQL_STATE 0 and 1. With 5, rows drafted by others with
                        // RQL_STATE 2 or 3. Any other value adds no WHERE and returns all rows,
                        // the same as 1.
                        if (m_sqlData.searchOption == 1)
                        {
                            // WHERE 1=1 filters nothing, so option 1 and an unknown option give
                            // the same rows.
                            sb.AppendLine(" WHERE 1=1 ");
                        }else if (m_sqlData.searchOption == 2)
                        {
                            sb.AppendLine(" WHERE ");
                            sb.AppendLine("RQL_DRAFTER = @RQL_DRAFTER");
                            sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", Program.g_appPropertyData);
                            Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST][RQL_DRAFTER] : " + Program.g_appPropertyData);
                        }
                        else if (m_sqlData.searchOption == 3)
                        {
                            sb.AppendLine(" WHERE ");
                            // A != comparison is not true when RQL_DRAFTER is NULL, so options 3
                            // to 5 leave out rows that have no drafter.
                            sb.AppendLine("RQL_DRAFTER != @RQL_DRAFTER");
                            sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", Program.g_appPropertyData);
                            sb.AppendLine(" AND ");
                            sb.AppendLine("RQL_STATE = " + 0);
                            Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST][RQL_STATE] : " + 0);
                        }
                        else if (m_sqlData.searchOption == 4)
                        {
                            sb.AppendLine(" WHERE ");
                            sb.AppendLine("RQL_DRAFTER != @RQL_DRAFTER");
                            sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", Program.g_appPropertyData);
                            sb.AppendLine(" AND ");
                            sb.AppendLine("RQL_STATE = " + 1);
                            Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST][RQL_STATE] : " + 1);
                        }
                        else if (m_sqlData.searchOption == 5)
                        {
                            sb.AppendLine(" WHERE ");
                            sb.AppendLine("RQL_DRAFTER != @RQL_DRAFTER");
                            sqlCmd.Parameters.AddWithValue("@RQL_DRAFTER", Program.g_appPropertyData);
                            sb.AppendLine(" AND ");
                            sb.AppendLine("RQL_STATE IN (2, 3)");
                            Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST][RQL_STATE] : 반려(2) 또는 승인(3)");
                        }

                        // The selected columns leave out the file name and code, so the returned
                        // structs carry only ids, people, date, state and order.
                        string queryString = string.Format("SELECT" + SQLSPACE + "RQL_IDX,"
                                                       + SQLSPACE + "RQL_APPROVER,"
                                                       + SQLSPACE + "RQL_DRAFTER,"
                                                       + SQLSPACE + "RQL_REGDATE,"
                                                       + SQLSPACE + "RQL_STATE,"
                                                       + SQLSPACE + "RQL_ORDER"
                                                       + SQLSPACE + "FROM TB_REQUEST_LIST"
                                                       + SQLSPACE + "{0}",
                                                       sb.ToString()
                                                          );

                        sqlCmd.CommandText = queryString;
                        Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tbSqlStruct sqlStruct = new tbSqlStruct();
                                sqlStruct.RQL_APPROVER = reader["RQL_APPROVER"].ToString();
                                sqlStruct.RQL_DRAFTER = reader["RQL_DRAFTER"].ToString();
                                sqlStruct.RQL_REGDATE = reader["RQL_REGDATE"].ToString();
                                // RQL_STATE becomes 0 when NULL, which makes such rows look like
                                // state 0 to callers.
                                long.TryParse(reader["RQL_IDX"].ToString(), out sqlStruct.RQL_IDX);
                                long.TryParse(reader["RQL_STATE"].ToString(), out sqlStruct.RQL_STATE);
                                long.TryParse(reader["RQL_ORDER"].ToString(), out sqlStruct.RQL_ORDER);

                                tbSqlStructList.Add(sqlStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                Program.g_lorreBexLogger.WriteLine("[selectTB_REQUEST_LIST] err " + "TB_REQUEST_LIST 검색에 실패했습니다. " + exceptionErr.Message);
            }

            return tbSqlStructList;
        }
        public List<tbSqlStruct> updateTB_REQUEST_LIST_STATE(tbSqlStruct m_sqlData)
        {
            List<tbSqlStruct> tbSqlStructList = new List<tbSqlStruct>(); //DB 리턴 리스트 생성
            long m_returnVal = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectString))
                {
                    connection.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(connection))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();

                        // Sets RQL_STATE, bound as a parameter, on every row matching RQL_REQ_ID.
                        // returnVal is the updated count, or -1 on error.
                        string queryString = "UPDATE TB_REQUEST_LIST "     + SQLSPACE
                                          + "SET RQL_STATE = @RQL_STATE"  + SQLSPACE
                                          + "WHERE 1 = 1 AND RQL_REQ_ID = @RQL_REQ_ID";

                        Program.g_lorreBexLogger.WriteLine("[updateTB_REQUEST_LIST_STATE][queryString] : " + queryString);
                        sqlCmd.CommandText = queryString.Replace(SQLSPACE + SQLSPACE, SQLSPACE);

                        sqlCmd.Parameters.AddWithValue("@RQL_STATE", m_sqlData.RQL_STATE);
                        sqlCmd.Parameters.AddWithValue("@RQL_REQ_ID", m_sqlData.RQL_REQ_ID);

                        m_returnVal = sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exceptionErr)
            {
                m_returnVal = -1;
                Program.g_lorreBexLogger.WriteLine("[updateTB_REQUEST_LIST_STATE] error :" + exceptionErr.Message);
            }

            tbSqlStruct tbSqlStruct = new tbSqlStruct(); //값을 담을 객체 생성
            tbSqlStruct.returnVal = m_returnVal;  //리턴 값
            tbSqlStructList.Add(tbSqlStruct); //list에 STURCT 넣기

            return tbSqlStructList;
        }
    }
}
