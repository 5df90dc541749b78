using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using lorreBex.dataStruct;
using quadaLio.tool;

namespace quadaLio
{
    /// <summary>
    /// 사용자 키 : Secu\masterKey.rsk (비밀번호 해시로 감싼 마스터키), Secu\fileEncryptKey.rsk / confEncryptKey.rsk
    /// (마스터키 해시로 감싼 권한키). 파일 / 설정 접근키 = SHA-256(권한키) (CryptionTool.accessKeyGen 과 같은 방식).
    /// 비밀번호가 틀리면 마스터키를 풀 수 없으므로 어떤 키도 적재되지 않는다.
    /// </summary>
    partial class quadaLioServer
    {
        static string secuPath(string fileName)
        {
            return pathTool.MapPath(Program.g_curDirPath + @"\Secu\" + fileName);
        }

        /// <summary>
        /// 비밀번호 해시로 푼 마스터키 (블록 단위 길이). 틀린 해시는 패딩 검사를 우연히 통과해도
        /// 블록 단위가 아닌 길이로 풀리므로 null.
        /// </summary>
        static byte[] loadMasterKey(byte[] passwordHash)
        {
            byte[] masterKey = Program.g_CryptionTool.masterKeyLoader(secuPath("masterKey.rsk"), passwordHash);
            return masterKey != null && masterKey.Length % 16 == 0 ? masterKey : null;
        }

        /// <summary>
        /// 비밀번호 해시로 마스터키를 풀고, 그 해시로 권한키를 풀어 접근키를 만든다. 실패하면 null.
        /// </summary>
        static byte[] loadAccessKey(byte[] passwordHash, string accessKeyFile)
        {
            byte[] masterKey = loadMasterKey(passwordHash);
            if (masterKey == null)
            {
                return null;
            }
            byte[] accessKey = Program.g_CryptionTool.accessKeyLoader(secuPath(accessKeyFile), Program.g_CryptionTool.getSHA256OfByte(masterKey));
            Array.Clear(masterKey, 0, masterKey.Length);
            if (accessKey == null)
            {
                return null;
            }
            return Program.g_CryptionTool.getSHA256OfByte(accessKey);
        }

        static bool loadFileAccessKey(byte[] passwordHash)
        {
            byte[] fileKey = loadAccessKey(passwordHash, "fileEncryptKey.rsk");
            if (fileKey == null)
            {
                return false;
            }
            Program.g_CryptionTool.protectFilAccessKey(fileKey);
            Array.Clear(fileKey, 0, fileKey.Length);
            return true;
        }

        static byte[] readHash(NetworkStream stream)
        {
            byte[] buffer = new byte[1024];
            int read = stream.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                throw new IOException("해시 수신 중 연결 종료");
            }
            byte[] hash = new byte[read];
            Buffer.BlockCopy(buffer, 0, hash, 0, read);
            return hash;
        }

        /// <summary>
        /// checkMasterKey : "ready" → "giveMeCheck" → "OK" (마스터키 있음) | "NONE"
        /// </summary>
        private void checkMasterKey(NetworkStream stream)
        {
            writeText(stream, "ready");
            readText(stream);
            writeText(stream, File.Exists(secuPath("masterKey.rsk")) ? "OK" : "NONE");
        }

        /// <summary>
        /// userInitialSetting : "ready" → 비밀번호 해시 → 키 생성 후 파일 접근키 적재 → "OK" | "FAIL"
        /// </summary>
        private void userInitialSetting(NetworkStream stream)
        {
            writeText(stream, "ready");
            byte[] passwordHash = readHash(stream);

            // TB_USER's hash was stored by the login (the agent service's encryptPWHash).
            int result = Program.g_CryptionTool.masterKeyGen(passwordHash, 1);
            bool isLoaded = result > 0 && loadFileAccessKey(passwordHash);
            writeText(stream, isLoaded ? "OK" : "FAIL");
        }

        /// <summary>
        /// fileAccessKeyLoad : "ready" → 비밀번호 해시 → "OK" | "FAIL"
        /// </summary>
        private void fileAccessKeyLoad(NetworkStream stream)
        {
            writeText(stream, "ready");
            writeText(stream, loadFileAccessKey(readHash(stream)) ? "OK" : "FAIL");
        }

