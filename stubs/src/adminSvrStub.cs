using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the admin web server (/lorreBexAdmin/…) that 001's httpTool (mail server, mailSvrIp:80, and
    /// idDupCheck on loginSvrIp:80) and 003's OAuth flow (adminIp:adminPort, authEnd.se) call. sendCertification
    /// "sends" the confirmation mail of an account that still needs it (written to dataDir/outbox with its link),
    /// confirmMail is that link, checkState says whether the account's mail is confirmed, idDupCheck whether an ID
    /// is free, authEnd.se is the page the sign-in ends on. The front stand-in sends the first mail at sign-up.
    /// </summary>
    public class adminSvrStub : httpSvrBase
    {
        public adminSvrStub(stubHost host) : base(host)
        {
        }

        protected override string handle(HttpListenerContext context, string path, NameValueCollection fields, ref string contentType)
        {
            stubStore store = m_host.m_store;
            stubStore.account acc = store.findAccount(fields["getAU_ID"]);
            switch (path)
            {
                case "/lorreBexAdmin/sendCertification":
                    if (acc == null || acc.MAIL_CONFIRMED)
                    {
                        return JsonConvert.SerializeObject(new { message = "mailSendFail", code = acc == null ? "-1" : "0" });
                    }
                    sendCertification(m_host, acc);
                    return JsonConvert.SerializeObject(new { message = "mailSendOk", code = "1" });
                case "/lorreBexAdmin/confirmMail":
                    stubStore.account confirmed;
                    lock (store)
                    {
                        confirmed = store.accounts.Values.FirstOrDefault(a => a.CONFIRM_TOKEN.Length > 0 && a.CONFIRM_TOKEN == fields["token"]);
                        if (confirmed != null)
                        {
                            confirmed.MAIL_CONFIRMED = true;
                            confirmed.CONFIRM_TOKEN = string.Empty;
                        }
                    }
                    store.save();
                    contentType = "text/html; charset=utf-8";
                    return "<html><body>" + (confirmed == null ? "invalid link" : "mail confirmed: " + WebUtility.HtmlEncode(confirmed.AU_ID)) + "</body></html>";
                case "/lorreBexAdmin/checkState":
                    return JsonConvert.SerializeObject(new { code = acc == null ? "-1" : acc.MAIL_CONFIRMED ? "1" : "0" });
                case "/lorreBexAdmin/idDupCheck":
                    string id = fields["getAU_ID"] ?? string.Empty;
                    if (id.IndexOf('@') < 1 || id.EndsWith("@"))
                    {
                        return JsonConvert.SerializeObject(new { message = "UnavailableDomains", domain = "ANY" });
                    }
                    return JsonConvert.SerializeObject(new { message = acc == null ? "availableID" : "DuplicateID" });
                case "/lorreBexAdmin/authEnd.se":
                    contentType = "text/html; charset=utf-8";
                    return "<html><head><meta charset=\"utf-8\"></head><body>sign-in complete</body></html>";
            }
            return null;
        }

        /// <summary>
        /// "Sends" the account's confirmation mail: a new link (this server's confirmMail), written to dataDir/outbox.
        /// </summary>
        public static void sendCertification(stubHost host, stubStore.account acc)
        {
            stubStore store = host.m_store;
            string token = stubStore.sha256(acc.AU_ID + "|" + store.next() + "|" + DateTime.Now.Ticks);
            lock (store)
            {
                acc.CONFIRM_TOKEN = token;
            }
            store.save();
            string outbox = Path.Combine(host.m_config.dataDir, "outbox");
            Directory.CreateDirectory(outbox);
            File.WriteAllText(Path.Combine(outbox, token.Substring(0, 16) + ".eml"),
                "To: " + acc.AU_ID + "\r\nSubject: mail confirmation\r\n\r\nhttp://" + host.m_config.bindIp + ":" + host.m_config.get("adminPort")
                + "/lorreBexAdmin/confirmMail?token=" + token + "\r\n");
        }
    }
}
