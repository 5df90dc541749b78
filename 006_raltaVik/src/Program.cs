using System;
using System.Runtime.CompilerServices;
using lorreBex.log;
using raltaVik.tool;

[assembly: InternalsVisibleTo("raltaVik.Tests")]

namespace raltaVik
{
    /// <summary>
    /// The agent service: serves the suite's privileged commands on 127.0.0.1:5250 until the
    /// process ends.
    /// </summary>
    static class Program
    {
        public static lorreBexLogger g_lorreBexLogger;
        public static lorreBexFlagStruct g_lorreBexFlagStruct;
        public static registryTool g_registryTool;

        /// <summary>
        /// The user of the last "agent login" and the hash that names the user's block-data DB.
        /// </summary>
        public static string g_appPropertyData = string.Empty;
        public static string g_appPropertyDataHash = string.Empty;

        static void Main(string[] args)
        {
            g_lorreBexLogger = new lorreBexLogger("raltaVik");
            g_lorreBexFlagStruct = new lorreBexFlagStruct();
            g_registryTool = new registryTool(pathTool.convertPath("C:\\Users\\Public\\Roaming\\lorreBex\\raltaVik.reg"));

            g_lorreBexLogger.WriteLine("raltaVik 서비스 시작");

            ipcServerListener cmdListener = new ipcServerListener();
            cmdListener.Start();
        }
    }
}
