extern alias quadaLioAsm;

using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using lorreBex.dataStruct;
using Xunit;
using quadaLioProgram = quadaLioAsm::quadaLio.Program;
using quadaLioServer = quadaLioAsm::quadaLio.quadaLioServer;

namespace dalnoRex.Tests
{
    /// <summary>
    /// The real quadaLio in this process: its start (DB and keys under a temp LORREBEX_ROOT) and its
    /// 5117 listener, with the user's keys set up from the password "secret" as lorreBex does at
    /// first login.
    /// </summary>
    public class quadaLioFixture : IDisposable
    {
        public const string USER = "reader@test.local";
        public const string PASSWORD = "secret";
        public readonly string m_root;

        public quadaLioFixture()
        {
            m_root = Path.Combine(Path.GetTempPath(), "dalnoRexTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_root);
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", m_root);
            quadaLioProgram.g_curDirPath = m_root;
            quadaLioProgram.g_fileRunProgram = "true";
            Assert.Equal(1, quadaLioProgram.initialize(new[] { USER, "0123abcd", "EDW-TEST", "simple" }));

            Thread serverThread = new Thread(() => new quadaLioServer().Start());
            serverThread.IsBackground = true;
            serverThread.Start();
            for (int i = 0; i < 50 && !isListening(); i++)
            {
                Thread.Sleep(100);
            }

            using (NetworkStream s = open("userInitialSetting"))
            {
                Assert.Equal("ready", read(s));
                byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(PASSWORD));
                s.Write(hash, 0, hash.Length);
                Assert.Equal("OK", read(s));
            }
        }

        static bool isListening()
        {
            try
            {
                using (new TcpClient("127.0.0.1", 5117)) { }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public string recvDir(string sub)
        {
            return Path.Combine(m_root, "R", USER.Replace("@", "_"), sub);
        }

        static NetworkStream open(string cmd)
        {
            NetworkStream s = new TcpClient("127.0.0.1", 5117).GetStream();
            s.ReadTimeout = 20000;
            send(s, structConvertTool.StructToByte(new ipcStruct() { cmd = cmd, appPropertyData = USER }));
            return s;
        }

        static void send(NetworkStream s, byte[] data)
        {
            s.Write(data, 0, data.Length);
        }

        static string read(NetworkStream s)
        {
            byte[] buffer = new byte[1024];
            return Encoding.UTF8.GetString(buffer, 0, s.Read(buffer, 0, buffer.Length));
        }

        static byte[] readExact(NetworkStream s, int size)
        {
            byte[] buffer = new byte[size];
            for (int total = 0, n; total < size; total += n)
            {
                if ((n = s.Read(buffer, total, size - total)) <= 0) break;
            }
            return buffer;
        }

        /// <summary>
        /// Puts a file into the user's secure disk the way lorreBex's import does ("input" with a
        /// "fileInputDataCall" beside it) and returns its FI_IDX.
        /// </summary>
        public long inputFile(string fileName, string content, out string fileNameCode)
        {
            string sourcePath = Path.Combine(m_root, fileName);
            File.WriteAllText(sourcePath, content);
            fileNameCode = DateTime.Now.ToString("yyyyMMddhhmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 10);

            using (NetworkStream input = open("input"))
            {
                Assert.Equal("ready", read(input));
                ipcStruct assetData;
                using (NetworkStream call = open("fileInputDataCall"))
                {
                    read(call);
                    send(call, Encoding.UTF8.GetBytes(sourcePath));
                    assetData = structConvertTool.ByteToStruct<ipcStruct>(readExact(call, Marshal.SizeOf(typeof(ipcStruct))));
                }
                send(input, structConvertTool.StructToByte(new ipcStruct()
                {
                    FI_FILENAME = fileName,
                    FI_DI_IDX = "1",
                    FI_FILENAMECODE = fileNameCode,
                    fileFullPath = assetData.fileFullPath,
                    EDW_ID = "EDW-TEST",
                    FI_COPYRIGHTHASH = "COPYRIGHT-" + fileNameCode,
                    fileHash = assetData.fileHash,
                    FI_FILESIZE = assetData.FI_FILESIZE,
                    FI_COPYRIGHT_ID = USER,
                    FI_SERVER_REGISTER = "0",
                }));
                Assert.Equal("ready", read(input));
                send(input, Encoding.UTF8.GetBytes(content));
                new StreamReader(input).ReadToEnd();
            }

            string code = fileNameCode;
            return quadaLioProgram.g_sqliteTool.selectTB_FILE(new quadaLioAsm::lorreBex.dataStruct.tbSqlStruct() { searchOption = 1, FI_FILENAMECODE = code })[0].FI_IDX;
        }

        /// <summary>
        /// The file's block history as lorreBex reads it ("blockhistory").
        /// </summary>
        public string blockHistory(string fileNameCode)
        {
            using (NetworkStream s = open("blockhistory"))
            {
                Assert.Equal("ready", read(s));
                send(s, structConvertTool.StructToByte(new ipcStruct() { FI_FILENAMECODE = fileNameCode }));
                int size = int.Parse(read(s));
                send(s, Encoding.UTF8.GetBytes("ready"));
                return Encoding.UTF8.GetString(readExact(s, size));
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(m_root, true); } catch (IOException) { }
        }
    }
}
