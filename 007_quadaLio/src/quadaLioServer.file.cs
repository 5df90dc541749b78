using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lorreBex.dataStruct;
using quadaLio.tool;

namespace quadaLio
{
    partial class quadaLioServer
    {
        /// <summary>
        /// fileInputDataCall : "ready" → 파일 경로 → ipcStruct {FI_FILENAME, fileFullPath, applicationPath, FI_FILESIZE, fileHash}
        /// </summary>
        private void fileInputDataCall(NetworkStream stream)
        {
            writeText(stream, "ready");
            string selectFile = readText(stream);

            ipcStruct fileData = new ipcStruct();
            FileInfo fileInfo = new FileInfo(pathTool.MapPath(selectFile));
            if (fileInfo.Exists)
            {
                fileData.FI_FILENAME = fileInfo.Name;
                fileData.fileFullPath = selectFile;
                fileData.applicationPath = fileInfo.DirectoryName;
                fileData.FI_FILESIZE = fileInfo.Length.ToString();
                fileData.fileHash = new lorreBexTool().GetSHA256OfFile(fileInfo.FullName);
            }
            else
            {
                Program.g_lorreBexLogger.WriteLine("[fileInputDataCall] 파일 없음 : " + selectFile);
            }

            writeStruct(stream, fileData);
        }

        /// <summary>
        /// input / inputInfo / recallFileinput : "ready" → ipcStruct(파일 정보) → "ready"
        /// → 파일 내용 (recallFileinput 은 "OK", 파일은 fileFullPath 에 있음) → lastTrans JSON 후 종료
        /// </summary>
        private void input(NetworkStream stream, string cmd)
        {
            writeText(stream, "ready");
            ipcStruct fileData = readStruct<ipcStruct>(stream);
            writeText(stream, "ready");

            string m_dataDir = dataDir(fileData.FI_FILENAMECODE);
            Directory.CreateDirectory(m_dataDir);
            string dataFullPath = m_dataDir + fileData.FI_FILENAME;

            if (cmd == "recallFileinput")
            {
                readText(stream);
                File.Copy(pathTool.MapPath(fileData.fileFullPath), dataFullPath, true);
            }
            else
            {
                long fileSize = 0;
                long.TryParse(fileData.FI_FILESIZE, out fileSize);
                receiveFile(stream, dataFullPath, fileSize);
            }

            JObject lastTransData = inputFile(fileData, dataFullPath);
            writeText(stream, lastTransData.ToString(Formatting.None));
        }

        static void receiveFile(NetworkStream stream, string dataFullPath, long fileSize)
        {
            using (FileStream fs = new FileStream(dataFullPath, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[8192];
                while (fileSize > 0)
                {
                    int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, fileSize));
                    if (read <= 0)
                    {
                        throw new IOException("파일 수신 중 연결 종료");
                    }
                    fs.Write(buffer, 0, read);
                    fileSize -= read;
                }
            }
        }

