/*
 * Writes encrypted SHA-256 manifests of the program directory's executables, config files and
 * DLLs, then makes sure two Windows services are installed and running. raltaVikRun calls
 * makeIntegrityFile first, then handles the upgrade service and the agent service in turn. For
 * each service, reading the status of a service that is not installed throws, and the catch path
 * registers it with installutil and starts it. makeIntegrityFile builds "path=hash" listings
 * through getSHA256OfFile and hands each to enCryptoAESFileWriteFromPlanFile, which encrypts it
 * and moves the ciphertext back over the plain name. Both paths share Program.g_curDirPath and
 * Program.g_lorreBexLogger.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.ServiceProcess;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Diagnostics;
using quadaLio.tool;

namespace callaVex.tool
{
    class callaVexTool
    {
        //서비스를 설치합니다. 
        //기존에 서비스가 설치되어있는지에 따라
        //1) 서비스가 없으면 설치 후 실행
        //2) 정지 상태면 실행
        //3) 동작중이면 그대로 둔다       

        public void raltaVikRun()
        {
            try
            {
                // The manifests are written before either service is checked, so they exist by the
                // time this method starts a service.
                this.makeIntegrityFile();

                try
                {
                    ServiceController svcUpgrade = new ServiceController();
                    svcUpgrade.ServiceName = "veltaTor lorreBex Agent Upgrade Service";

                    // Only the exact state "Stopped" triggers a start; Running, StartPending,
                    // Paused and the other states go to the else branch and are only logged.
                    if (svcUpgrade.Status.ToString() == "Stopped")
                    {                        
                        svcUpgrade.Start();
                        Program.g_lorreBexLogger.WriteLine("lorreBex Upgrade Service 를 시작 합니다.");
                    }
                    else
                    {
                        Program.g_lorreBexLogger.WriteLine("lorreBex Upgrade Service  정상 상태 확인 완료.");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the try block lands here, including a failing Start on an
                    // installed service, and every such exception leads to an installutil run.
                    Program.g_lorreBexLogger.WriteLine("lorreBex Upgrade Service 를 설치 합니다." + ex.Message);
                    Process process1 = new Process();
                    // The argument is a bare file name, so installutil resolves it against its
                    // working directory; no working directory is set, so it inherits this
                    // process's current directory.
                    ProcessStartInfo startInfo1 = new ProcessStartInfo(pathTool.MapPath(Program.g_curDirPath + "\\installutil.exe"));
                    startInfo1.Arguments = "lorreBexUpdate.exe";
                    startInfo1.WindowStyle = ProcessWindowStyle.Hidden;
                    process1.StartInfo = startInfo1;
                    process1.Start();
                    // Waiting for installutil to exit makes sure registration has finished before
                    // the status is queried again.
                    process1.WaitForExit();
                    process1.Close();

                    // If registration failed, this status read throws again; the exception goes to
                    // the outer catch and the agent service step is skipped.
                    ServiceController svcUpgrade = new ServiceController();
                    svcUpgrade.ServiceName = "veltaTor lorreBex Agent Upgrade Service";

                    if (svcUpgrade.Status.ToString() == "Stopped")
                    {
                        svcUpgrade.Start();
                    }
                }


                try
                {
                    ServiceController svcAgent = new ServiceController();
                    svcAgent.ServiceName = "veltaTor lorreBex Agent Service";

                    if (svcAgent.Status.ToString() == "Stopped")
                    {
                        svcAgent.Start();
                        Program.g_lorreBexLogger.WriteLine("lorreBex Service 를 시작 합니다.");
                    }
                    else
                    {
                        Program.g_lorreBexLogger.WriteLine("lorreBex Service  정상 상태 확인 완료.");
                    }
                }
                catch (Exception)
                {
                    Program.g_lorreBexLogger.WriteLine("lorreBex Service 를 설치 합니다.");

                    Process process = new Process();
                    // The spelling differs from the upgrade path only in case, which the Windows
                    // file system ignores.
                    ProcessStartInfo startInfo = new ProcessStartInfo(pathTool.MapPath(Program.g_curDirPath + "\\installUtil.exe"));
                    startInfo.Arguments = "raltaVik.exe";
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo = startInfo;
                    process.Start();
                    process.WaitForExit();
                    process.Close();
            
                    ServiceController svcAgent = new ServiceController();
                    svcAgent.ServiceName = "veltaTor lorreBex Agent Service";

                    if (svcAgent.Status.ToString() == "Stopped")
                    {
                        svcAgent.Start();
                    }
                }

                // Logged whenever neither block let an exception escape, including when both
                // services were already running.
                Program.g_lorreBexLogger.WriteLine("lorreBex  설치 완료.");

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("lorreBex  설치 실패." + ex.Message);
            }
        }

        /// <summary>
        /// 무결성 검사에서 사용할 파일의 정보를 작성한다.
        /// 파일 형태가 [실행파일이름].exe=[파일의 HASH 키값]
        /// 으로 구성되어 있어 실제 실행파일이 변조되었을경우 탐지가 가능하다.
        /// 이후 공격자는 실행파일이 가지고 있는 hash 값의 비교대상 파일을 동시에 변조시켜야하기 때문에
        /// 공격을 어렵게 만든다.  
        /// </summary>
        public void makeIntegrityFile()
        {
            // The three manifests live in a subfolder of the program directory.
            string path = pathTool.MapPath(Program.g_curDirPath + "\\lorreBexIntegrity");

            // These names end up holding ciphertext, because each encryption call moves its .enc
            // output onto the matching plain name.
            String planPath_00 = path + Path.DirectorySeparatorChar + "lorreBexPiece00.conf";
            String planPath_01 = path + Path.DirectorySeparatorChar + "lorreBexPiece01.conf";
            String planPath_02 = path + Path.DirectorySeparatorChar + "lorreBexPiece02.conf";

            // Temporary targets only; after a successful move they no longer exist.
            String cryptoPath_00 = path + Path.DirectorySeparatorChar + "lorreBexPiece00.conf.enc";
            String cryptoPath_01 = path + Path.DirectorySeparatorChar + "lorreBexPiece01.conf.enc";
            String cryptoPath_02 = path + Path.DirectorySeparatorChar + "lorreBexPiece02.conf.enc";
           

            try
            {
                //무결성 폴더 생성
                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                
                //파일 삭제
                if (File.Exists(planPath_00))
                {
                    // Deleting first means the manifest is rebuilt from scratch; if nothing
                    // matches below, no new plain file is written. In that case ReadAllText in the
                    // encryptor throws, and closing its stream still writes one 16-byte padding
                    // block. That block is then moved to this name, so it ends up holding an
                    // encrypted empty text.
                    File.Delete(planPath_00);
                }

                //실행파일의 hash 파일 생성
                string[] yourFiles = System.IO.Directory.GetFiles(Program.g_curDirPath + Path.DirectorySeparatorChar, "*.exe");
                if (yourFiles != null && yourFiles.Length > 0)
                {
                    using (StreamWriter finalLogWr = new StreamWriter(planPath_00, false))
                    {
                        for (int i = 0; i < yourFiles.Length; i++)
                        {
                            // The ordinal, case-sensitive substring test excludes any executable
                            // whose path contains this text anywhere.
                            if (!yourFiles[i].Contains("lorreBexUninstall"))
                            {
                                finalLogWr.WriteLine(yourFiles[i] + "=" + this.getSHA256OfFile(yourFiles[i]));
                            }
                        }
                    }
                }

                // Runs whether or not a plain manifest was just written.
                this.enCryptoAESFileWriteFromPlanFile(planPath_00, cryptoPath_00);

                //파일삭제
                if (File.Exists(planPath_01))
                {
                    File.Delete(planPath_01);
                }

                //설정파일의 hash 파일 생성.
                string[] yourFilesInConf = System.IO.Directory.GetFiles(Program.g_curDirPath + Path.DirectorySeparatorChar, "*.conf");
                if (yourFilesInConf != null && yourFilesInConf.Length > 0)
                {
                    using (StreamWriter finalLogWr = new StreamWriter(planPath_01, false))
                    {
                        for (int i = 0; i < yourFilesInConf.Length; i++)
                        {
                            // This test is case-sensitive too, so only paths containing this exact
                            // lowercase text are left out.
                            if (!yourFilesInConf[i].Contains("lorrebex.conf"))
                            {
                                finalLogWr.WriteLine(yourFilesInConf[i] + "=" + this.getSHA256OfFile(yourFilesInConf[i]));
                            }
                        }
                    }
                }

                this.enCryptoAESFileWriteFromPlanFile(planPath_01, cryptoPath_01);

                //파일삭제
                if (File.Exists(planPath_02))
                {
                    File.Delete(planPath_02);
                }

                //dll 파일의 hash 파일 생성.
                string[] yourFilesInDll = System.IO.Directory.GetFiles(Program.g_curDirPath + Path.DirectorySeparatorChar, "*.dll");
                if (yourFilesInDll != null && yourFilesInDll.Length > 0)
                {
                    using (StreamWriter finalLogWr = new StreamWriter(planPath_02, false))
                    {
                        for (int i = 0; i < yourFilesInDll.Length; i++)
                        {
                            finalLogWr.WriteLine(yourFilesInDll[i] + "=" + this.getSHA256OfFile(yourFilesInDll[i]));
                        }
                    }
                }

                this.enCryptoAESFileWriteFromPlanFile(planPath_02, cryptoPath_02);

                // The three encryption return codes are not checked, so this is logged even if one
                // of them returned -1.
                Program.g_lorreBexLogger.WriteLine("에이전트 무결성 검사용 키 파일 생성에 성공했습니다.");
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so raltaVikRun goes on to the service steps after
                // this message and the log entries.
                System.Windows.Forms.MessageBox.Show("에이전트 파일 생성에 실패했습니다. 에이전트를 재설치해주세요.", "링크라이",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.None,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                Program.g_lorreBexLogger.WriteLine("[오류] lorreBexPiece 실패[1] : " + ex.Message);
                Program.g_lorreBexLogger.WriteLine(ex.StackTrace);
            }
        }

        public string getAppdataPath()
		{
            // A fixed folder under the public user profile; creation errors are swallowed, and the
            // path is returned whether or not it exists.
            string appDataPath = pathTool.MapPath(Path.Combine(@"C:\Users\Public\Roaming", "lorreBex"));

            try
            {
                if (!Directory.Exists(appDataPath))
                {
                    Directory.CreateDirectory(appDataPath);
                }
            }
            catch (Exception)
            {
            }

            return appDataPath;
        }

        public String getSHA256OfFile(String filepath)
        {
            StringBuilder sb = new StringBuilder();
            SHA256 hash = SHA256.Create();
            byte[] hashBuilder;
                       
            // FileShare.ReadWrite lets this open files that other processes still hold open for
            // writing, such as a running service's files.
            using (FileStream file = System.IO.File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {                
                hashBuilder = hash.ComputeHash(file);
                for (int i = 0; i < hashBuilder.Length; i++)
                {
                    // Each of the 32 hash bytes becomes two uppercase hex digits, for example 0x0A
                    // gives "0A", so the result is always 64 characters.
                    sb.Append(hashBuilder[i].ToString("X2"));
                }
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// 파일을 암호화 합니다.
        /// </summary>
        public int enCryptoAESFileWriteFromPlanFile(string targetPlanPath, string cryptoReturnPath)
        {
            int result = 0;

            FileStream fsCrypto = null;

            AesManaged RijndaelCipher = null;

            CryptoStream cryptoStream = null;
            try
            {

                // OpenOrCreate writes from the start of the file without truncating it; normally
                // the .enc name is absent because the previous call moved it away.
                fsCrypto = new FileStream(cryptoReturnPath, System.IO.FileMode.OpenOrCreate, FileAccess.Write);
                RijndaelCipher = new AesManaged();

                RijndaelCipher.KeySize = 256;
                // The key must be 32 bytes and the IV 16 bytes, both byte-for-byte the same as in
                // CryptionTool, or decryption there fails.
                RijndaelCipher.Key = Encoding.ASCII.GetBytes("AES256_KEY_PLACEHOLDER_000000000");
                RijndaelCipher.IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

                cryptoStream = new CryptoStream(fsCrypto,
                   RijndaelCipher.CreateEncryptor(),
                   CryptoStreamMode.Write);

                String fileRDT = File.ReadAllText(targetPlanPath);
                // UTF-16 with no byte order mark. For example, 10 characters become 20 bytes, and
                // the default PKCS7 padding grows that to 32 bytes of ciphertext.
                byte[] convertedFileRDT = Encoding.Unicode.GetBytes(fileRDT);
                cryptoStream.Write(convertedFileRDT, 0, convertedFileRDT.Length);

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[enCryptoFileWriteFromPlanFile] 파일 암호화 실패 : " + ex.Message);
                result = -1;
            }
            finally
            {
                try
                {
                    // Closing the CryptoStream writes the final padded block; this must happen
                    // before the file is closed, or the ciphertext is cut short.
                    cryptoStream.Close();
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("[enCryptoFileWriteFromPlanFile] 오류 1 : " + ex.Message);
                }
                try
                {
                    // Closing the CryptoStream already closed this file stream, so this second
                    // close has no further effect.
                    fsCrypto.Close();
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("[enCryptoFileWriteFromPlanFile] 오류 2 : " + ex.Message);
                }
                // The rename runs even after a failed encryption, so the plain name always ends up
                // with whatever ciphertext the .enc file holds.
                try
                {
                    if (File.Exists(targetPlanPath))
                    {
                        File.Delete(targetPlanPath);
                    }
                    File.Move(cryptoReturnPath, targetPlanPath);
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("[enCryptoFileWriteFromPlanFile] 파일 이름 변경 실패 : " + ex.Message);
                }
            }

            return result;
        }
    }
}
