using callaVex.DataStruct;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the front server (lrFrontSvr) of 001's lorreBexServerControllTool.frontSvrConnect: it takes the
    /// EDW ID and agent version, asks for the user ID ("giveMeOTP") and answers it with the account's ID, or
    /// "unKnownAccess" when the account or the EDW ID is not known; on "giveMeToken" it hands out the login and
    /// upgrade server addresses and a session token (lrFrontData). It also keeps the accounts the sign-up
    /// (003 Mdu_socketCon) registers: "register", ID (refused when taken or without a domain), password, the device's
    /// EDW ID, public key, "registerOK" and lrEdwData with the EDW ID (a new one unless the device's is known); the
    /// new account is sent its confirmation mail and waits for it to be confirmed (admin stand-in).
    /// </summary>
    public class frontSvrStub : sslSvrBase
    {
        public frontSvrStub(stubHost host) : base(host, "lrFrontSvr", false)
        {
        }

        protected override bool handle(sslConn conn)
        {
            stubStore store = m_host.m_store;
            string edwId = conn.readCmd();
            if (edwId == "register")
            {
                register(conn);
                return false;
            }
            bool knownEdw;
            lock (store)
            {
                knownEdw = store.edwMacs.ContainsKey(edwId);
            }
            conn.sendCmd(knownEdw ? "giveMeVersion" : "unKnownEdw");
            conn.readCmd();
            conn.sendCmd("giveMeOTP");

            stubStore.account acc = store.findAccount(conn.readCmd());
            if (acc == null || !knownEdw)
            {
                conn.sendCmd("unKnownAccess");
                return false;
            }
            conn.sendCmd(acc.AU_ID);

            if (conn.readCmd() != "giveMeToken")
            {
                return false;
            }
            string token = store.issueToken(new stubStore.token { KIND = "session", AU_ID = acc.AU_ID, EDW_ID = edwId });
            conn.write(new lrFrontData { lrUpgradeSvr_IP = m_host.m_config.bindIp, lrLoginSvr_IP = m_host.m_config.bindIp, tokenHexDataHash = token });
            return false;
        }

        private void register(sslConn conn)
        {
            stubStore store = m_host.m_store;
            conn.sendCmd("giveMeAccount");
            string id = conn.readCmd().Trim();
            if (store.findAccount(id) != null)
            {
                conn.sendCmd("DuplicateID");
                return;
            }
            if (id.IndexOf('@') < 1 || id.EndsWith("@"))
            {
                conn.sendCmd("UnavailableDomains");
                return;
            }
            conn.sendCmd("IDOK");
            stubStore.account acc = new stubStore.account { AU_ID = id, NAME = id.Split('@')[0] };
            acc.PW_HASH = stubStore.passwordHash(conn.readCmd());
            conn.sendCmd("giveMeEDW");
            string edwId = conn.readCmd();
            conn.sendCmd("giveMePublicKey");
            acc.PUBLIC_KEY = conn.readCmd();
            lock (store)
            {
                if (store.accounts.ContainsKey(id))
                {
                    conn.sendCmd("DuplicateID");
                    return;
                }
                // A device without a known EDW ID gets one here; its MAC is bound when the agent first shows it.
                if (!store.edwMacs.ContainsKey(edwId))
                {
                    edwId = store.newEdwId(string.Empty, id);
                }
                acc.EDW_ID = edwId;
                store.accounts[id] = acc;
                store.accountVersion++;
            }
            store.save();
            adminSvrStub.sendCertification(m_host, acc);
            m_host.m_certs.placeFor(acc.AU_ID, acc.EDW_ID, store);
            conn.sendCmd("registerOK");
            conn.write(new lrEdwData { USERMAIL = id, EDW_ID = edwId });
        }
    }
}
