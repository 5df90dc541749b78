/*
 * Runs one queued network task as its own process, picked by a task code among six command-line
 * arguments that also locate a per-user SQLite database. Main selects the lowest-indexed pending
 * TB_NTPARAM row for that code, joined to its TB_NETTASK row and, where the code needs them, to
 * file and directory rows, and copies the needed columns into one tbSqlStruct. It claims that row
 * by moving it from NONE to PROCESS, hands the struct to the form class matching the code, then
 * marks the row END on a fresh connection. Last it sends an end-task message through ipcTool and,
 * unless the work reported "error", passes the form's ipcStruct result on. The stages run strictly
 * in this order, and a failed select or claim ends Main after a log line.
 */
using lorreBex.dataStruct;
using evleLor.dataStruct;
using evleLor.forms;
using lorreBex.log;
using evleLor.tool;
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor
{
    /// <summary>
    /// Holds run-wide settings as public static fields plus the single entry point; all work of a
    /// run happens inside the one Main call, stage after stage.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Separator placed between SQL fragments when queries are built; the double-space fold
        /// after the SELECT depends on it being exactly one character.
        /// </summary>
        private static readonly String SQLSPACE = " ";

        /// <summary>
        /// Receives args[0] unchanged; it is the input to both the folder name and the hash that
        /// locate the database.
        /// </summary>
        public static string g_appPropertyData = string.Empty;
        /// <summary>
        /// Hash of g_appPropertyData from CryptionTool; it forms the start of the database file
        /// name built in Main.
        /// </summary>
        public static string g_appPropertyDataHash = string.Empty;
        /// <summary>
        /// Taken from args[5]; Main only stores and logs it.
        /// </summary>
        public static string g_agentVersion = string.Empty;

        /// <summary>
        /// Directory of the running executable as given by Application.StartupPath, set when the
        /// class is first initialized.
        /// </summary>
        public static string g_curDirPath = Application.StartupPath;
        public static string g_lorreBexCertPath = pathTool.MapPath("C:\\Users\\Public\\Roaming\\lorreBex\\cert");
        /// <summary>
        /// Empty until Main builds it from the folder name and the hash; both connections in Main
        /// open this path.
        /// </summary>
        public static string g_lorreBexDbFullPath = string.Empty;
        /// <summary>
        /// Copied from args[4]; Main only stores and logs it.
        /// </summary>
        public static string g_lorreBexEdition = string.Empty;
        /// <summary>
        /// args[0] with each '@' replaced by '_', for example 'user@host' becomes 'user_host'; used
        /// as the folder name in the database path.
        /// </summary>
        public static string g_recvTmpPath = string.Empty;

        /// <summary>
        /// Created first thing in Main, so every later log call depends on it; its name includes
        /// args[1] when that argument exists.
        /// </summary>
        public static lorreBexLogger g_lorreBexLogger;

        /// <summary>
        /// Both tools are created at the start of Main and are null before it runs.
        /// </summary>
        public static quadaLioControllTool g_quadaLioControllTool = null;
        public static CryptionTool g_CryptionTool = null;

        /// <summary>
        /// Parsed from args[2]; see the note where it is assigned.
        /// </summary>
        public static int g_progMode = 0;
        /// <summary>
        /// Parsed from args[3] and logged; the row actually worked on is chosen by the query, which
        /// does not use this value.
        /// </summary>
        public static int g_NP_IDX = 0;
        public static int progMode = 0;
        public static int m_NP_IDX = 0;

        /// <summary>
        /// Turns a secret into a presence marker for the log: null or empty gives an empty string,
        /// anything else gives four asterisks, so the log shows whether a token was read without
        /// showing its value.
        /// </summary>
        private static string MaskSecret(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : "****";
        }

        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment, and the forms below
        /// are created and run on this thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Filled from the selected row, then read by the claim update, the chosen form and the
            // END update, so it carries the task from one stage to the next.
            tbSqlStruct searchArgsResult = new tbSqlStruct();

            // Used only at the end, for the end-task message and the result message.
            ipcTool myipc = new ipcTool();
            // Stays as constructed for the three codes whose forms return an int; there only a
            // negative result changes it, by setting cmd to 'error'.
            ipcStruct returnVal = new ipcStruct();

            // Created before the argument check; the CryptionTool is needed later for the database
            // file name.
            g_quadaLioControllTool = new quadaLioControllTool();
            g_CryptionTool = new CryptionTool();

            // Logger name example: args[1] of '3' gives 'evleLor3'; with fewer than two arguments
            // the name is just 'evleLor', so even a malformed call can log.
            g_lorreBexLogger = new lorreBexLogger("evleLor" + (args.Length > 1 ? args[1] : string.Empty));

            // Logged before validation so a wrong argument count is visible in the log.
            g_lorreBexLogger.WriteLine(String.Format("[evleLor]Args Length:{0}", args.Length));

            // Exactly six arguments are required: property data, task code, progress mode,
            // parameter index, edition and agent version. With any other count Main logs and
            // returns without touching the database.
            if (args.Length != 6)
            {
                g_lorreBexLogger.WriteLine("Args Error");
            }
            else
            {
                // Every argument is logged as received, before any parsing.
                g_lorreBexLogger.WriteLine("[evleLor][m_appPropertyName] : " + args[0]);
                g_lorreBexLogger.WriteLine("[evleLor][NT_CODE] : " + args[1]);
                g_lorreBexLogger.WriteLine("[evleLor][progressBar Mode] : " + args[2]);
                g_lorreBexLogger.WriteLine("[evleLor][NP_IDX] : " + args[3]);
                g_lorreBexLogger.WriteLine("[evleLor][lorreBexEdition] : " + args[4]);
                g_lorreBexLogger.WriteLine("[evleLor][agentVersion] : " + args[5]);
                
                g_appPropertyData = args[0];
                // int.Parse throws on non-numeric text and these parses sit outside every try, so
                // such an argument ends the process with an unhandled exception. The cast accepts
                // any integer; a value with no case in the read switch leaves NP_IDX at 0 and the
                // run stops at the claim.
                TaskCode ttcode = (TaskCode)int.Parse(args[1]);
                g_progMode = int.Parse(args[2]);         // 0은 일단 PROGRESS BAR 나온다. 1은 안 보인다.
                g_NP_IDX = int.Parse(args[3]);
                g_lorreBexEdition = args[4];
                g_agentVersion = args[5];

                // String.Replace changes every '@' in the text; all other characters, including
                // path separators, pass through unchanged.
                g_recvTmpPath = g_appPropertyData.Replace("@", "_");

                // Computed from the untouched args[0], not from the '@'-replaced folder name.
                g_appPropertyDataHash = g_CryptionTool.ComputeSHA256Hash(g_appPropertyData);

                // Database path is R:\<folder>\p_DB\<hash>_lorreBex.raidb. The path is fixed to
                // drive R.
                g_lorreBexDbFullPath = pathTool.MapPath("R:\\" + g_recvTmpPath + "\\p_DB\\" + g_appPropertyDataHash + "_lorreBex.raidb");

                // Version=3 selects the SQLite 3 format in System.Data.SQLite; the same string
                // opens the second connection after the work.
                string connectionString = "Data Source=" + g_lorreBexDbFullPath + ";Version=3;";

                // 기존 프로시져를 쿼리 전환
                try
                {
                    // This first connection covers only selecting and claiming a row; it is closed
                    // before any form runs, so it is not held open during the work.
                    using (SQLiteConnection sqliteConnection = new SQLiteConnection(connectionString))
                    {
                        sqliteConnection.Open();

                    // Target of the retry after a lost claim: a new command re-runs the select on
                    // the same open connection, and the read switch fills searchArgsResult again.
                    selectPending:
                        using (SQLiteCommand sqlCmd = new SQLiteCommand(sqliteConnection))
                        {
                            String strQry = string.Empty;
                            
                            // Adds joins per code so that the columns read below exist in the
                            // result: every code that reads file columns joins TB_FILE, and those
                            // that also read DI_DIRNAME join TB_DIRECTORY through the file row.
                            // Codes with no case here add nothing. A column read below from a
                            // table not joined here makes the reader index throw.
                            switch (ttcode)
                            {
                                // These are inner joins: a pending parameter row whose NP_FI_IDX
                                // matches no file is not returned, so the select moves on to the
                                // next pending row.
                                case TaskCode.fileDownload:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileDownload] : " + strQry);
                                    break;

                                case TaskCode.fileUpload:
                                    // Both joins are inner, so a row is selected only if it has a
                                    // file and that file has a directory.
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX"
                                        + Program.SQLSPACE + "JOIN TB_DIRECTORY"
                                        + Program.SQLSPACE + "ON FI_DI_IDX=DI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileUpload] : " + strQry);
                                    break;

                                case TaskCode.fileUploadDirect:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX"
                                        + Program.SQLSPACE + "JOIN TB_DIRECTORY"
                                        + Program.SQLSPACE + "ON FI_DI_IDX=DI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileUploadDirect] : " + strQry);
                                    break;

                                // This code needs TB_FILE only for FI_FILENAMECODE, read in its
                                // case below.
                                case TaskCode.ledgerDownloadOne:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][lastledgerUpload] : " + strQry);
                                    break;

                                // lastledgerUpload likewise joins TB_FILE only for
                                // FI_FILENAMECODE.
                                case TaskCode.lastledgerUpload:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][lastledgerUpload] : " + strQry);
                                    break;

                                case TaskCode.fileRecallUpload:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX"
                                        + Program.SQLSPACE + "JOIN TB_DIRECTORY"
                                        + Program.SQLSPACE + "ON FI_DI_IDX=DI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileRecallUpload] : " + strQry);
                                    break;

                                case TaskCode.fileRecallDownload:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileRecallDownload] : " + strQry);
                                    break;

                                case TaskCode.fileExportUpload:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX"
                                        + Program.SQLSPACE + "JOIN TB_DIRECTORY"
                                        + Program.SQLSPACE + "ON FI_DI_IDX=DI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileExportUpload] : " + strQry);
                                    break;

                                case TaskCode.fileExportDownload:
                                    strQry = "JOIN TB_FILE"
                                        + Program.SQLSPACE + "ON NP_FI_IDX=FI_IDX";

                                    g_lorreBexLogger.WriteLine("[evleLor][fileExportDownload] : " + strQry);
                                    break;
                            }

                            // Pending means NP_STAT equals StateCode.NONE; sorting by NP_IDX
                            // ascending and reading just the first row picks the lowest-indexed
                            // pending row for the code. Example: pending rows 12 and 15 for the
                            // same code give row 12.
                            sqlCmd.CommandText = "SELECT *"
                                + Program.SQLSPACE + "FROM TB_NETTASK"
                                + Program.SQLSPACE + "JOIN TB_NTPARAM"
                                + Program.SQLSPACE + "ON NT_IDX=NP_NT_IDX"
                                + Program.SQLSPACE + strQry
                                + Program.SQLSPACE + "WHERE NT_CODE=@NT_CODE AND NP_STAT=@NP_STAT"
                                + Program.SQLSPACE + "ORDER BY NP_IDX ASC";

                            // Because SQLSPACE is a single space, an empty join part for a code
                            // with no case above leaves two spaces in the query; they are folded
                            // into one.
                            sqlCmd.CommandText = sqlCmd.CommandText.Replace(Program.SQLSPACE + Program.SQLSPACE, Program.SQLSPACE);

                            // Both values are bound as parameters; only fixed join text is spliced
                            // into the query string.
                            sqlCmd.Parameters.AddWithValue("@NT_CODE", (int)ttcode);
                            sqlCmd.Parameters.AddWithValue("@NP_STAT", (int)StateCode.NONE);

                            g_lorreBexLogger.WriteLine("[evleLor][NT_CODE] : " + (TaskCode)ttcode);
                            g_lorreBexLogger.WriteLine("[evleLor][StateCode.NONE] : " + StateCode.NONE);
                            g_lorreBexLogger.WriteLine("[evleLor][sqlCmd.CommandText] : " + sqlCmd.CommandText);

                            // The reader is disposed at the end of this block, before the claim
                            // update runs on the same connection.
                            using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                            {
                                // The return value is not tested. With no matching row, a case
                                // below throws on its first column access and the catch further
                                // down logs and ends the run; a code with no case reads nothing
                                // and stops at the claim.
                                reader.Read();

                                // Copies only the columns each code uses; fields a case does not
                                // read keep their previous values, which on a first pass are those
                                // of a new tbSqlStruct.
                                switch (ttcode)
                                {
                                    case TaskCode.fileDownload:
                                        // 'as string' yields null for DBNull or any non-string
                                        // value, so an empty text column leaves the field null
                                        // instead of throwing.
                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;
                                        searchArgsResult.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"] as string;

                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;
                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_AU_ID = reader["NP_AU_ID"] as string;

                                        // NP_IDX and NP_WORKPORT go through text: a DBNull becomes
                                        // an empty string, TryParse fails and writes 0. Example: a
                                        // stored 42 becomes '42' and then 42.
                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_COPYRIGHT_ID:" + searchArgsResult.FI_COPYRIGHT_ID);
                                        // The token is written to the log only through MaskSecret,
                                        // here and in every other case.
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_AU_ID:" + searchArgsResult.NP_AU_ID);

                                        break;

                                    // fileUpload and fileUploadDirect read the same columns,
                                    // including NP_AGENT_SEND_VERSION, which no other code reads.
                                    case TaskCode.fileUpload:

                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;
                                        searchArgsResult.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"] as string;
                                        searchArgsResult.DI_DIRNAME = reader["DI_DIRNAME"] as string;

                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_RCV_USER_ID = reader["NP_RCV_USER_ID"] as string;
                                        searchArgsResult.NP_RCV_USER_PK = reader["NP_RCV_USER_PK"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        searchArgsResult.NP_AGENT_SEND_VERSION = reader["NP_AGENT_SEND_VERSION"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_COPYRIGHT_ID:" + searchArgsResult.FI_COPYRIGHT_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]DI_DIRNAME:" + searchArgsResult.DI_DIRNAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_ID:" + searchArgsResult.NP_RCV_USER_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_PK:" + searchArgsResult.NP_RCV_USER_PK);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_AGENT_SEND_VERSION:" + searchArgsResult.NP_AGENT_SEND_VERSION);
                                        break;

                                    // Same column set as fileUpload, resting on the same two
                                    // joins.
                                    case TaskCode.fileUploadDirect:

                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;
                                        searchArgsResult.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"] as string;
                                        searchArgsResult.DI_DIRNAME = reader["DI_DIRNAME"] as string;

                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_RCV_USER_ID = reader["NP_RCV_USER_ID"] as string;
                                        searchArgsResult.NP_RCV_USER_PK = reader["NP_RCV_USER_PK"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        searchArgsResult.NP_AGENT_SEND_VERSION = reader["NP_AGENT_SEND_VERSION"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_COPYRIGHT_ID:" + searchArgsResult.FI_COPYRIGHT_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]DI_DIRNAME:" + searchArgsResult.DI_DIRNAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_ID:" + searchArgsResult.NP_RCV_USER_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_PK:" + searchArgsResult.NP_RCV_USER_PK);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_AGENT_SEND_VERSION:" + searchArgsResult.NP_AGENT_SEND_VERSION);

                                        break;

                                    // These codes add no join, so only TB_NETTASK and TB_NTPARAM
                                    // columns are available in this branch.
                                    case TaskCode.ledgerDownload:
                                    case TaskCode.ledgerUpload:
                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);
                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);

                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        break;

                                    // Reads FI_FILENAMECODE, which exists in the result only
                                    // because the join switch adds TB_FILE for this code.
                                    case TaskCode.ledgerDownloadOne:
                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;

                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);
                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);

                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        break;

                                    // Same fields as ledgerDownloadOne, again relying on the
                                    // TB_FILE join.
                                    case TaskCode.lastledgerUpload:
                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;

                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);
                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);

                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        break;
                                    // Same columns as fileUpload except NP_AGENT_SEND_VERSION.
                                    case TaskCode.fileRecallUpload:

                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;
                                        searchArgsResult.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"] as string;
                                        searchArgsResult.DI_DIRNAME = reader["DI_DIRNAME"] as string;

                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_RCV_USER_ID = reader["NP_RCV_USER_ID"] as string;
                                        searchArgsResult.NP_RCV_USER_PK = reader["NP_RCV_USER_PK"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_COPYRIGHT_ID:" + searchArgsResult.FI_COPYRIGHT_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]DI_DIRNAME:" + searchArgsResult.DI_DIRNAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_ID:" + searchArgsResult.NP_RCV_USER_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_PK:" + searchArgsResult.NP_RCV_USER_PK);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));

                                        break;

                                    // The only code that also reads FI_FILENAMECODE_OLD; it reads
                                    // no directory or receiver columns, matching its single join.
                                    case TaskCode.fileRecallDownload:

                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;
                                        searchArgsResult.FI_FILENAMECODE_OLD = reader["FI_FILENAMECODE_OLD"] as string;
                                        searchArgsResult.FI_COPYRIGHT_ID = reader["FI_COPYRIGHT_ID"] as string;

                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;
                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE_OLD:" + searchArgsResult.FI_FILENAMECODE_OLD);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_COPYRIGHT_ID:" + searchArgsResult.FI_COPYRIGHT_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        break;

                                    // Reads directory and receiver columns but not
                                    // FI_COPYRIGHT_ID.
                                    case TaskCode.fileExportUpload:

                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;
                                        searchArgsResult.DI_DIRNAME = reader["DI_DIRNAME"] as string;

                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;
                                        searchArgsResult.NP_RCV_USER_ID = reader["NP_RCV_USER_ID"] as string;
                                        searchArgsResult.NP_RCV_USER_PK = reader["NP_RCV_USER_PK"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;
                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]DI_DIRNAME:" + searchArgsResult.DI_DIRNAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_ID:" + searchArgsResult.NP_RCV_USER_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_RCV_USER_PK:" + searchArgsResult.NP_RCV_USER_PK);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        break;

                                    // Reads only the two file name columns from TB_FILE plus the
                                    // connection fields.
                                    case TaskCode.fileExportDownload:

                                        searchArgsResult.FI_FILENAME = reader["FI_FILENAME"] as string;
                                        searchArgsResult.FI_FILENAMECODE = reader["FI_FILENAMECODE"] as string;

                                        searchArgsResult.NP_TOKEN = reader["NP_TOKEN"] as string;
                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAME:" + searchArgsResult.FI_FILENAME);
                                        g_lorreBexLogger.WriteLine("[evleLor]FI_FILENAMECODE:" + searchArgsResult.FI_FILENAMECODE);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_TOKEN:" + MaskSecret(searchArgsResult.NP_TOKEN));
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_EDW_ID:" + searchArgsResult.NP_EDW_ID);
                                        break;

                                    // confSynchronization has no join case, so NP_COMMAND and the
                                    // other fields come from the two base tables; it reads no
                                    // token and logs NP_IDX and NP_WORKPORT as numbers.
                                    case TaskCode.confSynchronization:

                                        searchArgsResult.NP_COMMAND = reader["NP_COMMAND"] as string;

                                        // 있을 수도 있고 없을 수도
                                        searchArgsResult.NP_EDW_ID = reader["NP_EDW_ID"] as string;

                                        searchArgsResult.NP_WORKIP = reader["NP_WORKIP"] as string;

                                        long.TryParse(reader["NP_IDX"].ToString(), out searchArgsResult.NP_IDX);
                                        long.TryParse(reader["NP_WORKPORT"].ToString(), out searchArgsResult.NP_WORKPORT);

                                        g_lorreBexLogger.WriteLine(String.Format("[evleLor]NP_IDX:{0}", searchArgsResult.NP_IDX));
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_COMMAND:" + searchArgsResult.NP_COMMAND);
                                        g_lorreBexLogger.WriteLine("[evleLor]NP_WORKIP:" + searchArgsResult.NP_WORKIP);
                                        g_lorreBexLogger.WriteLine(String.Format("[evleLor]NP_WORKPORT:{0}", searchArgsResult.NP_WORKPORT));
                                        break;
                                }
                            }
                        }

                        // The row is claimed (marked PROCESS) only while it is still pending, so of
                        // two helpers started with the same code that selected the same row, one
                        // claims it and the other selects the next pending row.
                        using (SQLiteCommand sqlCmd = new SQLiteCommand(sqliteConnection))
                        {
                            // The update sets the new state and tests the old one in one
                            // statement, so no other writer can change the row between the check
                            // and the change.
                            sqlCmd.CommandText = "UPDATE TB_NTPARAM"
                                + Program.SQLSPACE + "SET NP_STAT=@NP_STAT"
                                + Program.SQLSPACE + "WHERE NP_IDX=@NP_IDX AND NP_STAT=@NP_STAT_PENDING";

                            // NP_IDX defaults to 0 if TryParse failed or if the case above did not
                            // read it. An update that then matches no row
                            // fails the check of exactly one row, and the run stops before any
                            // transfer starts.
                            sqlCmd.Parameters.AddWithValue("@NP_IDX", searchArgsResult.NP_IDX);
                            // @NP_STAT is the new state and @NP_STAT_PENDING the required current
                            // one; swapping them would match no pending row and claim nothing.
                            sqlCmd.Parameters.AddWithValue("@NP_STAT", (int)StateCode.PROCESS);
                            sqlCmd.Parameters.AddWithValue("@NP_STAT_PENDING", (int)StateCode.NONE);

                            g_lorreBexLogger.WriteLine("[evleLor] starts ntparam : " + sqlCmd.CommandText);
                            g_lorreBexLogger.WriteLine("[evleLor] starts NP_IDX : " + searchArgsResult.NP_IDX);

                            // Exactly one row must change. Zero with a read index means another
                            // helper claimed the row first: the next pending row is selected (with
                            // none left the read above ends the run). With no index the helper stops.
                            if (sqlCmd.ExecuteNonQuery() != 1)
                            {
                                g_lorreBexLogger.WriteLine("[lorreBex Async Core Process] Work Update Failed");
                                // Returning here leaves the using blocks, which dispose the
                                // command and the connection; no form runs and no message is sent.
                                if (searchArgsResult.NP_IDX != 0) goto selectPending;
                                return;
                            }
                        }
                        // Closed before the work starts; the using block would also dispose it on
                        // the way out.
                        sqliteConnection.Close();
                    }
                }
                catch (Exception e)
                {
                    // Covers opening, the select, the column reads and the claim. Returning here
                    // means no form runs, no END update and no messages, and a row that was never
                    // claimed stays pending.
                    g_lorreBexLogger.WriteLine("[evleLor][SQL Error 1] : " + e.Message);
                    return;
                }

                try
                {
                    // Each code with a form here also has a case in the read switch, which gives
                    // it a nonzero NP_IDX and lets the claim succeed. The first nine forms return
                    // an ipcStruct that becomes the result message.
                    switch (ttcode)
                    {
                        case TaskCode.fileDownload:
                            // Every form receives the same filled struct; its method does the work
                            // and its return value is kept for the result message.
                            asyncFileDownloadForm async = new asyncFileDownloadForm(searchArgsResult);
                            returnVal = async.asyncFileDownload();
                            break;

                        case TaskCode.fileUpload:
                            asyncFileUploadForm fuform = new asyncFileUploadForm(searchArgsResult);
                            returnVal = fuform.asyncFileUpload();
                            break;

                        case TaskCode.fileUploadDirect:
                            asyncFileUploadDirectForm fudform = new asyncFileUploadDirectForm(searchArgsResult);
                            returnVal = fudform.asyncFileUploadDirect();
                            break;

                        case TaskCode.lastledgerUpload:
                            asyncLastLedgerUploadForm lastuform = new asyncLastLedgerUploadForm(searchArgsResult);
                            returnVal = lastuform.ayncLastLedgerUpload();
                            break;

                        case TaskCode.ledgerDownload:
                            asyncLedgerDownloadForm dataform = new asyncLedgerDownloadForm(searchArgsResult);
                            returnVal = dataform.asyncLedgerDownload();
                            break;

                        case TaskCode.ledgerDownloadOne:
                            asyncLedgerDownloadOneForm onedataform = new asyncLedgerDownloadOneForm(searchArgsResult);
                            returnVal = onedataform.asyncLedgerDownloadOne();
                            break;

                        case TaskCode.fileRecallUpload:
                            asyncFileRecallUploadForm recallUpform = new asyncFileRecallUploadForm(searchArgsResult);
                            returnVal = recallUpform.asyncFileRecallUpload();
                            break;

                        case TaskCode.fileRecallDownload:
                            asyncFileRecallDownloadForm recallDownform = new asyncFileRecallDownloadForm(searchArgsResult);
                            returnVal = recallDownform.asyncFileRecallDownload();
                            break;

                        case TaskCode.confSynchronization:
                            asyncConfSynchronizationForm cnfsform = new asyncConfSynchronizationForm(searchArgsResult);
                            returnVal = cnfsform.asyncConfSynchronization();
                            break;

                        // These forms answer -1 on failure (no result message then); the export
                        // forms send their own end message to the agent.
                        case TaskCode.ledgerUpload:
                            asyncLedgerUploadForm ledgerUpform = new asyncLedgerUploadForm(searchArgsResult);
                            if (ledgerUpform.asyncLedgerUpload() < 0) returnVal.cmd = "error";
                            break;

                        case TaskCode.fileExportUpload:
                            asyncFileExportUploadForm exportUpform = new asyncFileExportUploadForm(searchArgsResult);
                            if (exportUpform.asyncFileExportUpload() < 0) returnVal.cmd = "error";
                            break;

                        case TaskCode.fileExportDownload:
                            asyncFileExportDownloadForm exportDownform = new asyncFileExportDownloadForm(searchArgsResult);
                            if (exportDownform.asyncFileExportDownload() < 0) returnVal.cmd = "error";
                            break;

                        default:
                            break;
                    }
                }
                catch (Exception e)
                {
                    // A failure in any form is logged with message, stack trace and inner
                    // exception, and the run goes on: the row is still marked END and the messages
                    // are still sent, with returnVal as constructed because the assignment never
                    // happened.
                    g_lorreBexLogger.WriteLine("[evleLor] Switch error : " + e.Message + e.StackTrace +  e.InnerException);
                }

                try
                {
                    // A new connection to the same file, since the first one was closed before the
                    // work.
                    using (SQLiteConnection sqliteConnection = new SQLiteConnection(connectionString))
                    {
                        sqliteConnection.Open();

                        using (SQLiteCommand sqlCmd = new SQLiteCommand(sqliteConnection))
                        {
                            // Unlike the claim, this update has no state condition, so it sets END
                            // whatever NP_STAT the row holds by now.
                            sqlCmd.CommandText = "UPDATE TB_NTPARAM"
                                 + Program.SQLSPACE + "SET NP_STAT=@NP_STAT"
                                 + Program.SQLSPACE + "WHERE NP_IDX=@NP_IDX";

                            sqlCmd.Parameters.AddWithValue("@NP_IDX", searchArgsResult.NP_IDX);
                            sqlCmd.Parameters.AddWithValue("@NP_STAT", (int)StateCode.END);

                            g_lorreBexLogger.WriteLine("[evleLor] end ntparam : " + sqlCmd.CommandText);
                            g_lorreBexLogger.WriteLine("[evleLor] end searchArgsResult.NP_IDX : " + searchArgsResult.NP_IDX);

                            // Zero changed rows, for example when no row with this NP_IDX remains,
                            // counts as failure: Main returns and neither message is sent.
                            if (sqlCmd.ExecuteNonQuery() != 1)
                            {
                                g_lorreBexLogger.WriteLine("[evleLor] Work End Update Failed");
                                return;
                            }
                        }
                        sqliteConnection.Close();
                    }
                }
                catch (Exception e)
                {
                    // A database error here also skips both messages.
                    g_lorreBexLogger.WriteLine("[evleLor][SQL Error] 2 : " + e.Message);
                    return;
                }

                // lorrebex 쪽에 task 종료 알려주기
                try
                {
                    // The end-task message carries only the command text and the task code as a
                    // decimal string, so code 3 gives '3'; it is sent even when the form failed.
                    ipcStruct end_task = new ipcStruct();
                    end_task.cmd = "end task";
                    end_task.NT_CODE = ((int)ttcode).ToString();
                    myipc.sendMessage(end_task);
                }
                catch (Exception e)
                {
                    // A failure here is logged and does not stop the result message below.
                    g_lorreBexLogger.WriteLine("[evleLor][end task] 오류 발생 : " + e.Message);
                }

                try
                {
                    g_lorreBexLogger.WriteLine("[evleLor] 2 returnVal.cmd : " + returnVal.cmd);

                    // Equals is an ordinal, case-sensitive match, so only the exact text 'error',
                    // set above for the int-returning forms on a negative result, holds the result
                    // back.
                    if (!returnVal.cmd.Equals("error"))
                    {
                        // Sent through a different ipcTool method than the end-task message, and
                        // only after it.
                        myipc.sendMessageTolorrebex(returnVal);
                    }
                }
                catch (Exception e)
                {
                    // Failures of the result message are logged; Main then returns normally.
                    g_lorreBexLogger.WriteLine("ipc Error2 : " + e.Message);
                }
            }
        }
    }
}
