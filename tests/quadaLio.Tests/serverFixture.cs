using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using lorreBex.dataStruct;
using quadaLio;
using quadaLio.tool;
using Xunit;

namespace quadaLio.Tests
{
    /// <summary>
    /// One quadaLio per test run: its own start (args, DB in a temp LORREBEX_ROOT, queues) and its
    /// 5117 listener on a background thread, as Main joins them (without the life monitor).
    /// </summary>
    public class serverFixture : IDisposable
    {
        public const string USER = "tester@test.local";
        public readonly string m_root;

        public serverFixture()
        {
            m_root = Path.Combine(Path.GetTempPath(), "quadaLioTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_root);
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", m_root);
            Program.g_curDirPath = m_root;
            Program.g_fileRunProgram = "true";

            Assert.Equal(1, Program.initialize(new[] { USER, "0123abcd", "EDW-TEST", "1.0.0" }));

            Thread serverThread = new Thread(() => new quadaLioServer().Start());
            serverThread.IsBackground = true;
            serverThread.Start();

            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", quadaLioServer.SERVER_PORT)) { }
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new Exception("5117 listener did not start");
        }

        public string recvDir(string sub)
        {
            return Path.Combine(m_root, "R", USER.Replace("@", "_"), sub);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_root, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("5117")]
    public class serverCollection : ICollectionFixture<serverFixture> { }

    /// <summary>
    /// The client side of one 5117 exchange, byte for byte as lorreBex / evleLor send it.
    /// </summary>
    public class client5117 : IDisposable
    {
        readonly TcpClient m_client;
        public readonly NetworkStream m_stream;

        public client5117(string cmd)
        {
            m_client = new TcpClient("127.0.0.1", quadaLioServer.SERVER_PORT);
            m_stream = m_client.GetStream();
            m_stream.ReadTimeout = 20000;
            sendStruct(new ipcStruct() { cmd = cmd, appPropertyData = serverFixture.USER });
        }

        public void sendStruct(object data)
        {
            byte[] buffer = structConvertTool.StructToByte(data);
            m_stream.Write(buffer, 0, buffer.Length);
        }

        public void send(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            m_stream.Write(buffer, 0, buffer.Length);
        }

        public string read()
        {
            byte[] buffer = new byte[1024];
            int read = m_stream.Read(buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer, 0, read);
        }

        public byte[] readExact(int size)
        {
            byte[] buffer = new byte[size];
            int total = 0;
            while (total < size)
            {
                int read = m_stream.Read(buffer, total, size - total);
                if (read <= 0) break;
                total += read;
            }
            return buffer;
        }

        public T readStruct<T>() where T : class
        {
            return structConvertTool.ByteToStruct<T>(readExact(Marshal.SizeOf(typeof(T))));
        }

        public string readToEnd()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                m_stream.CopyTo(ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public void Dispose()
        {
            m_client.Close();
        }

        /// <summary>
        /// sqlTool.sendQuery's exchange.
        /// </summary>
        public static List<tbSqlStruct> query(tbSqlStruct sqlData, string keyword = "")
        {
            using (client5117 c = new client5117("query"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(sqlData);
                if (keyword.Length > 0)
                {
                    Assert.Equal("ready", c.read());
                    c.send(keyword.Length.ToString());
                    Assert.Equal("ready", c.read());
                    string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(keyword));
                    c.send(encoded.Length.ToString());
                    Assert.Equal("ready", c.read());
                    c.send(encoded);
                }
                int size = int.Parse(c.read());
                c.send("ready");
                string xml = Encoding.Unicode.GetString(c.readExact(size));
                XmlSerializer serializer = new XmlSerializer(typeof(List<tbSqlStruct>));
                using (XmlReader reader = XmlReader.Create(new MemoryStream(Encoding.Unicode.GetBytes(xml))))
                {
                    return (List<tbSqlStruct>)serializer.Deserialize(reader);
                }
            }
        }
    }
}
