/*
 * Posts URL-encoded form data to one configured servlet endpoint and returns the server's reply as
 * a single trimmed line. Both public methods build the same URL from Program.g_configStruct,
 * derive the fullNodeDomain field from Program.g_appPropertyData, and send a UniqueHash made by
 * joining a file name with a hash. They differ in the Mode value and in the extra fields they
 * send. Each returns an empty string both when the reply is blank and when any step throws, and it
 * logs the cause.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.IO;

using System.Management;

using System.ServiceProcess;

using System.Security.Principal;
using System.Net.Sockets;


using System.Threading;
using System.Windows.Forms;

namespace quadaLio.tool
{
    class servletTool
    {
        /// <summary>
        /// Percent-encodes one field value so that characters such as &amp; and = cannot split it
        /// into extra fields; for example "a&amp;b=c" becomes "a%26b%3Dc", and null becomes an
        /// empty field.
        /// </summary>
        private static string escapeFormValue(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }

        public string getTransactionIDServlet(string _EDW_ID, string _fileName, string _code, string _level, string _copyrightHash, string _preBlockHash, string _from, string _to, bool isFirst)
        {
            string servletAddr = "";

            // When servletType is true the URL uses https, and when it is false it uses http; the
            // host, port and fixed servlet path are the same in both cases.
            if (Program.g_configStruct.servletType == true)
            {
                servletAddr = "https://" + Program.g_configStruct.svrIpActive + ":" + Convert.ToString(Program.g_configStruct.servletPort)
                + "/lorreBexAgent/lorreBexAgentBaseAccountServlet";
            }
            else
            {
                servletAddr = "http://" + Program.g_configStruct.svrIpActive + ":" + Convert.ToString(Program.g_configStruct.servletPort)
                + "/lorreBexAgent/lorreBexAgentBaseAccountServlet";
            }

            string strFullNode = string.Empty;

            // This runs outside the try, so g_appPropertyData must be non-null. With "user@node"
            // the domain is "node", and with "a@b@c" only "b" is kept because just the second
            // segment is taken; without @ the whole value is used.
            if (Program.g_appPropertyData.Contains("@") == true)
            {
                strFullNode = Program.g_appPropertyData.Split('@')[1];
            }
            else
            {
                strFullNode = Program.g_appPropertyData;
            }

            string strHash = string.Empty;
            if(isFirst == true)
            {
                strHash = _fileName + _copyrightHash;
            }
            else
            {
                strHash = _fileName + _preBlockHash;
            }

            try
            {
                Program.g_lorreBexLogger.WriteLine("[정보]  트랜잭션 아이디 획득 통신 요청 :   " + servletAddr);

                // Each value is escaped so that it stays inside its own form field. Mode "1" asks
                // for a transaction id.
                string bodyData = string.Format("fullNodeDomain={0}&EDWID={1}&UniqueHash={2}&Mode={3}&code={4}&level={5}&user={6}&copyrightHash={7}&preBlockHash={8}&from={9}&to={10}", escapeFormValue(strFullNode), escapeFormValue(_EDW_ID), escapeFormValue(strHash), "1", escapeFormValue(_code), escapeFormValue(_level), escapeFormValue(Program.g_appPropertyData), escapeFormValue(_copyrightHash), escapeFormValue(_preBlockHash), escapeFormValue(_from), escapeFormValue(_to));

                byte[] data = Encoding.UTF8.GetBytes(bodyData);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(servletAddr);

                // HttpWebRequest.Timeout is in milliseconds and applies to both GetRequestStream
                // and GetResponse.
                request.Timeout = Program.g_configStruct.servletTimeOut;

                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                request.Method = "POST";
                request.ContentLength = data.Length;

                // Post방식으로 데이타를 사용자 지정문자열을 utf-8 형태로 전송합니다.
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                // GetResponse throws WebException for error HTTP statuses, which lands in the
                // catch and yields an empty string.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // The reply is decoded as EUC-KR, while the request body is sent as UTF-8.
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("EUC-KR"));

                string strResult = sr.ReadToEnd();

                // Line breaks are removed anywhere in the reply, not only at the ends, so a
                // multi-line reply is joined into one string.
                strResult = strResult.Replace("\r", "");
                strResult = strResult.Replace("\n", "");

                sr.Close();
                response.Close();

                // A reply made up only of whitespace counts as empty.
                if (string.IsNullOrEmpty(strResult.Trim()) == true)
                {
                    Program.g_lorreBexLogger.WriteLine("[오류]  링크라이 서버로 부터 트랜잭션 아이디 수신하지 못하였습니다.");
                    return "";
                }
                else
                {
                    // trim 메서드를 이용하여 처음과 끝의 공백을 제거 후 반환
                    return strResult.Trim();
                }

            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류]  트랜잭션 아이디 수신 실패 (" + servletAddr + ") " + ex.Message);

                return "";
            }
        }

        public string getCopyrightHashServlet(string _EDW_ID, string _fileName, string _fileHash)
        {
            string servletAddr = "";

            if (Program.g_configStruct.servletType == true)
            {
                servletAddr = "https://" + Program.g_configStruct.svrIpActive + ":" + Convert.ToString(Program.g_configStruct.servletPort)
                + "/lorreBexAgent/lorreBexAgentBaseAccountServlet";
            }
            else
            {
                servletAddr = "http://" + Program.g_configStruct.svrIpActive + ":" + Convert.ToString(Program.g_configStruct.servletPort)
                + "/lorreBexAgent/lorreBexAgentBaseAccountServlet";
            }

            string strFullNode = string.Empty;

            if (Program.g_appPropertyData.Contains("@") == true)
            {
                strFullNode = Program.g_appPropertyData.Split('@')[1];
            }
            else
            {
                strFullNode = Program.g_appPropertyData;
            }

            // The key here always uses the supplied file hash, and Mode "0" is sent with fixed
            // code, level and user fields.
            string strHash = _fileName + _fileHash;

            string code = "u03";        //사용자 인터페이스

            string level = "1";         //낮음

            string user = Program.g_appPropertyData;        //로그인 아이디

            try
            {
                Program.g_lorreBexLogger.WriteLine("[정보] 저작권 해시 획득 통신 요청 :   " + servletAddr);            

                var strMsg = string.Format("fullNodeDomain={0}&EDWID={1}&UniqueHash={2}&Mode={3}&code={4}&level={5}&user={6}", escapeFormValue(strFullNode), escapeFormValue(_EDW_ID), escapeFormValue(strHash), "0", escapeFormValue(code), escapeFormValue(level), escapeFormValue(user));

                byte[] data = Encoding.UTF8.GetBytes(strMsg);


                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(servletAddr);

                request.Timeout = Program.g_configStruct.servletTimeOut;

                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                request.Method = "POST";
                request.ContentLength = data.Length;

                // Post방식으로 데이타를 사용자 지정문자열을 utf-8 형태로 전송합니다.
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("EUC-KR"));

                // The response is handled the same way as the transaction request: CR and LF are
                // removed, the text is trimmed, and an empty result is treated as failure.
                string strResult = sr.ReadToEnd().Replace("\r", "").Replace("\n", "");

                sr.Close();
                response.Close();

                if (string.IsNullOrEmpty(strResult.Trim()) == true)
                {
                    Program.g_lorreBexLogger.WriteLine("[오류]  링크라이 서버로 부터 저작권 해시를 수신하지 못하였습니다.");
                    return "";
                }
                else
                {
                    // trim 메서드를 이용하여 처음과 끝의 공백을 제거 후 반환
                    return strResult.Trim();
                }

            }
            catch (Exception ex)
            {
                // Timeouts, connection errors and error statuses all end here and return an empty
                // string, the same value as a blank reply.
                Program.g_lorreBexLogger.WriteLine("[오류]  저작권 해시 수신 실패 (" + servletAddr + ") " + ex.Message);

                return "";
            }
        }
    }
}
