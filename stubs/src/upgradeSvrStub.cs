using System;
using System.IO;
using callaVex.DataStruct;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the upgrade server (lrUpgradeSvr) of 001's lorreBexServerControllTool.upgradeSvrConnect: it checks
    /// the session token the front server gave (lrUpgradeData), asks for the agent's version and, when the
    /// package set in the settings (upgradeVersion / upgradeFile) is newer, sends it ("goUpgrade", version,
    /// size, name, bytes); otherwise it says there is nothing newer and hands out the next session token.
    /// </summary>
    public class upgradeSvrStub : sslSvrBase
    {
        public upgradeSvrStub(stubHost host) : base(host, "lrUpgradeSvr", false)
        {
        }

        protected override bool handle(sslConn conn)
        {
            stubStore store = m_host.m_store;
            conn.sendCmd("giveMeToken");
            lrUpgradeData login = conn.read<lrUpgradeData>();
            stubStore.token session = store.checkToken(login.tokenHexDataHash, "session");
            if (session == null || session.EDW_ID != login.EDW_ID)
            {
                conn.sendCmd("TOKENFAIL");
                return false;
            }
            conn.sendCmd("TOKENOK");
            if (conn.readCmd() != "upgrade")
            {
                return false;
            }
            conn.sendCmd("GIVEMEVERSION");
            string agentVersion = conn.readCmd();

            string latest = m_host.m_config.get("upgradeVersion");
            string package = m_host.m_config.get("upgradeFile");
            if (latest.Length > 0 && File.Exists(package) && isNewer(latest, agentVersion))
            {
                byte[] data = File.ReadAllBytes(package);
                conn.sendCmd("goUpgrade");
                conn.readCmd();
                conn.sendCmd(latest);
                conn.readCmd();
                conn.sendCmd(data.Length.ToString());
                conn.readCmd();
                conn.sendCmd(Path.GetFileName(package));
                conn.readCmd();
                conn.writeBytes(data);
                return false;
            }

            conn.sendCmd("latestVersion");
            if (conn.readCmd() != "giveMeToken")
            {
                return false;
            }
            string token = store.issueToken(new stubStore.token { KIND = "session", AU_ID = session.AU_ID, EDW_ID = login.EDW_ID });
            conn.write(new lrUpgradeData { EDW_ID = login.EDW_ID, tokenHexDataHash = token });
            return false;
        }

        private static bool isNewer(string latest, string agentVersion)
        {
            Version a, b;
            if (Version.TryParse(latest, out a) && Version.TryParse(agentVersion, out b))
            {
                return a > b;
            }
            return latest != agentVersion;
        }
    }
}
