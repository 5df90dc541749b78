using System;
using System.IO;
using System.Reflection;
using lorreBex.log;
using Newtonsoft.Json.Linq;
using dalnoRex.tool;
using Xunit;

namespace dalnoRex.Tests
{
    public class dalnoRexTests : IClassFixture<quadaLioFixture>
    {
        readonly quadaLioFixture m_quadaLio;

        public dalnoRexTests(quadaLioFixture quadaLio)
        {
            m_quadaLio = quadaLio;
            Program.g_lorreBexLogger = new lorreBexLogger("dalnoRex");
            Program.g_quadaLioControllTool = new quadaLioControllTool();
        }

        static void RunMain(string[] args)
        {
            typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        /// <summary>
        /// The shortcut's four arguments, as Main stores them for the form.
        /// </summary>
        static void SetShortcutArgs(long fileIdx, string fileName, string fileNameCode)
        {
            Program.g_appPropertyData = quadaLioFixture.USER;
            Program.g_FI_IDX = fileIdx.ToString();
            Program.g_fileName = fileName;
            Program.g_fileNameCode = fileNameCode;
        }

        static JArray codes(string history)
        {
            return (JArray)JObject.Parse(history)["transactions"];
        }

        [Fact]
        public void RightPassword_RunsTheFile_AndItsHistoryShowsTheRun()
        {
            string code;
            long fileIdx = m_quadaLio.inputFile("contract.txt", "signed contract text, longer than the sixty-four byte encrypted head", out code);
            SetShortcutArgs(fileIdx, "contract.txt", code);

            Assert.True(new dalnoRexForm().FileRunProc(quadaLioFixture.PASSWORD));

            Assert.StartsWith("signed contract text", File.ReadAllText(Path.Combine(m_quadaLio.recvDir("p_Tmp"), "fileRun", "contract.txt")));
            JArray history = codes(m_quadaLio.blockHistory(code));
            Assert.Equal("u01", (string)history.Last["code"]);
            Assert.Equal(quadaLioFixture.USER, (string)history.Last["from"]);
        }

        [Fact]
        public void WrongPassword_IsRefused_AndNothingRunsOrEntersHistory()
        {
            string code;
            long fileIdx = m_quadaLio.inputFile("refused.txt", "must stay closed", out code);
            SetShortcutArgs(fileIdx, "refused.txt", code);

            Assert.False(new dalnoRexForm().FileRunProc("guess"));

            Assert.False(File.Exists(Path.Combine(m_quadaLio.recvDir("p_Tmp"), "fileRun", "refused.txt")));
            Assert.DoesNotContain(codes(m_quadaLio.blockHistory(code)), t => (string)t["code"] == "u01");
        }

        [Fact]
        public void WrongArgumentCount_IsRefusedBeforeAnyWindow()
        {
            Program.g_FI_IDX = string.Empty;
            Program.g_fileNameCode = string.Empty;

            RunMain(new[] { quadaLioFixture.USER, "1", "doc.txt" });

            Assert.Equal(string.Empty, Program.g_FI_IDX);
            Assert.Equal(string.Empty, Program.g_fileNameCode);
        }
    }
}
