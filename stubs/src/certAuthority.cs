using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the certificate authority behind the TLS servers: a self-signed root made at the first
    /// start (dataDir/certs), one server certificate per server name, and one client certificate per account
    /// and EDW ID (pfx, password AU_ID + EDW_ID, as sslTool opens it). Made with the openssl command.
    /// placeFor writes them where sslTool looks: &lt;cert folder&gt;/&lt;node&gt;_&lt;server&gt;.crt and &lt;node&gt;_&lt;AU_ID&gt;.pfx.
    /// </summary>
    public class certAuthority
    {
        public static readonly string[] g_serverNames = { "lrEdwSvr", "lrFrontSvr", "lrUpgradeSvr", "lrLoginSvr", "lrUploadSvr", "lrDownloadSvr", "lrLedgerTransperSvr" };

        private readonly string m_dir;
        private readonly string m_clientCertDir;

        public certAuthority(string dir, string clientCertDir)
        {
            m_dir = dir;
            m_clientCertDir = clientCertDir;
            Directory.CreateDirectory(dir);
            lock (this)
            {
                if (!File.Exists(Path.Combine(dir, "ca.crt")))
                {
                    openssl("req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -subj \"/CN=lorreBexStubs CA\"");
                }
                // The clients accept only a server chain this machine trusts, so the root is trusted here, as a
                // user's machine trusts its servers' CA: Mono's TLS looks roots up in the user's
                // .mono/new-certs/Trust folder under their OpenSSL subject hash.
                string trust = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
                Directory.CreateDirectory(trust);
                File.Copy(Path.Combine(dir, "ca.crt"), Path.Combine(trust, openssl("x509 -in ca.crt -noout -subject_hash").Trim() + ".0"), true);
            }
        }

        public static string nodeName(string AU_ID)
        {
            int at = AU_ID.IndexOf('@');
            return at < 0 ? AU_ID : AU_ID.Split('@')[1];
        }

        /// <summary>
        /// The server certificate (with its key) a stand-in presents.
        /// </summary>
        public X509Certificate2 serverCertificate(string serverName)
        {
            lock (this)
            {
                string pfx = Path.Combine(m_dir, serverName + ".pfx");
                if (!File.Exists(pfx))
                {
                    issue(serverName, serverName, "stub");
                }
                return new X509Certificate2(pfx, "stub");
            }
        }

        /// <summary>
        /// The PEM text of a server certificate, as handed to the client.
        /// </summary>
        public byte[] serverCrt(string serverName)
        {
            serverCertificate(serverName);
            return File.ReadAllBytes(Path.Combine(m_dir, serverName + ".crt"));
        }

        /// <summary>
        /// Issues (once per account and EDW ID) the client certificate and records its thumbprint as the
        /// account's; returns the pfx bytes.
        /// </summary>
        public byte[] clientPfx(string AU_ID, string EDW_ID, stubStore store)
        {
            lock (this)
            {
                string name = "client_" + stubStore.sha256(AU_ID + "|" + EDW_ID).Substring(0, 16);
                string pfx = Path.Combine(m_dir, name + ".pfx");
                if (!File.Exists(pfx))
                {
                    issue(name, AU_ID, AU_ID + EDW_ID);
                }
                string thumbprint = new X509Certificate2(pfx, AU_ID + EDW_ID).Thumbprint;
                lock (store)
                {
                    store.clientCerts[thumbprint] = AU_ID;
                }
                store.save();
                return File.ReadAllBytes(pfx);
            }
        }

        /// <summary>
        /// Writes the server certificates and the account's client certificate into the client's cert folder.
        /// </summary>
        public void placeFor(string AU_ID, string EDW_ID, stubStore store)
        {
            if (string.IsNullOrEmpty(AU_ID) || string.IsNullOrEmpty(EDW_ID))
            {
                return;
            }
            Directory.CreateDirectory(m_clientCertDir);
            string node = nodeName(AU_ID);
            foreach (string serverName in g_serverNames)
            {
                File.WriteAllBytes(Path.Combine(m_clientCertDir, node + "_" + serverName + ".crt"), serverCrt(serverName));
            }
            File.WriteAllBytes(Path.Combine(m_clientCertDir, node + "_" + AU_ID + ".pfx"), clientPfx(AU_ID, EDW_ID, store));
        }

        private void issue(string fileName, string commonName, string password)
        {
            string subject = "/CN=" + commonName.Replace("\"", "").Replace("/", "\\/");
            openssl("req -newkey rsa:2048 -nodes -keyout " + fileName + ".key -out " + fileName + ".csr -subj \"" + subject + "\"");
            openssl("x509 -req -in " + fileName + ".csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -out " + fileName + ".crt");
            // Mono reads only the older pkcs12 ciphers.
            openssl("pkcs12 -export -out " + fileName + ".pfx -inkey " + fileName + ".key -in " + fileName + ".crt -passout env:STUB_PFX_PASS"
                + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", password);
        }

        private string openssl(string arguments, string password = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("openssl", arguments)
            {
                WorkingDirectory = m_dir,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            if (password != null)
            {
                info.EnvironmentVariables["STUB_PFX_PASS"] = password;
            }
            using (Process process = Process.Start(info))
            {
                string error = process.StandardError.ReadToEnd();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("openssl " + arguments + ": " + error);
                }
                return output;
            }
        }
    }
}
