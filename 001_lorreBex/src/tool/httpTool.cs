/*
 * Asks the mail server and the login server, over HTTP, about a user's mail address. Each public
 * method builds a URL from a base fixed when the object is built, passes the address as the
 * getAU_ID query value, and reads a JSON reply through HttpPostRequest. Every method maps the
 * result the same way: 0 means no reply or unparseable JSON, 1 means the expected success value,
 * and -1 means anything else. The base URLs read Program globals, so the configuration must be
 * loaded before an httpTool is created.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using lorreBex.dataStruct;

namespace lorreBex.tool
{
    public class httpTool
    {
        private readonly string m_dstUrl = string.Format("http://{0}:{1}", Program.g_cfg_mailSvrIp, "80");
        private readonly string m_loginSvrUrl = string.Format("http://{0}:{1}", Program.g_cfg_loginSvrIp, "80");
        private readonly HttpClient m_httpClient = new HttpClient();

        /// <summary>
        /// Sends a certification mail request to the mail server. It returns 1 only when "message"
        /// is "mailSendOk". Any other message returns -1 and logs the reply's "code".
        /// </summary>
        public int MailSend(string dstUserMail)
        {
            string path = string.Format("{0}/lorreBexAdmin/sendCertification", m_dstUrl);
            Program.g_lorreBexLogger.WriteLine("[DEBUG] 메일 전송 경로 : " + path);

            NameValueCollection query = new NameValueCollection
            {
                { "getAU_ID", dstUserMail }
            };

            var json = HttpPostRequest(path, query);

            // A null reply means a network or parse failure inside HttpPostRequest. It returns 0
            // so callers can tell this from a server-side refusal (-1).
            if (json == null) return 0;

            if (json.Value<string>("message").Equals("mailSendOk"))
            {
                Program.g_lorreBexLogger.WriteLine("[MailSend] 메일 전송 완료");
                return 1;
            }

            Program.g_lorreBexLogger.WriteLine("[MailSend] 메일 전송 실패.\nError Code: " + json.SelectToken("code"));
            return -1;
        }

        /// <summary>
        /// Checks the address with the login server and shows the user a message box for each known
        /// "message" value. Only "availableID" returns 1. Every other reply returns -1, and a
        /// message value not in the chain returns -1 without any box.
        /// </summary>
        public int IdCheckSend(string dstUserMail)
        {
            string path = string.Format("{0}/lorreBexAdmin/idDupCheck", m_loginSvrUrl);
            Program.g_lorreBexLogger.WriteLine("[MailSend] 아이디 확인 전송 경로 : " + path);
            Program.g_lorreBexLogger.WriteLine("[MailSend] 아이디 확인 : " + dstUserMail);

            NameValueCollection query = new NameValueCollection
            {
                { "getAU_ID", dstUserMail }
            };

            var json = HttpPostRequest(path, query);

            if (json == null) return 0;
            if (json.Value<string>("message").Equals("availableID"))
            {
                Program.g_lorreBexLogger.WriteLine("[MailSend] 사용 가능한 ID 입니다.");
                MessageBox.Show("사용 가능한 ID 입니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return 1;
            }

            if (json.Value<string>("message").Equals("DuplicateID"))
            {
                Program.g_lorreBexLogger.WriteLine("[MailSend] 현재 사용 중인 ID 입니다.");
                MessageBox.Show("현재 사용 중인 ID 입니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else if (json.Value<string>("message").Equals("UnavailableDomains"))
            {
                // "domain" tells the user which domain is allowed. The literal "ANY" gets the
                // generic text. Any other value is put into the text, so a reply with domain
                // "x.com" reads "...x.com도메인을 사용하세요."
                string domain = json.SelectToken("domain").ToString();
                if (domain == "ANY")
                {
                    Program.g_lorreBexLogger.WriteLine("[MailSend] 사용할 수 없는 도메인입니다.");
                    MessageBox.Show("사용할 수 없는 도메인입니다. 다른 도메인을 사용하세요", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("[MailSend] 사용할 수 없는 도메인입니다.");
                    MessageBox.Show("사용할 수 없는 도메인입니다. " + domain + "도메인을 사용하세요.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            else if (json.Value<string>("message").Equals("IdSelectFail"))
            {
                Program.g_lorreBexLogger.WriteLine("[MailSend] ID 체크 오류 발생");
                MessageBox.Show("ID 체크 오류 발생", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else if (json.Value<string>("message").Equals("serverDomainIsNull"))
            {
                Program.g_lorreBexLogger.WriteLine("[MailSend] 서버 도메인 설정 오류 발생");
                MessageBox.Show("서버 도메인 설정 오류 발생", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else if (json.Value<string>("message").Equals("unknownError"))
            {
                Program.g_lorreBexLogger.WriteLine("[MailSend] 알 수 없는 오류가 발생하였습니다.");
                MessageBox.Show("알 수 없는 오류가 발생하였습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            return -1;
        }
        
        /// <summary>
        /// Asks the mail server whether the address has finished verification. Success is the
        /// "code" field equal to the string "1", not the number 1 compared as text of another form.
        /// Any other code returns -1 and is logged.
        /// </summary>
        public int MailVerify(string dstUserMail)
        {
            string path = string.Format("{0}/lorreBexAdmin/checkState", m_dstUrl);

            NameValueCollection query = new NameValueCollection
            {
                { "getAU_ID", dstUserMail }
            };

            var json = HttpPostRequest(path, query);

            if (json == null) return 0;

            if (json.Value<string>("code").Equals("1"))
            {
                Program.g_lorreBexLogger.WriteLine("[Mail] 메일 인증 완료");
                return 1;
            }

            Program.g_lorreBexLogger.WriteLine("[Mail] 메일 인증 실패.\nError Code: " + json.SelectToken("code"));
            return -1;
        }

        /// <summary>
        /// Despite the name, it issues a WebClient.OpenRead on the path, with the query values
        /// appended as the URL query string. The whole body is read and parsed as a JSON object.
        /// Any exception, whether connection, HTTP status or non-object JSON, is logged and turned
        /// into null, which each caller maps to 0.
        /// </summary>
        private JToken HttpPostRequest(string path, NameValueCollection query)
        {
            try
            {
                var client = new WebClient { QueryString = query };
                return JObject.Parse(new StreamReader(client.OpenRead(path)).ReadToEnd());
            }
            catch (System.Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("메일서버 연결 실패 : " + e.Message);
                return null;
            }
        }
    }
}
