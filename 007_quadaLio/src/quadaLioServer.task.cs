using System;
using System.Collections.Generic;
using System.Net.Sockets;
using lorreBex.dataStruct;

namespace quadaLio
{
    partial class quadaLioServer
    {
        /// <summary>
        /// asyncCore 작업 이름 → 네트워크 작업 코드 (NT_CODE, evleLor 의 두번째 인자)
        /// </summary>
        static readonly Dictionary<string, string> s_asyncTaskCode = new Dictionary<string, string>()
        {
            { "asyncDownload", "11" },
            { "asyncUpload", "12" },
            { "asyncUploadDirect", "13" },
            { "asyncLedgerDownload", "21" },
            { "asyncLedgerUpload", "22" },
            { "asyncLastLedgerUpload", "23" },
            { "asyncFileRecallUpload", "24" },
            { "asyncFileRecallDownload", "25" },
            { "asyncFileExportUpload", "26" },
            { "asyncFileExportDownload", "27" },
            { "asyncLedgerDownloadOne", "28" },
            { "asyncConfSynchronization", "31" },
        };

        /// <summary>
        /// asyncCore : "ready" → ipcStruct {cmd = 작업 이름, lorreBexEdition} (응답 없음)
        /// 작업 코드를 해당 큐에 넣으면 큐가 evleLor 를 실행한다.
        /// </summary>
        private void asyncCore(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct task = readStruct<ipcStruct>(stream);

            if (task.lorreBexEdition.Length > 0)
            {
                Program.g_lorreBexEdition = task.lorreBexEdition;
            }

            string taskCode;
            if (!s_asyncTaskCode.TryGetValue(task.cmd, out taskCode))
            {
                Program.g_lorreBexLogger.WriteLine("[asyncCore] 알 수 없는 작업 : " + task.cmd);
                return;
            }

            Program.g_lorreBexLogger.WriteLine("[asyncCore] " + task.cmd + " → " + taskCode);
            if (taskCode == "11")
                Program.g_lorreBexSupportDownloadQueue.Send(taskCode);
            else if (taskCode == "25")
                Program.g_lorreBexSupportRecallDownloadQueue.Send(taskCode);
            else if (taskCode == "23")
                Program.g_lorreBexSupportLedgerQueue.Send(taskCode);
            else
                Program.g_lorreBexSupportUploadQueue.Send(taskCode);
        }

        /// <summary>
        /// clipboardPID : "ready" → pid → "finish"
        /// </summary>
        private void clipboardPID(NetworkStream stream)
        {
            writeText(stream, "ready");
            uint clipboardPid;
            if (uint.TryParse(readText(stream), out clipboardPid))
            {
                Program.g_clipboardPid = clipboardPid;
            }
            writeText(stream, "finish");
        }
    }
}
