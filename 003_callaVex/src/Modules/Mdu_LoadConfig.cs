/*
 * Loads the program's startup settings into the global Program.g_Config. It first clears any
 * leftover decrypted copy, then decrypts the config file into a ".dec" file beside it, or reads
 * the original file directly if decryption fails. Each key=value line is parsed into a dictionary,
 * and the temporary file is deleted. If any of the five required keys is missing, or no file is
 * found, it shows a message and ends the process.
 */
using callaVex.DataStruct;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace callaVex.Modules
{
    class Mdu_loadConfig : IDisposable
    {
        private bool alreadDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (this.alreadDisposed)
                return;
        }

        public void LorreBexAgentConfigLoad()
        {
            string m_config_path = Application.StartupPath;         // 대체로 .\bin\Debug\(exec path) 를 path로 지정함.
            string conf = "";

            string m_strProfileEncPath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "lorrebex.conf";
            string m_strProfileDecPath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "lorrebex.conf.dec";

            Mdu_Cryption crypt = new Mdu_Cryption();

            try
            {
                if (System.IO.File.Exists(m_strProfileDecPath))
                    System.IO.File.Delete(m_strProfileDecPath);
            }
            catch (Exception)
            {

            }

            if (crypt.deCryptoAESFileReadFromCryptoFile(m_strProfileEncPath, m_strProfileDecPath) < 0)
            {
                // A negative result means decryption failed. The file is then read as plain text
                // from the same "lorrebex.conf" path.
                m_strProfileDecPath = m_config_path + System.IO.Path.DirectorySeparatorChar + "lorrebex.conf";
            }

            Dictionary<string, string> kv_pairs = new Dictionary<string, string>();
            try
            {
                Program.g_lorreBexLogger.WriteLine("[LC] 설정 파일 로드 시작");
                System.IO.StreamReader file = new System.IO.StreamReader(m_strProfileDecPath);
                while ((conf = file.ReadLine()) != null)
                {
                    // Skips lines that start with '#' and lines that have no '='.
                    if (!conf.StartsWith("#") && conf.IndexOf("=") != -1)
                    {
                        // Cuts the line at the first '#' or tab, which drops trailing notes. For
                        // example, "adminPort = 9000 # note" becomes "adminPort = 9000 ".
                        string[] split_txt = conf.Split(new char[] { '#', '\t' });
                        conf = split_txt[0];
                        // Only the text between the first and second '=' is kept as the value, so
                        // "a=b=c" gives value "b".
                        split_txt = conf.Split(new char[] { '=' });

                        if (split_txt.Length >= 2)
                        {
                            // All spaces are removed from both key and value, even inside them. A
                            // repeated key makes Add throw, and the catch below does not handle
                            // that exception.
                            kv_pairs.Add(split_txt[0].Replace(" ", string.Empty), split_txt[1].Replace(" ", string.Empty));
                        }
                    }
                }

                file.Close();
                // Only the temporary decrypted file is deleted. The original file used by the
                // fallback path is left in place.
                if (m_strProfileDecPath.EndsWith(".dec"))
                {
                    try { System.IO.File.Delete(m_strProfileDecPath); } catch (Exception) { }
                }
                Program.g_lorreBexLogger.WriteLine("[LC] 설정 파일 읽기 성공");

                // All five keys must be present before InitConfig is built. Otherwise the program
                // exits with code 0.
                if (kv_pairs.ContainsKey("userMail") && kv_pairs.ContainsKey("frontSvrIp") && kv_pairs.ContainsKey("frontSvrPort") && kv_pairs.ContainsKey("adminIp") && kv_pairs.ContainsKey("adminPort"))
                {
                    Program.g_Config = new InitConfig(kv_pairs["userMail"], kv_pairs["frontSvrIp"], kv_pairs["frontSvrPort"], kv_pairs["adminIp"], kv_pairs["adminPort"]);
                    string naverValue;
                    // These optional keys replace the InitConfig values only when they appear in
                    // the file.
                    if (kv_pairs.TryGetValue("naverAuthUrl", out naverValue)) Program.g_Config.NAVERAUTHURL = naverValue;
                    if (kv_pairs.TryGetValue("naverTokenUrl", out naverValue)) Program.g_Config.NAVERTOKENURL = naverValue;
                    if (kv_pairs.TryGetValue("naverUserInfoUrl", out naverValue)) Program.g_Config.NAVERUSERINFOURL = naverValue;
                    if (kv_pairs.TryGetValue("naverClientId", out naverValue)) Program.g_Config.NAVERCLIENTID = naverValue;
                    if (kv_pairs.TryGetValue("naverClientSecret", out naverValue)) Program.g_Config.NAVERCLIENTSECRET = naverValue;
                    Program.g_lorreBexLogger.WriteLine("[LC] 설정 파일 로드 완료");
                }
                else
                {
                    MessageBox.Show("설정 파일을 로드하지 못했습니다.");
                    Environment.Exit(0);
                }
            }
            catch (System.IO.FileNotFoundException e)
            {
                Program.g_lorreBexLogger.WriteLine("[LC]" + e);
                MessageBox.Show("설정 파일을 로드하지 못했습니다.");
                Environment.Exit(0);
            }
        }
    }
}
