extern alias stubs;

using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using lorreBex.dataStruct;
using Newtonsoft.Json.Linq;
using Xunit;
using store = stubs::lorreBexStubs.stubStore;

namespace evleLor.Tests
{
    /// <summary>
    /// One test per task code: the task is queued as the agent queues it, quadaLio starts evleLor,
    /// evleLor runs it against the stand-ins, and the test checks the report on 4885, the task row
    /// (NP_STAT 3 = END) and what the task leaves on the disk and at the server.
    /// </summary>
    [Collection("evleLor")]
    public class evleLorTaskTests
    {
        private const string ALICE = evleLorSuite.ALICE;
        private const string BOB = evleLorSuite.BOB;
        private const string CAROL = evleLorSuite.CAROL;
        private readonly evleLorSuite s;

        public evleLorTaskTests(evleLorSuite suite)
        {
            s = suite;
        }

        /// <summary>
        /// NP_STAT of the user's newest task of the code, once it is END (3) or after a minute.
        /// </summary>
        private long lastStat(string user, int code)
        {
            long stat = 0;
            for (int i = 0; i < 300 && stat != 3; i++)
            {
                if (i > 0)
                {
                    Thread.Sleep(200);
                }
                stat = (long)s.scalar(user, "SELECT NP_STAT FROM TB_NTPARAM JOIN TB_NETTASK ON NP_NT_IDX=NT_IDX WHERE NT_CODE=@p0 ORDER BY NP_IDX DESC LIMIT 1", code);
            }
            return stat;
        }

        private ipcStruct upload(string code, string token, string ntCode, int port)
        {
            return new ipcStruct
            {
                NT_CODE = ntCode, FI_FILENAMECODE = code, AU_ID = ALICE, NP_RCP_AU_ID = BOB, NP_WORKIP = "127.0.0.1",
                NP_WORKPORT = port.ToString(), NP_AGENT_SEND_VERSION = "formally", tokenHexDataHash = token, EDW_ID = evleLorSuite.EDW,
            };
        }

        /// <summary>
        /// Alice sends (or recalls, or exports) a file she imported to Bob; returns its file name code.
        /// </summary>
        private string send(string name, string content, string ntCode, string transfer, string worker, string endCmd)
        {
            s.login(ALICE);
            string code = s.import(name, Encoding.UTF8.GetBytes(content));
            ipcStruct report = s.runTask(upload(code, s.grant("upload", ALICE, BOB, code, transfer), ntCode, s.m_uploadPort), worker);
            Assert.NotNull(report);
            Assert.Equal(endCmd, report.cmd);
            Assert.Equal(code, report.FI_FILENAMECODE);
            Assert.Equal(BOB, report.NP_RCP_AU_ID);
            Assert.Equal(3L, lastStat(ALICE, int.Parse(ntCode)));
            return code;
        }

        private store.delivery delivery(string code, string transfer)
        {
            return s.m_stubs.m_store.deliveries.Single(d => d.CODE == code && d.TRANSFER == transfer);
        }

        [Fact]
        public void task12_fileUpload_deliversTheFileToTheRecipient()
        {
            string code = send("plan.txt", "quarterly plan", "12", "send", "asyncUpload", "asyncUplaodEnd");

            Assert.True(File.Exists(s.recv(ALICE, "p_SenderHeader", BOB, code, code + ".raih")));
            Assert.Empty(Directory.GetFiles(s.recv(ALICE, "p_Tmp", "decryptFile", code), "*", SearchOption.AllDirectories));
            Assert.Equal(BOB, delivery(code, "send").RECIPIENT);
            Assert.Equal("plan.txt", delivery(code, "send").FILENAME);
            Assert.Equal("quarterly plan", File.ReadAllText(delivery(code, "send").DATA_FILE));
        }

        [Fact]
        public void task12_fileUpload_refusedTokenReportsNothingAndEndsTheTask()
        {
            s.login(ALICE);
            string code = s.import("secret.txt", Encoding.UTF8.GetBytes("not for carol"));
            s.queue(upload(code, s.grant("upload", ALICE, CAROL, code, "send"), "12", s.m_uploadPort), "asyncUpload");

            Assert.Equal(3L, lastStat(ALICE, 12));
            Thread.Sleep(2000);
            Assert.DoesNotContain(s.m_reports.ToArray(), r => r.cmd.Length > 0);
            Assert.DoesNotContain(s.m_stubs.m_store.deliveries, d => d.CODE == code);
        }

