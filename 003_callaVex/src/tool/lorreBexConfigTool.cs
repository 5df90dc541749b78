/*
 * Loads the agent version from an encrypted key=value file. It decrypts the file to a temporary
 * .dec copy through CryptionTool, scans that copy, and stores the value of the agentVersion key in
 * Program.g_agentVersion. The plain copy is deleted in finally. The decryption return code is not
 * checked; if no .dec file was produced, opening it throws FileNotFoundException, which is logged.
 */
using System;
using Newtonsoft.Json;
using System.IO;

namespace callaVex.tool
{
    class lorreBexConfigTool
    {
        public void lorreBexVersionConfigLoad()
        {
            String decConfigPath = Program.g_lorrebexVersionPath + ".dec";
            
            String line = "";

            CryptionTool cTool = new CryptionTool();
            cTool.deCryptoFileReadFromCryptoFile(Program.g_lorrebexVersionPath, decConfigPath);
            
            try
            {
                StreamReader readerLorreBexVersion = new StreamReader(decConfigPath);
                while ((line = readerLorreBexVersion.ReadLine()) != null)
                {
                    if (!line.StartsWith("#") && line.IndexOf("=") != -1)
                    {
                        // Split breaks the line at every '=', so only the text between the first
                        // and second '=' is kept; "agentVersion=1.2=x" yields "1.2".
                        String[] splitedLineArr = line.Split('=');
                        
                        // 복호화 된 정보 머리에 공백이 생기는 값 trim
                        if (splitedLineArr.Length >= 2)
                        {
                            // The key is trimmed but the value is stored as it stands, so spaces
                            // around it remain.
                            if (splitedLineArr[0].Trim().CompareTo("agentVersion") == 0)
                            {
                                Program.g_agentVersion = splitedLineArr[1];
                                Program.g_lorreBexLogger.WriteLine("[lorreBexVersionConfigLoad] g_agentVersion : " + splitedLineArr[1]);

                             }
                        }
                    }
                }
                readerLorreBexVersion.Close();
            }
            catch (FileNotFoundException ex)
			{
                Program.g_lorreBexLogger.WriteLine("[lorreBexVersionConfigLoad] 비회원 정보 가져오기 실패 : " + ex.Message);
			}
			finally
			{
                // Removing the decrypted copy leaves only the encrypted version file on disk.
                if (File.Exists(decConfigPath))
                {
                    File.Delete(decConfigPath);
                }
			}
        }
    }

}
