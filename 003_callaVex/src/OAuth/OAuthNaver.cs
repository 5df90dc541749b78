/*
 * Runs an OAuth authorization-code login from a desktop form against endpoints taken from the
 * configuration. Start opens a listener on a free loopback port and sends the default browser to
 * the authorization URL, passing that address as redirect_uri along with a random state, then
 * waits for the redirect. A code with a matching state goes to performCodeExchange, which posts it
 * for an access token and hands the token to userinfoCall. That call stores the user's name and
 * auth type in UserDTO.Instance and closes the parent form. Each stage is async void and catches
 * its own exceptions, logging them and in most cases showing a retry message box.
 */
using callaVex.DataStruct;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace callaVex.OAuth
{
    class OAuthNaver
    {
        // 네이버 앱 정보와 주소는 설정 파일에서 가져온다 (InitConfig).
        private readonly string m_clientID = Program.g_Config.NAVERCLIENTID;
        private readonly string m_clientSecret = Program.g_Config.NAVERCLIENTSECRET;

        private readonly string m_authorizationEndpoint = Program.g_Config.NAVERAUTHURL;
        private readonly string m_tokenEndpoint = Program.g_Config.NAVERTOKENURL;
        private readonly string m_userInfoEndpoint = Program.g_Config.NAVERUSERINFOURL;

        /// <summary>
        /// Closed by userinfoCall once the user's details are stored.
        /// </summary>
        private Form m_ParentForm = null;

        public OAuthNaver(Form _frm)
        {
            m_ParentForm = _frm;
        }

        /// <summary>
        /// Binds to port 0 so the OS assigns a free loopback port, reads the number back, then
        /// releases the port for the HttpListener in Start to claim.
        /// </summary>
        public static int GetRandomUnusedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        //인증 시작 메서드
        public async void Start()
        {
            try
            {
                Program.g_lorreBexLogger.WriteLine("OAuth 로그인 시작 : 네이버");

                // Generates state value.
                string state = randomDataBase64url(32);

                // 최종 결과 받을 url 설정
                string resultURI = string.Format("http://{0}:{1}/lorreBexAdmin/authEnd.se", Program.g_Config.ADMINIP, Program.g_Config.ADMINPORT);

                //redirect url 설정
                string redirectURI = string.Format("http://{0}:{1}/", IPAddress.Loopback, GetRandomUnusedPort());
                Program.g_lorreBexLogger.WriteLine("redirect URI: " + redirectURI);

                //네이버 포트 열기
                HttpListener http = new HttpListener();
                // HttpListener requires a prefix that ends in a slash. The same string, escaped,
                // is the redirect_uri the browser is sent back to.
                http.Prefixes.Add(redirectURI);
                Program.g_lorreBexLogger.WriteLine("Listening...");
                // Started before the browser opens, so the listener is already up when the
                // redirect arrives.
                http.Start();

                // 네이버 인증 페이지 호출
                string authorizationRequest = string.Format("{0}?response_type=code&redirect_uri={1}&client_id={2}&state={3}",
                    m_authorizationEndpoint,
                    Uri.EscapeDataString(redirectURI),
                    m_clientID,
                    state);

                // Windows opens the URL with the default browser; elsewhere the desktop's opener (xdg-open) does.
                System.Diagnostics.Process.Start(new ProcessStartInfo()
                {
                    FileName = Path.DirectorySeparatorChar == '\\' ? authorizationRequest : "xdg-open",
                    Arguments = Path.DirectorySeparatorChar == '\\' ? string.Empty : "\"" + authorizationRequest + "\"",
                    UseShellExecute = true
                });

                // 네이버 응답 대기.
                HttpListenerContext context = await http.GetContextAsync();

                // http 응답 값
                var response = context.Response;
                // 인증 완료 메세지
                string responseString = string.Format("<html><head><meta charset=\"utf-8\" http-equiv='refresh' content='0;url=" + resultURI + "'></head><body>인증이 완료되었습니다. 설치 창으로 돌아가서 계속 진행해주세요.</body></html>");
                // The page returned to the browser refreshes at once to the resultURI address and
                // asks the user to go back to the setup window.
                var buffer = Encoding.UTF8.GetBytes(responseString);
                response.ContentLength64 = buffer.Length;
                var responseOutput = response.OutputStream;

                //인증 완료 후 Listener 종료
                Task responseTask = responseOutput.WriteAsync(buffer, 0, buffer.Length).ContinueWith((task) =>
                {
                    // Runs once the write ends, whether or not it failed. It closes the output and
                    // stops the listener, so only one redirect is served.
                    responseOutput.Close();
                    http.Stop();
                    Program.g_lorreBexLogger.WriteLine("HTTP server stopped.");
                });

                // The browser is answered before the query is checked, so an error or incomplete
                // redirect still gets the completion page. These branches only log and return,
                // with no message box.
                if (context.Request.QueryString.Get("error") != null)
                {
                    Program.g_lorreBexLogger.WriteLine(String.Format("OAuth 인증 에러 : {0}.", context.Request.QueryString.Get("error")));
                    return;
                }
                else if (context.Request.QueryString.Get("code") == null || context.Request.QueryString.Get("state") == null)
                {
                    Program.g_lorreBexLogger.WriteLine("응답 오류 : " + context.Request.QueryString);
                    return;
                }
                else
                {
                    string code = context.Request.QueryString.Get("code");
                    string incoming_state = context.Request.QueryString.Get("state");

                    // The code is exchanged only when the returned state equals the random value
                    // generated at the start of this method.
                    if (incoming_state != state)
                    {
                        Program.g_lorreBexLogger.WriteLine(string.Format("잘못된 state 응답 Request : ({0}) Response : ({1})", state, incoming_state));
                        return;
                    }

                    //토큰 발급 요청
                    performCodeExchange(code, state);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("OAuth 인증 실패 : " + ex);
                MessageBox.Show("네이버 인증에 실패했습니다. 다시 시도해주세요");
            }
        }

        /// <summary>
        /// Posts the code, client ID and secret as a form body to the token endpoint, reads the
        /// JSON reply and passes its access_token to userinfoCall. Start does not await this
        /// method, so its failures are handled only here.
        /// </summary>
        private async void performCodeExchange(string code, string state)
        {
            Program.g_lorreBexLogger.WriteLine("토큰 발급 요청 시작");
            string tokenRequestBody = string.Format("code={0}&state={1}&client_id={2}&client_secret={3}&grant_type=authorization_code", code, state, m_clientID, m_clientSecret);

            try
            {
                // 발급 url 설정하기
                HttpWebRequest tokenRequest = (HttpWebRequest)WebRequest.Create(m_tokenEndpoint);
                tokenRequest.Method = "POST";
                tokenRequest.ContentType = "application/x-www-form-urlencoded";
                tokenRequest.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                byte[] _byteVersion = System.Text.Encoding.ASCII.GetBytes(tokenRequestBody);
                // ContentLength has to be set before GetRequestStream, and it equals the ASCII
                // byte count of the body.
                tokenRequest.ContentLength = _byteVersion.Length;
                Stream stream = tokenRequest.GetRequestStream();
                await stream.WriteAsync(_byteVersion, 0, _byteVersion.Length);
                stream.Close();

                // 응답 대기하기。
                WebResponse tokenResponse = await tokenRequest.GetResponseAsync();
                using (StreamReader reader = new StreamReader(tokenResponse.GetResponseStream()))
                {
                    string tokenResonseString = await reader.ReadToEndAsync();
                    Program.g_lorreBexLogger.WriteLine("응답 수신 : " + tokenResonseString.Length + " bytes");

                    //토큰 추출하기
                    var tokenEndPointDecoded = JsonConvert.DeserializeObject<Dictionary<string, string>>(tokenResonseString);

                    // A reply without access_token throws KeyNotFoundException, which the general
                    // catch reports as a failed login.
                    string access_token = tokenEndPointDecoded["access_token"];
                    userinfoCall(access_token);
                }
            }
            catch (WebException ex)
            {
                // Only HTTP error replies have their status and body logged. Other WebExceptions,
                // such as connection failures, end here without a message box.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    var response = ex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        Program.g_lorreBexLogger.WriteLine(String.Format("HTTP: {0}", response.StatusCode));
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            // reads response body
                            string responseText = await reader.ReadToEndAsync();
                            Program.g_lorreBexLogger.WriteLine(responseText);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("OAuth 인증 실패 : " + ex);
                MessageBox.Show("네이버 인증에 실패했습니다. 다시 시도해주세요");
            }
        }

        /// <summary>
        /// Calls the user-info endpoint with the token in a Bearer header and reads the name from
        /// the JSON "response" object. A reply without response.name throws and is reported as a
        /// failed login.
        /// </summary>
        private async void userinfoCall(string access_token)
        {
            Program.g_lorreBexLogger.WriteLine("유저 정보 호출 시작");
            try
            {
                HttpWebRequest userinfoRequest = (HttpWebRequest)WebRequest.Create(m_userInfoEndpoint);
                userinfoRequest.Method = "GET";
                userinfoRequest.Headers.Add(string.Format("Authorization: Bearer {0}", access_token));

                userinfoRequest.ContentType = "application/x-www-form-urlencoded";
                userinfoRequest.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";

                WebResponse userinfoResponse = await userinfoRequest.GetResponseAsync();
                using (StreamReader userinfoResponseReader = new StreamReader(userinfoResponse.GetResponseStream()))
                {
                    // reads response body
                    string userinfoResponseText = await userinfoResponseReader.ReadToEndAsync();
                    Program.g_lorreBexLogger.WriteLine(userinfoResponseText);

                    var jsoUinfo = JObject.Parse(userinfoResponseText);
                    // AU_SOCIALNAME and AUTHTYPE on the shared UserDTO.Instance are set before the
                    // parent form is closed.
                    UserDTO.Instance.AU_SOCIALNAME = jsoUinfo["response"]["name"].ToString();
                    UserDTO.Instance.AUTHTYPE = "네이버";
                    m_ParentForm.Close();
                }
                Program.g_lorreBexLogger.WriteLine("OAuth 인증 완료");
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("OAuth 인증 실패 : " + ex);
                MessageBox.Show("네이버 인증에 실패했습니다. 다시 시도해주세요");
            }
        }

        /// <summary>
        /// Returns length random bytes as base64url without padding. For the 32 bytes used as state
        /// that is 44 Base64 characters minus one '=', so 43 characters.
        /// </summary>
        public static string randomDataBase64url(uint length)
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] bytes = new byte[length];
            rng.GetBytes(bytes);
            return base64urlencodeNoPadding(bytes);
        }

        /// <summary>
        /// Hashes the ASCII bytes of the string; characters outside ASCII become '?' before
        /// hashing.
        /// </summary>
        public static byte[] sha256(string inputStirng)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(inputStirng);
            SHA256Managed sha256 = new SHA256Managed();
            return sha256.ComputeHash(bytes);
        }

        /// <summary>
        /// Converts standard Base64 to the URL-safe alphabet ('+' to '-', '/' to '_') and drops '='
        /// padding, so the value can go in a query string unescaped. Example: bytes FB FF give
        /// "+/8=", which becomes "-_8".
        /// </summary>
        public static string base64urlencodeNoPadding(byte[] buffer)
        {
            string base64 = Convert.ToBase64String(buffer);

            base64 = base64.Replace("+", "-");
            base64 = base64.Replace("/", "_");
            base64 = base64.Replace("=", "");

            return base64;
        }
    }
}
