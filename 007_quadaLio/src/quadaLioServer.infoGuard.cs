using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using lorreBex.dataStruct;
using quadaLio.tool;

namespace quadaLio
{
    partial class quadaLioServer
    {
        /// <summary>
        /// getInfoGuard : "ready" → tbSqlStruct {FI_IDX} → 크기 → "ready" → 개인정보 탐지 결과
        /// 파일을 p_Tmp 에 복호화해 Utils.SetReadFiles 로 검사하고 복호화본은 지운다.
        /// </summary>
        private void getInfoGuard(NetworkStream stream)
        {
            writeText(stream, "ready");
            tbSqlStruct request = readStruct<tbSqlStruct>(stream);

            List<tbSqlStruct> fileList = Program.g_sqliteTool.selectTB_FILE(new tbSqlStruct() { searchOption = 1, FI_IDX = request.FI_IDX });
            if (request.FI_IDX <= 0 || fileList.Count == 0 || !File.Exists(dataDir(fileList[0].FI_FILENAMECODE) + fileList[0].FI_FILENAME))
            {
                Program.g_lorreBexLogger.WriteLine("[getInfoGuard] 파일 없음 : " + request.FI_IDX);
                sendSizedBody(stream, Encoding.UTF8.GetBytes("error : no file"));
                return;
            }

            string fileNameCode = fileList[0].FI_FILENAMECODE;
            string scanPath = tmpDir + fileNameCode + "_" + fileList[0].FI_FILENAME;
            string report;
            try
            {
                File.Copy(dataDir(fileNameCode) + fileList[0].FI_FILENAME, scanPath, true);
                byte[] key = Program.getFileAccessKey();
                Program.g_CryptionTool.DencryptAEStoFile(scanPath, key, new tbSqlStruct() { FI_FILENAMECODE = fileNameCode });
                Program.g_CryptionTool.protectFilAccessKey(key);

                new Utils().SetReadFiles(scanPath, out report);
            }
            finally
            {
                File.Delete(scanPath);
            }
            sendSizedBody(stream, Encoding.UTF8.GetBytes(report ?? string.Empty));
        }
    }
}
