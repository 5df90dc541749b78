using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using lorreBex.dataStruct;

namespace lorreBexStubs
{
    /// <summary>
    /// One TLS connection of a stand-in: fixed-size marshalled structs written in one piece each (sslTool reads
    /// each struct with one read) and exact-length reads.
    /// </summary>
    public class sslConn
    {
        public TcpClient m_socket;
        public SslStream m_stream;
        public lrCertInfo m_certInfo;
        private readonly object m_writeLock = new object();

        public byte[] readExact(int length)
        {
            byte[] buffer = new byte[length];
            int offset = 0;
            while (offset < length)
            {
                int read = m_stream.Read(buffer, offset, length - offset);
                if (read == 0)
                {
                    return null;
                }
                offset += read;
            }
            return buffer;
        }

        public T read<T>() where T : class
        {
            byte[] buffer = readExact(Marshal.SizeOf(typeof(T)));
            if (buffer == null)
            {
                throw new EndOfStreamException("client closed");
            }
            return structConvertTool.ByteToStruct<T>(buffer);
        }

        public string readCmd()
        {
            return read<cmdData>().cmd;
        }

        public void write(object data)
        {
            writeBytes(structConvertTool.StructToByte(data));
        }

        public void writeBytes(byte[] data)
        {
            lock (m_writeLock)
            {
                m_stream.Write(data, 0, data.Length);
                m_stream.Flush();
            }
        }

        public void sendCmd(string text)
        {
            write(new cmdData { cmd = text });
        }

        public void close()
        {
            try
            {
                m_stream.Close();
                m_socket.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// The part all TLS stand-ins share, as sslTool (001 tool/sslTool.cs) expects it: TLS 1.2 with the
    /// server's certificate, then the lrCertInfo exchange. A client without the server certificate
    /// ("REISSUE") is handed the certificates through lrCertCheck records, one without its client certificate
    /// is issued one when its account and EDW ID are known, and a "CHECK" must come with the client
    /// certificate issued to that AU_ID where the server asks for one. Only then does the server's own
    /// exchange run.
    /// </summary>
    public abstract class sslSvrBase : IDisposable
    {
        protected stubHost m_host;
        protected string m_serverName;
        protected bool m_requireClientCert;
        private TcpListener m_listener;
        private X509Certificate2 m_certificate;

        protected sslSvrBase(stubHost host, string serverName, bool requireClientCert)
        {
            m_host = host;
            m_serverName = serverName;
            m_requireClientCert = requireClientCert;
        }

        public int m_port;

        public IDisposable start(string portKey)
        {
            m_certificate = m_host.m_certs.serverCertificate(m_serverName);
            m_listener = new TcpListener(IPAddress.Parse(m_host.m_config.bindIp), m_host.m_config.port(portKey));
            m_listener.Start();
            m_port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            new Thread(acceptLoop) { IsBackground = true, Name = m_serverName }.Start();
            Program.g_lorreBexLogger.WriteLine("[" + m_serverName + "] listening on " + m_listener.LocalEndpoint);
            return this;
        }

        public void Dispose()
        {
            m_listener.Stop();
        }

        private void acceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => serve(client)) { IsBackground = true }.Start();
            }
        }

        private void serve(TcpClient client)
        {
            sslConn conn = new sslConn { m_socket = client };
            bool keepOpen = false;
            try
            {
                conn.m_stream = new SslStream(client.GetStream(), false, (s, c, ch, e) => true);
                conn.m_stream.AuthenticateAsServer(m_certificate, m_requireClientCert, SslProtocols.Tls12, false);
                if (certExchange(conn))
                {
                    keepOpen = handle(conn);
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[" + m_serverName + "] connection ended: " + e.Message);
            }
            finally
            {
                if (!keepOpen)
                {
                    conn.close();
                }
            }
        }

        /// <summary>
        /// The server's own exchange after the certificate check; returns true when the connection is kept.
        /// </summary>
        protected abstract bool handle(sslConn conn);

        private bool certExchange(sslConn conn)
        {
            lrCertInfo info = conn.read<lrCertInfo>();
            string node = info.NODE_NAME;
            if (info.SVR_CERT == "REISSUE")
            {
                conn.sendCmd(certAuthority.g_serverNames.Length.ToString());
                conn.readCmd();
                foreach (string serverName in certAuthority.g_serverNames)
                {
                    byte[] crt = m_host.m_certs.serverCrt(serverName);
                    conn.write(new lrCertCheck { CERT_NAME = node + "_" + serverName + ".crt", CERT_SIZE = crt.Length.ToString(), CERT_RESULT = "CHECK" });
                    if (conn.read<lrCertCheck>().CERT_RESULT == "DOWNLOAD")
                    {
                        conn.writeBytes(crt);
                        conn.readCmd();
                    }
                }
                return false;
            }

            stubStore.account acc = m_host.m_store.findAccount(info.AU_ID);
            if (info.CLI_PFX == "REISSUE")
            {
                bool knownEdw;
                lock (m_host.m_store)
                {
                    knownEdw = m_host.m_store.edwMacs.ContainsKey(info.EDW_ID);
                }
                if (acc == null || !knownEdw)
                {
                    Program.g_lorreBexLogger.WriteLine("[" + m_serverName + "] no client certificate for unknown account/EDW " + info.AU_ID + "/" + info.EDW_ID);
                    return false;
                }
                byte[] pfx = m_host.m_certs.clientPfx(info.AU_ID, info.EDW_ID, m_host.m_store);
                conn.write(new lrCertCheck { CERT_NAME = node + "_" + info.AU_ID + ".pfx", CERT_SIZE = pfx.Length.ToString(), CERT_RESULT = "CHECK" });
                conn.read<lrCertCheck>();
                conn.writeBytes(pfx);
                conn.readCmd();
                conn.write(new lrCertInfo { AU_ID = info.AU_ID, EDW_ID = info.EDW_ID, NODE_NAME = node, CLI_PFX = "ISSUED", message = "client certificate issued" });
                return false;
            }

            if (m_requireClientCert)
            {
                string owner = null;
                X509Certificate remote = conn.m_stream.RemoteCertificate;
                if (remote != null)
                {
                    lock (m_host.m_store)
                    {
                        m_host.m_store.clientCerts.TryGetValue(new X509Certificate2(remote).Thumbprint, out owner);
                    }
                }
                if (owner == null || !owner.Equals(info.AU_ID, StringComparison.OrdinalIgnoreCase))
                {
                    conn.write(new lrCertInfo { AU_ID = info.AU_ID, message = "CERTFAIL" });
                    Program.g_lorreBexLogger.WriteLine("[" + m_serverName + "] client certificate refused for " + info.AU_ID);
                    return false;
                }
            }
            conn.m_certInfo = info;
            conn.write(new lrCertInfo { AU_ID = info.AU_ID, EDW_ID = info.EDW_ID, NODE_NAME = node, SVR_CERT = "OK", CLI_PFX = "OK", CONNECT_TYPE = "SVR", message = "OK" });
            return true;
        }

        protected static string fromBase64(string text)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                return text;
            }
        }

        protected static string toBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }
    }
}
