using System.Collections.Specialized;
using System.Net;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the account servlet (POST /lorreBexAgent/lorreBexAgentBaseAccountServlet) of 007's servletTool:
    /// Mode 0 issues a copyright hash for the posted file (UniqueHash = name + file hash) and records its owner,
    /// Mode 1 issues a transaction ID from the posted transaction fields. Both are refused (empty answer) for an
    /// unknown EDW ID or user. The answer is the bare ID text.
    /// </summary>
    public class servletStub : httpSvrBase
    {
        public servletStub(stubHost host) : base(host)
        {
        }

        protected override string handle(HttpListenerContext context, string path, NameValueCollection fields, ref string contentType)
        {
            if (path != "/lorreBexAgent/lorreBexAgentBaseAccountServlet")
            {
                return null;
            }
            contentType = "text/plain; charset=euc-kr";
            stubStore store = m_host.m_store;
            bool knownEdw;
            lock (store)
            {
                knownEdw = store.edwMacs.ContainsKey(fields["EDWID"] ?? string.Empty);
            }
            if (!knownEdw || store.findAccount(fields["user"]) == null || string.IsNullOrEmpty(fields["UniqueHash"]))
            {
                return string.Empty;
            }
            long sequence = store.next();
            if (fields["Mode"] == "0")
            {
                string copyrightHash = stubStore.sha256(fields["fullNodeDomain"] + "|" + fields["EDWID"] + "|" + fields["UniqueHash"] + "|" + fields["user"] + "|" + sequence);
                lock (store)
                {
                    store.copyrights[copyrightHash] = fields["user"];
                }
                store.save();
                return copyrightHash;
            }
            store.save();
            return stubStore.sha256(string.Join("|", fields["EDWID"], fields["UniqueHash"], fields["code"], fields["level"], fields["user"],
                fields["copyrightHash"], fields["preBlockHash"], fields["from"], fields["to"], sequence.ToString()));
        }
    }
}