        /// <summary>
        /// 보안 디스크에 들어온 파일을 등록한다 : 헤더(.raih) + 블록 히스토리(.own) 생성, TB_FILE / TB_TRANSACTION 입력,
        /// 파일 접근키가 있으면 파일 앞부분과 헤더를 암호화.
        /// </summary>
        public static JObject inputFile(ipcStruct fileData, string dataFullPath)
        {
            JObject lastTransData;
            raiManageTool m_raiManageTool = new raiManageTool();

            Directory.CreateDirectory(headerDir);
            if (m_raiManageTool.makeRaiHeader(Path.GetDirectoryName(dataFullPath), fileData, "c01", out lastTransData) < 0)
            {
                return new JObject { { "error", "makeRaiHeader" } };
            }

            tbSqlStruct fileRow = new tbSqlStruct();
            fileRow.FI_FILENAME = fileData.FI_FILENAME;
            fileRow.FI_FILENAME_VIEW = fileData.FI_FILENAME;
            fileRow.FI_FILENAMECODE = fileData.FI_FILENAMECODE;
            long.TryParse(fileData.FI_FILESIZE, out fileRow.FI_SIZE);
            long.TryParse(fileData.FI_DI_IDX, out fileRow.FI_DI_IDX);
            fileRow.FI_DI_IDX_ORG = fileRow.FI_DI_IDX;
            fileRow.FI_COPYRIGHT_ID = fileData.FI_COPYRIGHT_ID;
            long.TryParse(fileData.FI_SERVER_REGISTER, out fileRow.FI_SERVER_REGISTER);

            List<tbSqlStruct> insertResult = Program.g_sqliteTool.insertTB_FILE(fileRow);
            if (insertResult.Count == 0 || insertResult[0].returnVal <= 0)
            {
                return new JObject { { "error", "insertTB_FILE" } };
            }

            insertTransaction(lastTransData["transactions"] as JObject);

            byte[] key = Program.getFileAccessKey();
            tbSqlStruct keyParam = new tbSqlStruct() { FI_FILENAMECODE = fileData.FI_FILENAMECODE };
            Program.g_CryptionTool.EncryptAEStoFile(dataFullPath, key, keyParam);
            Program.g_CryptionTool.EncryptAEStoFileFull(headerDir + fileData.FI_FILENAMECODE + ".raih", key, keyParam);
            Program.g_CryptionTool.protectFilAccessKey(key);

            return lastTransData;
        }

        /// <summary>
        /// folderInput : "ready" → ipcStruct {folderFullPath, DI_SUPER_IDX} → ipcStruct {DI_IDX, …}
        /// 선택한 폴더와 그 하위 폴더를 TB_DIRECTORY 에 만든다.
        /// </summary>
        private void folderInput(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct folderData = readStruct<ipcStruct>(stream);

            DirectoryInfo folderInfo = new DirectoryInfo(pathTool.MapPath(folderData.folderFullPath).TrimEnd('/'));

            long rootIdx = folderData.DI_SUPER_IDX;
            long level = 1;
            List<tbSqlStruct> parentList = Program.g_sqliteTool.selectTB_DIRECTORY(new tbSqlStruct() { searchOption = 1, DI_IDX = folderData.DI_SUPER_IDX });
            if (parentList.Count > 0)
            {
                level = parentList[0].DI_LEVEL + 1;
                if (parentList[0].DI_ROOT_IDX > 0)
                    rootIdx = parentList[0].DI_ROOT_IDX;
            }

            ipcStruct result = new ipcStruct();
            result.DI_IDX = insertFolder(folderInfo, folderData.DI_SUPER_IDX, rootIdx, level);
            result.DI_DIRNAME = folderInfo.Name;
            result.DI_SUPER_IDX = folderData.DI_SUPER_IDX;
            result.DI_ROOT_IDX = rootIdx;
            result.DI_LEVEL = level;

            writeStruct(stream, result);
        }

        static long insertFolder(DirectoryInfo folderInfo, long superIdx, long rootIdx, long level)
        {
            tbSqlStruct dirRow = new tbSqlStruct();
            dirRow.DI_DIRNAME = folderInfo.Name;
            dirRow.DI_SUPER_IDX = superIdx;
            dirRow.DI_SUPER_IDX_ORG = superIdx;
            dirRow.DI_ROOT_IDX = rootIdx;
            dirRow.DI_LEVEL = level;

            long dirIdx = Program.g_sqliteTool.insertTB_DIRECTORY(dirRow)[0].returnVal;
            if (dirIdx <= 0)
            {
                return dirIdx;
            }

            if (folderInfo.Exists)
            {
                foreach (DirectoryInfo subFolder in folderInfo.GetDirectories())
                {
                    insertFolder(subFolder, dirIdx, rootIdx, level + 1);
                }
            }
            return dirIdx;
        }

