/*
 * Starts the dalnoRex Windows Forms client. Main creates the shared logger and
 * quadaLioControllTool, requires exactly four command-line arguments, copies them into static
 * fields, and only then runs dalnoRexForm. Those statics are process-wide state that the tool
 * class reads when it builds its IPC requests.
 */
using System;
using System.Windows.Forms;
using lorreBex.log;
using dalnoRex.tool;

namespace dalnoRex
{
    static class Program
    {
        public static string g_appPropertyData = string.Empty;

        /// <summary>
        /// Captured when the class initializes; sent as applicationPath in the password comparison
        /// request.
        /// </summary>
        public static string g_curDirPath = Application.StartupPath;
        public static string g_FI_IDX = string.Empty;
        public static string g_fileName = string.Empty;
        public static string g_fileNameCode = string.Empty;
        

        public static lorreBexLogger g_lorreBexLogger = null;
        public static quadaLioControllTool g_quadaLioControllTool = null;

        public static lorreBexLoadingTest g_lorreBexLoadingTest = null;
        public static bool g_loadingTestCheck = false;
        [STAThread]
        static void Main(string[] args)
        {
            // Created before the argument check so that the error path can log; its name comes
            // from this type's namespace.
            g_lorreBexLogger = new lorreBexLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace);
            g_quadaLioControllTool = new quadaLioControllTool();

            g_lorreBexLogger.WriteLine("[dalnoRex]Args Length:" + args.Length);

            // Any other count exits before the form opens and leaves every field empty.
            if (args.Length != 4)
            {
                g_lorreBexLogger.WriteLine("Args Error");
                return;
            }
            else
            {
                g_lorreBexLogger.WriteLine("[dalnoRex][g_appPropertyName] : " + args[0]);
                g_lorreBexLogger.WriteLine("[dalnoRex][g_FI_IDX] : " + args[1]);
                g_lorreBexLogger.WriteLine("[dalnoRex][g_fileName] : " + args[2]);
                g_lorreBexLogger.WriteLine("[dalnoRex][g_fileNameCode] : " + args[3]);

                g_appPropertyData = args[0];
                g_FI_IDX = args[1];
                g_fileName = args[2];
                g_fileNameCode = args[3];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new dalnoRexForm());
        }
    }
}
