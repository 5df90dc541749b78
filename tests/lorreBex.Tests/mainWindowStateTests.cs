extern alias stubs;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;
using Xunit;
using static lorreBex.Tests.agentFixture;

namespace lorreBex.Tests
{
    /// <summary>
    /// What the main window's jobs leave behind: the drag state, the help pane, the export of a
    /// folder, the ledger after an import, and the ends evleLor reports (lorrebexTaskingProc).
    /// </summary>
    [Collection("agent")]
    public class mainWindowStateTests
    {
        private readonly agentFixture m_env;

        public mainWindowStateTests(agentFixture env)
        {
            m_env = env;
            m_env.ensureLoggedIn();
        }

        /// <summary>
        /// An end evleLor reports on 4885, handed to the agent's own handler.
        /// </summary>
        private static void report(ipcStruct data)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient worker = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
            {
                byte[] bytes = structConvertTool.StructToByte(data);
                worker.GetStream().Write(bytes, 0, bytes.Length);
                new lorrebexTaskingProc().Start(listener.AcceptTcpClient());
            }
            listener.Stop();
        }

        /// <summary>
        /// The end of a single-file ledger download (새로고침 with a file selected) ends the wait.
        /// </summary>
        [Fact]
        public void SingleLedgerDownloadEndEndsTheWait()
        {
            lorreBexMainForm_new form = openMainWindow();
            try
            {
                Program.g_loadingStartCheck = true;
                report(new ipcStruct { cmd = "asyncLedgerDownloadOneEnd" });
                Assert.False(Program.g_loadingStartCheck);
            }
            finally
            {
                form.Dispose();
            }
        }

        }
    }
}
