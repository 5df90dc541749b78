using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using raltaVik.dataStruct;
using raltaVik.tool;

namespace raltaVik
{
    /// <summary>
    /// Serves one 5250 client: reads its marshalled ipcStruct, runs the command and answers the way
    /// the clients' ipcTool read it (most read one text reply of up to 1024 bytes, then the
    /// connection is closed; an empty answer is a close without data).
    /// </summary>
    class ipcServerThread
    {
        private TcpClient m_ipcClntSocket;
        private ipcTool m_ipcTool = new ipcTool();

        /// <summary>
        /// Ledgers handed over by "add transaction" until evleLor takes them, by copyright hash: one take per add,
        /// the newest first (an add no task ever takes stays below the later ones).
        /// </summary>
        private static ConcurrentDictionary<string, ConcurrentStack<string>> m_transactionMap = new ConcurrentDictionary<string, ConcurrentStack<string>>();

        private const string NONE_MSG = "none Msg";

        public ipcServerThread(TcpClient _ipcClntSocket)
        {
            m_ipcClntSocket = _ipcClntSocket;
        }

        public void Start()
        {
            try
            {
                using (NetworkStream stream = m_ipcClntSocket.GetStream())
                {
                    int m_structSize = Marshal.SizeOf(typeof(ipcStruct));
                    byte[] m_recvBuffer = new byte[m_structSize];
                    int m_recvSize = 0;

                    while (m_recvSize < m_structSize)
                    {
                        int n = stream.Read(m_recvBuffer, m_recvSize, m_structSize - m_recvSize);
                        if (n == 0)
                        {
                            break;
                        }
                        m_recvSize += n;

                        // ipcTool.addCertInstall sends its command as plain text and waits for an answer.
                        if (m_recvSize == 14 && Encoding.UTF8.GetString(m_recvBuffer, 0, m_recvSize) == "addCertInstall")
                        {
                            addCertInstallText(stream);
                            return;
                        }
                    }
                    if (m_recvSize < m_structSize)
                    {
                        Program.g_lorreBexLogger.WriteLine("[ipcServerThread] 수신 데이터 부족 : " + m_recvSize);
                        return;
                    }

                    ipcStruct m_ipcStruct = m_ipcTool.ByteToStruct<ipcStruct>(m_recvBuffer);
                    Program.g_lorreBexLogger.WriteLine("[ipcServerThread] cmd : " + m_ipcStruct.cmd);

                    cmdDataStruct m_cmdData = new cmdDataStruct();
                    m_cmdData.cmd = m_ipcStruct.cmd;
                    m_cmdData.appPropertyData = m_ipcStruct.appPropertyData;
                    m_cmdData.registryKey = m_ipcStruct.registryKey;
                    m_cmdData.registryValue = m_ipcStruct.registryValue;

                    try
                    {
                        runCommand(m_ipcStruct, m_cmdData, stream);
                    }
                    catch (Exception e)
                    {
                        Program.g_lorreBexLogger.WriteLine("[ipcServerThread] " + m_cmdData.cmd + " 실패 : " + e.Message);
                        m_cmdData.responseMsg = "fail";
                    }

                    if (m_cmdData.responseMsg.Length > 0)
                    {
                        sendText(stream, m_cmdData.responseMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ipcServerThread] 통신 오류 : " + e.Message);
            }
            finally
            {
                m_ipcClntSocket.Close();
            }
        }

        /// <summary>
        /// Runs one command. The answer goes into responseMsg; the commands with an exchange of
        /// their own write on the stream and leave responseMsg empty.
        /// </summary>
        private void runCommand(ipcStruct m_ipcStruct, cmdDataStruct m_cmdData, NetworkStream stream)
        {
            switch (m_cmdData.cmd)
            {
                /* registry */
                case "registry save":
                    Program.g_registryTool.saveValue(m_cmdData.appPropertyData, m_cmdData.registryKey, m_cmdData.registryValue);
                    m_cmdData.responseMsg = "success";
                    break;

                case "registry query":
                    if (m_cmdData.registryKey.Length == 0)
                    {
                        sendRegKeysValues(stream, Program.g_registryTool.queryValues(m_cmdData.appPropertyData));
                        break;
                    }
                    m_cmdData.responseMsg = Program.g_registryTool.queryValue(m_cmdData.appPropertyData, m_cmdData.registryKey) ?? NONE_MSG;
                    break;

                /* program that opens a file type, per user */
                case "checkconnectProc":
                    Program.g_registryTool.saveValue("connectProc\\" + m_cmdData.appPropertyData, m_cmdData.registryKey, m_cmdData.registryValue);
                    m_cmdData.responseMsg = "success";
                    break;

                case "getConnectProcValue":
                    m_cmdData.responseMsg = Program.g_registryTool.queryValue("connectProc\\" + m_cmdData.appPropertyData, m_cmdData.registryKey) ?? NONE_MSG;
                    break;

                /* login */
                case "agent login":
                    Program.g_appPropertyData = m_cmdData.appPropertyData;
                    Program.g_appPropertyDataHash = sqliteTool.computeSHA256Hash(m_cmdData.appPropertyData);
                    Program.g_lorreBexFlagStruct.lorreBexAgentLoginSuccessFlag = true;
                    m_cmdData.responseMsg = "success";
                    break;

                case "logout":
                    Program.g_lorreBexFlagStruct.lorreBexAgentLoginSuccessFlag = false;
                    Program.g_appPropertyData = string.Empty;
                    Program.g_appPropertyDataHash = string.Empty;
                    m_cmdData.responseMsg = "success";
                    break;

                /* network tasks of the logged-in user */
                case "add task":
                    {
                        tbSqlStruct m_task = new tbSqlStruct();
                        long.TryParse(m_ipcStruct.NT_CODE, out m_task.NT_CODE);
                        m_task.FI_FILENAME = m_ipcStruct.FI_FILENAME;
                        m_task.FI_FILENAMECODE = m_ipcStruct.FI_FILENAMECODE;
                        m_task.FI_FILENAMECODE_OLD = m_ipcStruct.FI_FILENAMECODE_OLD;
                        m_task.NP_COMMAND = m_ipcStruct.NP_COMMAND;
                        m_task.NP_WORKIP = m_ipcStruct.NP_WORKIP;
                        long.TryParse(m_ipcStruct.NP_WORKPORT, out m_task.NP_WORKPORT);
                        m_task.NP_AU_ID = m_ipcStruct.AU_ID;
                        m_task.NP_RCV_USER_ID = m_ipcStruct.NP_RCP_AU_ID;
                        m_task.NP_RCV_USER_PK = m_ipcStruct.NP_RCP_AU_PK;
                        m_task.NP_EDW_ID = m_ipcStruct.EDW_ID;
                        m_task.NP_TOKEN = m_ipcStruct.tokenHexDataHash;
                        m_task.NP_AGENT_SEND_VERSION = m_ipcStruct.NP_AGENT_SEND_VERSION;
                        if (m_task.NT_CODE <= 0)
                        {
                            m_cmdData.responseMsg = "fail";
                            break;
                        }
                        long m_npIdx = new sqliteTool(Program.g_appPropertyData).insertTask(m_task, Program.g_appPropertyData);
                        Program.g_lorreBexLogger.WriteLine("[add task] NT_CODE : " + m_task.NT_CODE + " NP_IDX : " + m_npIdx);
                        m_cmdData.responseMsg = "success";
                    }
                    break;

                case "end task":
                    {
                        long m_ntCode;
                        long.TryParse(m_ipcStruct.NT_CODE, out m_ntCode);
                        m_cmdData.responseMsg = new sqliteTool(Program.g_appPropertyData).endTask(m_ntCode) < 0 ? "fail" : "success";
                    }
                    break;

                /* ledgers */
                case "add transaction":
                    m_transactionMap.GetOrAdd(m_ipcStruct.FI_COPYRIGHTHASH, _ => new ConcurrentStack<string>()).Push(m_ipcStruct.TRANSACTION);
                    m_cmdData.responseMsg = "success";
                    break;

                case "take transaction":
                    takeTransaction(stream, m_ipcStruct.FI_COPYRIGHTHASH);
                    break;

                /* certificates */
                case "addCertInstall":
                case "delCertInstall":
                    m_cmdData.responseMsg = certInstall(m_ipcStruct.cmd, m_ipcStruct.certUrl, m_ipcStruct.certPwd);
                    break;

                /* TB_USER: auto login and password hashes */
                case "checkautoLoginFlag":
                    {
                        tbSqlStruct m_user = userDb(m_ipcStruct).selectTB_USER(userId(m_ipcStruct));
                        m_cmdData.responseMsg = m_user != null ? m_user.AU_AUTOLOGIN.ToString() : m_ipcStruct.AU_AUTOLOGIN;
                    }
                    break;

                case "noneUserAutoLogin":
                    userDb(m_ipcStruct).updateTB_USER(userId(m_ipcStruct), "AU_AUTOLOGIN", 1);
                    m_cmdData.responseMsg = "true";
                    break;

                case "updateMACValue":
                    userDb(m_ipcStruct).updateTB_USER(userId(m_ipcStruct), "AU_MAC", m_ipcStruct.AU_MAC);
                    m_cmdData.responseMsg = "success";
                    break;

                case "getAutoLoginDate":
                    {
                        tbSqlStruct m_user = userDb(m_ipcStruct).selectTB_USER(userId(m_ipcStruct));
                        m_cmdData.responseMsg = m_user != null ? m_user.AU_AUTOLOGINDATE : string.Empty;
                    }
                    break;

                case "getAutoLoginPWHash":
                    {
                        tbSqlStruct m_user = userDb(m_ipcStruct).selectTB_USER(userId(m_ipcStruct));
                        m_cmdData.responseMsg = m_user != null ? m_user.AU_AUTOLOGINPWHASH : string.Empty;
                    }
                    break;

                case "getLoginPWHash":
                    {
                        tbSqlStruct m_user = userDb(m_ipcStruct).selectTB_USER(userId(m_ipcStruct));
                        m_cmdData.responseMsg = m_user != null ? m_user.AU_PASSWORD : string.Empty;
                    }
                    break;

                // The next auto-login secret: the new random hash, encrypted under the next login
                // date, goes to the login server; the date is kept for decryptAutoLoginPWHash.
                case "encryptAutoLoginPWHash":
                    userDb(m_ipcStruct).updateTB_USER(userId(m_ipcStruct), "AU_AUTOLOGINDATE", m_ipcStruct.AU_AUTOLOGINDATE);
                    m_cmdData.responseMsg = encryptHash(m_ipcStruct.AU_AUTOLOGINPWHASH, m_ipcStruct.AU_AUTOLOGINDATE);
                    break;

                case "decryptAutoLoginPWHash":
                    m_cmdData.responseMsg = decryptHash(m_ipcStruct.AU_AUTOLOGINPWHASH, m_ipcStruct.AU_AUTOLOGINDATE);
                    break;

                // Keeps the password hash encrypted under the auto-login hash (AU_AUTOLOGINPWHASH)
                // and under itself (AU_PASSWORD, the login hash getLoginPWHash returns).
                case "encryptPWHash":
                    {
                        sqliteTool m_db = userDb(m_ipcStruct);
                        m_db.updateTB_USER(userId(m_ipcStruct), "AU_AUTOLOGINPWHASH", encryptHash(m_ipcStruct.AU_PW_HASH, m_ipcStruct.AU_AUTOLOGINPWHASH));
                        m_db.updateTB_USER(userId(m_ipcStruct), "AU_PASSWORD", encryptHash(m_ipcStruct.AU_PW_HASH, m_ipcStruct.AU_PW_HASH));
                        m_cmdData.responseMsg = "success";
                    }
                    break;

                // Decrypts AU_AUTOLOGINPWHASH, or the stored login hash when none is sent, with AU_PW_HASH as key.
                case "decryptLoginPWHash":
                    {
                        string m_cipher = m_ipcStruct.AU_AUTOLOGINPWHASH;
                        if (m_cipher.Length == 0)
                        {
                            tbSqlStruct m_user = userDb(m_ipcStruct).selectTB_USER(userId(m_ipcStruct));
                            m_cipher = m_user != null ? m_user.AU_PASSWORD : string.Empty;
                        }
                        m_cmdData.responseMsg = decryptHash(m_cipher, m_ipcStruct.AU_PW_HASH);
                    }
                    break;

                case "encryptUserPWHash":
                    m_cmdData.responseMsg = encryptHash(m_ipcStruct.privateKey, m_ipcStruct.AU_PW_HASH);
                    break;

                /* secure disk */
                case "vhd create":
                    m_cmdData.responseMsg = new vhdTool().vhdCreate(m_ipcStruct.vhdPath, m_ipcStruct.vhdName);
                    break;

                case "vhd mount":
                    m_cmdData.responseMsg = new vhdTool().vhdMount(m_ipcStruct.vhdPath, m_ipcStruct.vhdName);
                    break;

                case "vhd unmount":
                case "driveoff":
                    m_cmdData.responseMsg = new vhdTool().vhdUnmount();
                    break;

                case "vhd check":
                    m_cmdData.responseMsg = new vhdTool().vhdCheck();
                    break;

                case "previous vhd check":
                    m_cmdData.responseMsg = new vhdTool().previousVhdCheck();
                    break;

                case "vhd delete":
                    m_cmdData.responseMsg = new vhdTool().vhdDelete();
                    break;

                /* Windows rights on the secure disk and the Explorer context menu: nothing to do here */
                case "authority grant":
                case "authority revoke":
                case "user grant":
                case "unRegisterMouseClickMenu":
                    Program.g_lorreBexLogger.WriteLine("[ipcServerThread] " + m_cmdData.cmd + " : " + m_ipcStruct.userName);
                    m_cmdData.responseMsg = "success";
                    break;

                default:
                    Program.g_lorreBexLogger.WriteLine("[ipcServerThread] 알 수 없는 명령 : " + m_cmdData.cmd);
                    m_cmdData.responseMsg = "fail";
                    break;
            }
        }

        private static void sendText(NetworkStream stream, string _text)
        {
            byte[] m_sendMsg = Encoding.UTF8.GetBytes(_text);
            stream.Write(m_sendMsg, 0, m_sendMsg.Length);
        }

        private static string readText(NetworkStream stream)
        {
            byte[] m_readMsg = new byte[1024];
            int n = stream.Read(m_readMsg, 0, m_readMsg.Length);
            return Encoding.UTF8.GetString(m_readMsg, 0, n);
        }

        /// <summary>
        /// ipcTool.getRegKeysValues: the number of 1024-byte blocks, "go", the blocks ("key\tvalue\n"
        /// lines, each block padded with '\n'), "end", a closing reply.
        /// </summary>
        private static void sendRegKeysValues(NetworkStream stream, Dictionary<string, string> _values)
        {
            List<byte[]> m_blocks = new List<byte[]>();
            StringBuilder m_block = new StringBuilder();
            foreach (KeyValuePair<string, string> m_pair in _values)
            {
                string m_line = m_pair.Key + "\t" + m_pair.Value + "\n";
                if (m_block.Length > 0 && Encoding.UTF8.GetByteCount(m_block.ToString() + m_line) > 1024)
                {
                    m_blocks.Add(padBlock(m_block.ToString()));
                    m_block.Clear();
                }
                m_block.Append(m_line);
            }
            if (m_block.Length > 0)
            {
                m_blocks.Add(padBlock(m_block.ToString()));
            }

            sendText(stream, m_blocks.Count.ToString());
            readText(stream);
            foreach (byte[] m_data in m_blocks)
            {
                stream.Write(m_data, 0, m_data.Length);
            }
            readText(stream);
            sendText(stream, "success");
        }

        private static byte[] padBlock(string _block)
        {
            byte[] m_data = Encoding.UTF8.GetBytes(_block);
            if (m_data.Length >= 1024)
            {
                return m_data;
            }
            byte[] m_padded = new byte[1024];
            Array.Copy(m_data, m_padded, m_data.Length);
            for (int i = m_data.Length; i < m_padded.Length; i++)
            {
                m_padded[i] = (byte)'\n';
            }
            return m_padded;
        }

        /// <summary>
        /// ipcTool.sendTakeTransaction: the ledger's size in bytes ("0" when there is none), "ready",
        /// the ledger, "ready", a closing reply.
        /// </summary>
        private static void takeTransaction(NetworkStream stream, string _copyrightHash)
        {
            string m_transaction;
            ConcurrentStack<string> m_transactions;
            if (!m_transactionMap.TryGetValue(_copyrightHash, out m_transactions) || !m_transactions.TryPop(out m_transaction) || m_transaction.Length == 0)
            {
                sendText(stream, "0");
                return;
            }
            byte[] m_data = Encoding.UTF8.GetBytes(m_transaction);
            sendText(stream, m_data.Length.ToString());
            readText(stream);
            stream.Write(m_data, 0, m_data.Length);
            readText(stream);
            sendText(stream, "success");
        }

        /// <summary>
        /// ipcTool.addCertInstall: "addCertInstall" (already read), certificate path, password, "end";
        /// each answered, the password with the result.
        /// </summary>
        private static void addCertInstallText(NetworkStream stream)
        {
            sendText(stream, "ready");
            string m_certUrl = readText(stream);
            sendText(stream, "ready");
            string m_certPwd = readText(stream);
            sendText(stream, certInstall("addCertInstall", m_certUrl, m_certPwd));
            readText(stream);
        }

        /// <summary>
        /// Installs (addCertInstall) or removes (delCertInstall) a certificate file in the current
        /// user's store: a .pfx opened with its password in "My", a certificate without password in "Root".
        /// </summary>
        private static string certInstall(string _cmd, string _certUrl, string _certPwd)
        {
            try
            {
                X509Certificate2 m_cert = openCertificate(_certUrl, _certPwd);
                X509Store m_store = new X509Store(m_cert.HasPrivateKey ? StoreName.My : StoreName.Root, StoreLocation.CurrentUser);
                m_store.Open(OpenFlags.ReadWrite);
                if (_cmd == "addCertInstall")
                {
                    m_store.Add(m_cert);
                }
                else
                {
                    m_store.Remove(m_cert);
                }
                m_store.Close();
                Program.g_lorreBexLogger.WriteLine("[" + _cmd + "] " + m_cert.Subject);
                return "success";
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[" + _cmd + "] 실패 : " + e.Message);
                return "fail";
            }
        }

        private static X509Certificate2 openCertificate(string _certUrl, string _certPwd)
        {
            string m_certPath = pathTool.convertPath(_certUrl);
            if (string.IsNullOrEmpty(_certPwd))
            {
                return new X509Certificate2(X509Certificate.CreateFromCertFile(m_certPath));
            }
            return new X509Certificate2(m_certPath, _certPwd, X509KeyStorageFlags.PersistKeySet);
        }

        /// <summary>
        /// TB_USER commands name their user in appPropertyData (else AU_ID, else the logged-in user).
        /// </summary>
        private static string userId(ipcStruct m_ipcStruct)
        {
            if (m_ipcStruct.appPropertyData.Length > 0)
            {
                return m_ipcStruct.appPropertyData;
            }
            return m_ipcStruct.AU_ID.Length > 0 ? m_ipcStruct.AU_ID : Program.g_appPropertyData;
        }

        private static sqliteTool userDb(ipcStruct m_ipcStruct)
        {
            return new sqliteTool(userId(m_ipcStruct));
        }

        /// <summary>
        /// AES-256-CBC under SHA-256 of the key text, with an IV taken from the key, so the same value
        /// and key always give the same Base64 text: the login check compares such texts.
        /// </summary>
        private static string encryptHash(string _value, string _key)
        {
            using (Aes m_aes = createAes(_key))
            using (ICryptoTransform m_encryptor = m_aes.CreateEncryptor())
            {
                byte[] m_plain = Encoding.UTF8.GetBytes(_value);
                return Convert.ToBase64String(m_encryptor.TransformFinalBlock(m_plain, 0, m_plain.Length));
            }
        }

        /// <summary>
        /// Empty when the text does not decrypt under the key.
        /// </summary>
        private static string decryptHash(string _cipher, string _key)
        {
            try
            {
                using (Aes m_aes = createAes(_key))
                using (ICryptoTransform m_decryptor = m_aes.CreateDecryptor())
                {
                    byte[] m_cipher = Convert.FromBase64String(_cipher);
                    return Encoding.UTF8.GetString(m_decryptor.TransformFinalBlock(m_cipher, 0, m_cipher.Length));
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[decryptHash] 복호화 실패 : " + e.Message);
                return string.Empty;
            }
        }

        private static Aes createAes(string _key)
        {
            Aes m_aes = Aes.Create();
            using (SHA256 m_sha = SHA256.Create())
            {
                m_aes.Key = m_sha.ComputeHash(Encoding.UTF8.GetBytes(_key));
                byte[] m_iv = new byte[16];
                Array.Copy(m_sha.ComputeHash(m_aes.Key), m_iv, 16);
                m_aes.IV = m_iv;
            }
            m_aes.Mode = CipherMode.CBC;
            m_aes.Padding = PaddingMode.PKCS7;
            return m_aes;
        }
    }
}
