using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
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
        /// getfileauthority : ("ready" 을 먼저 받음) → 크기 → "ready" → 기본 권한 JSON (agentAuth.conf 또는 기본값)
        /// </summary>
        private void getfileauthority(NetworkStream stream)
        {
            readText(stream);
            sendSizedBody(stream, Encoding.UTF8.GetBytes(new raiManageTool().makeRaiAuth(string.Empty)));
        }

        /// <summary>
        /// updateFileAuth : "ready" → 바이트 길이 → "ready" → agentAuth.conf 내용 (SE_X==값 줄) → "OK" | "error"
        /// </summary>
        private void updateFileAuth(NetworkStream stream)
        {
            writeText(stream, "ready");
            int authLength = Convert.ToInt32(readText(stream));
            writeText(stream, "ready");
            byte[] authConf = readExact(stream, authLength);

            try
            {
                string authConfPath = recvPath(@"p_AppDataDown\agentAuth.conf");
                Directory.CreateDirectory(Path.GetDirectoryName(authConfPath));
                File.WriteAllBytes(authConfPath, authConf);
                writeText(stream, "OK");
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[updateFileAuth] 저장 실패 : " + e.Message);
                writeText(stream, "error");
            }
        }

        /// <summary>
        /// getSupportExtension : ("ready" 을 먼저 받음) → 크기 → "ready" → 확장자 목록 (쉼표 구분)
        /// </summary>
        private void getSupportExtension(NetworkStream stream)
        {
            readText(stream);
            sendSizedBody(stream, Encoding.UTF8.GetBytes(Program.g_supportExtension));
        }

        /// <summary>
        /// getVhdStorage : ("ready" 을 먼저 받음) → "사용량 / 전체" (보안 디스크)
        /// </summary>
        private void getVhdStorage(NetworkStream stream)
        {
            readText(stream);

            string recvRoot = recvPath(string.Empty);
            long usedSize = Directory.Exists(recvRoot) ? new DirectoryInfo(recvRoot).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length) : 0;
            long totalSize = 0;
            try
            {
                totalSize = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(pathTool.MapPath(@"R:\")))).TotalSize;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[getVhdStorage] " + e.Message);
            }
            writeText(stream, sizeText(usedSize) + " / " + sizeText(totalSize));
        }

        static string sizeText(long size)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = size;
            int unit = 0;
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return value.ToString("0.#") + " " + units[unit];
        }

        /// <summary>
        /// smartContactLoad : blockhistory 와 같은 절차, 본문은 헤더의 권한 정보 (copyrightAuth JSON)
        /// </summary>
        private void smartContactLoad(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);

            blockRaiStruct_str header = new blockRaiStruct_str();
            byte[] body = new byte[0];
            if (readHeaderFile(request.FI_FILENAMECODE, ref header) >= 0)
            {
                body = Encoding.UTF8.GetBytes(header.copyrightAuth.Length > 0 ? header.copyrightAuth : "error : no copyrightAuth");
            }
            sendSizedBody(stream, body);
        }

        /// <summary>
        /// smartContactModify / copyrightEdit : "ready" → ipcStruct {FI_FILENAMECODE} → "ready" → 길이 → "ready"
        /// → 새 권한 JSON → "OK" | "error". 헤더의 copyrightAuth 를 바꾼다.
        /// </summary>
        private void smartContactModify(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);
            writeText(stream, "ready");
            readText(stream);
            writeText(stream, "ready");
            string copyrightAuth = readText(stream);

            try
            {
                JObject.Parse(copyrightAuth);
                writeText(stream, replaceCopyrightAuth(request.FI_FILENAMECODE, copyrightAuth) ? "OK" : "error : no header");
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[smartContactModify] " + e.Message);
                writeText(stream, "error : " + e.Message);
            }
        }

        static bool replaceCopyrightAuth(string fileNameCode, string copyrightAuth)
        {
            string tmpHeaderPath = tmpDir + fileNameCode + "_" + Guid.NewGuid().ToString("N") + ".raih";
            blockRaiStruct_str header = new blockRaiStruct_str();
            try
            {
                if (readHeaderFile(fileNameCode, tmpHeaderPath, ref header) < 0)
                {
                    return false;
                }

                header.copyrightAuth = copyrightAuth;
                header.copyrightAuthSize = Convert.ToString(Encoding.UTF8.GetBytes(copyrightAuth).Length);
                blockDataTool.MakeRaiHeader(ref header, tmpHeaderPath);

                byte[] key = Program.getFileAccessKey();
                Program.g_CryptionTool.EncryptAEStoFileFull(tmpHeaderPath, key, new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
                Program.g_CryptionTool.protectFilAccessKey(key);
                File.Copy(tmpHeaderPath, headerDir + fileNameCode + ".raih", true);
                return true;
            }
            finally
            {
                File.Delete(tmpHeaderPath);
            }
        }

        /// <summary>
        /// preventRedist : "ready" → ipcStruct {FI_FILENAMECODE} → 재배포 금지 안내 (g_messageMap "preventRedist")
        /// 또는 "OK" (재배포 가능) 또는 "error…"
        /// </summary>
        private void preventRedist(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);

            blockRaiStruct_str header = new blockRaiStruct_str();
            if (readHeaderFile(request.FI_FILENAMECODE, ref header) < 0)
            {
                writeText(stream, "error : no header");
                return;
            }

            long redist = 1;
            try
            {
                JToken redistToken = JObject.Parse(header.copyrightAuth).GetValue("redist", StringComparison.OrdinalIgnoreCase);
                if (redistToken != null)
                    redist = (long)redistToken;
            }
            catch (Exception e)
            {
                writeText(stream, "error : " + e.Message);
                return;
            }

            string message;
            if (redist == 1)
                writeText(stream, "OK");
            else if (Program.g_messageMap.TryGetValue("preventRedist", out message))
                writeText(stream, message);
            else
                writeText(stream, "error : no message");
        }

        /// <summary>
        /// showMessage : blockhistory 와 같은 절차, 본문은 마지막 히스토리 메시지의 항목 (g_messageMap 의 이름 → 값) JSON
        /// </summary>
        private void showMessage(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);

            byte[] history = readOwnHistory(request.FI_FILENAMECODE);
            if (history.Length == 0)
            {
                sendSizedBody(stream, history);
                return;
            }

            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                JArray transactions = (JArray)JObject.Parse(Encoding.UTF8.GetString(history))["transactions"];
                JObject lastTransaction = (JObject)transactions.Last;
                JObject message = JObject.Parse(Program.g_CryptionTool.Base64Decode((string)lastTransaction["message"]));
                foreach (JProperty codeMessage in message.Properties())
                {
                    if (codeMessage.Value.Type != JTokenType.Object)
                        continue;
                    foreach (JProperty field in ((JObject)codeMessage.Value).Properties())
                    {
                        string label;
                        if (Program.g_messageMap.TryGetValue(field.Name, out label))
                            result[label] = field.Value.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                sendSizedBody(stream, Encoding.UTF8.GetBytes("error : " + e.Message));
                return;
            }
            sendSizedBody(stream, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result)));
        }

        /// <summary>
        /// getFileIcons : cmdData(개수) → cmdData → … → cmdData(종료). 이 환경에서는 확장자별 아이콘을 얻을 수 없어 0 개.
        /// </summary>
        private void getFileIcons(NetworkStream stream)
        {
            writeStruct(stream, new cmdData() { cmd = "0" });
            readStruct<cmdData>(stream);
            writeStruct(stream, new cmdData() { cmd = "stop" });
        }
    }
}