        /// <summary>
        /// dupNameCheck : "ready" → ipcStruct {FI_FILENAME_VIEW, FI_DI_IDX} → 폴더 안에서 겹치지 않는 이름
        /// </summary>
        private void dupNameCheck(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct nameData = readStruct<ipcStruct>(stream);

            tbSqlStruct countParam = new tbSqlStruct();
            countParam.FI_FILENAME_VIEW = nameData.FI_FILENAME_VIEW;
            long.TryParse(nameData.FI_DI_IDX, out countParam.FI_DI_IDX);

            string baseName = Path.GetFileNameWithoutExtension(nameData.FI_FILENAME_VIEW);
            string extension = Path.GetExtension(nameData.FI_FILENAME_VIEW);
            int index = 1;
            while (Program.g_sqliteTool.dupOverlapCount(countParam) > 0)
            {
                countParam.FI_FILENAME_VIEW = baseName + " (" + index + ")" + extension;
                index++;
            }

            writeText(stream, countParam.FI_FILENAME_VIEW);
        }

        /// <summary>
        /// fileoverlap : "ready" → ipcStruct {FI_FILENAME, FI_FILENAMECODE, fileFullPath} → 저장할 파일 이름
        /// 같은 코드의 파일이 이미 있으면 그 이름을 그대로 쓴다.
        /// </summary>
        private void fileoverlap(NetworkStream stream)
        {
            writeText(stream, "ready");
            ipcStruct fileData = readStruct<ipcStruct>(stream);

            string fileName = fileData.FI_FILENAME;
            tbSqlStruct codeParam = new tbSqlStruct() { FI_FILENAMECODE = fileData.FI_FILENAMECODE };
            if (Program.g_sqliteTool.selectFileNameCodeCount(codeParam) > 0)
            {
                codeParam.searchOption = 1;
                List<tbSqlStruct> fileList = Program.g_sqliteTool.selectTB_FILE(codeParam);
                if (fileList.Count > 0 && fileList[0].FI_FILENAME.Length > 0)
                {
                    fileName = fileList[0].FI_FILENAME;
                }
            }

            writeText(stream, fileName);
        }

        /// <summary>
        /// insertFileTable : "ready" → tbSqlStruct → 새 FI_IDX (실패 "0")
        /// </summary>
        private void insertFileTable(NetworkStream stream)
        {
            writeText(stream, "ready");
            tbSqlStruct fileRow = readStruct<tbSqlStruct>(stream);

            List<tbSqlStruct> result = Program.g_sqliteTool.insertTB_FILE(fileRow);
            long fileIdx = result.Count > 0 ? result[0].returnVal : 0;
            writeText(stream, fileIdx > 0 ? fileIdx.ToString() : "0");
        }

        /// <summary>
        /// deleteHeader : "ready" → 헤더 폴더의 파일 이름 (예 "&lt;code&gt;.own") → "OK"
        /// </summary>
        private void deleteHeader(NetworkStream stream)
        {
            writeText(stream, "ready");
            string headerFileName = Path.GetFileName(pathTool.MapPath(readText(stream)));

            try
            {
                File.Delete(headerDir + headerFileName);
                writeText(stream, "OK");
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[deleteHeader] 삭제 실패 : " + e.Message);
                writeText(stream, "error");
            }
        }

