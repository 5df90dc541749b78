using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using lorreBex.dataStruct;
using Newtonsoft.Json.Linq;
using quadaLio.tool;
using Xunit;

namespace quadaLio.Tests
{
    [Collection("5117")]
    public class quadaLioInfoGuardTests
    {
        readonly serverFixture m_fixture;

        public quadaLioInfoGuardTests(serverFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void getInfoGuard_scansTheDecryptedFile_andLeavesNoPlainCopy()
        {
            byte[] password = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("secret"));
            try
            {
                using (client5117 c = new client5117("userInitialSetting"))
                {
                    Assert.Equal("ready", c.read());
                    c.m_stream.Write(password, 0, password.Length);
                    Assert.Equal("OK", c.read());
                }

                // the resident number lies in the encrypted head of the stored file; the rest of the list is a line long
                // enough that the detectors take more than a second
                JObject created;
                string code = new quadaLioServerTests(m_fixture).inputFile("staff.txt", "hong 900101-1234568 hong@example.com\r\n" + string.Concat(System.Linq.Enumerable.Repeat("nothing else to see in the rest of this list ", 100000)), out created);
                Assert.DoesNotContain("900101", File.ReadAllText(Path.Combine(m_fixture.recvDir("p_Data"), code + ".rai", "staff.txt")));
                long fileIdx = client5117.query(new tbSqlStruct() { queryType = "selectTB_FILE", searchOption = 1, FI_FILENAMECODE = code })[0].FI_IDX;

                // 001 quadaLioControllTool.InfoGuard's exchange
                string report;
                using (client5117 c = new client5117("getInfoGuard"))
                {
                    Assert.Equal("ready", c.read());
                    c.sendStruct(new tbSqlStruct() { FI_IDX = fileIdx });
                    int size = int.Parse(c.read());
                    c.send("ready");
                    report = Encoding.UTF8.GetString(c.readExact(size));
                }
                Assert.Contains("주민등록번호 : 900101-1234568 / ( 총 1 개 )", report);
                Assert.Contains("E-Mail : hong@example.com / ( 총 1 개 )", report);
                Assert.Empty(Directory.GetFiles(m_fixture.recvDir("p_Tmp"), code + "*", SearchOption.AllDirectories));
            }
            finally
            {
                Program.g_enc_fileAccessKey = null;
                Program.g_protectionKey = null;
            }
        }

        [Fact]
        public void setReadFiles_readsAnImageThroughTesseractOcr()
        {
            // libgomp spins all cores per call; on a busy machine one thread is far quicker
            Environment.SetEnvironmentVariable("OMP_THREAD_LIMIT", "1");
            string imagePath = Path.Combine(m_fixture.m_root, "card.png");
            using (Bitmap image = new Bitmap(700, 120))
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("RRN 900101-1234568", new Font(FontFamily.GenericSansSerif, 28), Brushes.Black, 20, 30);
                image.Save(imagePath, ImageFormat.Png);
            }

            string report;
            new Utils().SetReadFiles(imagePath, out report);
            Assert.Contains("주민등록번호 : 900101-1234568 / ( 총 1 개 )", report);
        }
    }
}
