/*
 * Runs an installer-style WinForms startup: Main builds the config tool and logger, insists on
 * exactly one command-line argument and keeps it in shared static state, loads version and agent
 * configuration, then runs the initializer form. The public static fields hold process-wide state.
 */
using callaVex.DataStruct;
using lorreBex.log;
using callaVex.tool;
using quadaLio.tool;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("callaVex.Tests")]
[assembly: InternalsVisibleTo("stubs.Tests")]

namespace callaVex
{
    internal static class Program
    {
        public static string g_InsResult = "설치가 완료되었습니다.\n 바탕화면에서 링크라이를 실행해주세요";
        public static string g_excludedFileName = "callaVex.exe";
        public static string g_curDirPath = Application.StartupPath;
        /// <summary>
        /// Static initializers run in textual order, so g_curDirPath is already set when this path
        /// is built.
        /// </summary>
        public static string g_lorrebexVersionPath = pathTool.MapPath(g_curDirPath + "\\lorrebexVersion.conf");
        public static string g_agentVersion = string.Empty;
        public static string g_agentUpgradeCheck = string.Empty;

        public static InitConfig g_Config;
        public static lorreBexLogger g_lorreBexLogger;
        public static lorreBexConfigTool g_lorreBexConfigTool;


        [STAThread]
        static void Main(string[] args)
        {
            g_lorreBexConfigTool = new lorreBexConfigTool();

            // Logger Setting
            g_lorreBexLogger = new lorreBexLogger(nameof(callaVex));
            g_lorreBexLogger.WriteLine("lorreBex Install Manager를 시작합니다.");

            // Any argument count other than one logs and exits before any window is shown.
            if(args.Length != 1)
            {
                g_lorreBexLogger.WriteLine("Args Error");
                return;
            }

            g_lorreBexLogger.WriteLine("Args : " + args[0]);
            g_agentUpgradeCheck = args[0];

            // lorreBexAgent 버전 체크
            if (System.IO.File.Exists(g_lorrebexVersionPath))
            {
                // Skipped when the version file is missing, so startup continues without it.
                g_lorreBexConfigTool.lorreBexVersionConfigLoad();
            }

            // Both calls must precede creating any window, hence they come before the config
            // loader and the form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 설치 설정 파일(lorrebex.conf) 로드 : 사용자 메일, 서버 주소
            using (Modules.Mdu_loadConfig loadConfig = new Modules.Mdu_loadConfig())
            {
                loadConfig.LorreBexAgentConfigLoad();
            }

            // Blocks until the initializer form closes.
            Application.Run(new Forms.Frm_Initializer());
        }
    }
}
