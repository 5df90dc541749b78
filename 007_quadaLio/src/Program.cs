using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using lorreBex.log;
using quadaLio.dataStruct;
using quadaLio.tool;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("quadaLio.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("dalnoRex.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("stubs.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("callaVex.Tests")]

namespace quadaLio
{
    /// <summary>
    /// 지원툴(quadaLio) : lorreBex 가 로그인 후 실행한다.
    /// args : [0] 로그인 ID, [1] 로그인 ID 의 SHA-256, [2] EDW ID, [3] 에이전트 버전
    /// 127.0.0.1:5117 에서 lorreBex / evleLor / dalnoRex 의 요청을 처리한다.
    /// </summary>
    static class Program
    {
        public static lorreBexLogger g_lorreBexLogger = new lorreBexLogger("quadaLio");

        public static string g_appPropertyData = string.Empty;
        public static string g_appPropertyDataHash = string.Empty;
        public static string g_recvTmpPath = string.Empty;
        public static string g_edwId = string.Empty;
        public static string g_agentVersion = string.Empty;
        public static string g_lorreBexEdition = string.Empty;
        public static string g_curWindowUserName = string.Empty;

        public static sqliteTool g_sqliteTool;
        public static CryptionTool g_CryptionTool = new CryptionTool();
        public static configStruct g_configStruct = new configStruct();
        // 파일 실행 프로그램 (비어 있으면 OS 에 등록된 프로그램), 지원 확장자 목록 (quadaLio.exe.config)
        public static string g_fileRunProgram = string.Empty;
        public static string g_supportExtension = string.Empty;
        public static Dictionary<int, startFileManageData> g_startProcessList = new Dictionary<int, startFileManageData>();
        public static Dictionary<string, string> g_messageMap = new Dictionary<string, string>();

        // 파일 접근키(암호화된 상태)와 그 보호키 : fileAccessKeyLoad / userInitialSetting 에서 채운다.
        public static byte[] g_enc_fileAccessKey;
        public static byte[] g_protectionKey;

        public static uint g_clipboardPid;
        public static bool g_targetProcBit;

        // CryptionTool 이 쓰는 크기와 경로
        public static string g_curDirPath = System.Windows.Forms.Application.StartupPath;
        public static int g_BLOCKSIZE = 16;
        public static int g_KEYSIZE = 32;
        public static int g_FILEENCSIZE = 64;
        public static byte[] g_confEncryptKey = new byte[g_KEYSIZE];
        public static byte[] g_fileEncryptKey = new byte[g_KEYSIZE];

        // 비동기 작업 큐
        public static BlockingCollection<string> g_workingDownload;
        public static BlockingCollection<string> g_workingRecallDownload;
        public static BlockingCollection<string> g_workingUpload;
        public static BlockingCollection<string> g_workingLedger;
        public static lorreBexSupportDownloadQueue g_lorreBexSupportDownloadQueue;
        public static lorreBexSupportRecallDownloadQueue g_lorreBexSupportRecallDownloadQueue;
        public static lorreBexSupportLedgerQueue g_lorreBexSupportLedgerQueue;
        public static lorreBexSupportUploadQueue g_lorreBexSupportUploadQueue;

        public static quadaLioServer g_quadaLioServer;

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                g_lorreBexLogger.WriteLine("[Main] 실행 인자 부족 : " + args.Length);
                return;
            }

            AppInitProtocol appInitProtocol = new AppInitProtocol();
            if (appInitProtocol.programPidCheck() > 0)
            {
                g_lorreBexLogger.WriteLine("[Main] 지원툴이 이미 실행중입니다.");
                return;
            }

            if (initialize(args) < 0)
            {
                return;
            }

            Thread lifeMonitorThread = new Thread(new lorreBexLifeMonitor().Start);
            lifeMonitorThread.IsBackground = true;
            lifeMonitorThread.Start();

            g_quadaLioServer = new quadaLioServer();
            g_quadaLioServer.Start();
        }

        /// <summary>
        /// 실행 인자와 설정을 읽고 DB, 메시지 테이블, 작업 큐를 준비한다. 실패하면 -1.
        /// </summary>
        public static int initialize(string[] args)
        {
            g_appPropertyData = args[0];
            g_appPropertyDataHash = args[1];
            g_edwId = args[2];
            g_agentVersion = args[3];
            g_recvTmpPath = g_appPropertyData.Replace("@", "_");

            g_lorreBexLogger.WriteLine("[initialize] 지원툴 시작 : " + g_appPropertyData + " / " + g_agentVersion);

            try
            {
                g_curWindowUserName = WindowsIdentity.GetCurrent().Name;
            }
            catch (Exception e)
            {
                g_curWindowUserName = Environment.UserName;
                g_lorreBexLogger.WriteLine("[initialize] 사용자 이름 : " + e.Message);
            }

            loadConfig();

            g_sqliteTool = new sqliteTool(g_appPropertyDataHash);
            if (g_sqliteTool.connectLorreBexDb() < 0 || g_sqliteTool.checkLorreBexTable() < 0)
            {
                g_lorreBexLogger.WriteLine("[initialize] lorreBex Block Data DB 준비 실패");
                return -1;
            }

            new raiManageTool().loadMsgConf();

            g_lorreBexSupportDownloadQueue = new lorreBexSupportDownloadQueue();
            g_lorreBexSupportRecallDownloadQueue = new lorreBexSupportRecallDownloadQueue();
            g_lorreBexSupportLedgerQueue = new lorreBexSupportLedgerQueue();
            g_lorreBexSupportUploadQueue = new lorreBexSupportUploadQueue();

            return 1;
        }

        /// <summary>
        /// 서블릿 접속 정보, 파일 실행 프로그램, 지원 확장자 (quadaLio.exe.config 의 appSettings)
        /// </summary>
        static void loadConfig()
        {
            try
            {
                var settings = ConfigurationManager.AppSettings;
                if (settings["servletSvrIp"] != null)
                    g_configStruct.svrIpActive = settings["servletSvrIp"];
                if (settings["servletPort"] != null)
                    g_configStruct.servletPort = Convert.ToInt32(settings["servletPort"]);
                if (settings["servletType"] != null)
                    g_configStruct.servletType = Convert.ToBoolean(settings["servletType"]);
                if (settings["servletTimeOut"] != null)
                    g_configStruct.servletTimeOut = Convert.ToInt32(settings["servletTimeOut"]);
                if (settings["fileRunProgram"] != null)
                    g_fileRunProgram = settings["fileRunProgram"];
                if (settings["supportExtension"] != null)
                    g_supportExtension = settings["supportExtension"];
            }
            catch (Exception e)
            {
                g_lorreBexLogger.WriteLine("[loadConfig] 설정 읽기 실패 : " + e.Message);
            }
        }

        /// <summary>
        /// 보호키로 감싼 파일 접근키를 푼다. 아직 키가 적재되지 않았으면 null.
        /// </summary>
        public static byte[] getFileAccessKey()
        {
            if (g_enc_fileAccessKey == null || g_protectionKey == null)
            {
                return null;
            }
            return g_CryptionTool.DencrytAESCrypto(g_enc_fileAccessKey, g_protectionKey);
        }

        /// <summary>
        /// .exe 를 실행할 때 Mono 위라면 mono 로 실행한다.
        /// </summary>
        public static void setMonoStart(ProcessStartInfo startInfo)
        {
            if (Type.GetType("Mono.Runtime") != null && startInfo.FileName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                startInfo.Arguments = "\"" + startInfo.FileName + "\" " + startInfo.Arguments;
                startInfo.FileName = "mono";
            }
        }
    }
}