        /// <summary>
        /// userPWHashComparison : "ready" → 비밀번호 해시 → "OK" | "FAIL"
        /// 마스터키가 있으면 그것을 풀 수 있는지, 없으면 TB_USER 의 해시와 같은지 본다.
        /// </summary>
        private void userPWHashComparison(NetworkStream stream)
        {
            writeText(stream, "ready");
            writeText(stream, isPasswordHash(readHash(stream)) ? "OK" : "FAIL");
        }

        static bool isPasswordHash(byte[] passwordHash)
        {
            if (File.Exists(secuPath("masterKey.rsk")))
            {
                byte[] masterKey = loadMasterKey(passwordHash);
                return masterKey != null;
            }
            // TB_USER.AU_PASSWORD is the hash encrypted under itself by the agent service (encryptPWHash).
            string m_hash = Convert.ToBase64String(passwordHash);
            return new ipcTool().sendMessage(new ipcStruct() { cmd = "decryptLoginPWHash", appPropertyData = Program.g_appPropertyData, AU_PW_HASH = m_hash }) == m_hash;
        }

        static void updatePasswordHash(byte[] passwordHash)
        {
            Program.g_sqliteTool.updateTB_USER_PWHash(new tbSqlStruct() { AU_ID = Program.g_appPropertyData, AU_PASSWORD = Program.g_CryptionTool.SHA256ByteToString(passwordHash) });
        }

        /// <summary>
        /// userPWChange : "ready" → 이전 해시 → "ready" → 새 해시 → "OK" | "FAIL"
        /// 마스터키를 새 해시로 다시 감싸고 TB_USER 의 해시를 바꾼다.
        /// </summary>
        private void userPWChange(NetworkStream stream)
        {
            writeText(stream, "ready");
            byte[] oldHash = readHash(stream);
            writeText(stream, "ready");
            byte[] newHash = readHash(stream);

            string result = "OK";
            if (File.Exists(secuPath("masterKey.rsk")))
            {
                byte[] masterKey = loadMasterKey(oldHash);
                byte[] newMasterKeyFile = masterKey == null ? null : Program.g_CryptionTool.EncrytAESCrypto(masterKey, newHash);
                if (newMasterKeyFile == null)
                {
                    result = "FAIL";
                }
                else
                {
                    File.WriteAllBytes(secuPath("masterKey.rsk"), newMasterKeyFile);
                    Array.Clear(masterKey, 0, masterKey.Length);
                }
            }
            if (result == "OK")
            {
                updatePasswordHash(newHash);
            }
            writeText(stream, result);
        }

        /// <summary>
        /// userTextintegrity : "ready" → 비밀번호 해시 → 무결성 검사 결과 (100 = 정상)
        /// </summary>
        private void userTextintegrity(NetworkStream stream)
        {
            writeText(stream, "ready");
            readHash(stream);
            writeText(stream, new lorreBexTool().plainTextintegrityAgent().ToString());
        }

        /// <summary>
        /// userConfDecryption : "ready" → 비밀번호 해시 → 사용자 설정 (Secu\userConf.rsc 를 설정 접근키로 복호화) | "FAIL"
        /// </summary>
        private void userConfDecryption(NetworkStream stream)
        {
            writeText(stream, "ready");
            byte[] confKey = loadAccessKey(readHash(stream), "confEncryptKey.rsk");

            byte[] userConf = null;
            if (confKey != null && File.Exists(secuPath("userConf.rsc")))
            {
                userConf = Program.g_CryptionTool.DencrytAESCrypto(File.ReadAllBytes(secuPath("userConf.rsc")), confKey);
            }
            writeText(stream, userConf == null ? "FAIL" : Encoding.UTF8.GetString(userConf));
        }

        /// <summary>
        /// userConfChangeEncryption : "ready" → 비밀번호 해시 → "OK" → 사용자 설정 → "OK" | "FAIL"
        /// </summary>
        private void userConfChangeEncryption(NetworkStream stream)
        {
            writeText(stream, "ready");
            byte[] confKey = loadAccessKey(readHash(stream), "confEncryptKey.rsk");
            if (confKey == null)
            {
                writeText(stream, "FAIL");
                return;
            }
            writeText(stream, "OK");
            string userConf = readText(stream);

            byte[] encConf = Program.g_CryptionTool.EncrytAESCrypto(Encoding.UTF8.GetBytes(userConf), confKey);
            if (encConf == null)
            {
                writeText(stream, "FAIL");
                return;
            }
            File.WriteAllBytes(secuPath("userConf.rsc"), encConf);
            writeText(stream, "OK");
        }
    }
}
