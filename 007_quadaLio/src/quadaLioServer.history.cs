using System;
using System.Collections.Generic;
using System.IO;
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
        /// upload / uploadDirect / recallUpload / exportUpload / download :
        /// "ready" → tbSqlStruct {FI_FILENAMECODE (또는 FI_IDX), NP_AGENT_SEND_VERSION} → "ready" → cmdData(상대 AU_ID)
        /// → 블록 히스토리 추가 후 lastTrans JSON 을 보내고 종료
        /// </summary>
        private void upload(NetworkStream stream, string actionCode, bool isSender)
        {
            writeText(stream, "ready");
            tbSqlStruct fileData = readStruct<tbSqlStruct>(stream);
            writeText(stream, "ready");
            string partnerId = readStruct<cmdData>(stream).cmd;

            string fileNameCode = fileData.FI_FILENAMECODE;
            if (fileNameCode.Length == 0 && fileData.FI_IDX > 0)
            {
                List<tbSqlStruct> fileList = Program.g_sqliteTool.selectTB_FILE(new tbSqlStruct() { searchOption = 1, FI_IDX = fileData.FI_IDX });
                if (fileList.Count > 0)
                    fileNameCode = fileList[0].FI_FILENAMECODE;
            }

            transBlockStruct transBlock = new transBlockStruct();
            transBlock.agentSendVersion = fileData.NP_AGENT_SEND_VERSION;

            JObject lastTransData = isSender
                ? addBlockHistory(fileNameCode, actionCode, Program.g_appPropertyData, partnerId, transBlock)
                : addBlockHistory(fileNameCode, actionCode, partnerId, Program.g_appPropertyData, transBlock);

            writeText(stream, lastTransData.ToString(Formatting.None));
        }

        /// <summary>
        /// updateBlockHistory : cmdData "ready" → cmdData(파일 코드) → cmdData → transBlockStruct → lastTrans JSON 후 종료
        /// </summary>
        private void updateBlockHistory(NetworkStream stream)
        {
            writeStruct(stream, new cmdData() { cmd = "ready" });
            string fileNameCode = readStruct<cmdData>(stream).cmd;
            writeStruct(stream, new cmdData() { cmd = fileNameCode });
            transBlockStruct transBlock = readStruct<transBlockStruct>(stream);

            if (transBlock.td_filenamecode.Length > 0)
                fileNameCode = transBlock.td_filenamecode;

            JObject lastTransData = addBlockHistory(fileNameCode, transBlock.to_code, transBlock.to_from, transBlock.to_to, transBlock);
            writeText(stream, lastTransData.ToString(Formatting.None));
        }

        /// <summary>
        /// 헤더를 읽어 새 블록 히스토리를 만들고 .own 과 TB_TRANSACTION 에 남긴다.
        /// 반환 : {"copyrightHash": …, "transactions": 새 히스토리} 또는 {"error": …}
        /// </summary>
        public static JObject addBlockHistory(string fileNameCode, string actionCode, string from, string to, transBlockStruct transBlock)
        {
            string headerFileName = fileNameCode + ".raih";
            string tmpHeaderPath = tmpDir + fileNameCode + "_" + Guid.NewGuid().ToString("N") + ".raih";
            blockRaiStruct_str header = new blockRaiStruct_str();

            if (readHeaderFile(fileNameCode, tmpHeaderPath, ref header) < 0)
            {
                File.Delete(tmpHeaderPath);
                return new JObject { { "error", "no header : " + fileNameCode } };
            }

            raiManageTool m_raiManageTool = new raiManageTool();
            ipcStruct messageData = new ipcStruct();
            messageData.FI_FILENAMECODE = fileNameCode;
            messageData.FI_FILENAME = decodeName(header.dataName);
            messageData.AU_ID = Program.g_appPropertyData;
            messageData.NP_RCP_AU_ID = to;
            quadaLio.dataStruct.lorrebexMsgRegExp m_lorrebexMsgRegExp = m_raiManageTool.getMessageInfo(messageData);
            m_raiManageTool.checkMessageBlock(ref m_lorrebexMsgRegExp, actionCode);
            object message = m_raiManageTool.checkMessageVariable(m_lorrebexMsgRegExp, actionCode, transBlock);

            long nonce = 0;
            long.TryParse(header.nonce, out nonce);

            blockHistoryStruct m_blockHistoryStruct = new blockHistoryStruct();
            m_blockHistoryStruct._copyrightHash = header.copyrightHash;
            m_blockHistoryStruct._edwid = header.edwid;
            m_blockHistoryStruct._datasize = header.dataSize;
            m_blockHistoryStruct._dataname = header.dataName;
            m_blockHistoryStruct._datahash = header.dataHash;
            m_blockHistoryStruct._dataNameCode = fileNameCode;
            m_blockHistoryStruct._headerhash = header.headerHash;
            m_blockHistoryStruct.nonce = (nonce + 1).ToString();
            m_blockHistoryStruct.level = header.level;
            m_blockHistoryStruct._blockhash = header.blockHash;
            m_blockHistoryStruct._copyrightauth = header.copyrightAuth;
            m_blockHistoryStruct._copyrightauthsize = header.copyrightAuthSize;
            m_blockHistoryStruct.code = actionCode;
            m_blockHistoryStruct.from = from;
            m_blockHistoryStruct.to = to;
            m_blockHistoryStruct.spot = "Disk";
            m_blockHistoryStruct._fileNameCode = fileNameCode;
            m_blockHistoryStruct.message = Program.g_CryptionTool.EncodeTo64(JsonConvert.SerializeObject(new Dictionary<object, object> { { actionCode, message } }));
            m_blockHistoryStruct.transactionid = new servletTool().getTransactionIDServlet(header.edwid, header.dataName, actionCode, header.level, header.copyrightHash, header.blockHash, from, to, false);

            JObject lastTransData;
            if (blockDataTool.AddBlockHistory(headerDir, headerFileName, tmpHeaderPath, m_blockHistoryStruct, header, out lastTransData) < 0)
            {
                return new JObject { { "error", "AddBlockHistory : " + fileNameCode } };
            }

            blockDataTool.AddBlockHistory_own(headerDir, fileNameCode + ".own", m_blockHistoryStruct);
            insertTransaction(lastTransData["transactions"] as JObject);

            return lastTransData;
        }

        /// <summary>
        /// p_Header 의 헤더를 tmpHeaderPath 로 복사해 (키가 있으면 복호화해서) 읽는다. ReadHeader 의 반환값.
        /// </summary>
        static long readHeaderFile(string fileNameCode, string tmpHeaderPath, ref blockRaiStruct_str header)
        {
            string headerFullPath = headerDir + fileNameCode + ".raih";
            if (fileNameCode.Length == 0 || !File.Exists(headerFullPath))
            {
                return -100;
            }

            File.Copy(headerFullPath, tmpHeaderPath, true);
            byte[] key = Program.getFileAccessKey();
            Program.g_CryptionTool.DencryptAEStoFileFull(tmpHeaderPath, key, new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
            Program.g_CryptionTool.protectFilAccessKey(key);

            return blockDataTool.ReadHeader(tmpHeaderPath, ref header);
        }

        static long readHeaderFile(string fileNameCode, ref blockRaiStruct_str header)
        {
            string tmpHeaderPath = tmpDir + fileNameCode + "_" + Guid.NewGuid().ToString("N") + ".raih";
            try
            {
                return readHeaderFile(fileNameCode, tmpHeaderPath, ref header);
            }
            finally
            {
                File.Delete(tmpHeaderPath);
            }
        }

        /// <summary>
        /// &lt;code&gt;.own (UTF-16 로 저장됨) 을 UTF-8 바이트로. 없으면 빈 배열.
        /// </summary>
        static byte[] readOwnHistory(string fileNameCode)
        {
            string ownPath = headerDir + fileNameCode + ".own";
            if (fileNameCode.Length == 0 || !File.Exists(ownPath))
            {
                return new byte[0];
            }
            return Encoding.UTF8.GetBytes(File.ReadAllText(ownPath));
        }

        static string decodeName(string base64Name)
        {
            try
            {
                return Program.g_CryptionTool.Base64Decode(base64Name);
            }
            catch (FormatException)
            {
                return base64Name;
            }
        }

        /// <summary>
        /// 히스토리 한 건을 TB_TRANSACTION 에 남긴다.
        /// </summary>
        static void insertTransaction(JObject transaction)
        {
            if (transaction == null)
            {
                return;
            }

            tbTrDataStruct trData = new tbTrDataStruct();
            trData.TR_COPYRIGHTHASH = (string)transaction["copyrightHash"] ?? "";
            trData.TR_DATETIME = (string)transaction["datetime"] ?? "";
            trData.TR_NANOTIME = (string)transaction["nanotime"] ?? "";
            trData.TR_CODE = (string)transaction["code"] ?? "";
            trData.TR_LEVEL = (string)transaction["level"] ?? "";
            trData.TR_FROM = (string)transaction["from"] ?? "";
            trData.TR_TO = (string)transaction["to"] ?? "";
            trData.TR_USER = (string)transaction["user"] ?? "";
            trData.TR_FILENAME = (string)transaction["filename"] ?? "";
            trData.TR_FROMFILENAME = (string)transaction["fromFileName"] ?? "";
            trData.TR_TOFILENAME = (string)transaction["toFileName"] ?? "";
            trData.TR_RUNAS = (string)transaction["runas"] ?? "";
            trData.TR_SPOT = (string)transaction["spot"] ?? "";
            trData.TR_MANUAL = (string)transaction["manual"] ?? "";
            trData.TR_NONCE = (string)transaction["nonce"] ?? "";
            trData.TR_FILENAMECODE = (string)transaction["fileNameCode"] ?? "";
            trData.TR_COPYRIGHTINFO = (string)transaction["copyrightinfo"] ?? "";
            Program.g_sqliteTool.insertTB_TRANSACTION(trData);
        }

        /// <summary>
        /// raihStruct : 헤더 수 → 헤더마다 "ready1" → 코드 | "nofile", "ready2" → 히스토리 크기, ["ready3" → 히스토리],
        /// "ready4" → cmdData(copyrightHash), "ready5" → cmdData(copyrightInfo)
        /// </summary>
        private void raihStruct(NetworkStream stream)
        {
            string[] headerFiles = Directory.Exists(headerDir) ? Directory.GetFiles(headerDir, "*.raih") : new string[0];
            writeText(stream, headerFiles.Length.ToString());

            foreach (string headerFile in headerFiles)
            {
                readText(stream);

                string fileNameCode = Path.GetFileNameWithoutExtension(headerFile);
                blockRaiStruct_str header = new blockRaiStruct_str();
                if (readHeaderFile(fileNameCode, ref header) < 0)
                {
                    writeText(stream, "nofile");
                    continue;
                }
                writeText(stream, fileNameCode);

                readText(stream);
                byte[] history = readOwnHistory(fileNameCode);
                writeText(stream, history.Length.ToString());
                if (history.Length > 0)
                {
                    readText(stream);
                    writeBytes(stream, history);
                }

                readText(stream);
                writeStruct(stream, new cmdData() { cmd = header.copyrightHash });
                readText(stream);
                writeStruct(stream, new cmdData() { cmd = header.copyrightInfo });
            }
        }

        /// <summary>
        /// blockhistory : "ready" → ipcStruct {FI_FILENAMECODE} → 크기 ("0" = 없음) → "ready" → {"transactions":[…]} (파일의 전체 히스토리)
        /// </summary>
        private void blockhistory(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);
            // evleLor 는 코드를 FI_FILENAME 에 담아 보낸다.
            string fileNameCode = request.FI_FILENAMECODE.Length > 0 ? request.FI_FILENAMECODE : request.FI_FILENAME;

            sendSizedBody(stream, readWholeHistory(fileNameCode));
        }

        /// <summary>
        /// 원장 내려받기가 헤더에 원장을 채우고 .own 을 지운 뒤에는 헤더의 히스토리에 그 뒤 .own 에 쌓인 것을 잇는다.
        /// 그 전 (헤더의 transactions 가 배열이 아닌 자리표시) 에는 .own 그대로.
        /// </summary>
        static byte[] readWholeHistory(string fileNameCode)
        {
            byte[] own = readOwnHistory(fileNameCode);
            blockRaiStruct_str header = new blockRaiStruct_str();
            if (readHeaderFile(fileNameCode, ref header) < 0 || !(JObject.Parse(header.blockHistory)["transactions"] is JArray))
            {
                return own;
            }
            return Encoding.UTF8.GetBytes(own.Length > 0 ? blockDataTool.mergeJsonHistory(header.blockHistory, Encoding.UTF8.GetString(own)) : header.blockHistory);
        }

        /// <summary>
        /// 크기 → "ready" → 본문 (크기 0 이면 본문 없이 끝)
        /// </summary>
        static void sendSizedBody(NetworkStream stream, byte[] body)
        {
            writeText(stream, body.Length.ToString());
            if (body.Length == 0)
            {
                return;
            }
            readText(stream);
            writeBytes(stream, body);
        }

        /// <summary>
        /// ownHistory : "ready" → 파일 코드 → 크기 ("0" = 없음) → "getBlockHistory" → .own 내용
        /// </summary>
        private void ownHistory(NetworkStream stream)
        {
            writeText(stream, "ready");
            string fileNameCode = readText(stream);
            sendSizedBody(stream, readOwnHistory(fileNameCode));
        }

        /// <summary>
        /// replaceBlockHistory : cmdData 로 "ready", 코드, 이전 해시, 블록 해시, 크기를 주고 받은 뒤 히스토리(UTF-8)를 끝까지 받는다.
        /// 헤더의 blockHash / blockHistory 를 바꾼다.
        /// </summary>
        private void replaceBlockHistory(NetworkStream stream)
        {
            writeStruct(stream, new cmdData() { cmd = "ready" });
            string fileNameCode = readStruct<cmdData>(stream).cmd;
            writeStruct(stream, new cmdData() { cmd = fileNameCode });
            string preBlockHash = readStruct<cmdData>(stream).cmd;
            writeStruct(stream, new cmdData() { cmd = preBlockHash });
            string blockHash = readStruct<cmdData>(stream).cmd;
            writeStruct(stream, new cmdData() { cmd = blockHash });
            string historySize = readStruct<cmdData>(stream).cmd;
            if (historySize == "0")
            {
                return;
            }
            writeStruct(stream, new cmdData() { cmd = historySize });

            // 크기는 글자 수로 오고 내용은 UTF-8 로 오므로 연결이 끝날 때까지 받는다.
            string blockHistory = Encoding.UTF8.GetString(readToEnd(stream));
            blockDataTool.UpdateBlockHistory(headerDir, fileNameCode + ".raih", preBlockHash, blockHash, blockHistory);
        }

        /// <summary>
        /// getFileCopyright : "ok" → 코드 → 히스토리 크기 → ["ready3" → 히스토리] → "ready4" → cmdData(저작권자 ID)
        /// </summary>
        private void getFileCopyright(NetworkStream stream)
        {
            writeText(stream, "ok");
            string fileNameCode = readText(stream);

            blockRaiStruct_str header = new blockRaiStruct_str();
            readHeaderFile(fileNameCode, ref header);

            byte[] history = readOwnHistory(fileNameCode);
            writeText(stream, history.Length.ToString());
            if (history.Length > 0)
            {
                readText(stream);
                writeBytes(stream, history);
            }

            readText(stream);
            writeStruct(stream, new cmdData() { cmd = header.copyrightInfo });
        }

        /// <summary>
        /// copyright : blockhistory 와 같은 절차, 본문은 저작권 해시의 TB_TRANSACTION (첫 거래)
        /// </summary>
        private void copyright(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);

            blockRaiStruct_str header = new blockRaiStruct_str();
            byte[] body = new byte[0];
            if (readHeaderFile(request.FI_FILENAMECODE, ref header) >= 0)
            {
                List<tbTrDataStruct> transactionList = Program.g_sqliteTool.selectTB_TRANSACTION(header.copyrightHash);
                body = Encoding.UTF8.GetBytes(transactionList.Count > 0 ? JsonConvert.SerializeObject(transactionList[0]) : "error : no transaction");
            }
            sendSizedBody(stream, body);
        }

        /// <summary>
        /// blockHeaderHistory : "ready" → ipcStruct {FI_FILENAMECODE} → 헤더에 담긴 blockHistory
        /// </summary>
        private void blockHeaderHistory(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct request = readStruct<ipcStruct>(stream);

            blockRaiStruct_str header = new blockRaiStruct_str();
            if (readHeaderFile(request.FI_FILENAMECODE, ref header) < 0)
            {
                writeText(stream, "error : no header");
                return;
            }
            writeText(stream, header.blockHistory);
        }
    }
}
