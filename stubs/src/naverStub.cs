using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using Newtonsoft.Json;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the Naver sign-in service of 003's OAuthNaver (a plain sign-in stand-in): /oauth2.0/authorize
    /// signs in the configured user (naverName / naverMail) and redirects to the redirect_uri the client listens on
    /// with a one-time code and its state; /oauth2.0/token exchanges that code for an access token; /v1/nid/me
    /// returns the user's profile for that token.
    /// </summary>
    public class naverStub : httpSvrBase
    {
        private readonly HashSet<string> m_codes = new HashSet<string>();
        private readonly HashSet<string> m_accessTokens = new HashSet<string>();

        public naverStub(stubHost host) : base(host)
        {
        }

        protected override string handle(HttpListenerContext context, string path, NameValueCollection fields, ref string contentType)
        {
            switch (path)
            {
                case "/oauth2.0/authorize":
                    Uri redirect;
                    if (fields["response_type"] != "code" || !Uri.TryCreate(fields["redirect_uri"], UriKind.Absolute, out redirect))
                    {
                        context.Response.StatusCode = 400;
                        return JsonConvert.SerializeObject(new { error = "invalid_request" });
                    }
                    string code = newSecret(m_codes);
                    context.Response.Redirect(redirect.GetLeftPart(UriPartial.Path) + "?code=" + Uri.EscapeDataString(code) + "&state=" + Uri.EscapeDataString(fields["state"] ?? string.Empty));
                    return string.Empty;
                case "/oauth2.0/token":
                    lock (m_codes)
                    {
                        if (fields["grant_type"] != "authorization_code" || !m_codes.Remove(fields["code"] ?? string.Empty))
                        {
                            context.Response.StatusCode = 400;
                            return JsonConvert.SerializeObject(new { error = "invalid_request", error_description = "invalid code" });
                        }
                    }
                    return JsonConvert.SerializeObject(new Dictionary<string, string> { { "access_token", newSecret(m_accessTokens) }, { "refresh_token", "" }, { "token_type", "bearer" }, { "expires_in", "3600" } });
                case "/v1/nid/me":
                    string authorization = context.Request.Headers["Authorization"] ?? string.Empty;
                    lock (m_accessTokens)
                    {
                        if (!authorization.StartsWith("Bearer ") || !m_accessTokens.Contains(authorization.Substring(7)))
                        {
                            context.Response.StatusCode = 401;
                            return JsonConvert.SerializeObject(new { resultcode = "024", message = "Authentication failed" });
                        }
                    }
                    string mail = m_host.m_config.get("naverMail");
                    return JsonConvert.SerializeObject(new { resultcode = "00", message = "success", response = new { id = stubStore.sha256(mail).Substring(0, 16), name = m_host.m_config.get("naverName"), email = mail } });
            }
            return null;
        }

        private static string newSecret(HashSet<string> into)
        {
            string secret = Guid.NewGuid().ToString("N");
            lock (into)
            {
                into.Add(secret);
            }
            return secret;
        }
    }
}
