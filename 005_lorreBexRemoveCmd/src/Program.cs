using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using lorreBex.log;

[assembly: InternalsVisibleTo("lorreBexRemoveCmd.Tests")]

namespace lorreBexRemoveCmd
{
    static class Program
    {
        public static lorreBexLogger g_lorreBexLogger = null;

        [STAThread]
        static void Main()
        {
            g_lorreBexLogger = new lorreBexLogger(nameof(lorreBexRemoveCmd));

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new lorreBexRemoveCmdForm());
        }
    }
}
