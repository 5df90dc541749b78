using System.Collections.Specialized;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the personal-record servlet (GET /efork/eforkGetTotalPersonalRecordServlet?version=) of 001's
    /// nodeObjTool.GetContactsFromNode: the address book of all registered accounts, one department per mail
    /// domain, with the list's version; a client already at that version gets empty lists.
    /// </summary>
    public class personalRecordStub : httpSvrBase
    {
        public personalRecordStub(stubHost host) : base(host)
        {
        }

        protected override string handle(HttpListenerContext context, string path, NameValueCollection fields, ref string contentType)
        {
            if (path != "/efork/eforkGetTotalPersonalRecordServlet")
            {
                return null;
            }
            stubStore store = m_host.m_store;
            string version;
            lock (store)
            {
                version = store.accountVersion.ToString();
            }
            var accounts = fields["version"] == version ? new stubStore.account[0] : store.accountList().ToArray();
            var users = accounts.Select(a => new { ID = a.AU_ID, NAME = a.NAME, DEPARTMENT = certAuthority.nodeName(a.AU_ID), DEPARTMENTCODE = certAuthority.nodeName(a.AU_ID), MAIL = a.AU_ID, LEVEL = "1", LEVELNAME = "" });
            var depts = accounts.Select(a => certAuthority.nodeName(a.AU_ID)).Distinct().Select(d => new { NAME = d, CODE = d, PARENT_CODE = "" });
            return JsonConvert.SerializeObject(new { code = 0, message = "", version = version, data = new { userData = users, deptData = depts } });
        }
    }
}