        [Fact]
        public void task12_fileUpload_unreachableServerLeavesNoDecryptedCopy()
        {
            s.login(ALICE);
            string code = s.import("offline.txt", Encoding.UTF8.GetBytes("never sent"));
            System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            s.queue(upload(code, s.grant("upload", ALICE, BOB, code, "send"), "12", port), "asyncUpload");

            Assert.Equal(3L, lastStat(ALICE, 12));
            Assert.Empty(Directory.GetFiles(s.recv(ALICE, "p_Tmp", "decryptFile", code), "*", SearchOption.AllDirectories));
            Assert.DoesNotContain(s.m_stubs.m_store.deliveries, d => d.CODE == code);
        }

        [Fact]
        public void task13_twoWorkersStartedTogether_eachClaimsItsOwnRow()
        {
            s.login(ALICE);
            string[] codes = { s.import("one.txt", Encoding.UTF8.GetBytes("one")), s.import("two.txt", Encoding.UTF8.GetBytes("two")) };
            foreach (string code in codes)
            {
                ipcStruct task = upload(code, s.grant("upload", ALICE, BOB, code, "send"), "13", s.m_uploadPort);
                task.cmd = "add task";
                Assert.Equal("success", evleLorSuite.ipc(task));
            }
            // Both workers select the oldest pending row while the DB is held, then both try to claim it.
            string log = Path.Combine(s.m_outDir, "log", "evleLor13.log");
            Func<int> claims = () => File.Exists(log) ? Regex.Matches(File.ReadAllText(log), "starts NP_IDX").Count : 0;
            int claimsBefore = claims();
            Process[] workers;
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + s.recv(ALICE, "p_DB", evleLorSuite.sha256(ALICE) + "_lorreBex.raidb") + ";Version=3;"))
            {
                conn.Open();
                using (SQLiteTransaction hold = conn.BeginTransaction())
                {
                    workers = new[] { s.startWorker("13"), s.startWorker("13") };
                    for (int i = 0; i < 300 && claims() < claimsBefore + 2; i++)
                    {
                        Thread.Sleep(200);
                    }
                    hold.Commit();
                }
            }
            Assert.All(workers, w => Assert.True(w.WaitForExit(120000)));

