using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using quadaLio.tool;

namespace quadaLio
{
    partial class quadaLioServer
    {
        /// <summary>
        /// run / imgFileRun / pdfFileRun : "ready" → tbSqlStruct {FI_IDX} → lastTrans JSON 후 종료
        /// </summary>
        private void run(NetworkStream stream, string cmd)
        {
            writeText(stream, "ready");
            tbSqlStruct request = readStruct<tbSqlStruct>(stream);
            writeText(stream, runFile(request.FI_IDX, cmd).ToString(Formatting.None));
        }

        /// <summary>
        /// 파일을 p_Tmp\fileRun 에 복호화해 실행하고 g_startProcessList 에 올린다.
        /// 실행이 끝나면 lorreBexLifeMonitor 가 다시 암호화해 p_Data 로 돌려 놓는다.
        /// </summary>
        public static JObject runFile(long fileIdx, string cmd)
        {
            List<tbSqlStruct> fileList = Program.g_sqliteTool.selectTB_FILE(new tbSqlStruct() { searchOption = 1, FI_IDX = fileIdx });
            if (fileIdx <= 0 || fileList.Count == 0)
            {
                return new JObject { { "error", "no file : " + fileIdx } };
            }

            string fileNameCode = fileList[0].FI_FILENAMECODE;
            string fileName = fileList[0].FI_FILENAME;
            string dataPath = dataDir(fileNameCode) + fileName;
            if (!File.Exists(dataPath))
            {
                return new JObject { { "error", "no data : " + fileNameCode } };
            }

            string runDir = recvPath(@"p_Tmp\fileRun\");
            Directory.CreateDirectory(runDir);
            string runPath = runDir + fileName;
            File.Copy(dataPath, runPath, true);

            byte[] key = Program.getFileAccessKey();
            Program.g_CryptionTool.DencryptAEStoFile(runPath, key, new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
            Program.g_CryptionTool.protectFilAccessKey(key);

            blockRaiStruct_str header = new blockRaiStruct_str();
            readHeaderFile(fileNameCode, ref header);
            long readOnly = 0;
            try
            {
                JToken readOnlyToken = JObject.Parse(header.copyrightAuth).GetValue("readOnly", StringComparison.OrdinalIgnoreCase);
                if (readOnlyToken != null)
                    readOnly = (long)readOnlyToken;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[runFile] 권한 정보 읽기 실패 : " + e.Message);
            }

            Process runProc = startRunProcess(runPath, cmd);
            if (runProc == null)
            {
                return new JObject { { "error", "run : " + fileName } };
            }

            Program.g_startProcessList[runProc.Id] = new startFileManageData() { Pid = runProc.Id, fileName = fileName, fileNameCode = fileNameCode, readOnly = readOnly };

            // 저장 감시 파이프와 프로세스 가드 (상대 프로그램이 없으면 로그만 남는다)
            Thread pipeThread = new Thread(pipeProc);
            pipeThread.IsBackground = true;
            pipeThread.Start(runProc);

            IntPtr mainWindowHandle = IntPtr.Zero;
            string mainWindowTitle = string.Empty;
            try
            {
                mainWindowHandle = runProc.MainWindowHandle;
                mainWindowTitle = runProc.MainWindowTitle;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[runFile] 창 정보 : " + e.Message);
            }
            new procGuardControlTool().lorreBexProcGuardDataSend(runProc.Id, mainWindowHandle, mainWindowTitle);

            return addBlockHistory(fileNameCode, "u01", Program.g_appPropertyData, "", new transBlockStruct());
        }

        /// <summary>
        /// 이미지 / PDF 는 전용 뷰어가 실행 폴더에 있으면 그것으로, 아니면 설정된 프로그램 (없으면 OS 등록 프로그램) 으로 연다.
        /// </summary>
        static Process startRunProcess(string runPath, string cmd)
        {
            try
            {
                string viewer = string.Empty;
                if (cmd == "imgFileRun")
                    viewer = Application.StartupPath + Path.DirectorySeparatorChar + "lorrebexImgViewer.exe";
                else if (cmd == "pdfFileRun")
                    viewer = Application.StartupPath + Path.DirectorySeparatorChar + "lorreBexPdfViewer.exe";

                ProcessStartInfo startInfo;
                if (viewer.Length > 0 && File.Exists(viewer))
                {
                    startInfo = new ProcessStartInfo(viewer, "\"" + runPath + "\"");
                    startInfo.UseShellExecute = false;
                    Program.setMonoStart(startInfo);
                }
                else if (Program.g_fileRunProgram.Length > 0)
                {
                    startInfo = new ProcessStartInfo(Program.g_fileRunProgram, "\"" + runPath + "\"");
                    startInfo.UseShellExecute = false;
                }
                else
                {
                    startInfo = new ProcessStartInfo(runPath);
                    startInfo.UseShellExecute = true;
                }
                return Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[startRunProcess] 실행 실패 : " + e.Message);
                return null;
            }
        }

        static void pipeProc(object runProc)
        {
            try
            {
                new lorreBexRecvNamedPipe().Start(runProc);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexRecvNamedPipe] " + e.Message);
            }
        }

        /// <summary>
        /// runExport : "ready" → 대상 경로 → "Ok" → 파일 코드. 복호화한 파일을 대상 경로에 쓴다.
        /// </summary>
        private void runExport(NetworkStream stream)
        {
            writeText(stream, "ready");
            string targetPath = pathTool.MapPath(readText(stream));
            writeText(stream, "Ok");
            string fileNameCode = readText(stream);

            List<tbSqlStruct> fileList = Program.g_sqliteTool.selectTB_FILE(new tbSqlStruct() { searchOption = 1, FI_FILENAMECODE = fileNameCode });
            if (fileList.Count == 0 || !File.Exists(dataDir(fileNameCode) + fileList[0].FI_FILENAME))
            {
                Program.g_lorreBexLogger.WriteLine("[runExport] 파일 없음 : " + fileNameCode);
                return;
            }
            if (Directory.Exists(targetPath))
            {
                targetPath = Path.Combine(targetPath, fileList[0].FI_FILENAME);
            }

            File.Copy(dataDir(fileNameCode) + fileList[0].FI_FILENAME, targetPath, true);
            byte[] key = Program.getFileAccessKey();
            Program.g_CryptionTool.DencryptAEStoFile(targetPath, key, new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
            Program.g_CryptionTool.protectFilAccessKey(key);
        }

        /// <summary>
        /// fileInfo : "ready" → 파일 코드 → "OK" → 파일 이름 → 헤더 정보 JSON 후 종료
        /// </summary>
        private void fileInfo(NetworkStream stream)
        {
            writeText(stream, "ready");
            string fileNameCode = readText(stream);
            writeText(stream, "OK");
            string fileName = readText(stream);

            blockRaiStruct_str header = new blockRaiStruct_str();
            if (readHeaderFile(fileNameCode, ref header) < 0)
            {
                writeText(stream, "error : no header");
                return;
            }

            JObject info = new JObject();
            info.Add("fileName", fileName);
            info.Add("dataName", decodeName(header.dataName));
            info.Add("dataSize", header.dataSize);
            info.Add("dataHash", header.dataHash);
            info.Add("copyrightInfo", header.copyrightInfo);
            info.Add("copyrightHash", header.copyrightHash);
            info.Add("edwid", header.edwid);
            info.Add("nonce", header.nonce);
            info.Add("level", header.level);
            writeText(stream, info.ToString(Formatting.None));
        }
    }
}
