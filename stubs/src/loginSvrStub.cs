using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using callaVex.DataStruct;
using lorreBex.dataStruct;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the login server (lrLoginSvr) of 001's lorreBexServerControllTool.loginSvrConnect and
    /// Program.autoLoginSvrConnect, and for the push channel that stays open on that connection afterwards
    /// (001 asyncSendClient / asyncReceiveClient, lrTransCallbackData frames of 4480 bytes).
    /// Login: agent version, session token from the upgrade server (lrLoginData), ID ("NOID" unknown, "IDOK" mail not
    /// yet confirmed, "IDMAILOK"), IP, MAC ("ipMacFail" when they are not those the account first logged in from),
    /// then the password ("PWOK" / "PWFAIL") or the auto-login
    /// steps, then "OK" or "DUPLICATE" when the account is logged in elsewhere (the old session is closed once the
    /// user confirms). The push channel answers each request: copyright hashes registered to their owner, upload and
    /// download and export grants with tokens for the file servers (only to registered recipients), recalls and deletions
    /// of sent copies relayed to the holder, ledger server addresses, password changes; the file servers tell recipients
    /// here when a file is waiting for them.
    /// </summary>
    public class loginSvrStub : sslSvrBase
    {
        private Dictionary<string, sslConn> m_sessions = new Dictionary<string, sslConn>(StringComparer.OrdinalIgnoreCase);

        public loginSvrStub(stubHost host) : base(host, "lrLoginSvr", true)
        {
        }

        protected override bool handle(sslConn conn)
        {
            stubStore store = m_host.m_store;
            conn.m_socket.ReceiveTimeout = 120000;
            conn.readCmd();
            conn.sendCmd("giveMeToken");
            lrLoginData login = conn.read<lrLoginData>();
            stubStore.token session = store.checkToken(login.tokenHexDataHash, "session");
            if (session == null || session.EDW_ID != login.EDW_ID)
            {
                conn.sendCmd("TOKENFAIL");
                return false;
            }
            conn.sendCmd("TOKENOK");

            stubStore.account acc = store.findAccount(conn.readCmd());
            if (acc == null || !acc.AU_ID.Equals(conn.m_certInfo.AU_ID, StringComparison.OrdinalIgnoreCase))
            {
                conn.sendCmd("NOID");
                if (conn.readCmd() == "notRegister")
                {
                    byte[] answer = new byte[1024];
                    Encoding.UTF8.GetBytes("notRegister").CopyTo(answer, 0);
                    conn.writeBytes(answer);
                }
                return false;
            }
            conn.sendCmd(acc.MAIL_CONFIRMED ? "IDMAILOK" : "IDOK");
            string ip = conn.readCmd();
            conn.sendCmd("giveMeMac");
            string mac = conn.readCmd();
            if ((acc.MAC.Length > 0 && acc.MAC != mac) || (acc.IP.Length > 0 && acc.IP != ip))
            {
                conn.sendCmd("ipMacFail");
                return false;
            }
            conn.sendCmd("ipMacOK");

            if (!checkPassword(conn, acc) || !acc.MAIL_CONFIRMED)
            {
                return false;
            }

            sslConn old;
            lock (m_sessions)
            {
                m_sessions.TryGetValue(acc.AU_ID, out old);
            }
            conn.sendCmd(old == null ? "OK" : "DUPLICATE");
            if (conn.readCmd() != "OK")
            {
                return false;
            }
            lock (store)
            {
                if (acc.MAC.Length == 0)
                {
                    acc.MAC = mac;
                    acc.IP = ip;
                }
            }
            store.save();
            lock (m_sessions)
            {
                if (old != null)
                {
                    old.close();
                }
                m_sessions[acc.AU_ID] = conn;
            }
            conn.m_socket.ReceiveTimeout = 0;
            try
            {
                sessionLoop(conn, acc);
            }
            finally
            {
                lock (m_sessions)
                {
                    if (m_sessions.TryGetValue(acc.AU_ID, out old) && old == conn)
                    {
                        m_sessions.Remove(acc.AU_ID);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The password the agent sends, or else the auto-login steps (the agent sends its auto-login flag in place of
        /// the password): the key this server was given at the last auto-login (NEXTAUTOLOGINOK) must pass the
        /// agent's check; an account with the flag set that was never given one passes its first auto-login either way.
        /// </summary>
        private bool checkPassword(sslConn conn, stubStore.account acc)
        {
            string password = conn.readCmd();
            if (acc.PW_HASH.Length > 0 && stubStore.passwordHash(password) == acc.PW_HASH)
            {
                conn.sendCmd("PWOK");
                return true;
            }
            conn.sendCmd("PWFAIL");
            if (conn.readCmd() != "giveMePWHash")
            {
                return false;
            }
            conn.sendCmd(acc.AUTOLOGIN_HASH);
            string confirm = conn.readCmd();
            if (acc.AUTOLOGIN_HASH.Length == 0 ? password != "1" : confirm != "PWConfirmOK")
            {
                conn.sendCmd("AutoLoginFail");
                return false;
            }
            conn.sendCmd("AutoLoginSuccess");
            if (confirm != "PWConfirmOK")
            {
                // PWConfirmFail: the agent sends no next key.
                return true;
            }
            if (conn.readCmd() != "NEXTAUTOLOGINOK")
            {
                return false;
            }
            conn.sendCmd("giveMeNextHash");
            string next = conn.readCmd();
            lock (m_host.m_store)
            {
                acc.AUTOLOGIN_HASH = next;
            }
            m_host.m_store.save();
            return true;
        }

        /// <summary>
        /// Sends a frame to the agent of the account when it is logged in; false when it is not.
        /// </summary>
        public bool push(string AU_ID, lrTransCallbackData frame)
        {
            sslConn conn;
            lock (m_sessions)
            {
                m_sessions.TryGetValue(AU_ID ?? string.Empty, out conn);
            }
            if (conn == null)
            {
                return false;
            }
            try
            {
                conn.write(frame);
                return true;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[lrLoginSvr] push to " + AU_ID + " failed: " + e.Message);
                return false;
            }
        }

        private void sessionLoop(sslConn conn, stubStore.account acc)
        {
            while (true)
            {
                byte[] buffer = conn.readExact(Marshal.SizeOf(typeof(lrTransCallbackData)));
                if (buffer == null)
                {
                    return;
                }
                lrTransCallbackData msg = structConvertTool.ByteToStruct<lrTransCallbackData>(buffer);
                Program.g_lorreBexLogger.WriteLine("[lrLoginSvr] " + acc.AU_ID + ": " + msg.cmd + "/" + msg.type);
                if (msg.cmd == "logOut")
                {
                    return;
                }
                foreach (lrTransCallbackData answer in answer(acc, msg))
                {
                    conn.write(answer);
                }
            }
        }

        private lrTransCallbackData reply(lrTransCallbackData msg, string type)
        {
            lrTransCallbackData frame = structConvertTool.ByteToStruct<lrTransCallbackData>(structConvertTool.StructToByte(msg));
            frame.type = type;
            return frame;
        }

        private lrTransCallbackData serverAt(lrTransCallbackData frame, string portKey)
        {
            frame.ip = m_host.m_config.bindIp;
            frame.port = m_host.m_config.get(portKey);
            return frame;
        }

        private List<lrTransCallbackData> answer(stubStore.account acc, lrTransCallbackData msg)
        {
            stubStore store = m_host.m_store;
            List<lrTransCallbackData> answers = new List<lrTransCallbackData>();
            switch (msg.cmd)
            {
                case "healthCheck":
                    answers.Add(reply(msg, "response"));
                    break;
                case "fileInput":
                case "fileInputInfo":
                    bool taken;
                    lock (store)
                    {
                        taken = msg.copyrightHash.Length == 0 || store.copyrights.ContainsKey(msg.copyrightHash);
                        if (!taken)
                        {
                            store.copyrights[msg.copyrightHash] = acc.AU_ID;
                        }
                    }
                    store.save();
                    answers.Add(reply(msg, taken ? "reject" : "response"));
                    break;
                case "fileUpload":
                case "fileUploadDirect":
                case "fileExportUpload":
                    stubStore.account recipient = store.findAccount(msg.RCP_AU_ID);
                    if (recipient == null)
                    {
                        answers.Add(reply(msg, "reject"));
                        break;
                    }
                    answers.Add(uploadGrant(msg, acc, recipient, msg.cmd == "fileExportUpload" ? "export" : "send"));
                    break;
                case "fileDownload":
                case "reFileDownload":
                    answers.AddRange(downloadGrants(msg, acc, "send"));
                    break;
                case "fileRecallDownload":
                case "reFileRecallDownload":
                    answers.AddRange(downloadGrants(msg, acc, "recall"));
                    break;
                case "fileExportDownload":
                    answers.AddRange(downloadGrants(msg, acc, "export"));
                    break;
                case "fileRecallUpload":
                    answers.AddRange(recall(msg, acc));
                    break;
                case "fileRemove":
                    answers.AddRange(remove(msg, acc));
                    break;
                case "fileRecallMsg":
                case "req_fileRecallMsg":
                    answers.AddRange(pendingRecalls(acc));
                    if (answers.Count == 0)
                    {
                        answers.Add(reply(msg, "end"));
                    }
                    break;
                case "lastLedgerUpload":
                case "ledgerDownload":
                case "ledgerDownloadOne":
                case "ledgerUpload":
                    lrTransCallbackData ledger = serverAt(reply(msg, "response"), "ledgerSvrPort");
                    ledger.AU_ID = acc.AU_ID;
                    answers.Add(ledger);
                    break;
                case "userPasswordChange":
                    answers.Add(passwordChange(msg, acc));
                    break;
                default:
                    // confSynchronization, approvalResult: nothing waits here.
                    answers.Add(reply(msg, "end"));
                    break;
            }
            return answers;
        }

        private lrTransCallbackData uploadGrant(lrTransCallbackData msg, stubStore.account sender, stubStore.account recipient, string transfer)
        {
            lrTransCallbackData grant = serverAt(reply(msg, "response"), "uploadSvrPort");
            grant.AU_ID = sender.AU_ID;
            grant.RCP_AU_ID = recipient.AU_ID;
            grant.RCP_AU_PK = toBase64(recipient.PUBLIC_KEY);
            grant.tokenHexDataHash = m_host.m_store.issueToken(new stubStore.token { KIND = "upload", AU_ID = sender.AU_ID, PEER = recipient.AU_ID, CODE = msg.FILENAMECODE, TRANSFER = transfer });
            return grant;
        }

        private List<lrTransCallbackData> downloadGrants(lrTransCallbackData msg, stubStore.account acc, string transfer)
        {
            stubStore store = m_host.m_store;
            List<stubStore.delivery> waiting;
            lock (store)
            {
                waiting = store.deliveries.Where(d => d.TRANSFER == transfer && !d.DOWNLOADED && d.RECIPIENT.Equals(acc.AU_ID, StringComparison.OrdinalIgnoreCase)
                    && (msg.FILENAMECODE.Length == 0 || d.CODE == msg.FILENAMECODE)).ToList();
            }
            List<lrTransCallbackData> grants = new List<lrTransCallbackData>();
            foreach (stubStore.delivery d in waiting)
            {
                lrTransCallbackData grant = serverAt(reply(msg, "response"), transfer == "export" ? "exportSvrPort" : "downloadSvrPort");
                grant.FILENAME = toBase64(d.FILENAME);
                grant.FILENAMECODE = d.CODE;
                grant.AU_ID = d.SENDER;
                grant.RCP_AU_ID = acc.AU_ID;
                grant.tokenHexDataHash = store.issueToken(new stubStore.token { KIND = "download", AU_ID = acc.AU_ID, PEER = d.SENDER, CODE = d.CODE, TRANSFER = transfer });
                grants.Add(grant);
            }
            if (grants.Count == 0)
            {
                grants.Add(reply(msg, "end"));
            }
            return grants;
        }

        /// <summary>
        /// The owner asks back a file it sent (RCP_AU_ID = the holder): relayed to the holder, who answers with
        /// the same command (RCP_AU_ID = the owner) and is then granted the upload to the owner.
        /// </summary>
        private List<lrTransCallbackData> recall(lrTransCallbackData msg, stubStore.account acc)
        {
            stubStore store = m_host.m_store;
            List<lrTransCallbackData> answers = new List<lrTransCallbackData>();
            stubStore.delivery asked;
            bool sent;
            lock (store)
            {
                asked = store.deliveries.FirstOrDefault(d => d.TRANSFER == "recallRequest" && d.CODE == msg.FILENAMECODE
                    && d.RECIPIENT.Equals(acc.AU_ID, StringComparison.OrdinalIgnoreCase) && d.SENDER.Equals(msg.RCP_AU_ID, StringComparison.OrdinalIgnoreCase));
                sent = store.deliveries.Any(d => d.TRANSFER == "send" && d.CODE == msg.FILENAMECODE
                    && d.SENDER.Equals(acc.AU_ID, StringComparison.OrdinalIgnoreCase) && d.RECIPIENT.Equals(msg.RCP_AU_ID, StringComparison.OrdinalIgnoreCase));
                if (asked != null)
                {
                    store.deliveries.Remove(asked);
                }
                else if (sent)
                {
                    store.deliveries.Add(new stubStore.delivery { TRANSFER = "recallRequest", SENDER = acc.AU_ID, RECIPIENT = msg.RCP_AU_ID, CODE = msg.FILENAMECODE, FILENAME = msg.FILENAME });
                }
            }
            store.save();
            if (asked != null)
            {
                answers.Add(uploadGrant(msg, acc, store.findAccount(asked.SENDER), "recall"));
            }
            else if (!sent)
            {
                answers.Add(reply(msg, "reject"));
            }
            else
            {
                foreach (lrTransCallbackData relay in pendingRecalls(store.findAccount(msg.RCP_AU_ID)))
                {
                    push(msg.RCP_AU_ID, relay);
                }
            }
            return answers;
        }

        /// <summary>
        /// The owner asks a holder (RCP_AU_ID) to delete a copy it sent: kept for the holder and relayed to her when
        /// logged in; the holder's own fileRemove (after her login, or answering the relay) gets what waits for her.
        /// </summary>
        private List<lrTransCallbackData> remove(lrTransCallbackData msg, stubStore.account acc)
        {
            stubStore store = m_host.m_store;
            List<stubStore.delivery> asked = new List<stubStore.delivery>();
            bool sent;
            lock (store)
            {
                sent = store.deliveries.Any(d => d.TRANSFER == "send" && d.CODE == msg.FILENAMECODE
                    && d.SENDER.Equals(acc.AU_ID, StringComparison.OrdinalIgnoreCase) && d.RECIPIENT.Equals(msg.RCP_AU_ID, StringComparison.OrdinalIgnoreCase));
                if (sent)
                {
                    store.deliveries.Add(new stubStore.delivery { TRANSFER = "removeRequest", SENDER = acc.AU_ID, RECIPIENT = msg.RCP_AU_ID, CODE = msg.FILENAMECODE });
                }
                else
                {
                    asked = store.deliveries.Where(d => d.TRANSFER == "removeRequest" && d.RECIPIENT.Equals(acc.AU_ID, StringComparison.OrdinalIgnoreCase)).ToList();
                    store.deliveries.RemoveAll(asked.Contains);
                }
            }
            store.save();
            if (sent)
            {
                push(msg.RCP_AU_ID, new lrTransCallbackData { cmd = "fileRemove", type = "request", AU_ID = acc.AU_ID, RCP_AU_ID = msg.RCP_AU_ID, FILENAMECODE = msg.FILENAMECODE });
            }
            List<lrTransCallbackData> answers = asked.Select(d =>
                new lrTransCallbackData { cmd = "fileRemove", type = "response", AU_ID = d.SENDER, RCP_AU_ID = d.RECIPIENT, FILENAMECODE = d.CODE }).ToList();
            if (answers.Count == 0)
            {
                answers.Add(reply(msg, "end"));
            }
            return answers;
        }

        private List<lrTransCallbackData> pendingRecalls(stubStore.account holder)
        {
            List<stubStore.delivery> asked;
            lock (m_host.m_store)
            {
                asked = m_host.m_store.deliveries.Where(d => d.TRANSFER == "recallRequest" && d.RECIPIENT.Equals(holder.AU_ID, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            return asked.Select(d => new lrTransCallbackData { cmd = "fileRecallUpload", type = "request", AU_ID = d.SENDER, RCP_AU_ID = d.RECIPIENT, FILENAMECODE = d.CODE, FILENAME = d.FILENAME }).ToList();
        }

        private lrTransCallbackData passwordChange(lrTransCallbackData msg, stubStore.account acc)
        {
            JObject request = JObject.Parse(msg.jsonData);
            string result = "CURPWFAIL";
            lock (m_host.m_store)
            {
                if ((string)request["currentPassword"] == acc.PW_HASH && !string.IsNullOrEmpty((string)request["newPassword"]))
                {
                    acc.PW_HASH = (string)request["newPassword"];
                    result = "PWUPDATESUCCESS";
                }
            }
            m_host.m_store.save();
            lrTransCallbackData answer = reply(msg, "response");
            answer.jsonData = JsonConvert.SerializeObject(new { resultMsg = result, resultCode = result == "PWUPDATESUCCESS" ? "0" : "-1" });
            return answer;
        }
    }
}
