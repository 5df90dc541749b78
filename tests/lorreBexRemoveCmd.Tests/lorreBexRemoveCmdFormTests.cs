using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.log;
using lorreBexRemoveCmd;
using lorreBexRemoveCmd.tool;
using Xunit;

namespace lorreBexRemoveCmd.Tests
{
    public class lorreBexRemoveCmdFormTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "lorreBexRemoveCmdTests_" + Guid.NewGuid().ToString("N"));

        public lorreBexRemoveCmdFormTests()
        {
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", root);
            Program.g_lorreBexLogger = new lorreBexLogger("lorreBexRemoveCmdTests");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", null);
            try { Directory.Delete(root, true); } catch (Exception) { }
        }

        private string makeFile(params string[] parts)
        {
            string path = Path.Combine(root, Path.Combine(parts));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "data");
            return path;
        }

        private static void clickRemove(lorreBexRemoveCmdForm form)
        {
            MethodInfo click = typeof(lorreBexRemoveCmdForm).GetMethod("Btn_lorreBexRemove_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            click.Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void RemoveDeletesInstallAndRoamingDataAndStopsSuiteProcesses()
        {
            string install = Path.Combine(root, "C", "Program Files (x86)", "lorreBex");
            string self = makeFile("C", "Program Files (x86)", "lorreBex", "lorreBexRemoveCmd.exe");
            makeFile("C", "Program Files (x86)", "lorreBex", "lorreBex.exe");
            makeFile("C", "Program Files (x86)", "lorreBex", "conf", "lorrebex.conf");
            makeFile("C", "Users", "Public", "Roaming", "lorreBex", "cert", "client.pfx");
            makeFile("C", "Users", Environment.UserName, "AppData", "Roaming", "lorreBex", "user.dat");

            string viewer = Path.Combine(root, "lorreBexLogViewer");
            File.Copy("/bin/sleep", viewer);
            Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
            Process running = Process.Start(viewer, "60");

            using (lorreBexRemoveCmdForm form = new lorreBexRemoveCmdForm())
            {
                clickRemove(form);
                // The completion panel it shows says so, with its 완료 button.
                Control done = form.Controls.Find("pn_deleteSuccess", true)[0];
                Assert.Contains(done.Controls.Cast<Control>(), c => c is Label && c.Text.Contains("완료"));
                Assert.Equal("완료", done.Controls.Find("btn_complate", false)[0].Text);
            }

            Assert.True(running.WaitForExit(5000));
            Assert.Equal(new[] { self }, Directory.GetFiles(install, "*.*", SearchOption.AllDirectories));
            Assert.False(Directory.Exists(Path.Combine(root, "C", "Users", "Public", "Roaming", "lorreBex")));
            Assert.False(Directory.Exists(Path.Combine(root, "C", "Users", Environment.UserName, "AppData", "Roaming", "lorreBex")));
        }

        private static void waitForAgentService()
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 5250).Close();
                    return;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RemoveUnmountsSecureDiskDeletesItWhenChosenAndStopsAgentService(bool deleteDisk)
        {
            makeFile("C", "Program Files (x86)", "lorreBex", "lorreBexRemoveCmd.exe");
            string start = Path.Combine(Path.GetDirectoryName(typeof(lorreBexRemoveCmdForm).Assembly.Location), "..", "start");
            ProcessStartInfo psi = new ProcessStartInfo(start, "raltaVik") { UseShellExecute = false };
            Process service = Process.Start(psi);
            waitForAgentService();

            ipcStruct create = new ipcStruct();
            create.cmd = "vhd create";
            create.vhdPath = "C:\\";
            create.vhdName = "LorreBexDisk.vhd";
            Assert.Equal("success", new ipcTool().sendMessage(create));
            Assert.True(Directory.Exists(Path.Combine(root, "R")));

            using (lorreBexRemoveCmdForm form = new lorreBexRemoveCmdForm())
            {
                ((RadioButton)form.Controls.Find(deleteDisk ? "rb_vhdDelete" : "rb_vhdPreservation", true)[0]).Checked = true;
                clickRemove(form);
            }

            Assert.True(service.WaitForExit(5000));
            Assert.False(Directory.Exists(Path.Combine(root, "R")));
            Assert.Equal(!deleteDisk, Directory.Exists(Path.Combine(root, "C", "LorreBexDisk.vhd")));
        }
    }
}
