/*
 * Keeps a SQLite database file for lorreBex. The constructor derives the file path from a hash,
 * creates the folder and an empty file if either is missing, and stores the connection string that
 * the other methods reuse. connectLorreBexDb tests that the file opens. checkLorreBexTable then
 * walks a fixed list of tables and creates each one that checkExistTable reports missing, and it
 * seeds three root folders into an empty TB_DIRECTORY. Each method opens its own connection, so
 * the only shared state is the path and connection string set in the constructor. Errors in the
 * table methods are logged and turned into negative return codes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace quadaLio.tool
{
    public partial class sqliteTool
    {
        /// <summary>
        /// Prepended to every column fragment when the CREATE TABLE strings are built, so each
        /// fragment starts with a space; for example the TB_NETTASK pieces join to "CREATE TABLE
        /// TB_NETTASK ( NT_IDX INTEGER PRIMARY KEY AUTOINCREMENT, NT_CODE INTEGER, NT_OWN TEXT,
        /// NT_COUNT INTEGER )".
        /// </summary>
        private readonly String SQLSPACE = " ";
        /// <summary>
        /// Set once in the constructor, where it is used to create the file when missing and to
        /// build connectString.
        /// </summary>
        private string m_lorreBexDbFullPath = string.Empty;
        /// <summary>
        /// Connection string used by every method here; each call opens a fresh SQLiteConnection
        /// from it and closes or disposes it before returning, so no connection is held between
        /// calls.
        /// </summary>
        private string connectString = string.Empty;

        /// <summary>
        /// Builds the path of the per-user database file and creates the file if it is missing. The
        /// file name is the given hash followed by "_lorreBex.raidb", so each distinct hash gets its
        /// own database.
        /// </summary>
        public sqliteTool(string _appPropertyDataHash)
        {
            // Creates the p_DB folder before the file inside it is checked or created;
            // CreateDirectory does nothing when the folder already exists, so constructing the
            // class again is fine.
            Directory.CreateDirectory(pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_DB\\"));

            // Example: a hash of "ab12" gives "R:\\" + g_recvTmpPath +
            // "\\p_DB\\ab12_lorreBex.raidb", which goes through pathTool.MapPath before it is
            // stored.
            m_lorreBexDbFullPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_DB\\" + _appPropertyDataHash + "_lorreBex.raidb");
            Program.g_lorreBexLogger.WriteLine("사용자 DB 접근 경로 : " + this.m_lorreBexDbFullPath);
            // An existing file is left as it is, so rows written under the same hash are kept;
            // only a missing file is created.
            if (!File.Exists(this.m_lorreBexDbFullPath))
            {
                try
                {
                    // CreateFile writes an empty SQLite database file. The tables are added later
                    // by checkLorreBexTable.
                    SQLiteConnection.CreateFile(this.m_lorreBexDbFullPath);
                }
                catch (Exception ex)
                {
                    // A creation failure is only shown to the user; the constructor does not throw
                    // here and still sets connectString below.
                    MessageBox.Show("lorreBex Block Data DB  생성을 실패 하였습니다. \n\n전자지갑 손상이 의심됩니다. 운영자에게 문의 하세요.\n\n" + ex.Message, "lorreBex 실행 오류", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
                // Version=3 selects the SQLite 3 format; this line runs whether or not CreateFile
                // succeeded.
                this.connectString = "Data Source=" + this.m_lorreBexDbFullPath + ";Version=3;";
        }

        /// <summary>
        /// Sqlite DB Connect 할수 있는지 있는지 판단   
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        public Int32 connectLorreBexDb()
        {
            // Declared outside the try so the finally block can reach it on both the success and
            // the failure path.
            SQLiteConnection sqlCon = null;
            try
            {
                // Logs the full connection string, including the database path.
                Program.g_lorreBexLogger.WriteLine(connectString);
                // This is the only place that passes a second argument to the constructor; the
                // other methods pass just the connection string.
                sqlCon = new SQLiteConnection(this.connectString,true);
                // Opening is the whole test: nothing is queried, and the connection is closed
                // again in finally, so success means only that the file could be opened at this
                // moment.
                sqlCon.Open();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[connectLorreBexDb] lorreBex Block Data DB  생성을 실패 하였습니다." + ex.Message);
                // Any exception from building or opening the connection is logged and mapped to
                // -1.
                return -1;
            }
            finally
            {
                sqlCon.Close();
            }
            // Reached only when Open completed without an exception.
            return 0;

        }

        /// <summary>
        /// 생성된 테이블 존재유무 확인후 생성유무 판단
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        public Int32 checkLorreBexTable()
        {
            // Holds the result of the last create that ran; it stays 0 when every table already
            // exists, and it is the value returned at the end.
            Int32 resultInt = 0;
            // checkExistTable returns 0 both when the table is absent and when the check itself
            // fails, so either case leads to a create attempt. If the check failed on a table that
            // exists, the CREATE then fails and this method returns that table's negative code.
            if (this.checkExistTable("TB_FILE") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILE이 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_FILE();
                if (resultInt < 0)
                {
                    // Each table has its own code, from -1 for TB_FILE to -16 for TB_CRTRACE, so
                    // the caller can tell which step stopped; no later table is checked after a
                    // failure.
                    return -1;
                }
            }
            if (this.checkExistTable("TB_DIRECTORY") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_DIRECTORY가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                // TB_DIRECTORY has to exist before the seeding step below reads and writes it.
                resultInt = this.createTableTB_DIRECTORY();
                if (resultInt < 0)
                {
                    return -2;
                }
            }
            // An empty TB_DIRECTORY gets the wallet's three fixed root folders (DI_IDX and
            // DI_ROOT_IDX 1, 2, 3 at level 0) that lorreBex builds its folder tree from.
            if (this.selectTB_DIRECTORY(new tbSqlStruct()).Count == 0)
            {
                // Seeding runs only when the select returns no rows, so running this method again
                // on a filled table adds no duplicates. Array order fixes which name gets which
                // root index.
                string[] rootNames = { "보안디스크", "회수함", "휴지통" };
                for (int i = 0; i < rootNames.Length; i++)
                {
                    // Success is judged by returnVal of the first element that insertTB_DIRECTORY
                    // returns; a value below 1 stops the seeding at that name.
                    if (this.insertTB_DIRECTORY(new tbSqlStruct() { DI_DIRNAME = rootNames[i], DI_ROOT_IDX = i + 1 })[0].returnVal < 1)
                    {
                        // A seeding failure reuses -2, the same code as a failed TB_DIRECTORY
                        // create. Root rows already inserted stay in the table, and because the
                        // table is then not empty, a later run does not add the missing ones.
                        return -2;
                    }
                }
            }

            if (this.checkExistTable("TB_NETTASK") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_NETTASK가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_NETTASK();
                if (resultInt < 0)
                {
                    return -3;
                }
            }
            // For TB_NTPARAM the existence check has a side effect: when the table exists,
            // checkExistTable also adds a missing NP_AGENT_SEND_VERSION column before returning 1,
            // so this branch runs only when the table is missing.
            if (this.checkExistTable("TB_NTPARAM") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_NTPARAM가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_NTPARAM();
                if (resultInt < 0)
                {
                    return -4;
                }
            }
            if (this.checkExistTable("TB_TRANSACTION") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_TRANSACTION가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_TRANSACTION();
                if (resultInt < 0)
                {
                    return -5;
                }
            }
            if (this.checkExistTable("TB_CONTACTUSER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_CONTACTUSER가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_CONTACTUSER();
                if (resultInt < 0)
                {
                    return -6;
                }
            }
            if (this.checkExistTable("TB_CONTACTGROUP") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_CONTACTGROUP가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_CONTACTGROUP();
                if (resultInt < 0)
                {
                    return -7;
                }
            }
            // TB_FILERECEIVER and TB_FILESENDER declare foreign keys to TB_CONTACTUSER and
            // TB_FILE, which are checked and created earlier in this sequence.
            if (this.checkExistTable("TB_FILERECEIVER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILERECEIVER가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_FILERECEIVER();
                if (resultInt < 0)
                {
                    return -8;
                }
            }
            if (this.checkExistTable("TB_FILESENDER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILESENDER가 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_FILESENDER();
                if (resultInt < 0)
                {
                    return -9;
                }
            }
            // TB_REQUEST_LIST and the tables after it follow the same check, create and
            // return-code pattern, with codes -10 to -16.
            if (this.checkExistTable("TB_REQUEST_LIST") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_REQUEST_LIST 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_REQUEST_LIST();
                if (resultInt < 0)
                {
                    return -10;
                }
            }
            if (this.checkExistTable("TB_RESPONSE_LIST") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_RESPONSE_LIST 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_RESPONSE_LIST();
                if (resultInt < 0)
                {
                    return -11;
                }
            }
            if (this.checkExistTable("TB_COPYRIGHT_INFO") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_COPYRIGHT_INFO 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_COPYRIGHT_INFO();
                if (resultInt < 0)
                {
                    return -12;
                }
            }
            if (this.checkExistTable("TB_FILE_TRANSFER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_FILE_TRANSFER 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_FILE_TRANSFER();
                if (resultInt < 0)
                {
                    return -13;
                }
            }
            if (this.checkExistTable("TB_SECURITY_AREA") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_SECURITY_AREA 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_SECURITY_AREA();
                if (resultInt < 0)
                {
                    return -14;
                }
            }
            if (this.checkExistTable("TB_USER") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_USER 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_USER();
                if (resultInt < 0)
                {
                    return -15;
                }
            }
            if (this.checkExistTable("TB_CRTRACE") < 1)
            {
                Program.g_lorreBexLogger.WriteLine("[checkLorreBexTable] TB_CRTRACE이 존재하지 않습니다. 신규 테이블을 생성합니다.");
                resultInt = this.createTableTB_CRTRACE();
                if (resultInt < 0)
                {
                    return -16;
                }
            }
            // Reaching this line means every step passed. The value is 0 when nothing was created;
            // otherwise it is whatever ExecuteNonQuery returned for the last create, and the
            // checks above treat only a negative value as failure.
            return resultInt;
        }


        /// <summary>
        /// 테이블 존재 여부 확인
        /// </summary>
        private Int32 checkExistTable(string vTableName)
        {
            // Returns the number of tables named vTableName: 1 if present, 0 if absent. It also
            // returns 0 on any error, which makes checkLorreBexTable try to create the table.
            bool columnExists = false;

            // The count query and the TB_NTPARAM upgrade share one try, so an exception while
            // reading TB_NTPARAM's columns also ends in the catch and returns 0 even though the
            // table exists.
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // sqlite_master lists each schema object, and type = 'table' leaves out
                        // indexes and views, so COUNT(*) is 1 for a present table and 0 otherwise.
                        // The name is bound as a parameter, and the comparison is exact and
                        // case-sensitive, so names must be passed as the CREATE statements spell
                        // them.
                        sqlCmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @tableName";
                        sqlCmd.CommandType = System.Data.CommandType.Text;

                        // tableName을 매개변수로 추가
                        sqlCmd.Parameters.AddWithValue("@tableName", vTableName);

                        // 테이블 존재 여부 확인: ExecuteScalar는 첫 번째 열의 첫 번째 값만 반환
                        int tableExists = Convert.ToInt32(sqlCmd.ExecuteScalar());
                        // Logs each checked name with its count, one pair per table, every time
                        // checkLorreBexTable runs.
                        Program.g_lorreBexLogger.WriteLine("tableName : " + vTableName);
                        Program.g_lorreBexLogger.WriteLine("tableExists : " + tableExists);

                        // Only TB_NTPARAM gets a column check, and only when it already exists; a
                        // table made by createTableTB_NTPARAM already includes the column, so this
                        // path is for a TB_NTPARAM that lacks it.
                        if ((tableExists > 0)&&vTableName == "TB_NTPARAM")
                        {
                            // 테이블 스키마 정보 조회 (PRAGMA table_info)
                            sqlCmd.CommandText = "PRAGMA table_info(TB_NTPARAM)";

                            using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                            {
                                columnExists = false;
                                while (reader.Read())
                                {
                                    Program.g_lorreBexLogger.WriteLine("reader.ToString() : " + reader["name"].ToString());
                                    // 컬럼 이름이 비교 대상 컬럼과 일치하는지 확인
                                    if (reader["name"].ToString() == "NP_AGENT_SEND_VERSION")
                                    {
                                        columnExists = true;
                                        Program.g_lorreBexLogger.WriteLine("columnExists 1: "+columnExists);
                                        // Stops at the first match, because the other columns make
                                        // no difference to the result.
                                        break;
                                    }
                                }
                                Program.g_lorreBexLogger.WriteLine("columnExists 2: " + columnExists);
                            }

                            // The column is added only when the scan found no match. The return
                            // value of alterTB_NTPARAM is not used here, so the outcome of the
                            // ALTER appears only in its log line, and this method still returns 1.
                            if(!columnExists)
                            {
                                this.alterTB_NTPARAM();
                            }

                           
                        }

                        // Returns the count from the first query, whether or not the upgrade ran.
                        return tableExists;
                 
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("오류 : " + _e.Message);
                return 0;
            }
        }


        /// <summary>
        /// 테이블 alter
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 alterTB_NTPARAM()
        {
            // SQLite's ADD COLUMN appends the column after the existing ones and, with no default
            // given, leaves it NULL in every existing row.
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // string.Format receives text with no placeholders, so the statement
                        // passes through unchanged.
                        string sqlCommand = string.Format("ALTER TABLE TB_NTPARAM ADD COLUMN NP_AGENT_SEND_VERSION TEXT");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[alterTB_NTPARAM][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // The ExecuteNonQuery result is returned directly. Any exception, for
                        // example when the column already exists, is logged and mapped to -1.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[alterTB_NTPARAM] 실패했습니다. " + _e.Message);
                return -1;
            }
        }


        /// <summary>
        /// 테이블(TB_FILE) 삭제
        /// </summary>
        private void deletedb()
        {
            // Drops TB_FILE together with all its rows. Afterwards checkExistTable reports 0 for
            // it, so the next checkLorreBexTable recreates it empty.
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        StringBuilder sb = new StringBuilder();
                        // DROP TABLE without IF EXISTS throws when the table is missing; that
                        // error is only logged below, since this method returns nothing.
                        sb.Append("    DROP TABLE TB_FILE   ");
                        sqlCmd.CommandText = sb.ToString();
                        sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[deletedb] err TB_FILE 삭제에 실패했습니다. " + _e.Message);
            }
        }


        /// <summary>
        /// 테이블(TB_FILE) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_FILE()
        {
            // The CREATE TABLE statement has no IF NOT EXISTS, so running it when TB_FILE already
            // exists throws and returns -1. checkLorreBexTable calls it only after checkExistTable
            // reports the table absent, and the other create methods follow the same rule.
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // string.Format gets a single string with no placeholders, so the text
                        // passes through unchanged, but a literal brace added to it would make
                        // Format throw FormatException. The notes after each fragment are C#
                        // comments and never reach SQLite.
                        string sqlCommand = string.Format("CREATE TABLE TB_FILE (" +
                            this.SQLSPACE + "FI_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "FI_FILENAME TEXT," + //    파일이름
                            this.SQLSPACE + "FI_FILENAME_VIEW TEXT," + //    원본파일이름
                            this.SQLSPACE + "FI_FILENAMECODE TEXT," + //    이름 해시코드
                            this.SQLSPACE + "FI_FILENAMECODE_OLD TEXT," + //    이전 이름 해시코드
                            this.SQLSPACE + "FI_SIZE INTEGER," + //  파일 사이즈
                            this.SQLSPACE + "FI_DI_IDX INTEGER," + //    파일 디렉토리
                            this.SQLSPACE + "FI_DI_IDX_ORG INTEGER," + //    원본 파일 디렉토리
                            this.SQLSPACE + "FI_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + //    등록일시
                            this.SQLSPACE + "FI_COPYRIGHT_ID TEXT," + //    저작권 피라미드 번호
                            this.SQLSPACE + "FI_USABLE INTEGER," + //    사용가능여부
                            this.SQLSPACE + "FI_SERVER_REGISTER INTEGER," + //   서버에 등록 유무
                            this.SQLSPACE + "FI_ORG_DATA TEXT," + // 원본 데이터
                            this.SQLSPACE + "FI_ORG_HEADERDATA TEXT," + // 원본 헤더데이터
                            this.SQLSPACE + "FI_DELDATE TEXT," + //  삭제일시
                            this.SQLSPACE + "FI_RETDATE TEXT," +  // 회수일시
                            this.SQLSPACE + "FI_USECOUNT INT," + //  열람회수
                            this.SQLSPACE + "FI_USEDCOUNT INT," +// 열람된 회수
                            this.SQLSPACE + "FI_SMARTCONTVIEW INT," +
                            this.SQLSPACE + "FI_SMARTCONTVIEWDATE TEXT" +
                            this.SQLSPACE + ")");

                        

                        // FI_IDX uses AUTOINCREMENT, so SQLite hands out increasing ids and does
                        // not reuse the id of a deleted row. This matters because TB_FILERECEIVER
                        // and TB_FILESENDER point at these ids. FI_REGDATE is NOT NULL with
                        // CURRENT_TIMESTAMP as its default, so an insert that leaves it out gets
                        // the current UTC time as "YYYY-MM-DD HH:MM:SS" text.
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILE][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // The value goes straight back to checkLorreBexTable, which treats only a
                        // negative result as failure.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                // Any exception from Open or the CREATE, including the table already existing, is
                // logged and reported as -1, which checkLorreBexTable turns into -1.
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILE] err TB_FILE 생성에 실패했습니다. " + _e.Message);
                return -1;
            }
        }

        /// <summary>
        /// 테이블(TB_DIRECTORY) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_DIRECTORY()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // DI_REGDATE is NOT NULL with CURRENT_TIMESTAMP as default, so an insert
                        // that leaves it out gets the current UTC time and an explicit NULL is
                        // rejected. Every other column has no constraint and defaults to NULL.
                        string sqlCommand = string.Format("CREATE TABLE TB_DIRECTORY (" +
                            this.SQLSPACE + "DI_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "DI_DIRNAME TEXT," + //    폴더이름
                            this.SQLSPACE + "DI_SUPER_IDX INTEGER," + //   상위폴더 idx
                            this.SQLSPACE + "DI_SUPER_IDX_ORG INTEGER," + //   원본코드 상위폴더 idx
                            this.SQLSPACE + "DI_ROOT_IDX INTEGER," + //   시작(루트) 폴더 idx
                            this.SQLSPACE + "DI_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + //    등록일시
                            this.SQLSPACE + "DI_LEVEL INTEGER" + //    디렉토리 트리 레벨
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_DIRECTORY][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // Must succeed before checkLorreBexTable seeds the root folders, because
                        // the seeding reads and writes this table.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                // A -1 here becomes -2 in checkLorreBexTable.
                Program.g_lorreBexLogger.WriteLine("[createTableTB_DIRECTORY] err TB_DIRECTORY 생성에 실패했습니다. " + _e.Message);
                return -1;
            }
        }

        /// <summary>
        /// 테이블(TB_NETTASK) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_NETTASK()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // No FOREIGN KEY clause ties NT_IDX to TB_NTPARAM.NP_NT_IDX, so SQLite
                        // does not check that link.
                        string sqlCommand = string.Format("CREATE TABLE TB_NETTASK (" +
                            this.SQLSPACE + "NT_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "NT_CODE INTEGER," + //    네트워크 연결 코드
                            this.SQLSPACE + "NT_OWN TEXT," + //tomcat 명
                            this.SQLSPACE + "NT_COUNT INTEGER" + //    연결횟수
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_NETTASK][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_NETTASK] err TB_NETTASK 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -3 in checkLorreBexTable.
                return -1;
            }
        }


        /// <summary>
        /// 테이블(TB_NTPARAM) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_NTPARAM()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // NP_AGENT_SEND_VERSION is the last column here, and alterTB_NTPARAM also
                        // appends it at the end, so it is the last column in both cases. NP_NT_IDX
                        // and NP_FI_IDX have no FOREIGN KEY clause, so nothing stops them from
                        // holding ids that match no row.
                        string sqlCommand = string.Format("CREATE TABLE TB_NTPARAM (" +
                            this.SQLSPACE + "NP_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "NP_STAT INTEGER," + //    상태값
                            this.SQLSPACE + "NP_COMMAND TEXT," + //   NT CODE
                            this.SQLSPACE + "NP_REGDATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL," + //    등로일시
                            this.SQLSPACE + "NP_NT_IDX INTEGER," + //   TB_NET JOIN KEY
                            this.SQLSPACE + "NP_FI_IDX INTEGER," + //   TB_FILE JOIN KEY
                            this.SQLSPACE + "NP_WORKIP TEXT," + //   서버 IP
                            this.SQLSPACE + "NP_WORKPORT INTEGER," +//   서버 PORT
                            this.SQLSPACE + "NP_AU_ID TEXT," +//   가입 ID
                            this.SQLSPACE + "NP_RCV_USER_ID TEXT," +// 수신인 용도 확인
                            this.SQLSPACE + "NP_RCV_USER_PK TEXT," +// 수신인 용도 확인
                            this.SQLSPACE + "NP_EDW_ID TEXT," +// 수신인 용도 확인
                            this.SQLSPACE + "NP_TOKEN TEXT," +//   USER별 결재키 생성시 사용하는 ToKen
                            this.SQLSPACE + "NP_AGENT_SEND_VERSION TEXT" +
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_NTPARAM][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_NTPARAM] err TB_NTPARAM 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -4 in checkLorreBexTable.
                return -1;
            }
        }

        /// <summary>
        /// 테이블(TB_TRANSACTION) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_TRANSACTION()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // Every column except TR_IDX has TEXT affinity, so sizes, levels and times
                        // are stored and compared as strings; for example "10" sorts before "9"
                        // unless a query casts the values.
                        string sqlCommand = string.Format("CREATE TABLE TB_TRANSACTION (" +
                            this.SQLSPACE + "TR_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "TR_COPYRIGHTINFO TEXT," + //    copyrightblock xml 데이터 ( 보낼때. 리턴받을 때는 TR_LEVEL 저장시.)
                            this.SQLSPACE + "TR_COPYRIGHTHASH TEXT," + //    copyrightblock xml 데이터 hash
                            this.SQLSPACE + "TR_EDWID TEXT," + //    ref 정보
                            this.SQLSPACE + "TR_DATASIZE TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_DATANAME TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_DATAHASH TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_DATANAMECODE TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_HEADERHASH TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_NONCE TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_COPYRIGHTAUTHSIZE TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_BLOCKHISTORYSIZE TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_BLOCKHASH TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_COPYRIGHTAUTH TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_LEVEL TEXT," + //    copyrightblock xml 데이터 ( 보낼때. 리턴받을 때는 TR_LEVEL 저장시.)
                            this.SQLSPACE + "TR_FILEIDX TEXT," + // 파일 idx
                            this.SQLSPACE + "TR_HEADERSIZE TEXT," +
                            this.SQLSPACE + "TR_FILESIZE TEXT," +//   stc 정보
                            this.SQLSPACE + "TR_PRE_BLOCK_HASH TEXT," +// 머클루트
                            this.SQLSPACE + "TR_TRANSACTIONID TEXT," +// 키값
                            this.SQLSPACE + "TR_RUNAS TEXT," + //거래욜부
                            this.SQLSPACE + "TR_SPOT TEXT," +// 거래로그 위치
                            this.SQLSPACE + "TR_MANUAL TEXT," +
                            this.SQLSPACE + "TR_CODE TEXT," +
                            this.SQLSPACE + "TR_FILENAME TEXT," +
                            this.SQLSPACE + "TR_FILENAMECODE TEXT," +
                            this.SQLSPACE + "TR_FROMFILENAME TEXT," +
                            this.SQLSPACE + "TR_TOFILENAME TEXT," +
                            this.SQLSPACE + "TR_HEADERFILENAME TEXT," +
                            this.SQLSPACE + "TR_FROM TEXT," +
                            this.SQLSPACE + "TR_TO TEXT," +
                            this.SQLSPACE + "TR_USER TEXT," +
                            this.SQLSPACE + "TR_DATETIME TEXT," +
                            this.SQLSPACE + "TR_NANOTIME TEXT," +
                            this.SQLSPACE + "TR_MESSAGE TEXT" +
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_TRANSACTION][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_TRANSACTION] err TB_TRANSACTION 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -5 in checkLorreBexTable.
                return -1;
            }
        }

        /// <summary>
        /// 테이블(TB_CONTACTUSER) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_CONTACTUSER()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // CU_ISEND, CU_IRECEIVE and CU_FAVORITE are plain INTEGER columns with no
                        // CHECK constraint, so nothing limits them to the values named in their
                        // notes.
                        string sqlCommand = string.Format("CREATE TABLE TB_CONTACTUSER (" +
                            this.SQLSPACE + "CU_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "CU_NAME  TEXT," + //    사용자이름
                            this.SQLSPACE + "CU_EU_ID TEXT," + //    ID
                            this.SQLSPACE + "CU_MAIL TEXT," + //    EMAIL
                            this.SQLSPACE + "CU_DEPARTMENT TEXT," + // 부서 TEXT
                            this.SQLSPACE + "CU_DEPARTMENTCODE TEXT," + //    부서코드
                            this.SQLSPACE + "CU_LEVEL INTEGER," + //    사용자레벨 OK
                            this.SQLSPACE + "CU_LEVELNAME TEXT," + //    사용자레벨명 추가
                            this.SQLSPACE + "CU_ISEND INTEGER," + //   1=보낸사람 - 사용자별로 다를수 있으므로 db에 저장이아닌 메모리에 저장할 목적 8비트 정수 OK
                            this.SQLSPACE + "CU_IRECEIVE INTEGER," + //    1=받은사람 OK
                            this.SQLSPACE + "CU_FAVORITE INTEGER" + //  1=즐겨찾기
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTUSER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // Created before TB_FILERECEIVER and TB_FILESENDER, whose FR_CU_IDX and
                        // FS_CU_IDX columns reference CU_IDX.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTUSER] err TB_CONTACTUSER 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -6 in checkLorreBexTable.
                return -1;
            }
        }


        /// <summary>
        /// 테이블(TB_CONTACTGROUP) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_CONTACTGROUP()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // CG_CODE and CG_PARENT_CODE are plain TEXT with no UNIQUE or FOREIGN KEY
                        // clause, so SQLite checks neither that a parent code matches a row nor
                        // that codes are distinct. CG_HIDDEN and CG_DEPTH are unconstrained
                        // integers.
                        string sqlCommand = string.Format("CREATE TABLE TB_CONTACTGROUP (" +
                            this.SQLSPACE + "CG_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "CG_NAME TEXT," + // 그룹명 OK
                            this.SQLSPACE + "CG_PARENT_NAME TEXT," + // 부모그룹명
                            this.SQLSPACE + "CG_CODE TEXT," + // 그룹코드  OK
                            this.SQLSPACE + "CG_PARENT_CODE TEXT," + //   부모그룹코드
                            this.SQLSPACE + "CG_HIDDEN INTEGER," + // 숨김처리여부
                            this.SQLSPACE + "CG_DEPTH INTEGER" +//   레벨
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTGROUP][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_CONTACTGROUP] err TB_CONTACTGROUP 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -7 in checkLorreBexTable.
                return -1;
            }
        }

        /// <summary>
        /// 테이블(TB_FILERECEIVER) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_FILERECEIVER()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();

                    using (SQLiteCommand pragmaCmd = new SQLiteCommand("PRAGMA foreign_keys = ON;", sqlCon))
                    {
                        pragmaCmd.ExecuteNonQuery();
                    }

                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // SQLite requires table constraints such as these FOREIGN KEY clauses to
                        // come after all column definitions. On a connection with foreign keys
                        // turned on, an insert whose FR_CU_IDX or FR_FI_IDX matches no CU_IDX or
                        // FI_IDX is rejected; NULL values are allowed.
                        string sqlCommand = string.Format("CREATE TABLE TB_FILERECEIVER (" +
                            this.SQLSPACE + "FR_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "FR_CU_IDX INTEGER," + // 사용자 idx
                            this.SQLSPACE + "FR_FI_IDX INTEGER," + // 파일 idx
                            this.SQLSPACE + "FR_RCV_DEL_FILE INTEGER," + // 수신자 파일 삭제 체크
                            this.SQLSPACE + "FR_RCV_DEL_DATE TEXT," + // 수신자 파일 삭제 날짜
                            this.SQLSPACE + "FR_RCV_RETURN_FILE INTEGER," + // 수신자 파일 반송 체크
                            this.SQLSPACE + "FR_RCV_RETURNE_DATE TEXT," + // 수신자 파일 반송 날짜
                            this.SQLSPACE + "FR_DEL_DATE TEXT," + // 삭제일시 != 삭제여부
                            this.SQLSPACE + "FOREIGN KEY (FR_CU_IDX) REFERENCES TB_CONTACTUSER(CU_IDX)," + // 관계 ( CU_IDX )
                            this.SQLSPACE + "FOREIGN KEY (FR_FI_IDX) REFERENCES TB_FILE(FI_IDX)" + // 관계 ( FI_IDX )
                            this.SQLSPACE + ")");

                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILERECEIVER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILERECEIVER] err TB_FILERECEIVER 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -8 in checkLorreBexTable.
                return -1;
            }
        }

        /// <summary>
        /// 테이블(TB_FILESENDER) 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_FILESENDER()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();

                    // Same per-connection foreign key setting as in createTableTB_FILERECEIVER; it
                    // affects only this connection.
                    using (SQLiteCommand pragmaCmd = new SQLiteCommand("PRAGMA foreign_keys = ON;", sqlCon))
                    {
                        pragmaCmd.ExecuteNonQuery();
                    }

                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // FS_RCV_STATE is a plain INTEGER, and no CHECK constraint limits it to
                        // the values in its note. The foreign keys match TB_FILERECEIVER and give
                        // no ON DELETE action, so when checking is on, deleting a referenced
                        // TB_CONTACTUSER or TB_FILE row fails.
                        string sqlCommand = string.Format("CREATE TABLE TB_FILESENDER (" +
                            this.SQLSPACE + "FS_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "FS_CU_IDX INTEGER," + // 사용자 idx
                            this.SQLSPACE + "FS_FI_IDX INTEGER," + // 파일 idx
                            this.SQLSPACE + "FS_SEND_TIME TEXT," + // 보낸일시
                            this.SQLSPACE + "FS_RCV_STATE INTEGER," + // 수신상태 ( 2 = 열람  / 3 = 반송 )
                            this.SQLSPACE + "FS_RCV_TIME TEXT," + // 수신일시
                            this.SQLSPACE + "FS_DEL_FILE INTEGER," + // 송신자파일 삭제여부 체크
                            this.SQLSPACE + "FS_DEL_FILE_TIME TEXT," + // 송신자파일 삭제일시
                            this.SQLSPACE + "FS_MOD_FILE INTEGER," + // 변경여부 체크
                            this.SQLSPACE + "FS_MOD_FILE_TIME TEXT," + // 변경일시
                            this.SQLSPACE + "FS_RETURN_FILE INTEGER," + // 반송여부 체크
                            this.SQLSPACE + "FS_RETURN_FILE_TIME TEXT," + // 반송일시
                            this.SQLSPACE + "FS_DEL_SEND_FILE INTEGER," + // 송신내역삭제 체크
                            this.SQLSPACE + "FS_DEL_SEND_FILE_START TEXT," + // 송신내역삭제 시작일시
                            this.SQLSPACE + "FS_DEL_SEND_FILE_END TEXT," + // 송신내역삭제 종료일시
                            this.SQLSPACE + "FOREIGN KEY (FS_CU_IDX) REFERENCES TB_CONTACTUSER(CU_IDX)," + // 관계 ( CU_IDX )
                            this.SQLSPACE + "FOREIGN KEY (FS_FI_IDX) REFERENCES TB_FILE(FI_IDX)" + // 관계 ( FI_IDX )
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_FILESENDER][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_FILESENDER] err TB_FILESENDER 생성에 실패했습니다. " + _e.Message);
                // A -1 here becomes -9 in checkLorreBexTable.
                return -1;
            }
        }

        /// <summary>
        /// TB_REQUEST_LIST 생성
        /// </summary>
        /// <returns>0=성공 -1=실패</returns>
        private Int32 createTableTB_REQUEST_LIST()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(this.connectString))
                {
                    sqlCon.Open();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // RQL_CLASSIFICATION and RQL_STATE are meant to hold the codes listed in
                        // their notes, but no CHECK constraint limits them. RQL_FI_IDX has no
                        // FOREIGN KEY clause, unlike the receiver and sender tables, so a request
                        // row can outlive its TB_FILE row.
                        string sqlCommand = string.Format("CREATE TABLE TB_REQUEST_LIST (" +
                            this.SQLSPACE + "RQL_IDX INTEGER PRIMARY KEY AUTOINCREMENT," +
                            this.SQLSPACE + "RQL_FI_IDX INTEGER," + //    파일 IDX
                            this.SQLSPACE + "RQL_REQ_ID TEXT," + //    승인 요청서 id 
                            this.SQLSPACE + "RQL_CLASSIFICATION INTEGER," + //    분류 ( 1=삭제 / 2=반송)
                            this.SQLSPACE + "RQL_APPROVER TEXT," + //    승인자
                            this.SQLSPACE + "RQL_DRAFTER TEXT," +  //    기안자 ( 로그인사용자 )
                            this.SQLSPACE + "RQL_REGDATE TEXT," + //      승인 요청서 작성 날짜
                            this.SQLSPACE + "RQL_STATE INTEGER," + //      승인 요청서 상태(미결 = 0, 승인 = 1, 반려 = 2 , 회수 = 3)
                            this.SQLSPACE + "RQL_ORDER INTEGER," + //      결재 순서
                            this.SQLSPACE + "RQL_REASON TEXT" + //      반려 사유
                            this.SQLSPACE + ")");
                        sqlCmd.CommandText = sqlCommand;
                        Program.g_lorreBexLogger.WriteLine("[createTableTB_REQUEST_LIST][sqlCmd.CommandText] : " + sqlCmd.CommandText);
                        // As in the other create methods, checkLorreBexTable treats only a
                        // negative value as failure, and here it reports that failure as -10.
                        return sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _e)
            {
                Program.g_lorreBexLogger.WriteLine("[createTableTB_REQUEST_LIST] err TB_REQUEST_LIST 생성에 실패했습니다. " + _e.Message);
                // Any exception is logged and reported as -1.
                return -1;
            }
        }
    }
}
