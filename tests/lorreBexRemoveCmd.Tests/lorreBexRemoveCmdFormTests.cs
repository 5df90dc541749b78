using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using lorreBex.log;
using lorreBexRemoveCmd;
using Xunit;

namespace lorreBexRemoveCmd.Tests
{
    public class lorreBexRemoveCmdFormTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "lorreBexRemoveCmdTests_" + Guid.NewGuid().ToString("N"));

        public lorreBexRemoveCmdFormTests()
        {
            Environment.SetEnvironmentVariable("LORREBEX_ROOT", root);
            Type program = typeof(lorreBexRemoveCmdForm).Assembly.GetType("lorreBexRemoveCmd.Program");
            program.GetField("g_lorreBexLogger").SetValue(null, new lorreBexLogger("lorreBexRemoveCmdTests"));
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
            }

            Assert.True(running.WaitForExit(5000));
            Assert.Equal(new[] { self }, Directory.GetFiles(install, "*.*", SearchOption.AllDirectories));
            Assert.False(Directory.Exists(Path.Combine(root, "C", "Users", "Public", "Roaming", "lorreBex")));
            Assert.False(Directory.Exists(Path.Combine(root, "C", "Users", Environment.UserName, "AppData", "Roaming", "lorreBex")));
        }
    }
}