        /// <summary>
        /// deleteFile : "ready" → 파일 코드 → "ready" → 종류 ("1" 문서, "2" msvod, "3" rai 헤더) → "OK"
        /// </summary>
        private void deleteFile(NetworkStream stream)
        {
            writeText(stream, "ready");
            string fileNameCode = Path.GetFileName(readText(stream));
            writeText(stream, "ready");
            string deleteType = readText(stream);

            try
            {
                if (deleteType == "1")
                {
                    if (Directory.Exists(dataDir(fileNameCode)))
                    {
                        Directory.Delete(dataDir(fileNameCode), true);
                    }
                    Program.g_sqliteTool.deleteTB_FILE(new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
                }
                else if (deleteType == "2")
                {
                    string msvodPath = recvPath(@"p_Data\" + fileNameCode + ".msvod");
                    if (File.Exists(msvodPath))
                    {
                        File.Delete(msvodPath);
                    }
                }
                else if (deleteType == "3")
                {
                    File.Delete(headerDir + fileNameCode + ".raih");
                    File.Delete(headerDir + fileNameCode + ".own");
                }
                writeText(stream, "OK");
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[deleteFile] 삭제 실패 : " + e.Message);
                writeText(stream, "error");
            }
        }

        /// <summary>
        /// decrpytFile / encryptFile : "ready" → 경로 → "isFile" → "file" ("ready" → 파일 코드) 또는 "header" → "Finish"
        /// 파일은 앞부분, 헤더는 전체를 같은 경로에서 복호화 / 암호화한다.
        /// </summary>
        private void cryptFile(NetworkStream stream, bool isEncrypt)
        {
            writeText(stream, "ready");
            string targetPath = pathTool.MapPath(readText(stream));
            writeText(stream, "isFile");
            string targetType = readText(stream);

            tbSqlStruct keyParam = new tbSqlStruct();
            if (targetType == "file")
            {
                writeText(stream, "ready");
                keyParam.FI_FILENAMECODE = readText(stream);
            }

            byte[] key = Program.getFileAccessKey();
            if (targetType == "file" && isEncrypt)
                Program.g_CryptionTool.EncryptAEStoFile(targetPath, key, keyParam);
            else if (targetType == "file")
                Program.g_CryptionTool.DencryptAEStoFile(targetPath, key, keyParam);
            else if (isEncrypt)
                Program.g_CryptionTool.EncryptAEStoFileFull(targetPath, key, keyParam);
            else
                Program.g_CryptionTool.DencryptAEStoFileFull(targetPath, key, keyParam);
            Program.g_CryptionTool.protectFilAccessKey(key);

            writeText(stream, "Finish");
        }

        /// <summary>
        /// fileExport : check → "ready" → 내보낼 이름 → "ready" → 파일 코드 → "ready" → 대상 폴더
        /// → ("already" → "yes"/"no") 또는 "OK". 복호화한 파일을 대상 폴더에 쓴다.
        /// </summary>
        private void fileExport(NetworkStream stream)
        {
            writeText(stream, "ready");
            string check = readText(stream);
            writeText(stream, "ready");
            string exportName = Path.GetFileName(pathTool.MapPath(readText(stream)));
            writeText(stream, "ready");
            string fileNameCode = readText(stream);
            writeText(stream, "ready");
            string targetDir = pathTool.MapPath(readText(stream));

            Program.g_lorreBexLogger.WriteLine("[fileExport] " + check + " : " + fileNameCode + " → " + targetDir);

            string sourceFile = Directory.Exists(dataDir(fileNameCode)) ? Directory.GetFiles(dataDir(fileNameCode)).FirstOrDefault() : null;
            if (sourceFile == null)
            {
                writeText(stream, "nofile");
                return;
            }

            string targetFile = Path.Combine(targetDir, exportName);
            bool isOverwrite = File.Exists(targetFile);
            if (isOverwrite)
            {
                writeText(stream, "already");
                if (readText(stream) != "yes")
                {
                    return;
                }
            }

            string tmpFile = tmpDir + fileNameCode + "_" + exportName;
            File.Copy(sourceFile, tmpFile, true);
            byte[] key = Program.getFileAccessKey();
            Program.g_CryptionTool.DencryptAEStoFile(tmpFile, key, new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
            Program.g_CryptionTool.protectFilAccessKey(key);
            File.Copy(tmpFile, targetFile, true);
            File.Delete(tmpFile);

            if (!isOverwrite)
            {
                writeText(stream, "OK");
            }
        }
    }
}
