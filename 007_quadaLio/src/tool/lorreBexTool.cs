using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace quadaLio.tool
{
    internal class lorreBexTool
    {
        #region deviceNum
        private struct WTS_SESSION_INFO
        {
            public Int32 SessionID;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pWinStationName;

            public WTS_CONNECTSTATE_CLASS State;
        }

        public enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }

        public enum TOKEN_TYPE
        {
            TokenPrimary = 1,
            TokenImpersonation
        }

        public enum SECURITY_IMPERSONATION_LEVEL
        {
            SecurityAnonymous,
            SecurityIdentification,
            SecurityImpersonation,
            SecurityDelegation
        }

        static UInt32 STANDARD_RIGHTS_REQUIRED = 0x000F0000;
        static UInt32 STANDARD_RIGHTS_READ = 0x00020000;
        static UInt32 TOKEN_ASSIGN_PRIMARY = 0x00000001;
        static UInt32 TOKEN_DUPLICATE = 0x00000002;
        static UInt32 TOKEN_IMPERSONATE = 0x00000004;
        static UInt32 TOKEN_QUERY = 0x00000008;
        static UInt32 TOKEN_QUERY_SOURCE = 0x00000010;
        static UInt32 TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        static UInt32 TOKEN_ADJUST_GROUPS = 0x00000040;
        static UInt32 TOKEN_ADJUST_DEFAULT = 0x00000080;
        static UInt32 TOKEN_ADJUST_SESSIONID = 0x00000100;
        static UInt32 TOKEN_READ = (STANDARD_RIGHTS_READ | TOKEN_QUERY);
        static UInt32 TOKEN_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | TOKEN_ASSIGN_PRIMARY |
                                          TOKEN_DUPLICATE | TOKEN_IMPERSONATE | TOKEN_QUERY | TOKEN_QUERY_SOURCE |
                                          TOKEN_ADJUST_PRIVILEGES | TOKEN_ADJUST_GROUPS | TOKEN_ADJUST_DEFAULT |
                                          TOKEN_ADJUST_SESSIONID);

        [DllImport("advapi32.dll", EntryPoint = "DuplicateTokenEx", SetLastError = true, CharSet = CharSet.Auto,
            CallingConvention = CallingConvention.StdCall)]
        public static extern bool DuplicateTokenEx(
            IntPtr existingToken,
            uint desiredAccess,
            IntPtr tokenAttributes,
            SECURITY_IMPERSONATION_LEVEL impersonationLevel,
            TOKEN_TYPE tokenType,
            out IntPtr newToken);

        [DllImport("wtsapi32.dll", EntryPoint = "WTSQueryUserToken", SetLastError = true, CharSet = CharSet.Auto,
           CallingConvention = CallingConvention.StdCall)]
        static extern bool WTSQueryUserToken(Int32 sessionId, out IntPtr tokenHandle);

        [DllImport("wtsapi32.dll", EntryPoint = "WTSEnumerateSessions", SetLastError = true, CharSet = CharSet.Auto,
            CallingConvention = CallingConvention.StdCall)]
        static extern int WTSEnumerateSessions(IntPtr hServer,
                                Int32 Reserved,
                                Int32 Version,
                               ref IntPtr ppSessionInfo,
                               ref Int32 pCount);

        [DllImport("wtsapi32.dll", ExactSpelling = true, SetLastError = false)]
        public static extern void WTSFreeMemory(IntPtr memory);

        public string getAppdataPath()
        {
            string appDataPath = pathTool.MapPath(Path.Combine(@"C:\Users\Public\Roaming", "lorreBex"));
            try
            {
                if (!Directory.Exists(appDataPath))
                {
                    Directory.CreateDirectory(appDataPath);
                }
            }
            catch (Exception) { }

            return appDataPath;
        }

        public IntPtr GetCurrentUserToken()
        {
            IntPtr userHandle = IntPtr.Zero;
            IntPtr primaryTokenHandle = IntPtr.Zero;
            int userSessionId = 0;

            IntPtr hServer = IntPtr.Zero;
            IntPtr pSessionInfo = IntPtr.Zero;
            Int32 sessionCount = 0;

            WTSEnumerateSessions(hServer, 0, 1, ref pSessionInfo, ref sessionCount);

            Int32 dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
            long current = pSessionInfo.ToInt64();
            for (int i = 0; i < sessionCount; i++)
            {
                WTS_SESSION_INFO si = (WTS_SESSION_INFO)Marshal.PtrToStructure(new IntPtr(current), typeof(WTS_SESSION_INFO));
                if (si.State == WTS_CONNECTSTATE_CLASS.WTSActive)
                {
                    userSessionId = si.SessionID;
                    break;
                }

                current += dataSize;
            }

            WTSFreeMemory(pSessionInfo);

            bool retVal = WTSQueryUserToken(userSessionId, out userHandle);
            if (retVal == false)
            {
                return IntPtr.Zero;
            }

            retVal = DuplicateTokenEx(userHandle, TOKEN_ASSIGN_PRIMARY | TOKEN_ALL_ACCESS, IntPtr.Zero,
                      SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation,
                      TOKEN_TYPE.TokenPrimary, out primaryTokenHandle);

            if (retVal == false)
            {
                return IntPtr.Zero;
            }

            return primaryTokenHandle;
        }

        public int secuFrameProcKill(string targetProcName)
        {
            int resultCnt = 0;

            Process[] processArr = Process.GetProcessesByName(targetProcName);
            Process nowProcInst = Process.GetCurrentProcess();

            foreach (Process processObj in processArr)
            {
                if (processObj.Id != nowProcInst.Id)
                {
                    processObj.Kill();
                    resultCnt++;
                }
            }

            return resultCnt;
        }

        public int secuFrameProcActiveCheck(string targetProcName)
        {
            int resultCnt = 0;

            Process[] processArr = Process.GetProcessesByName(targetProcName);
            Process nowProcInst = Process.GetCurrentProcess();

            foreach (Process processObj in processArr)
            {
                if (processObj.Id != nowProcInst.Id)
                {
                    resultCnt++;
                    break;
                }
            }

            return resultCnt;
        }

        public Process[] getProcessPid(string targetProcName)
        {
            return Process.GetProcessesByName(targetProcName);
        }

        #endregion

        #region agentIntegrity
        private string getUserDomain(string _lorreBexAccount)
        {
            SelectQuery query = new SelectQuery("Select * from Win32_UserAccount");
            ManagementScope scope = new ManagementScope("root\\CIMV2");
            using (ManagementObjectSearcher getSearcher = new ManagementObjectSearcher(scope, query))
            {
                foreach (ManagementObject mo in getSearcher.Get())
                {
                    if (mo["Name"].Equals(_lorreBexAccount))
                    {
                        return mo["Domain"].ToString();
                    }
                }
            }

            return "";
        }

        public int integrityAgent()
        {
            string integrityPath = Application.StartupPath;
            string integrityParentPath = pathTool.MapPath(getAppdataPath() + @"\lorreBexIntegrity");

            string integrityTargetFile1 = integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece00.conf.dec";
            string integrityTargetFile2 = integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece01.conf.dec";
            string integrityTargetFile3 = integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece02.conf.dec";

            try
            {
                if (!Directory.Exists(integrityParentPath))
                {
                    Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[2] - Integrity 디렉토리 손상 의심. 에이전트를 재설치해야합니다.");
                    return -60;
                }
                else
                {
                    //==> integrityTargetFile1
                    try
                    {
                        if (File.Exists(integrityTargetFile1))
                        {
                            File.Delete(integrityTargetFile1);
                        }
                    }
                    catch (Exception) { }

                    if (deCryptoFileReadFromCryptoFile(integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece00.conf", integrityTargetFile1) < 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[3] - lorreBexPiece 손상 의심. 에이전트를 재설치해야합니다.");
                        return -100;
                    }
                    if (!File.Exists(integrityTargetFile1))
                    {
                        Thread.Sleep(5000);
                    }

                    int resInt = compareHash(integrityTargetFile1);
                    if (resInt < 0)
                    {
                        return resInt;
                    }

                    try
                    {
                        if (File.Exists(integrityTargetFile1))
                        {
                            File.Delete(integrityTargetFile1);
                        }
                    }
                    catch (Exception) { }

                    //==> integrityTargetFile2
                    try
                    {
                        if (File.Exists(integrityTargetFile2))
                        {
                            File.Delete(integrityTargetFile2);
                        }
                    }
                    catch (Exception) { }

                    if (deCryptoFileReadFromCryptoFile(integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece01.conf", integrityTargetFile2) < 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[6] - lorreBexPiece 손상 의심. 에이전트를 재설치해야합니다.");
                        return -200;
                    }
                    if (!File.Exists(integrityTargetFile2))
                    {
                        Thread.Sleep(5000);
                    }

                    resInt = compareHash(integrityTargetFile2);
                    if (resInt < 0)
                    {
                        return resInt;
                    }

                    try
                    {
                        if (File.Exists(integrityTargetFile2))
                        {
                            File.Delete(integrityTargetFile2);
                        }
                    }
                    catch (Exception) { }

                    //==> integrityTargetFile3
                    try
                    {
                        if (File.Exists(integrityTargetFile3))
                        {
                            File.Delete(integrityTargetFile3);
                        }
                    }
                    catch (Exception) { }

                    if (deCryptoFileReadFromCryptoFile(integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece02.conf", integrityTargetFile3) < 0)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[7] - lorreBexPiece 손상 의심. 에이전트를 재설치해야합니다.");
                        return -300;
                    }
                    if (!File.Exists(integrityTargetFile3))
                    {
                        Thread.Sleep(5000);
                    }

                    resInt = compareHash(integrityTargetFile3);
                    if (resInt < 0)
                    {
                        return resInt;
                    }

                    try
                    {
                        if (File.Exists(integrityTargetFile3))
                        {
                            File.Delete(integrityTargetFile3);
                        }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[1] : " + e.Message);
                Program.g_lorreBexLogger.WriteLine(e.StackTrace);

                return -400;
            }

            return 100;
        }

        public int plainTextintegrityAgent()
        {
            // The install manager writes the pieces encrypted into the program folder: each is read
            // through its decrypted copy, as integrityAgent does.
            string integrityParentPath = pathTool.MapPath(Program.g_curDirPath + @"\lorreBexIntegrity");

            string integrityTargetFile1 = integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece00.conf";
            string integrityTargetFile2 = integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece01.conf";
            string integrityTargetFile3 = integrityParentPath + "" + Path.DirectorySeparatorChar + "" + "lorreBexPiece02.conf";

            try
            {
                if (!Directory.Exists(integrityParentPath))
                {
                    Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[2] - Integrity 디렉토리 손상 의심. 에이전트를 재설치해야합니다.");
                    return -60;
                }
                else
                {
                    //==> integrityTargetFile1
                    if (deCryptoFileReadFromCryptoFile(integrityTargetFile1, integrityTargetFile1 + ".dec") < 0)
                    {
                        return -100;
                    }
                    int resInt = compareHash(integrityTargetFile1 + ".dec");
                    File.Delete(integrityTargetFile1 + ".dec");
                    if (resInt < 0)
                    {
                        return resInt;
                    }

                    //==> integrityTargetFile2
                    if (deCryptoFileReadFromCryptoFile(integrityTargetFile2, integrityTargetFile2 + ".dec") < 0)
                    {
                        return -200;
                    }
                    resInt = compareHash(integrityTargetFile2 + ".dec");
                    File.Delete(integrityTargetFile2 + ".dec");
                    if (resInt < 0)
                    {
                        return resInt;
                    }

                    //==> integrityTargetFile3
                    if (deCryptoFileReadFromCryptoFile(integrityTargetFile3, integrityTargetFile3 + ".dec") < 0)
                    {
                        return -300;
                    }
                    resInt = compareHash(integrityTargetFile3 + ".dec");
                    File.Delete(integrityTargetFile3 + ".dec");
                    if (resInt < 0)
                    {
                        return resInt;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[1] : " + e.Message);
                Program.g_lorreBexLogger.WriteLine(e.StackTrace);

                return -400;
            }

            return 100;
        }

        public int deCryptoFileReadFromCryptoFile(string targetCrpytoPath, string planReturnPath)
        {
            int resultInt = 0;
            FileStream fsCrypt = null;
            AesManaged aesManaged = null;
            CryptoStream cryptoStream = null;
            try
            {
                fsCrypt = new FileStream(targetCrpytoPath, FileMode.Open, FileAccess.Read);
                aesManaged = new AesManaged();
                aesManaged.KeySize = 256;
                // The key and IV the install manager writes the pieces with (callaVexTool.enCryptoAESFileWriteFromPlanFile).
                aesManaged.Key = Encoding.ASCII.GetBytes("AES256_KEY_PLACEHOLDER_000000000");
                aesManaged.IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

                cryptoStream = new CryptoStream(fsCrypt, aesManaged.CreateDecryptor(), CryptoStreamMode.Read);

                StreamReader streamReader = new StreamReader(cryptoStream, Encoding.Unicode, true);

                string readCryptoText = streamReader.ReadToEnd();

                streamReader.Close();
                fsCrypt.Close();

                File.WriteAllText(planReturnPath, readCryptoText);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[deCryptoFileReadFromCryptoFile] 파일 복호화 실패 : " + e.Message);

                resultInt = -1;
            }
            finally
            {
                try
                {
                    cryptoStream.Close();
                }
                catch (Exception) { }

                try
                {
                    fsCrypt.Close();
                }
                catch (Exception) { }
            }

            return resultInt;
        }

        private int compareHash(string filePath)
        {
            try
            {
                using (StreamReader srReader = new StreamReader(filePath))
                {
                    string strReadLine = "";
                    while ((strReadLine = srReader.ReadLine()) != null)
                    {
                        if (strReadLine.IndexOf("=") != -1)
                        {
                            string[] realPathAndHashArr = strReadLine.Split('=');
                            if (realPathAndHashArr.Length >= 2)
                            {
                                string realPathHash = GetSHA256OfFile(realPathAndHashArr[0]);
                                if (realPathHash.Equals("fail"))
                                {
                                    Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[4] - " + realPathAndHashArr[0] + " 손상 의심. 에이전트를 재설치해야합니다.");
                                    return -99;
                                }
                                else if (!realPathAndHashArr[1].Equals(realPathHash))
                                {
                                    Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[5] - " + realPathAndHashArr[0] + " 손상 의심. 에이전트를 재설치해야합니다.");
                                    return -199;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { return -999; }

            return 1;
        }

        public string GetSHA256OfFile(string filepath)
        {
            StringBuilder result = new StringBuilder();

            SHA256 hashTool = SHA256.Create();
            int readSize = 4096;
            int bytesRead;
            byte[] buffer = new byte[readSize];

            using (FileStream fs = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                while ((bytesRead = fs.Read(buffer, 0, readSize)) != 0)
                {
                    hashTool.TransformBlock(buffer, 0, bytesRead, buffer, 0);
                }

                hashTool.TransformFinalBlock(buffer, 0, 0);

                foreach (byte temp in hashTool.Hash)
                    result.Append(temp.ToString("X2"));
            }

            return result.ToString();
        }

        public string GetSHA256OfString(string plainString)
        {
            SHA256Managed crypt = new SHA256Managed();
            StringBuilder hash = new StringBuilder();
            foreach (byte theByte in crypt.ComputeHash(Encoding.UTF8.GetBytes(plainString)))
            {
                hash.Append(theByte.ToString("x2"));
            }
            return hash.ToString();
        }

        public string EncodeTo64(string toEncode)
        {
            string returnValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode));
            return returnValue;
        }

        public string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public string RSAEncrypt(string getValue, string publicKey)
        {
            RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();
            rsaCryptoServiceProvider.FromXmlString(publicKey);
            var utf8 = new UTF8Encoding();
            var getByte = utf8.GetBytes(getValue);
            var encryptObj = rsaCryptoServiceProvider.Encrypt(getByte, false);
            return Convert.ToBase64String(encryptObj);
        }

        public string RSADecrypt(string getValue, string privateKey)
        {
            RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();
            rsaCryptoServiceProvider.FromXmlString(privateKey);

            byte[] encryptedData = Convert.FromBase64String(getValue);
            byte[] decryptedData = rsaCryptoServiceProvider.Decrypt(encryptedData, false);

            return new UTF8Encoding().GetString(decryptedData, 0, decryptedData.Length);
        }

        #endregion

        public string GetRandCharset(int _resLent)
        {
            //난수 발생용 객체 생성
            using (RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider())
            {
                string resValue = string.Empty;
                byte[] oneByte = new byte[1];

                for (int i = 0; i < _resLent; i++)
                {
                    do
                    {
                        rand.GetBytes(oneByte);
                    } while (oneByte[0] >= 250);

                    resValue += (oneByte[0] % 10).ToString();
                }

                return resValue;
            }
        }

        public int CheckUsedFile(string _filePath)
        {
            try
            {
                using (File.Open(_filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                { return 1; }
            }
            catch (IOException)
            {
                return 0;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("파일 검사 실패:" + e.Message);
                return -1;
            }
        }
    }
}
