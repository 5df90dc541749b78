extern alias stubs;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using lorreBex.dataStruct;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace evleLor.Tests
{
    /// <summary>
    /// What evleLor works against, under a temp LORREBEX_ROOT: the agent service (out/raltaVik.exe,
    /// 127.0.0.1:5250) with the secure disk mounted, quadaLio (out/quadaLio.exe, 5117) for the
    /// user whose task runs, the file / ledger server stand-ins of stubs/ (in-process, free ports,
    /// three registered accounts with their certificates) and, on 4885, a listener standing for
    /// the agent's main window (with a process named lorreBex for quadaLio's watchdog). Tasks are
    /// queued as the agent queues them (5250 "add task", then 5117 "asyncCore"), so quadaLio's
    /// queue starts out/evleLor.exe.
    /// </summary>
    public class evleLorSuite : IDisposable
    {
        public const string ALICE = "alice@corp.test";
        public const string BOB = "bob@corp.test";
        public const string CAROL = "carol@corp.test";
        public const string EDW = "EDW-evleLorTests";
        public const string PASSWORD = "device-pw1";

        public readonly string m_root;
        public readonly string m_outDir;
        public readonly stubs::lorreBexStubs.stubHost m_stubs;
        public readonly int m_uploadPort;
        public readonly int m_downloadPort;
        public readonly int m_exportPort;
        public readonly int m_ledgerPort;
        public readonly BlockingCollection<ipcStruct> m_reports = new BlockingCollection<ipcStruct>();

        private readonly TcpListener m_agentWindow;
        private readonly List<IDisposable> m_servers = new List<IDisposable>();
        private Process m_quadaLio;
        private Process m_agent;
        private Process m_service;
        private string m_user;

        public evleLorSuite()
        {
            m_root = Path.Combine(Path.GetTempPath(), "evleLorTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_root);
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", m_root);
            m_outDir = Path.GetDirectoryName(new Uri(typeof(ipcStruct).Assembly.CodeBase).LocalPath);
            // A new device: no master key of an earlier run in the program folder (quadaLio's Secu).
            if (Directory.Exists(Path.Combine(m_outDir, "Secu")))
            {
                Directory.Delete(Path.Combine(m_outDir, "Secu"), true);
            }

            m_service = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(m_outDir, "raltaVik.exe") + "\"") { UseShellExecute = false, WorkingDirectory = m_outDir });
            for (int i = 0; i < 100 && !answers(5250); i++)
            {
                Thread.Sleep(100);
            }
            ipc(new ipcStruct { cmd = "registry save", registryKey = "EDW", registryValue = EDW });
            ipc(new ipcStruct { cmd = "vhd create", vhdPath = "C:\\", vhdName = "LorreBexDisk.vhd", vhdSize = "300" });
            ipc(new ipcStruct { cmd = "vhd mount", vhdPath = "C:\\", vhdName = "LorreBexDisk.vhd" });

            string dataDir = Path.Combine(m_root, "stubs");
            Directory.CreateDirectory(dataDir);
            File.WriteAllText(Path.Combine(dataDir, "store.json"), "{\"accounts\":{"
                + "\"" + ALICE + "\":{\"AU_ID\":\"" + ALICE + "\",\"EDW_ID\":\"" + EDW + "\",\"MAIL_CONFIRMED\":true},"
                + "\"" + BOB + "\":{\"AU_ID\":\"" + BOB + "\",\"EDW_ID\":\"" + EDW + "\",\"MAIL_CONFIRMED\":true},"
                + "\"" + CAROL + "\":{\"AU_ID\":\"" + CAROL + "\",\"EDW_ID\":\"" + EDW + "\",\"MAIL_CONFIRMED\":true}}}");
            stubs::lorreBexStubs.stubConfig config = new stubs::lorreBexStubs.stubConfig();
            config.m_values["dataDir"] = dataDir;
            foreach (string key in new[] { "loginSvrPort", "uploadSvrPort", "downloadSvrPort", "exportSvrPort", "ledgerSvrPort" })
            {
                config.m_values[key] = "0";
            }
            m_stubs = new stubs::lorreBexStubs.stubHost(config);
            m_stubs.m_login = new stubs::lorreBexStubs.loginSvrStub(m_stubs);
            m_uploadPort = start(new stubs::lorreBexStubs.uploadSvrStub(m_stubs), "uploadSvrPort");
            m_downloadPort = start(new stubs::lorreBexStubs.downloadSvrStub(m_stubs, false), "downloadSvrPort");
            m_exportPort = start(new stubs::lorreBexStubs.downloadSvrStub(m_stubs, true), "exportSvrPort");
            m_ledgerPort = start(new stubs::lorreBexStubs.ledgerSvrStub(m_stubs), "ledgerSvrPort");

            // quadaLio's watchdog ends quadaLio when no process named lorreBex runs: a process of that
            // name stands for the agent, whose main window is the 4885 listener below.
            string agent = Path.Combine(m_root, "bin", "lorreBex");
            Directory.CreateDirectory(Path.GetDirectoryName(agent));
            File.Copy("/bin/sleep", agent);
            m_agent = Process.Start(new ProcessStartInfo(agent, "infinity") { UseShellExecute = false });

            m_agentWindow = new TcpListener(IPAddress.Loopback, 4885);
            m_agentWindow.Start();
            Thread window = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = m_agentWindow.AcceptTcpClient())
                        {
                            m_reports.Add(fromBytes<ipcStruct>(readExact(client.GetStream(), Marshal.SizeOf(typeof(ipcStruct)))));
                        }
                    }
                }
                catch (SocketException)
                {
                }
            });
            window.IsBackground = true;
            window.Start();
        }

        private int start(stubs::lorreBexStubs.sslSvrBase server, string portKey)
        {
            m_servers.Add(server.start(portKey));
            return server.m_port;
        }

        /// <summary>
        /// The user logs in: the service learns the user, and quadaLio runs for that user as the
        /// agent's process manager starts it (from the program folder).
        /// </summary>
        public void login(string user)
        {
            if (user == m_user && m_quadaLio != null && !m_quadaLio.HasExited)
            {
                return;
            }
            stopQuadaLio();
            Assert.Equal("success", ipc(new ipcStruct { cmd = "agent login", appPropertyData = user }));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(m_outDir, "quadaLio.exe") + "\" \"" + user + "\" \"" + sha256(user) + "\" \"" + EDW + "\" \"formally\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = m_outDir;
            m_quadaLio = Process.Start(info);
            m_user = user;
            for (int i = 0; i < 100 && !answers(5117); i++)
            {
                Thread.Sleep(100);
            }
            // The secure disk's root folder, which the agent's folder tree hangs from.
            if ((long)scalar(user, "SELECT COUNT(*) FROM TB_DIRECTORY") == 0)
            {
                scalar(user, "INSERT INTO TB_DIRECTORY (DI_DIRNAME, DI_SUPER_IDX, DI_SUPER_IDX_ORG, DI_ROOT_IDX, DI_LEVEL) VALUES (@p0, 0, 0, 1, 0)", "R:\\");
            }
            // The file key the agent's login loads (made at the device's first login), with the device's one password hash.
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(PASSWORD));
            Assert.Equal("OK", quadaLioCall(quadaLioCall("checkMasterKey", Encoding.UTF8.GetBytes("giveMeCheck")) == "OK" ? "fileAccessKeyLoad" : "userInitialSetting", hash));
        }

        private string quadaLioCall(string cmd, byte[] data)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", 5117))
            {
                NetworkStream stream = client.GetStream();
                write(stream, toBytes(new ipcStruct { cmd = cmd, appPropertyData = m_user }));
                readText(stream);
                write(stream, data);
                return readText(stream);
            }
        }

        private void stopQuadaLio()
        {
            if (m_quadaLio != null && !m_quadaLio.HasExited)
            {
                m_quadaLio.Kill();
                m_quadaLio.WaitForExit(5000);
            }
            for (int i = 0; i < 50 && answers(5117); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Queues a network task as asyncCoreThreadProc does (5250 "add task"), lets quadaLio start
        /// evleLor for it (5117 "asyncCore" with the worker name) and returns what evleLor reported
        /// to the agent's window on 4885 (null when nothing came).
        /// </summary>
        public ipcStruct runTask(ipcStruct task, string worker)
        {
            queue(task, worker);
            return report();
        }

        public void queue(ipcStruct task, string worker)
        {
            ipcStruct stale;
            while (m_reports.TryTake(out stale)) { }
            task.cmd = "add task";
            Assert.Equal("success", ipc(task));
            using (TcpClient client = new TcpClient("127.0.0.1", 5117))
            {
                NetworkStream stream = client.GetStream();
                write(stream, toBytes(new ipcStruct { cmd = "asyncCore", appPropertyData = m_user }));
                readText(stream);
                write(stream, toBytes(new ipcStruct { cmd = worker }));
            }
        }

        /// <summary>
        /// The next report with a command that reaches the agent's window (null after two minutes).
        /// </summary>
        public ipcStruct report()
        {
            ipcStruct report;
            DateTime until = DateTime.Now.AddMinutes(2);
            while (m_reports.TryTake(out report, Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds)))
            {
                if (report.cmd.Length > 0)
                {
                    return report;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts evleLor for a task code with the arguments quadaLio's queues give it and waits
        /// for it to end (for the task quadaLio has no worker name for).
        /// </summary>
        public void runWorker(ipcStruct task, string code)
        {
            ipcStruct stale;
            while (m_reports.TryTake(out stale)) { }
            task.cmd = "add task";
            Assert.Equal("success", ipc(task));
            using (Process worker = startWorker(code))
            {
                Assert.True(worker.WaitForExit(120000));
            }
        }

        public Process startWorker(string code)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(m_outDir, "evleLor.exe") + "\" \"" + m_user + "\" \"" + code + "\" \"1\" \"0\" \"\" \"formally\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = m_outDir;
            return Process.Start(info);
        }

        /// <summary>
        /// A file of the user's secure disk, imported as the agent imports it (5117 "input"); gives
        /// its file name code and the transaction quadaLio made for it.
        /// </summary>
        public string import(string name, byte[] content, out string lastTransData)
        {
            string code = sha256(m_user + name + Guid.NewGuid()).Substring(0, 27);
            using (TcpClient client = new TcpClient("127.0.0.1", 5117))
            {
                NetworkStream stream = client.GetStream();
                write(stream, toBytes(new ipcStruct { cmd = "input", appPropertyData = m_user }));
                readText(stream);
                write(stream, toBytes(new ipcStruct
                {
                    FI_FILENAME = name, FI_FILENAMECODE = code, FI_FILESIZE = content.Length.ToString(), FI_DI_IDX = "1", EDW_ID = EDW,
                    FI_COPYRIGHTHASH = sha256("copyright|" + code), FI_COPYRIGHT_ID = m_user, FI_SERVER_REGISTER = "0",
                }));
                readText(stream);
                write(stream, content);
                lastTransData = readText(stream);
                Assert.DoesNotContain("\"error\"", lastTransData);
            }
            return code;
        }

        public string import(string name, byte[] content)
        {
            string lastTransData;
            return import(name, content, out lastTransData);
        }

        /// <summary>
        /// A transfer token as the login server grants it after the agent's request.
        /// </summary>
        public string grant(string kind, string user, string peer, string code, string transfer)
        {
            return m_stubs.m_store.issueToken(new stubs::lorreBexStubs.stubStore.token { KIND = kind, AU_ID = user, EDW_ID = EDW, PEER = peer, CODE = code, TRANSFER = transfer });
        }

        public string recv(string user, params string[] parts)
        {
            return Path.Combine(m_root, "R", user.Replace("@", "_"), Path.Combine(parts));
        }

        /// <summary>
        /// One value of the user's block-data DB.
        /// </summary>
        public object scalar(string user, string sql, params object[] args)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + recv(user, "p_DB", sha256(user) + "_lorreBex.raidb") + ";Version=3;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@p" + i, args[i]);
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }

        public static string ipc(ipcStruct data)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", 5250))
            {
                NetworkStream stream = client.GetStream();
                write(stream, toBytes(data));
                return readText(stream);
            }
        }

        public static string sha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }

        public static bool answers(int port)
        {
            try { new TcpClient("127.0.0.1", port).Close(); return true; }
            catch (SocketException) { return false; }
        }

        private static void write(NetworkStream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        private static string readText(NetworkStream stream)
        {
            byte[] buffer = new byte[65536];
            int read = stream.Read(buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer, 0, Math.Max(read, 0)).Trim('\0');
        }

        private static byte[] readExact(NetworkStream stream, int size)
        {
            byte[] buffer = new byte[size];
            int got = 0;
            while (got < size)
            {
                int read = stream.Read(buffer, got, size - got);
                if (read <= 0)
                {
                    break;
                }
                got += read;
            }
            return buffer;
        }

        public static byte[] toBytes(object data)
        {
            int size = Marshal.SizeOf(data);
            byte[] buffer = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(data, ptr, true);
            Marshal.Copy(ptr, buffer, 0, size);
            Marshal.FreeHGlobal(ptr);
            return buffer;
        }

        public static T fromBytes<T>(byte[] buffer) where T : class
        {
            IntPtr ptr = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, ptr, buffer.Length);
            T data = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeHGlobal(ptr);
            return data;
        }

        public void Dispose()
        {
            stopQuadaLio();
            m_agent.Kill();
            m_service.Kill();
            m_agentWindow.Stop();
            m_servers.ForEach(server => server.Dispose());
        }
    }

    [CollectionDefinition("evleLor")]
    public class evleLorCollection : ICollectionFixture<evleLorSuite> { }
}
