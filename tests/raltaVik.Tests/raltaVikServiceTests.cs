using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using raltaVik;
using raltaVik.dataStruct;
using raltaVik.tool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace raltaVik.Tests
{
    /// <summary>
    /// Drives the service as it runs: its entry point on a background thread, listening on
    /// 127.0.0.1:5250, with LORREBEX_ROOT pointed at a temp folder; each test talks to it over the
    /// socket the way the clients' ipcTool do.
    /// </summary>
    public class raltaVikServiceTests
    {
        private static readonly object s_lock = new object();
        private static string s_root;

        public raltaVikServiceTests()
        {
            lock (s_lock)
            {
                if (s_root != null)
                {
                    return;
                }
                s_root = Path.Combine(Path.GetTempPath(), "raltaVikTests_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(s_root);
                Environment.SetEnvironmentVariable("LORREBEX_ROOT", s_root);
                // 5250 is fixed and the service ends its process when it cannot bind: start it only when the port is free.
                if (!answers5250())
                {
                    Thread t = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
                    t.IsBackground = true;
                    t.Start();
                    for (int i = 0; i < 100 && !answers5250(); i++)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        private static bool answers5250()
        {
            try { new TcpClient("127.0.0.1", 5250).Close(); return true; }
            catch (SocketException) { return false; }
        }

        private static ipcStruct ipc(string _cmd)
        {
            return new ipcStruct { cmd = _cmd };
        }

        // As ipcTool.sendMessage: the struct, then one read of up to 1024 bytes.
        private static string send(ipcStruct _data)
        {
            using (TcpClient tcpCli = new TcpClient("127.0.0.1", 5250))
            using (NetworkStream stream = tcpCli.GetStream())
            {
                byte[] sendMsg = new ipcTool().StructToByte(_data);
                stream.Write(sendMsg, 0, sendMsg.Length);
                byte[] readMsg = new byte[1024];
                int n = stream.Read(readMsg, 0, readMsg.Length);
                return Encoding.UTF8.GetString(readMsg, 0, n).Trim('\0');
            }
        }

        private static void write(NetworkStream stream, string _text)
        {
            byte[] data = Encoding.UTF8.GetBytes(_text);
            stream.Write(data, 0, data.Length);
        }

        private static string read(NetworkStream stream, int _size)
        {
            byte[] data = new byte[_size];
            int got = 0;
            while (got < _size)
            {
                int n = stream.Read(data, got, _size - got);
                if (n == 0) break;
                got += n;
            }
            return Encoding.UTF8.GetString(data, 0, got);
        }

        private static string rPath(string _windowsPath)
        {
            return pathTool.convertPath(_windowsPath);
        }

        private static void mountDisk()
        {
            if (send(ipc("vhd check")) == "not exists")
            {
                Assert.Equal("success", send(new ipcStruct { cmd = "vhd create", vhdPath = "C:\\", vhdName = "LorreBexDisk.vhd", vhdSize = "300" }));
            }
            Assert.Equal("success", send(ipc("vhd mount")));
        }

        [Fact]
        public void Registry_SavedValueIsReadBackPerScope_UnknownKeyIsNoneMsg()
        {
            Assert.Equal("success", send(new ipcStruct { cmd = "registry save", registryKey = "EDW", registryValue = "EDW-0001" }));
            Assert.Equal("success", send(new ipcStruct { cmd = "registry save", appPropertyData = "a@x.kr", registryKey = "rsaPriKey", registryValue = "<RSAKeyValue/>" }));

            Assert.Equal("EDW-0001", send(new ipcStruct { cmd = "registry query", registryKey = "EDW" }));
            Assert.Equal("<RSAKeyValue/>", send(new ipcStruct { cmd = "registry query", appPropertyData = "a@x.kr", registryKey = "rsaPriKey" }));
            Assert.Equal("none Msg", send(new ipcStruct { cmd = "registry query", registryKey = "rsaPriKey" }));

            Assert.Equal("success", send(new ipcStruct { cmd = "checkconnectProc", appPropertyData = "a@x.kr", registryKey = ".pdf", registryValue = "/opt/viewer.exe" }));
            Assert.Equal("/opt/viewer.exe", send(new ipcStruct { cmd = "getConnectProcValue", appPropertyData = "a@x.kr", registryKey = ".pdf" }));
            Assert.Equal("none Msg", send(new ipcStruct { cmd = "getConnectProcValue", appPropertyData = "a@x.kr", registryKey = ".hwp" }));
        }

        [Fact]
        public void Registry_QueryWithoutKey_SendsEveryValueOfTheScopeAsGetRegKeysValuesReadsIt()
        {
            string big = new string('v', 1020);
            send(new ipcStruct { cmd = "registry save", appPropertyData = "keys@x.kr", registryKey = "k1", registryValue = big });
            send(new ipcStruct { cmd = "registry save", appPropertyData = "keys@x.kr", registryKey = "k2", registryValue = "two" });

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            using (TcpClient tcpCli = new TcpClient("127.0.0.1", 5250))
            using (NetworkStream stream = tcpCli.GetStream())
            {
                stream.ReadTimeout = 2000;
                byte[] sendMsg = new ipcTool().StructToByte(new ipcStruct { cmd = "registry query", appPropertyData = "keys@x.kr" });
                stream.Write(sendMsg, 0, sendMsg.Length);
                byte[] readMsg = new byte[1024];
                int readCount = int.Parse(Encoding.UTF8.GetString(readMsg, 0, stream.Read(readMsg, 0, readMsg.Length)));
                write(stream, "go");
                string tmp = "";
                for (int i = 0; i < readCount; i++)
                {
                    tmp += Encoding.UTF8.GetString(readMsg, 0, stream.Read(readMsg, 0, readMsg.Length));
                }
                write(stream, "end");
                Assert.Equal("success", Encoding.UTF8.GetString(readMsg, 0, stream.Read(readMsg, 0, readMsg.Length)));
                foreach (string line in tmp.Split('\n'))
                {
                    string[] keyValue = line.Split('\t');
                    if (keyValue.Length >= 2) dictionary[keyValue[0]] = keyValue[1];
                }
                Assert.Equal(2, readCount);
            }
            Assert.Equal(big, dictionary["k1"]);
            Assert.Equal("two", dictionary["k2"]);
        }

        [Fact]
        public void Tasks_AddTaskIsARowEvleLorFinds_EndTaskCountsItEnded()
        {
            mountDisk();
            const string user = "task@x.kr";
            Assert.Equal("success", send(new ipcStruct { cmd = "agent login", appPropertyData = user }));

            Assert.Equal("success", send(new ipcStruct
            {
                cmd = "add task", NT_CODE = "11", FI_FILENAME = "a.txt", FI_FILENAMECODE = "CODE11", AU_ID = "sender@x.kr",
                NP_WORKIP = "127.0.0.1", NP_WORKPORT = "7001", tokenHexDataHash = "TOKEN", EDW_ID = "EDW-0001"
            }));

            string db = rPath("R:\\task_x.kr\\p_DB\\" + sqliteTool.computeSHA256Hash(user) + "_lorreBex.raidb");
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                long npIdx;
                // evleLor's query for a download task.
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM TB_NETTASK JOIN TB_NTPARAM ON NT_IDX=NP_NT_IDX JOIN TB_FILE ON NP_FI_IDX=FI_IDX WHERE NT_CODE=@NT_CODE AND NP_STAT=@NP_STAT ORDER BY NP_IDX ASC", conn))
                {
                    cmd.Parameters.AddWithValue("@NT_CODE", 11);
                    cmd.Parameters.AddWithValue("@NP_STAT", 1);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal("CODE11", reader["FI_FILENAMECODE"]);
                        Assert.Equal("a.txt", reader["FI_FILENAME"]);
                        Assert.Equal("TOKEN", reader["NP_TOKEN"]);
                        Assert.Equal("sender@x.kr", reader["NP_AU_ID"]);
                        Assert.Equal(7001L, Convert.ToInt64(reader["NP_WORKPORT"]));
                        Assert.Equal(2L, Convert.ToInt64(reader["FI_USABLE"]));
                        Assert.Equal(1L, Convert.ToInt64(reader["NT_COUNT"]));
                        npIdx = Convert.ToInt64(reader["NP_IDX"]);
                    }
                }

                // evleLor marks its row ended, then tells the service.
                new SQLiteCommand("UPDATE TB_NTPARAM SET NP_STAT=3 WHERE NP_IDX=" + npIdx, conn).ExecuteNonQuery();
                Assert.Equal("success", send(new ipcStruct { cmd = "end task", NT_CODE = "11" }));
                Assert.Equal(0L, Convert.ToInt64(new SQLiteCommand("SELECT NT_COUNT FROM TB_NETTASK WHERE NT_CODE=11", conn).ExecuteScalar()));

                // A task of a file the DB holds points at that file; no stand-in row is added.
                new SQLiteCommand("INSERT INTO TB_FILE (FI_FILENAME, FI_FILENAMECODE, FI_USABLE) VALUES ('b.txt', 'CODE12', 1)", conn).ExecuteNonQuery();
                long fiIdx = conn.LastInsertRowId;
                Assert.Equal("success", send(new ipcStruct { cmd = "add task", NT_CODE = "12", FI_FILENAMECODE = "CODE12", NP_RCP_AU_ID = "to@x.kr" }));
                Assert.Equal(fiIdx, Convert.ToInt64(new SQLiteCommand("SELECT NP_FI_IDX FROM TB_NTPARAM JOIN TB_NETTASK ON NT_IDX=NP_NT_IDX WHERE NT_CODE=12", conn).ExecuteScalar()));
                Assert.Equal(1L, Convert.ToInt64(new SQLiteCommand("SELECT COUNT(*) FROM TB_FILE WHERE FI_FILENAMECODE='CODE12'", conn).ExecuteScalar()));
            }

            Assert.Equal("fail", send(new ipcStruct { cmd = "end task", NT_CODE = "25" }));
            Assert.Equal("success", send(ipc("logout")));
            Assert.Equal("fail", send(new ipcStruct { cmd = "add task", NT_CODE = "11", FI_FILENAMECODE = "CODE11" }));
        }

        [Fact]
        public void Transactions_EachTakeHandsOverOneAddedLedger()
        {
            // A file sent to two recipients: one ledger each, one task 23 each (the newest first).
            string ledger1 = "{\"copyrightHash\":\"H1\",\"to\":\"one\"}", ledger2 = "{\"copyrightHash\":\"H1\",\"to\":\"two\"}";
            Assert.Equal("success", send(new ipcStruct { cmd = "add transaction", FI_COPYRIGHTHASH = "H1", TRANSACTION = ledger1 }));
            Assert.Equal("success", send(new ipcStruct { cmd = "add transaction", FI_COPYRIGHTHASH = "H1", TRANSACTION = ledger2 }));
            Assert.Equal(ledger2, take("H1"));
            Assert.Equal(ledger1, take("H1"));
            Assert.Equal("0", send(new ipcStruct { cmd = "take transaction", FI_COPYRIGHTHASH = "H1" }));
            Assert.Equal("0", send(new ipcStruct { cmd = "take transaction", FI_COPYRIGHTHASH = "unknown" }));
        }

        // As ipcTool.sendTakeTransaction.
        private static string take(string _copyrightHash)
        {
            using (TcpClient tcpCli = new TcpClient("127.0.0.1", 5250))
            using (NetworkStream stream = tcpCli.GetStream())
            {
                byte[] sendMsg = new ipcTool().StructToByte(new ipcStruct { cmd = "take transaction", FI_COPYRIGHTHASH = _copyrightHash });
                stream.Write(sendMsg, 0, sendMsg.Length);
                byte[] recvMsg = new byte[1024];
                int size = Convert.ToInt32(Encoding.UTF8.GetString(recvMsg, 0, stream.Read(recvMsg, 0, recvMsg.Length)));
                write(stream, "ready");
                string ledger = read(stream, size);
                write(stream, "ready");
                Assert.Equal("success", Encoding.UTF8.GetString(recvMsg, 0, stream.Read(recvMsg, 0, recvMsg.Length)));
                return ledger;
            }
        }

        [Fact]
        public void Hashes_AutoLoginChainConfirmsOnlyTheRightSecret()
        {
            mountDisk();
            const string user = "hash@x.kr";
            Assert.Equal("0", send(new ipcStruct { cmd = "checkautoLoginFlag", appPropertyData = user, AU_ID = user, AU_AUTOLOGIN = "0" }));
            Assert.Equal("true", send(new ipcStruct { cmd = "noneUserAutoLogin", appPropertyData = user }));
            Assert.Equal("1", send(new ipcStruct { cmd = "checkautoLoginFlag", appPropertyData = user, AU_ID = user, AU_AUTOLOGIN = "0" }));

            // Last login: the password hash is kept under the new random hash, which goes to the
            // login server encrypted under the next date.
            string pwHash = Convert.ToBase64String(new byte[32] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 });
            string randomHash = sqliteTool.computeSHA256Hash("random");
            string serverValue = send(new ipcStruct { cmd = "encryptAutoLoginPWHash", appPropertyData = user, AU_AUTOLOGINPWHASH = randomHash, AU_AUTOLOGINDATE = "20240102030405" });
            Assert.Equal("success", send(new ipcStruct { cmd = "encryptPWHash", appPropertyData = user, AU_PW_HASH = pwHash, AU_AUTOLOGINPWHASH = randomHash }));

            Assert.Equal(pwHash, autoLoginCheck(user, serverValue));
            Assert.Equal(string.Empty, autoLoginCheck(user, "AAAAAAAAAAAAAAAAAAAAAA=="));
        }

        /// <summary>
        /// The IPC steps of Program.autoLoginSvrConnect; returns the recovered password hash when
        /// the check confirms it, else "".
        /// </summary>
        private static string autoLoginCheck(string user, string autoLoginPWHash)
        {
            string autoLoginDate = send(new ipcStruct { cmd = "getAutoLoginDate", appPropertyData = user });
            string pwHash = send(new ipcStruct { cmd = "decryptAutoLoginPWHash", appPropertyData = user, AU_AUTOLOGINPWHASH = autoLoginPWHash, AU_AUTOLOGINDATE = autoLoginDate });
            string privateAutoLoginPWHash = send(new ipcStruct { cmd = "getAutoLoginPWHash", appPropertyData = user, AU_ID = user });
            string privateKey = send(new ipcStruct { cmd = "decryptLoginPWHash", appPropertyData = user, AU_AUTOLOGINPWHASH = privateAutoLoginPWHash, AU_PW_HASH = pwHash });
            string personalPwHash = send(new ipcStruct { cmd = "decryptLoginPWHash", appPropertyData = user, AU_PW_HASH = privateKey });
            string privateUserPWHash = send(new ipcStruct { cmd = "encryptUserPWHash", appPropertyData = user, AU_PW_HASH = privateKey, privateKey = personalPwHash });
            string publicAutoLoginPWHash = send(new ipcStruct { cmd = "getLoginPWHash", appPropertyData = user });
            return privateUserPWHash == publicAutoLoginPWHash ? privateKey : string.Empty;
        }

        [Fact]
        public void SecureDisk_MountShowsTheDiskAtR_UnmountKeepsItsFiles_DeleteNeedsUnmount()
        {
            mountDisk();
            File.WriteAllText(rPath("R:\\kept.txt"), "data");

            Assert.Equal("success", send(ipc("driveoff")));
            Assert.False(Directory.Exists(rPath("R:\\")));
            Assert.True(File.Exists(rPath("C:\\LorreBexDisk.vhd\\kept.txt")));
            Assert.Equal("exists", send(ipc("vhd check")));

            Assert.Equal("success", send(ipc("vhd mount")));
            Assert.Equal("data", File.ReadAllText(rPath("R:\\kept.txt")));
            Assert.Equal("fail", send(ipc("vhd delete")));

            Assert.Equal("success", send(ipc("vhd unmount")));
            Directory.CreateDirectory(rPath("C:\\Old.vhd"));
            Assert.Equal("C:\\Old.vhd", send(ipc("previous vhd check")));
            Assert.Equal("success", send(ipc("vhd delete")));
            Assert.Equal("not exists", send(ipc("vhd check")));
            Assert.False(Directory.Exists(rPath("C:\\LorreBexDisk.vhd")));
            Assert.Equal("fail", send(ipc("vhd mount")));

            // The earlier disk named by the client becomes the disk.
            Assert.Equal("success", send(new ipcStruct { cmd = "vhd mount", vhdPath = "C:\\", vhdName = "Old.vhd" }));
            Assert.Equal("exists", send(ipc("vhd check")));
            Assert.Equal("success", send(ipc("vhd unmount")));
            Assert.Equal("success", send(ipc("vhd delete")));
        }

        [Fact]
        public void Certificates_InstalledOnlyWithTheirPassword_AndRemoved()
        {
            string pfx = rPath("C:\\Users\\Public\\Roaming\\lorreBex\\cert\\t.pfx");
            Directory.CreateDirectory(Path.GetDirectoryName(pfx));
            File.WriteAllBytes(pfx, Convert.FromBase64String(PFX));
            string thumbprint = new X509Certificate2(pfx, "testPwd").Thumbprint;
            string certUrl = "C:\\Users\\Public\\Roaming\\lorreBex\\cert\\t.pfx";

            Assert.Equal("fail", send(new ipcStruct { cmd = "addCertInstall", certUrl = certUrl, certPwd = "wrong" }));
            Assert.False(inStore(thumbprint));

            Assert.Equal("success", send(new ipcStruct { cmd = "addCertInstall", certUrl = certUrl, certPwd = "testPwd" }));
            Assert.True(inStore(thumbprint));
            Assert.Equal("success", send(new ipcStruct { cmd = "delCertInstall", certUrl = certUrl, certPwd = "testPwd" }));
            Assert.False(inStore(thumbprint));
        }

        private static bool inStore(string thumbprint)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            bool found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).Count > 0;
            store.Close();
            return found;
        }

        [Fact]
        public void Rights_AnswerSuccess_UnknownCommandFails()
        {
            Assert.Equal("success", send(new ipcStruct { cmd = "authority grant", userName = "user" }));
            Assert.Equal("success", send(new ipcStruct { cmd = "user grant", userName = "user" }));
            Assert.Equal("success", send(new ipcStruct { cmd = "authority revoke", userName = "user" }));
            Assert.Equal("success", send(ipc("unRegisterMouseClickMenu")));
            Assert.Equal("fail", send(ipc("no such command")));
        }

        private const string PFX = "MIIGCQIBAzCCBc8GCSqGSIb3DQEHAaCCBcAEggW8MIIFuDCCArcGCSqGSIb3DQEHBqCCAqgwggKkAgEAMIICnQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQICaXoBFCYZ5UCAggAgIICcBwBN/lLTsk2e+IryYLgwQ1UJ32BrfcuVoZJzBj38+NVEJXGAl+cVrIfCZv81VvwoP1rwnvftz3uGDIUDoMrPg5FfVd3113o0xmABZs4sGM08f0zB0rioJBN6nQ4Kjn6LdaN5zq5R0sqgIe/qBpDWqTNSfk20aFUfpgFNMu4fycDusAMlFL2+6fB03ZT7xx0HiBkvUV8vGYAfvj/+//BMHXmlAOIm7alnms8Niz2JYmucke194sxvoHSaANuwq2NEtft8oAgCKlNMwTH9OPssty1RxGhCMxxq9jb8fJXG5kAA8ssEYb+vCsuic7ihWsce3xRBZoKnswUvLlbNYDyoMyfCyNMxn/gwc1kDxtMywtoOwnJ//bbb8ZG7l3ynFGbKhnBn6DbKzqmjfWSQ0M73xzFuTGwtCRwbn0mYSYDfHEfsvMAtu4n9gOpEsLYyoYgpWfVhMVb2uqnM/F94H203h41oXZMc799vUs/yLvkRx4iH7awXIBlYkE77BDSQdNzF9rICwF0vc8c7Pd/KoZFGquEJSfMBtwulKjq0m4hWT+OTIqncks9YxShJyA3fB394khurPyxIguhs3CNUZqlhtZaZ4uQj48HwN5g6jcndNY13Amp9uMAzbvN3sDoXnwcJb+hC81NHFrp/rRvlQ+Z3qELAarAv/HLFL2W7nOpE9yf66r3X3XshPx0ZE0xxwqwuK+vD6DFEKj8vnYbF2XzQ0rRlDJq7XqSfse+p6NdhVqWaNjeLjGowBg2BHAVjEIJqZ10lffNEAPyImuwE9yneqher4w+SmXv5R/bLcrXv6le/ppy7qMO/TruxkDY6AokQTCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYKKoZIhvcNAQwBAzAOBAhtlJUjBWvlRAICCAAEggKA4hhBKbSwh7uysSC9MT6xbHgyR/W4WUCIBKV0IruYWzlA3puE7kZ3j86eYWDNOsMkHVheaO49xAJngIQ4EY11ht3rxu5TWzRnxkJWuoVCj0cqlyg93MbdD1YP6ZoAww9w6C2cWqyEwnlBXWBflSUrOeezT0PD7H2q3EyQuh6l1dVW3uVohR9SdoOitwVFBa5VMzEFUmnffknmOchOR6p6vWxDjVmDzDN2xLrVUS4vB4ZcxHEee11b1d9A1MvFEQ3so2EImow/scSTdKmznHOd4W+RCr7nNH7ZYqGobjax4j3nkEARDxMnF34clq/Hdv7pwP3lNW+dFWOeE/hkhQCHyFQL7f/X5A+/gPPDjVRxNbvDCGd6YipIIz8PvEJV3kQ8pydLglyOdoC3ieev3r6fglnNLmKgfsgP/DvF6P1vsODgKJuI/c+wks4iftm4dnu4oWzyQ65PlhjTyE6+/n5XHgmeaBG1PnjY5TwhRHUT748EJtTj/tKsdnOgiqPE65/+R7ZE2Dl1yldS1F6dP1EmNeOXz4pM1SwFzS/K+jeFoEaeZmqEkT758U/sfFViuPx6kWnZgrxUTy5IPeJXAzdKfPtlWBTozQMmzWB1aON3CHXheLz8k5UPnFPXliALFSMPk7c6OflMKnHWN0tOgMgpCDzRoPQlC298ChE89AE6A+yGdyY1pbW/6kNJ74D27/Nhw+nkKj50RLjXCbcNDUdRI8kuHHh2q2ZJI5JQaJQcicjeItojB3SoVb/9YT5L81iaFdPA3VM+E6I4sE31kFeUNc/Cg0chhHHvPzBXHHIc3sdcbLuDpLfhsrFPQqg3+4ge6MC93p+9DsB11gLC/VGGajElMCMGCSqGSIb3DQEJFTEWBBQBclRiHC1EvVW9haWpyHQ1jfFlsTAxMCEwCQYFKw4DAhoFAAQUxMCYEdBgCOrg3PunXWyLGVeQkQUECGSryLm3sQDgAgIIAA==";
    }
}
