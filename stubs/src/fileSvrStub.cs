using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using lorreBex.dataStruct;
using raltaVik.dataStruct;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the file upload server (lrUploadSvr) of 002's upload forms (asyncFileUploadForm,
    /// asyncFileUploadDirectForm, asyncFileRecallUploadForm): "OK", lrUploadData checked against the token the
    /// login server granted for this sender, recipient and file ("upGo"), header size, "raihReady", header,
    /// "fileReady", data (as long as the header's data size says), "end" (asyncFileExportUploadForm the same). The file
    /// is kept for the named recipient, one per sender (a file recalled from two holders comes back twice), whose agent is then told over the push channel (fileDownload, fileRecallDownload
    /// for a recall, fileExportDownload for an export).
    /// </summary>
    public class uploadSvrStub : sslSvrBase
    {
        public uploadSvrStub(stubHost host) : base(host, "lrUploadSvr", true)
        {
        }

        protected override bool handle(sslConn conn)
        {
            stubStore store = m_host.m_store;
            conn.sendCmd("OK");
            lrUploadData upload = conn.read<lrUploadData>();
            stubStore.token grant;
            lock (store)
            {
                store.tokens.TryGetValue(upload.tokenHexDataHash, out grant);
            }
            if (grant == null || grant.KIND != "upload" || grant.EXPIRES < DateTime.Now || !grant.AU_ID.Equals(upload.AuId, StringComparison.OrdinalIgnoreCase)
                || !grant.AU_ID.Equals(conn.m_certInfo.AU_ID, StringComparison.OrdinalIgnoreCase) || !grant.PEER.Equals(upload.RcpAuId, StringComparison.OrdinalIgnoreCase)
                || grant.CODE != upload.FI_FILENAMECODE)
            {
                conn.sendCmd("TOKENFAIL");
                return false;
            }
            conn.sendCmd("upGo");
            int headerSize = int.Parse(conn.readCmd());
            conn.sendCmd("raihReady");
            byte[] header = conn.readExact(headerSize);
            conn.sendCmd("fileReady");
            byte[] data = readData(conn, headerDataSize(header));

            string dir = Path.Combine(m_host.m_config.dataDir, "files", stubStore.sha256(grant.PEER.ToLowerInvariant()).Substring(0, 16));
            Directory.CreateDirectory(dir);
            string name = stubStore.sha256(grant.TRANSFER + "|" + grant.CODE + "|" + grant.AU_ID.ToLowerInvariant()).Substring(0, 24);
            stubStore.delivery delivery = new stubStore.delivery
            {
                TRANSFER = grant.TRANSFER, SENDER = grant.AU_ID, RECIPIENT = grant.PEER, CODE = grant.CODE, FILENAME = upload.FI_FILENAME,
                HEADER_FILE = Path.Combine(dir, name + ".raih"), DATA_FILE = Path.Combine(dir, name + ".data"),
            };
            File.WriteAllBytes(delivery.HEADER_FILE, header);
            File.WriteAllBytes(delivery.DATA_FILE, data);
            lock (store)
            {
                store.deliveries.RemoveAll(d => d.TRANSFER == delivery.TRANSFER && d.CODE == delivery.CODE && d.RECIPIENT.Equals(delivery.RECIPIENT, StringComparison.OrdinalIgnoreCase)
                    && d.SENDER.Equals(delivery.SENDER, StringComparison.OrdinalIgnoreCase));
                store.deliveries.Add(delivery);
                store.tokens.Remove(upload.tokenHexDataHash);
            }
            store.save();
            conn.sendCmd("end");

            m_host.m_login.push(delivery.RECIPIENT, new lrTransCallbackData
            {
                cmd = delivery.TRANSFER == "recall" ? "fileRecallDownload" : delivery.TRANSFER == "export" ? "fileExportDownload" : "fileDownload", type = "request",
                AU_ID = delivery.SENDER, RCP_AU_ID = delivery.RECIPIENT, FILENAMECODE = delivery.CODE, FILENAME = toBase64(delivery.FILENAME),
            });
            return false;
        }

        /// <summary>
        /// The data size the .raih header holds (8 bytes of digits after copyrightInfo 640, copyrightHash 64 and
        /// edwid 64); -1 when it holds none.
        /// </summary>
        private static long headerDataSize(byte[] header)
        {
            long size;
            if (header.Length >= 776 && long.TryParse(Encoding.UTF8.GetString(header, 768, 8).Trim('\0', ' '), out size))
            {
                return size;
            }
            return -1;
        }

        /// <summary>
        /// Reads the data: the given size, or (when unknown or longer than what comes) until the sender
        /// pauses for three seconds waiting for "end".
        /// </summary>
        private static byte[] readData(sslConn conn, long expected)
        {
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[16384];
            while (expected < 0 || data.Length < expected)
            {
                int want = expected < 0 ? buffer.Length : (int)Math.Min(buffer.Length, expected - data.Length);
                Task<int> read = conn.m_stream.ReadAsync(buffer, 0, want);
                if (!read.Wait(3000) || read.Result == 0)
                {
                    break;
                }
                data.Write(buffer, 0, read.Result);
            }
            return data.ToArray();
        }
    }

    /// <summary>
    /// Stands in for the file download server (lrDownloadSvr) of 002's asyncFileDownloadForm and
    /// asyncFileRecallDownloadForm (lrTransData CODE "13"): lrTransData checked against the token the login server
    /// granted this recipient for this file from its sender ("TOKENOK" / "TOKENFAIL"), then per "downGo" the size, its echo and the
    /// header, then the data; the recipient's "OK" marks the file delivered. asyncFileExportDownloadForm waits for an
    /// "OK" greeting first: exports are served that way on their own port (exportSvrPort), which the login server
    /// hands out for them.
    /// </summary>
    public class downloadSvrStub : sslSvrBase
    {
        private readonly bool m_export;

        public downloadSvrStub(stubHost host, bool export) : base(host, "lrDownloadSvr", true)
        {
            m_export = export;
        }

        protected override bool handle(sslConn conn)
        {
            stubStore store = m_host.m_store;
            if (m_export)
            {
                conn.sendCmd("OK");
            }
            lrTransData request = conn.read<lrTransData>();
            string transfer = m_export ? "export" : request.CODE == "13" ? "recall" : "send";
            stubStore.token grant = store.checkToken(request.tokenHexDataHash, "download");
            stubStore.delivery delivery;
            lock (store)
            {
                delivery = store.deliveries.FirstOrDefault(d => d.TRANSFER == transfer && !d.DOWNLOADED && d.CODE == request.FI_FILENAMECODE
                    && d.RECIPIENT.Equals(request.AU_ID, StringComparison.OrdinalIgnoreCase) && grant != null && d.SENDER.Equals(grant.PEER, StringComparison.OrdinalIgnoreCase));
            }
            if (grant == null || delivery == null || grant.TRANSFER != transfer || grant.CODE != request.FI_FILENAMECODE
                || !grant.AU_ID.Equals(request.AU_ID, StringComparison.OrdinalIgnoreCase) || !grant.AU_ID.Equals(conn.m_certInfo.AU_ID, StringComparison.OrdinalIgnoreCase))
            {
                conn.sendCmd("TOKENFAIL");
                return false;
            }
            conn.sendCmd("TOKENOK");
            foreach (string part in new[] { delivery.HEADER_FILE, delivery.DATA_FILE })
            {
                byte[] bytes = File.ReadAllBytes(part);
                conn.readCmd();
                conn.sendCmd(bytes.Length.ToString());
                conn.readCmd();
                conn.writeBytes(bytes);
            }
            if (conn.readCmd() == "OK")
            {
                lock (store)
                {
                    delivery.DOWNLOADED = true;
                    store.tokens.Remove(request.tokenHexDataHash);
                }
                store.save();
            }
            return false;
        }
    }
}