            Assert.All(codes, code => Assert.Single(s.m_stubs.m_store.deliveries, d => d.CODE == code));
            Assert.Equal(0L, s.scalar(ALICE, "SELECT COUNT(*) FROM TB_NTPARAM JOIN TB_NETTASK ON NP_NT_IDX=NT_IDX WHERE NT_CODE=13 AND NP_STAT<>3"));
        }

        [Fact]
        public void task13_fileUploadDirect_deliversTheFileToTheRecipient()
        {
            string code = send("direct.txt", "sent directly", "13", "send", "asyncUploadDirect", "asyncUplaodDirectEnd");

            Assert.True(File.Exists(s.recv(ALICE, "p_SenderHeader", BOB, code, code + ".raih")));
            Assert.Equal("sent directly", File.ReadAllText(delivery(code, "send").DATA_FILE));
        }

        [Fact]
        public void task11_fileDownload_storesTheReceivedFileAndItsRow()
        {
            string code = send("memo.txt", "memo for bob", "12", "send", "asyncUpload", "asyncUplaodEnd");

            s.login(BOB);
            ipcStruct report = s.runTask(new ipcStruct
            {
                NT_CODE = "11", FI_FILENAME = "memo.txt", FI_FILENAMECODE = code, AU_ID = ALICE, NP_WORKIP = "127.0.0.1",
                NP_WORKPORT = s.m_downloadPort.ToString(), tokenHexDataHash = s.grant("download", BOB, ALICE, code, "send"), EDW_ID = evleLorSuite.EDW,
            }, "asyncDownload");

            Assert.Equal("asyncDownloadEnd", report.cmd);
            Assert.Equal(code, report.FI_FILENAMECODE);
            Assert.Equal(ALICE, report.AU_ID);
            Assert.Equal(3L, lastStat(BOB, 11));
            Assert.True(File.Exists(s.recv(BOB, "p_Header", code + ".raih")));
            Assert.True(File.Exists(s.recv(BOB, "p_Data", code + ".rai", "memo.txt")));
            Assert.Equal(ALICE, s.scalar(BOB, "SELECT FI_COPYRIGHT_ID FROM TB_FILE WHERE FI_FILENAMECODE=@p0 AND FI_USABLE=1", code));
            Assert.True(delivery(code, "send").DOWNLOADED);
        }

        [Fact]
        public void task24_fileRecallUpload_sendsTheRecall()
        {
            string code = send("draft.txt", "recalled draft", "24", "recall", "asyncFileRecallUpload", "asyncFileRecallUploadEnd");

            Assert.Equal("recalled draft", File.ReadAllText(delivery(code, "recall").DATA_FILE));
        }

        [Fact]
        public void task25_fileRecallDownload_keepsTheRecalledFileForImport()
        {
            string code = send("notes.txt", "recalled notes", "24", "recall", "asyncFileRecallUpload", "asyncFileRecallUploadEnd");

            s.login(BOB);
            ipcStruct report = s.runTask(new ipcStruct
            {
                NT_CODE = "25", FI_FILENAME = "notes(" + ALICE + ").txt", FI_FILENAMECODE = code + "_notes", FI_FILENAMECODE_OLD = code,
                AU_ID = ALICE, NP_RCP_AU_ID = BOB, NP_WORKIP = "127.0.0.1", NP_WORKPORT = s.m_downloadPort.ToString(),
                tokenHexDataHash = s.grant("download", BOB, ALICE, code, "recall"), EDW_ID = evleLorSuite.EDW,
            }, "asyncFileRecallDownload");

            Assert.Equal("asyncFileRecallDownloadEnd", report.cmd);
            Assert.Equal(code + "_notes", report.FI_FILENAMECODE);
            Assert.Equal(s.recv(BOB, "p_Tmp", "notes(" + ALICE + ").txt"), report.fileFullPath);
            Assert.Equal("recalled notes", File.ReadAllText(report.fileFullPath));
            Assert.Equal(3L, lastStat(BOB, 25));
            Assert.True(delivery(code, "recall").DOWNLOADED);
        }

        /// <summary>
        /// Alice's file, sent to Bob and to Carol: each downloads it and sends it back (task 24), and
        /// both copies come back to her, one delivery each.
        /// </summary>
        [Fact]
        public void task24_fileRecallUpload_fromTwoHoldersComesBackTwice()
        {
            s.login(ALICE);
            string code = s.import("shared.txt", Encoding.UTF8.GetBytes("shared twice"));
            foreach (string holder in new[] { BOB, CAROL })
            {
                s.login(ALICE);
                ipcStruct task = upload(code, s.grant("upload", ALICE, holder, code, "send"), "12", s.m_uploadPort);
                task.NP_RCP_AU_ID = holder;
                Assert.Equal("asyncUplaodEnd", s.runTask(task, "asyncUpload").cmd);
                s.login(holder);
                Assert.Equal("asyncDownloadEnd", s.runTask(new ipcStruct
                {
                    NT_CODE = "11", FI_FILENAME = "shared.txt", FI_FILENAMECODE = code, AU_ID = ALICE, NP_WORKIP = "127.0.0.1",
                    NP_WORKPORT = s.m_downloadPort.ToString(), tokenHexDataHash = s.grant("download", holder, ALICE, code, "send"), EDW_ID = evleLorSuite.EDW,
                }, "asyncDownload").cmd);
                task = upload(code, s.grant("upload", holder, ALICE, code, "recall"), "24", s.m_uploadPort);
                task.AU_ID = holder;
                task.NP_RCP_AU_ID = ALICE;
                Assert.Equal("asyncFileRecallUploadEnd", s.runTask(task, "asyncFileRecallUpload").cmd);
            }

            store.delivery[] back = s.m_stubs.m_store.deliveries.Where(d => d.CODE == code && d.TRANSFER == "recall" && d.RECIPIENT == ALICE).OrderBy(d => d.SENDER).ToArray();
            Assert.Equal(new[] { BOB, CAROL }, back.Select(d => d.SENDER));
            Assert.All(back, d => Assert.Equal("shared twice", File.ReadAllText(d.DATA_FILE)));
        }

        [Fact]
        public void task26_fileExportUpload_exportsAndKeepsACopy()
        {
            string code = send("export.txt", "for approval", "26", "export", "asyncFileExportUpload", "asyncFileExportUploadEnd");

            Assert.True(File.Exists(s.recv(ALICE, "p_Exprot", "MyExport", code, "export.txt")));
            Assert.Equal(BOB, delivery(code, "export").RECIPIENT);
            Assert.Equal("for approval", File.ReadAllText(delivery(code, "export").DATA_FILE));
        }

        [Fact]
        public void task27_fileExportDownload_storesTheApprovalFile()
        {
            string code = send("approve.txt", "please approve", "26", "export", "asyncFileExportUpload", "asyncFileExportUploadEnd");

            s.login(BOB);
            ipcStruct report = s.runTask(new ipcStruct
            {
                NT_CODE = "27", FI_FILENAME = "approve.txt", FI_FILENAMECODE = code, AU_ID = ALICE, NP_RCP_AU_ID = BOB, NP_WORKIP = "127.0.0.1",
                NP_WORKPORT = s.m_exportPort.ToString(), tokenHexDataHash = s.grant("download", BOB, ALICE, code, "export"), EDW_ID = evleLorSuite.EDW,
            }, "asyncFileExportDownload");

            Assert.Equal("asyncFileExportDownloadEnd", report.cmd);
            Assert.Equal(3L, lastStat(BOB, 27));
            Assert.Equal("please approve", File.ReadAllText(s.recv(BOB, "p_Export", "ApprovalFile", code, "approve.txt")));
            Assert.True(delivery(code, "export").DOWNLOADED);
        }

        private string ledgerFile(string copyrightHash)
        {
            return Path.Combine(s.m_root, "stubs", "ledger", evleLorSuite.sha256(copyrightHash) + ".json");
        }

        private ipcStruct ledgerTask(string ntCode, string code)
        {
            return new ipcStruct { NT_CODE = ntCode, FI_FILENAMECODE = code, NP_WORKIP = "127.0.0.1", NP_WORKPORT = s.m_ledgerPort.ToString(), EDW_ID = evleLorSuite.EDW };
        }

        /// <summary>
        /// Carol imports a file and its first transaction goes to the ledger server (task 23, as the
        /// agent queues it after "add transaction"); returns the file name code.
        /// </summary>
        private string publish(string name, out string copyrightHash)
        {
            s.login(CAROL);
            string lastTransData;
            string code = s.import(name, Encoding.UTF8.GetBytes(name + " body"), out lastTransData);
            JObject transaction = (JObject)JObject.Parse(lastTransData)["transactions"];
            copyrightHash = (string)transaction["copyrightHash"];
            lastLedgerUpload(code, name, transaction);
            return code;
        }

        private void lastLedgerUpload(string code, string name, JObject transaction)
        {
            string copyrightHash = (string)transaction["copyrightHash"];
            Assert.Equal("success", evleLorSuite.ipc(new ipcStruct { cmd = "add transaction", TRANSACTION = transaction.ToString(), FI_COPYRIGHTHASH = copyrightHash }));

            ipcStruct task = ledgerTask("23", code);
            task.FI_FILENAME = name;
            task.FI_COPYRIGHTHASH = copyrightHash;
            ipcStruct report = s.runTask(task, "asyncLastLedgerUpload");
            Assert.Equal("asyncLastLedgerUploadEnd", report.cmd);
            Assert.Equal(3L, lastStat(CAROL, 23));
        }

        [Fact]
        public void task23_lastLedgerUpload_putsTheTransactionOnTheLedger()
        {
            string copyrightHash;
            publish("ledger.txt", out copyrightHash);

            JArray chain = JArray.Parse(File.ReadAllText(ledgerFile(copyrightHash)));
            Assert.Single(chain);
            Assert.Equal("c01", (string)chain[0]["CODE"]);
            Assert.Equal(CAROL, (string)chain[0]["USER"]);
        }

        [Fact]
        public void task23_lastLedgerUpload_refusedByTheServerReportsNoEnd()
        {
            s.login(CAROL);
            string lastTransData;
            string code = s.import("refused.txt", Encoding.UTF8.GetBytes("refused body"), out lastTransData);
            JObject transaction = (JObject)JObject.Parse(lastTransData)["transactions"];
            string copyrightHash = (string)transaction["copyrightHash"];
            // A transaction made by another user: the ledger server refuses it.
            transaction["user"] = BOB;
            Assert.Equal("success", evleLorSuite.ipc(new ipcStruct { cmd = "add transaction", TRANSACTION = transaction.ToString(), FI_COPYRIGHTHASH = copyrightHash }));
            ipcStruct task = ledgerTask("23", code);
            task.FI_FILENAME = "refused.txt";
            task.FI_COPYRIGHTHASH = copyrightHash;
            s.queue(task, "asyncLastLedgerUpload");

            Assert.Equal(3L, lastStat(CAROL, 23));
            Thread.Sleep(2000);
            Assert.DoesNotContain(s.m_reports.ToArray(), r => r.cmd == "asyncLastLedgerUploadEnd");
        }

        [Fact]
        public void task28_ledgerDownloadOne_fetchesTheFilesChain()
        {
            string copyrightHash;
            string code = publish("one.txt", out copyrightHash);

            ipcStruct report = s.runTask(ledgerTask("28", code), "asyncLedgerDownloadOne");

            Assert.Equal("asyncLedgerDownloadOneEnd", report.cmd);
            Assert.Equal(3L, lastStat(CAROL, 28));
            Assert.Contains(copyrightHash, File.ReadAllText(s.recv(CAROL, "p_tmp", "ledgerCheck", code, "ledgerTrans.txt")));
        }

        /// <summary>
        /// The ledger holds a record newer than the file's header history: the download adds it, the
        /// rights (copyrightAuth, a JSON text) with it.
        /// </summary>
        [Fact]
        public void task28_ledgerDownloadOne_addsTheLedgersNewerRecord()
        {
            s.login(CAROL);
            string lastTransData;
            string code = s.import("newer.txt", Encoding.UTF8.GetBytes("newer body"), out lastTransData);
            JObject transaction = (JObject)JObject.Parse(lastTransData)["transactions"];
            lastLedgerUpload(code, "newer.txt", transaction);
            Assert.Equal("asyncLedgerDownloadOneEnd", s.runTask(ledgerTask("28", code), "asyncLedgerDownloadOne").cmd);
            transaction["nanotime"] = (string)transaction["nanotime"] + "1";
            lastLedgerUpload(code, "newer.txt", transaction);

            ipcStruct report = s.runTask(ledgerTask("28", code), "asyncLedgerDownloadOne");

            Assert.Equal("asyncLedgerDownloadOneEnd", report.cmd);
            Assert.Equal(3L, lastStat(CAROL, 28));
        }

        [Fact]
        public void task21_ledgerDownload_fetchesEveryChain()
        {
            string copyrightHash;
            string code = publish("all.txt", out copyrightHash);

            ipcStruct report = s.runTask(ledgerTask("21", string.Empty), "asyncLedgerDownload");

            Assert.Equal("asyncLedgerDownloadEnd", report.cmd);
            Assert.Equal(3L, lastStat(CAROL, 21));
            Assert.Contains(copyrightHash, File.ReadAllText(s.recv(CAROL, "p_tmp", "ledgerCheck", code, "ledgerTrans.txt")));
        }

        [Fact]
        public void task22_ledgerUpload_sendsTheHistoryOfEveryFile()
        {
            s.login(CAROL);
            string firstTrans, secondTrans;
            s.import("first.txt", Encoding.UTF8.GetBytes("one"), out firstTrans);
            s.import("second.txt", Encoding.UTF8.GetBytes("two"), out secondTrans);

            s.runWorker(ledgerTask("22", string.Empty), "22");

            Assert.Equal(3L, lastStat(CAROL, 22));
            foreach (string lastTransData in new[] { firstTrans, secondTrans })
            {
                string copyrightHash = (string)JObject.Parse(lastTransData)["transactions"]["copyrightHash"];
                Assert.NotEmpty(JArray.Parse(File.ReadAllText(ledgerFile(copyrightHash))));
            }
        }

        [Fact]
        public void task31_confSynchronization_reportsTheEnd()
        {
            s.login(ALICE);
            ipcStruct report = s.runTask(new ipcStruct { NT_CODE = "31", NP_COMMAND = "confSynchronization", NP_WORKIP = "127.0.0.1", NP_WORKPORT = s.m_uploadPort.ToString(), EDW_ID = evleLorSuite.EDW }, "asyncConfSynchronization");

            Assert.Equal("asyncConfSynchronizationEnd", report.cmd);
            Assert.Equal(3L, lastStat(ALICE, 31));
        }
    }
}
