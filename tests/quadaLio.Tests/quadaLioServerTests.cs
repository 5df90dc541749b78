using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using lorreBex.dataStruct;
using Newtonsoft.Json.Linq;
using quadaLio;
using quadaLio.dataStruct;
using quadaLio.tool;
using Xunit;

namespace quadaLio.Tests
{
    [Collection("5117")]
    public class quadaLioServerTests
    {
        readonly serverFixture m_fixture;

        public quadaLioServerTests(serverFixture fixture)
        {
            m_fixture = fixture;
        }

        /// <summary>
        /// lorreBex sqlTool.sendInput: "input" on one connection, fileInputDataCall on a second one
        /// while the first stays open, then the file bytes. Returns the file code and the reply.
        /// </summary>
        internal string inputFile(string fileName, string content, out JObject lastTrans)
        {
            string sourcePath = Path.Combine(m_fixture.m_root, fileName);
            File.WriteAllText(sourcePath, content);
            string fileNameCode = DateTime.Now.ToString("yyyyMMddhhmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 10);

            using (client5117 input = new client5117("input"))
            {
                Assert.Equal("ready", input.read());

                ipcStruct assetData;
                using (client5117 call = new client5117("fileInputDataCall"))
                {
                    call.read();
                    call.send(sourcePath);
                    assetData = call.readStruct<ipcStruct>();
                }
                Assert.Equal(fileName, assetData.FI_FILENAME);
                Assert.Equal(content.Length.ToString(), assetData.FI_FILESIZE);

                input.sendStruct(new ipcStruct()
                {
                    FI_FILENAME = assetData.FI_FILENAME,
                    FI_DI_IDX = "1",
                    FI_FILENAMECODE = fileNameCode,
                    fileFullPath = assetData.fileFullPath,
                    EDW_ID = "EDW-TEST",
                    FI_COPYRIGHTHASH = "COPYRIGHT-" + fileNameCode,
                    fileHash = assetData.fileHash,
                    FI_FILESIZE = assetData.FI_FILESIZE,
                    FI_COPYRIGHT_ID = serverFixture.USER,
                    FI_SERVER_REGISTER = "0",
                });
                Assert.Equal("ready", input.read());
                input.send(content);
                lastTrans = JObject.Parse(input.readToEnd());
            }
            return fileNameCode;
        }

        [Fact]
        public void initialize_freshDbHoldsTheThreeRootFolders()
        {
            var roots = Program.g_sqliteTool.selectTB_DIRECTORY(new tbSqlStruct()).Where(x => x.DI_LEVEL == 0).OrderBy(x => x.DI_IDX).ToList();
            Assert.Equal(new[] { "보안디스크", "회수함", "휴지통" }, roots.Select(x => x.DI_DIRNAME));
            Assert.Equal(new long[] { 1, 2, 3 }, roots.Select(x => x.DI_IDX));
            Assert.Equal(new long[] { 1, 2, 3 }, roots.Select(x => x.DI_ROOT_IDX));
        }

        [Fact]
        public void query_directoryRowsRoundTrip_likeSearch_andMoveWithChildren()
        {
            long top = client5117.query(new tbSqlStruct() { queryType = "insertTB_DIRECTORY", DI_DIRNAME = "qtop", DI_SUPER_IDX = 1, DI_ROOT_IDX = 1, DI_LEVEL = 1 })[0].returnVal;
            long mid = client5117.query(new tbSqlStruct() { queryType = "insertTB_DIRECTORY", DI_DIRNAME = "qmid", DI_SUPER_IDX = top, DI_ROOT_IDX = 1, DI_LEVEL = 2 })[0].returnVal;
            long deep = client5117.query(new tbSqlStruct() { queryType = "insertTB_DIRECTORY", DI_DIRNAME = "qdeepest", DI_SUPER_IDX = mid, DI_ROOT_IDX = 1, DI_LEVEL = 3 })[0].returnVal;
            Assert.True(top > 0 && mid > top && deep > mid);

            var selected = client5117.query(new tbSqlStruct() { queryType = "selectTB_DIRECTORY", searchOption = 1, DI_IDX = top });
            Assert.Equal("qtop", Assert.Single(selected).DI_DIRNAME);

            // LIKE search: keyword handshake (char count, Base64 length, Base64 text)
            var found = client5117.query(new tbSqlStruct() { queryType = "searchTB_DI_DIRNAMEWhereLike" }, "deepe");
            Assert.Equal(deep, Assert.Single(found).DI_IDX);

            // moving "qmid" to the top level: one row per direct child, grandchildren follow the level
            var moved = client5117.query(new tbSqlStruct() { queryType = "updateTB_DIRECTORYPlusChild", DI_IDX = mid, DI_SUPER_IDX = 1, DI_ROOT_IDX = 1, DI_LEVEL = 1 });
            Assert.Equal(deep, Assert.Single(moved).DI_IDX);
            Assert.Equal(2, client5117.query(new tbSqlStruct() { queryType = "selectTB_DIRECTORY", searchOption = 1, DI_IDX = deep })[0].DI_LEVEL);

            Assert.Equal(-1, client5117.query(new tbSqlStruct() { queryType = "noSuchQuery" })[0].returnVal);
        }

        [Fact]
        public void input_writesHeaderHistoryAndFileRow_listedByRaihStructAndBlockhistory()
        {
            JObject lastTrans;
            string code = inputFile("report.txt", "quarterly numbers", out lastTrans);

            Assert.Equal("c01", (string)lastTrans["transactions"]["code"]);
            Assert.Equal("COPYRIGHT-" + code, (string)lastTrans["transactions"]["copyrightHash"]);
            Assert.Equal("quarterly numbers", File.ReadAllText(Path.Combine(m_fixture.recvDir("p_Data"), code + ".rai", "report.txt")));
            Assert.True(File.Exists(Path.Combine(m_fixture.recvDir("p_Header"), code + ".raih")));

            var fileRow = Assert.Single(client5117.query(new tbSqlStruct() { queryType = "selectTB_FILE", searchOption = 1, FI_FILENAMECODE = code }));
            Assert.Equal("report.txt", fileRow.FI_FILENAME);
            Assert.Equal(17, fileRow.FI_SIZE);

            // raihStruct: count, then per header ready1..ready5
            bool listed = false;
            using (client5117 c = new client5117("raihStruct"))
            {
                int count = int.Parse(c.read());
                for (int i = 0; i < count; i++)
                {
                    c.send("ready1");
                    string itemCode = c.read();
                    if (itemCode == "nofile")
                    {
                        // a header this key can't open (another test's): skipped, as lorreBex does
                        continue;
                    }
                    c.send("ready2");
                    int historySize = int.Parse(c.read());
                    string history = string.Empty;
                    if (historySize > 0)
                    {
                        c.send("ready3");
                        history = Encoding.UTF8.GetString(c.readExact(historySize));
                    }
                    c.send("ready4");
                    string copyrightHash = c.readStruct<cmdData>().cmd;
                    c.send("ready5");
                    string copyrightInfo = c.readStruct<cmdData>().cmd;
                    if (itemCode == code)
                    {
                        listed = true;
                        Assert.Equal("COPYRIGHT-" + code, copyrightHash);
                        Assert.Equal(serverFixture.USER, copyrightInfo);
                        Assert.Contains("\"c01\"", history);
                    }
                }
            }
            Assert.True(listed);

            using (client5117 c = new client5117("blockhistory"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(new ipcStruct() { FI_FILENAMECODE = code });
                int size = int.Parse(c.read());
                c.send("ready");
                JArray transactions = (JArray)JObject.Parse(Encoding.UTF8.GetString(c.readExact(size)))["transactions"];
                Assert.Equal("c01", (string)Assert.Single(transactions)["code"]);
            }
        }

        [Fact]
        public void header_readsBackAKoreanHistoryLongerThanOneReadChunk()
        {
            string path = Path.Combine(m_fixture.m_root, Guid.NewGuid().ToString("N") + ".raih");
            blockRaiStruct_str header = new blockRaiStruct_str() { copyrightAuth = "{}", copyrightAuthSize = "2" };
            header.blockHistory = "{\"transactions\":[{\"to\":\"" + new string('가', 400) + "\"}]}";
            header.blockHistorySize = Encoding.UTF8.GetByteCount(header.blockHistory).ToString();
            blockDataTool.MakeRaiHeader(ref header, path);

            blockRaiStruct_str read = new blockRaiStruct_str();
            Assert.True(blockDataTool.ReadHeader(path, ref read) > 0);
            Assert.Equal(header.blockHistory, read.blockHistory);
        }

        [Fact]
        public void upload_addsTransactionToHistoryAndDb_getFileCopyrightNamesOwner_unknownCodeAnswersError()
        {
            JObject created;
            string code = inputFile("plan.txt", "plan v1", out created);

            JObject lastTrans;
            using (client5117 c = new client5117("upload"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(new tbSqlStruct() { FI_FILENAMECODE = code, NP_AGENT_SEND_VERSION = "2" });
                c.read();
                c.sendStruct(new cmdData() { cmd = "bob@test.local" });
                lastTrans = JObject.Parse(c.readToEnd());
            }
            Assert.Equal("t02", (string)lastTrans["transactions"]["code"]);
            Assert.Equal("bob@test.local", (string)lastTrans["transactions"]["to"]);
            Assert.Equal("COPYRIGHT-" + code, (string)lastTrans["transactions"]["copyrightHash"]);

            string own = File.ReadAllText(Path.Combine(m_fixture.recvDir("p_Header"), code + ".own"));
            Assert.Equal(new[] { "c01", "t02" }, ((JArray)JObject.Parse(own)["transactions"]).Select(t => (string)t["code"]).ToArray());
            Assert.Equal("c01", Assert.Single(Program.g_sqliteTool.selectTB_TRANSACTION("COPYRIGHT-" + code)).TR_CODE);

            using (client5117 c = new client5117("getFileCopyright"))
            {
                Assert.Equal("ok", c.read());
                c.send(code);
                int size = int.Parse(c.read());
                c.send("ready3");
                Assert.Contains("t02", Encoding.UTF8.GetString(c.readExact(size)));
                c.send("ready4");
                Assert.Equal(serverFixture.USER, c.readStruct<cmdData>().cmd);
            }

            using (client5117 c = new client5117("upload"))
            {
                c.read();
                c.sendStruct(new tbSqlStruct() { FI_FILENAMECODE = "nosuchcode" });
                c.read();
                c.sendStruct(new cmdData() { cmd = "bob@test.local" });
                Assert.Contains("error", c.readToEnd());
            }
        }

        [Fact]
        public void folderInput_createsFolderAndSubfoldersUnderParent()
        {
            string folder = Path.Combine(m_fixture.m_root, "project");
            Directory.CreateDirectory(Path.Combine(folder, "drafts"));

            ipcStruct result;
            using (client5117 c = new client5117("folderInput"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(new ipcStruct() { folderFullPath = folder, DI_SUPER_IDX = 1 });
                result = c.readStruct<ipcStruct>();
            }
            Assert.True(result.DI_IDX > 0);

            var sub = Assert.Single(client5117.query(new tbSqlStruct() { queryType = "selectTB_DIRECTORY", searchOption = 1, DI_SUPER_IDX = result.DI_IDX }));
            Assert.Equal("drafts", sub.DI_DIRNAME);
            Assert.Equal(result.DI_LEVEL + 1, sub.DI_LEVEL);
        }

        [Fact]
        public void asyncCore_queuedTaskWaitsForItsNetTaskRow_clipboardPidIsKept()
        {
            using (client5117 c = new client5117("asyncCore"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(new ipcStruct() { cmd = "asyncFileRecallDownload", lorreBexEdition = "standard" });
            }
            Thread.Sleep(1500);
            // no TB_NETTASK row of code 25 yet: the task stays queued
            Assert.Equal(1, Program.g_workingRecallDownload.Count);
            Assert.Equal("standard", Program.g_lorreBexEdition);

            Assert.True(client5117.query(new tbSqlStruct() { queryType = "insertTB_NETTASK", NT_CODE = 25, NT_OWN = serverFixture.USER })[0].returnVal > 0);
            for (int i = 0; i < 40 && Program.g_workingRecallDownload.Count > 0; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(0, Program.g_workingRecallDownload.Count);

            using (client5117 c = new client5117("clipboardPID"))
            {
                Assert.Equal("ready", c.read());
                c.send("4321");
                Assert.Equal("finish", c.read());
            }
            Assert.Equal(4321u, Program.g_clipboardPid);
        }
    }
}

namespace quadaLio.Tests
{
    [Collection("5117")]
    public class quadaLioServerRunKeyTests
    {
        readonly serverFixture m_fixture;

        public quadaLioServerRunKeyTests(serverFixture fixture)
        {
            m_fixture = fixture;
        }

        static string sendHash(string cmd, byte[] hash)
        {
            using (client5117 c = new client5117(cmd))
            {
                Assert.Equal("ready", c.read());
                c.m_stream.Write(hash, 0, hash.Length);
                return c.read();
            }
        }

        static JObject run(long fileIdx)
        {
            using (client5117 c = new client5117("run"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(new tbSqlStruct() { FI_IDX = fileIdx });
                return JObject.Parse(c.readToEnd());
            }
        }

        [Fact]
        public void keys_wrongPasswordLoadsNothing_loadedKeyEncryptsInputAndRunDecrypts()
        {
            byte[] password = System.Security.Cryptography.SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("secret"));
            byte[] wrong = System.Security.Cryptography.SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("guess"));
            try
            {
                Assert.Equal("OK", sendHash("userInitialSetting", password));
                Program.g_enc_fileAccessKey = null;
                Program.g_protectionKey = null;

                Assert.Equal("FAIL", sendHash("fileAccessKeyLoad", wrong));
                Assert.Null(Program.g_enc_fileAccessKey);
                Assert.Equal("FAIL", sendHash("userPWHashComparison", wrong));
                Assert.Equal("OK", sendHash("fileAccessKeyLoad", password));

                JObject created;
                string code = new quadaLioServerTests(m_fixture).inputFile("secret.txt", "top secret content, longer than the sixty-four byte head that is encrypted", out created);
                string stored = File.ReadAllText(Path.Combine(m_fixture.recvDir("p_Data"), code + ".rai", "secret.txt"));
                Assert.DoesNotContain("top secret", stored);

                long fileIdx = client5117.query(new tbSqlStruct() { queryType = "selectTB_FILE", searchOption = 1, FI_FILENAMECODE = code })[0].FI_IDX;
                JObject lastTrans = run(fileIdx);
                Assert.Equal("u01", (string)lastTrans["transactions"]["code"]);
                Assert.StartsWith("top secret content", File.ReadAllText(Path.Combine(m_fixture.recvDir("p_Tmp"), "fileRun", "secret.txt")));
                Assert.Contains(Program.g_startProcessList.Values, f => f.fileNameCode == code);

                // A file under the 64-byte head opens as it was.
                code = new quadaLioServerTests(m_fixture).inputFile("short.txt", "8 bytes.", out created);
                run(client5117.query(new tbSqlStruct() { queryType = "selectTB_FILE", searchOption = 1, FI_FILENAMECODE = code })[0].FI_IDX);
                Assert.Equal("8 bytes.", File.ReadAllText(Path.Combine(m_fixture.recvDir("p_Tmp"), "fileRun", "short.txt")));
            }
            finally
            {
                Program.g_enc_fileAccessKey = null;
                Program.g_protectionKey = null;
            }
        }

        [Fact]
        public void rights_defaultAuthFollowsAgentAuthConf_modifiedAuthDrivesPreventRedist()
        {
            using (client5117 c = new client5117("updateFileAuth"))
            {
                Assert.Equal("ready", c.read());
                byte[] conf = Encoding.UTF8.GetBytes("SE_READONLY==1\r\n");
                c.send(conf.Length.ToString());
                Assert.Equal("ready", c.read());
                c.m_stream.Write(conf, 0, conf.Length);
                Assert.Equal("OK", c.read());
            }
            using (client5117 c = new client5117("getfileauthority"))
            {
                c.send("ready");
                int size = int.Parse(c.read());
                c.send("ready");
                Assert.Equal(1, (int)JObject.Parse(Encoding.UTF8.GetString(c.readExact(size)))["readOnly"]);
            }

            JObject created;
            string code = new quadaLioServerTests(m_fixture).inputFile("contract.txt", "terms", out created);
            using (client5117 c = new client5117("preventRedist"))
            {
                c.read();
                c.sendStruct(new ipcStruct() { FI_FILENAMECODE = code });
                Assert.Equal("OK", c.read());
            }

            using (client5117 c = new client5117("smartContactModify"))
            {
                Assert.Equal("ready", c.read());
                c.sendStruct(new ipcStruct() { FI_FILENAMECODE = code });
                string auth = "{\"REDIST\":0,\"READONLY\":1}";
                c.read();
                c.send(auth.Length.ToString());
                c.read();
                c.send(auth);
                Assert.Equal("OK", c.read());
            }
            using (client5117 c = new client5117("smartContactLoad"))
            {
                c.read();
                c.sendStruct(new ipcStruct() { FI_FILENAMECODE = code });
                int size = int.Parse(c.read());
                c.send("ready");
                Assert.Equal(0, (int)JObject.Parse(Encoding.UTF8.GetString(c.readExact(size)))["REDIST"]);
            }

            Program.g_messageMap["preventRedist"] = "no redistribution";
            using (client5117 c = new client5117("preventRedist"))
            {
                c.read();
                c.sendStruct(new ipcStruct() { FI_FILENAMECODE = code });
                Assert.Equal("no redistribution", c.read());
            }
        }
    }
}
