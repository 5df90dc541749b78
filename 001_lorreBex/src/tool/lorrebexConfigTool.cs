/*
 * Loads key=value settings into static fields on Program. Four loaders follow one pattern: decrypt
 * a file with CryptionTool.deCryptoFileReadFromCryptoFile into a sibling ".dec" file, read it line
 * by line, parse matching keys into globals, and delete the ".dec" file in finally.
 * lorreBexAgentUserConfigLoad parses the same kind of text from a string instead of a file.
 * httpTool builds its URLs from g_cfg_mailSvrIp and g_cfg_loginSvrIp, so the agent configuration
 * must be loaded before one is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lorreBex.tool;

namespace lorreBex.tool
{
    class lorrebexConfigTool
    {
        public lorrebexConfigTool()
        { }

        /// <summary>
        /// Reads lorrebex.conf from Program.g_curDirPath. Here the decryption runs inside the try,
        /// unlike the other loaders, so a FileNotFoundException from it is logged instead of
        /// thrown. Other exceptions, such as a bad port number, still leave the method after
        /// finally has deleted the ".dec" file.
        /// </summary>
        public void lorreBexAgentConfigLoad()
        {

            string line = "";
            string confFileName = Program.g_curDirPath + Path.DirectorySeparatorChar + "lorrebex.conf";
            string confFileName_dec = Program.g_curDirPath + Path.DirectorySeparatorChar + "lorrebex.conf.dec";

            CryptionTool tmpLorreBexConfig_Dec = new CryptionTool();

            try
            {
                
                CryptionTool cryption = new CryptionTool();
                cryption.deCryptoFileReadFromCryptoFile(confFileName, confFileName_dec);
                
                StreamReader file = new StreamReader(confFileName_dec);

                while ((line = file.ReadLine()) != null)
                {
                    // Lines are not trimmed, so only a '#' in the first column marks a comment,
                    // and "  #x=1" is still parsed.
                    if (!line.StartsWith("#"))
                    {

                        if (line.IndexOf("=") != -1)
                        {
                            string[] part = line.Split('=');

                            if (part.Length >= 2)
                            {
                                // Unknown keys are ignored, and if a key appears twice the later
                                // line wins because each match overwrites the global.
                                if (part[0].Trim().CompareTo("loginSvrIp") == 0)
                                {
                                    Program.g_cfg_loginSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("[lorreBexAgentConfigLoad] loginSvrIp : " + part[1]);
                                }
                                else if (part[0].Trim().CompareTo("loginSvrPort") == 0)
                                {
                                    // Convert.ToInt32 accepts surrounding spaces, but text that is
                                    // not a number throws FormatException. That exception is not
                                    // caught here, so lines after it are never applied.
                                    Program.g_cfg_LoginSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_loginSvrPort: " + Program.g_cfg_LoginSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("frontSvrIp") == 0)
                                {
                                    Program.g_cfg_frontSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_frontSvrIp: " + Program.g_cfg_frontSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("frontSvrPort") == 0)
                                {
                                    Program.g_cfg_frontSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_frontSvrPort: " + Program.g_cfg_frontSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("upgradeSvrIp") == 0)
                                {
                                    Program.g_cfg_upgradeSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_upgradeSvrIp: " + Program.g_cfg_upgradeSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("upgradeSvrPort") == 0)
                                {
                                    Program.g_cfg_upgradeSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_upgradeSvrPort: " + Program.g_cfg_upgradeSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("edwSvrIp") == 0)
                                {
                                    Program.g_cfg_edwSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_edwSvrIp: " + Program.g_cfg_edwSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("edwSvrPort") == 0)
                                {
                                    Program.g_cfg_edwSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_edwSvrPort: " + Program.g_cfg_edwSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("mailSvrIp") == 0)
                                {
                                    Program.g_cfg_mailSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_mailSvrIp: " + Program.g_cfg_mailSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("lorreBexSyncDisk") == 0)
                                {
                                    Program.g_lorreBexSyncDisk = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_lorreBexSyncDisk: " + Program.g_lorreBexSyncDisk);
                                }
                                else if (part[0].Trim().CompareTo("lorreBexEdition") == 0)
                                {
                                    Program.g_lorreBexEdition = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_lorreBexEdition: " + Program.g_lorreBexEdition);
                                }
                            }
                        }
                    }
                }
                file.Close();

            }
            catch (FileNotFoundException e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexAgentConfigLoad] ip 파일 가져오기 실패 : " + e.Message);
            }
            finally
            {
                // The decrypted plain-text copy is deleted whether parsing succeeded or not, so it
                // only exists while the method runs.
                if (File.Exists(confFileName_dec))
                {
                    File.Delete(confFileName_dec);
                }
            }
        }

        /// <summary>
        /// Parses configuration text that is already in memory. Splitting on both '\r' and '\n'
        /// with empty entries removed handles CRLF and LF alike. Each row is trimmed, so an
        /// indented "#" line counts as a comment here. The keys match the file loader except
        /// lorreBexEdition, which is not handled here.
        /// </summary>
        public void lorreBexAgentUserConfigLoad(string confData)
        {

            try
            {
                // A null confData throws at this Split and the empty catch absorbs it, so no
                // global changes.
                string[] rows = confData.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string row in rows)
                {
                    string line = row.Trim();

                    if (!line.StartsWith("#"))
                    {

                        if (line.IndexOf("=") != -1)
                        {
                            string[] part = line.Split('=');

                            if (part.Length >= 2)
                            {
                                if (part[0].Trim().CompareTo("loginSvrIp") == 0)
                                {
                                    Program.g_cfg_loginSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("[lorreBexAgentConfigLoad] loginSvrIp : " + part[1]);
                                }
                                else if (part[0].Trim().CompareTo("loginSvrPort") == 0)
                                {
                                    Program.g_cfg_LoginSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_frontSvrPort: " + Program.g_cfg_LoginSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("frontSvrIp") == 0)
                                {
                                    Program.g_cfg_frontSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_frontSvrIp: " + Program.g_cfg_frontSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("frontSvrPort") == 0)
                                {
                                    Program.g_cfg_frontSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_frontSvrPort: " + Program.g_cfg_frontSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("upgradeSvrIp") == 0)
                                {
                                    Program.g_cfg_upgradeSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_upgradeSvrIp: " + Program.g_cfg_upgradeSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("upgradeSvrPort") == 0)
                                {
                                    Program.g_cfg_upgradeSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_upgradeSvrPort: " + Program.g_cfg_upgradeSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("edwSvrIp") == 0)
                                {
                                    Program.g_cfg_edwSvrIp = part[1];
                                    Program.g_lorreBexLogger.WriteLine("cfg_edwSvrIp: " + Program.g_cfg_edwSvrIp);
                                }
                                else if (part[0].Trim().CompareTo("edwSvrPort") == 0)
                                {
                                    Program.g_cfg_edwSvrPort = Convert.ToInt32(part[1]);
                                    Program.g_lorreBexLogger.WriteLine("cfg_edwSvrPort: " + Program.g_cfg_edwSvrPort);
                                }
                                else if (part[0].Trim().CompareTo("mailSvrIp") == 0)
                                {
                                    // mailSvrIp and lorreBexSyncDisk are set here without a log
                                    // line, unlike the other keys.
                                    Program.g_cfg_mailSvrIp = part[1];
                                }
                                else if (part[0].Trim().CompareTo("lorreBexSyncDisk") == 0)
                                {
                                    Program.g_lorreBexSyncDisk = part[1];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds Program.g_blockCodeConf from blockCode.conf, storing every key=value line
        /// rather than a fixed key set.
        /// </summary>
        public void lorreBexBlockConfigLoad()
        {
            string confFileName = Program.g_curDirPath + Path.DirectorySeparatorChar + "blockCode.conf";
            string confFileName_dec = Program.g_curDirPath + Path.DirectorySeparatorChar + "blockCode.conf.dec";
            string line = "";

            CryptionTool cryption = new CryptionTool();
            // The dictionary is replaced before decryption, so earlier entries are gone even if
            // the load then fails.
            Program.g_blockCodeConf = new Dictionary<string, string>();

            // This call is outside the try, so an exception here leaves the method without the
            // finally cleanup.
            cryption.deCryptoFileReadFromCryptoFile(confFileName, confFileName_dec);

            try
            {

                StreamReader file = new StreamReader(confFileName_dec);

                while ((line = file.ReadLine()) != null)
                {
                    if (!line.StartsWith("#"))
                    {
                        if (line.IndexOf("=") != -1)
                        {
                            string[] part = line.Split('=');

                            if (part.Length >= 2)
                            {
                                // Keys are stored untrimmed, exactly as written. Dictionary.Add
                                // throws ArgumentException on a repeated key, and that exception
                                // is not caught here.
                                Program.g_blockCodeConf.Add(part[0], part[1]);
                            }
                        }
                    }
                }

                file.Close();

            }
            catch (FileNotFoundException e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexBlockConfigLoad] ip 파일 가져오기 실패 : " + e.Message);
            }
            finally
            {
                if (File.Exists(confFileName_dec))
                {
                    File.Delete(confFileName_dec);
                }
            }
        }

        /// <summary>
        /// Reads lorrebexupgrade.conf and uses only the VERSION key, which sets
        /// Program.g_userUpgradeVersion. Every other key is ignored.
        /// </summary>
        public void lorreBexUpGradeConfigLoad()
        {

            string confFileName = Program.g_curDirPath + Path.DirectorySeparatorChar + "lorrebexupgrade.conf";
            string confFileName_dec = Program.g_curDirPath + Path.DirectorySeparatorChar + "lorrebexupgrade.conf.dec";
            string line = "";

            CryptionTool cryption = new CryptionTool();
            cryption.deCryptoFileReadFromCryptoFile(confFileName, confFileName_dec);


            try
            {
                StreamReader file = new StreamReader(confFileName_dec);

                while ((line = file.ReadLine()) != null)
                {
                    if (!line.StartsWith("#"))
                    {
                        if (line.IndexOf("=") != -1)
                        {
                            string[] part = line.Split('=');

                            if (part.Length >= 2)
                            {
                                if (part[0].Trim().CompareTo("VERSION") == 0)
                                {
                                    Program.g_userUpgradeVersion = part[1];
                                }
                            }
                        }
                    }
                }

                file.Close();

            }
            catch (FileNotFoundException e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexUpGradeConfigLoad] ip 파일 가져오기 실패 : " + e.Message);
            }
            finally
            {
                if (File.Exists(confFileName_dec))
                {
                    File.Delete(confFileName_dec);
                }
            }
        }

        /// <summary>
        /// The file path comes whole from Program.g_lorrebexVersionPath, and the decrypted copy is
        /// that path plus ".dec". Only agentVersion is taken, into Program.g_agentVersion.
        /// </summary>
        public void lorreBexVersionConfigLoad()
        {
            string line = "";
            string confFileName = Program.g_lorrebexVersionPath + ".dec";

            CryptionTool cryption = new CryptionTool();

            cryption.deCryptoFileReadFromCryptoFile(Program.g_lorrebexVersionPath, confFileName);

            try
            {
                
                StreamReader file = new StreamReader(confFileName);

                while ((line = file.ReadLine()) != null)
                {
                    if (!line.StartsWith("#"))
                    {
                        if (line.IndexOf("=") != -1)
                        {
                            string[] part = line.Split('=');

                            if (part.Length >= 2)
                            {
                                if (part[0].Trim().CompareTo("agentVersion") == 0)
                                {
                                    Program.g_agentVersion = part[1];
                                    Program.g_lorreBexLogger.WriteLine("[lorreBexVersionConfigLoad] g_agentVersion : " + part[1]);
                                }
                            }
                        }
                    }
                }
                file.Close();

            }
            catch (FileNotFoundException e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexVersionConfigLoad] 비회원 정보 가져오기 실패 : " + e.Message);
            }
            finally
            {
                if (File.Exists(confFileName))
                {
                    File.Delete(confFileName);
                }
            }
        }
    }
}
