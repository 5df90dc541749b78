using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace lorreBexStubs
{
    /// <summary>
    /// The part the HTTP stand-ins share: a listener on bindIp:port that hands each request (query and form
    /// fields merged) to the stand-in and writes back its text.
    /// </summary>
    public abstract class httpSvrBase : IDisposable
    {
        protected stubHost m_host;
        private HttpListener m_listener;
        public int m_port;

        protected httpSvrBase(stubHost host)
        {
            m_host = host;
        }

        public IDisposable start(string portKey)
        {
            m_port = m_host.m_config.port(portKey);
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://" + m_host.m_config.bindIp + ":" + m_port + "/");
            m_listener.Start();
            new Thread(loop) { IsBackground = true, Name = GetType().Name }.Start();
            Program.g_lorreBexLogger.WriteLine("[" + GetType().Name + "] listening on " + m_port);
            return this;
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => serve(context));
            }
        }

        private void serve(HttpListenerContext context)
        {
            try
            {
                NameValueCollection fields = new NameValueCollection(context.Request.QueryString);
                if (context.Request.HasEntityBody)
                {
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        fields.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
                    }
                }
                string contentType = "application/json; charset=utf-8";
                string text = handle(context, context.Request.Url.AbsolutePath, fields, ref contentType);
                if (text == null)
                {
                    context.Response.StatusCode = 404;
                }
                byte[] body = Encoding.UTF8.GetBytes(text ?? string.Empty);
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[" + GetType().Name + "] " + e.Message);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        /// <summary>
        /// Answers one request; a null answer is a 404.
        /// </summary>
        protected abstract string handle(HttpListenerContext context, string path, NameValueCollection fields, ref string contentType);
    }
}
