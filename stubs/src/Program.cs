using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using lorreBex.log;

namespace lorreBexStubs
{
    /// <summary>
    /// Starts the stand-ins for the suite's outside servers on this machine (all of them, or the ones named
    /// in the arguments: edw front upgrade login upload download export ledger admin servlet records naver).
    /// Addresses and ports come from lorreBexStubs.conf beside the program (key=value, the keys the clients'
    /// settings use); what the servers keep lives under its dataDir.
    /// </summary>
    static class Program
    {
        public static lorreBexLogger g_lorreBexLogger = new lorreBexLogger("lorreBexStubs");

        static void Main(string[] args)
        {
            stubConfig config = stubConfig.load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lorreBexStubs.conf"));
            stubHost host = new stubHost(config);
            foreach (string name in host.start(args))
            {
                Console.WriteLine("started " + name);
            }
            Console.WriteLine("stand-ins running on " + config.bindIp + " (data: " + config.dataDir + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Settings of the stand-ins; every key can be set in lorreBexStubs.conf.
    /// </summary>
    public class stubConfig
    {
        public Dictionary<string, string> m_values = new Dictionary<string, string>
        {
            { "bindIp", "127.0.0.1" },
            { "edwSvrPort", "7001" }, { "frontSvrPort", "7002" }, { "upgradeSvrPort", "7003" }, { "loginSvrPort", "7004" },
            { "uploadSvrPort", "7005" }, { "downloadSvrPort", "7006" }, { "ledgerSvrPort", "7007" }, { "exportSvrPort", "7008" },
            { "adminPort", "80" }, { "servletPort", "7010" }, { "recordSvrPort", "8080" }, { "naverPort", "7011" },
            { "dataDir", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs-data") },
            { "certPath", @"C:\Users\Public\Roaming\lorreBex\cert" },
            { "upgradeVersion", "" }, { "upgradeFile", "" },
            { "naverName", "stub user" }, { "naverMail", "" },
        };

        public string bindIp { get { return m_values["bindIp"]; } }
        public string dataDir { get { return m_values["dataDir"]; } }

        public string get(string key)
        {
            string value;
            return m_values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public int port(string key)
        {
            return int.Parse(get(key));
        }

        public static stubConfig load(string path)
        {
            stubConfig config = new stubConfig();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (line.StartsWith("#") || eq < 1)
                    {
                        continue;
                    }
                    config.m_values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            return config;
        }
    }

    /// <summary>
    /// Holds the shared state and starts the stand-ins.
    /// </summary>
    public class stubHost
    {
        public stubConfig m_config;
        public stubStore m_store;
        public certAuthority m_certs;
        public loginSvrStub m_login;
        private List<IDisposable> m_running = new List<IDisposable>();

        public stubHost(stubConfig config)
        {
            m_config = config;
            Directory.CreateDirectory(config.dataDir);
            m_store = stubStore.load(Path.Combine(config.dataDir, "store.json"));
            m_certs = new certAuthority(Path.Combine(config.dataDir, "certs"), quadaLio.tool.pathTool.MapPath(config.get("certPath")));
            foreach (stubStore.account acc in m_store.accountList())
            {
                m_certs.placeFor(acc.AU_ID, acc.EDW_ID, m_store);
            }
        }

        /// <summary>
        /// Starts the named stand-ins (all when none is named) and returns their names.
        /// </summary>
        public List<string> start(params string[] names)
        {
            List<string> wanted = new List<string>(names.Length > 0 ? names : new[] { "edw", "front", "upgrade", "login", "upload", "download", "export", "ledger", "admin", "servlet", "records", "naver" });
            m_login = new loginSvrStub(this);
            foreach (string name in wanted)
            {
                switch (name)
                {
                    case "edw": m_running.Add(new edwSvrStub(this).start("edwSvrPort")); break;
                    case "front": m_running.Add(new frontSvrStub(this).start("frontSvrPort")); break;
                    case "upgrade": m_running.Add(new upgradeSvrStub(this).start("upgradeSvrPort")); break;
                    case "login": m_running.Add(m_login.start("loginSvrPort")); break;
                    case "upload": m_running.Add(new uploadSvrStub(this).start("uploadSvrPort")); break;
                    case "download": m_running.Add(new downloadSvrStub(this, false).start("downloadSvrPort")); break;
                    case "export": m_running.Add(new downloadSvrStub(this, true).start("exportSvrPort")); break;
                    case "ledger": m_running.Add(new ledgerSvrStub(this).start("ledgerSvrPort")); break;
                    case "admin": m_running.Add(new adminSvrStub(this).start("adminPort")); break;
                    case "servlet": m_running.Add(new servletStub(this).start("servletPort")); break;
                    case "records": m_running.Add(new personalRecordStub(this).start("recordSvrPort")); break;
                    case "naver": m_running.Add(new naverStub(this).start("naverPort")); break;
                    default: throw new ArgumentException("unknown stand-in: " + name);
                }
            }
            return wanted;
        }

        public void stop()
        {
            foreach (IDisposable server in m_running)
            {
                server.Dispose();
            }
            m_running.Clear();
        }
    }
}
