using lorreBex.dataStruct;
using evleLor.dataStruct;
using evleLor.tool;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace evleLor.forms
{
    /// <summary>
    /// Hidden form for task 31 (설정 정보 동기화). The agent queues it when the login server answers
    /// its "confSynchronization" request; the row holds only the server's command and address
    /// (NP_COMMAND, NP_WORKIP, NP_WORKPORT, NP_EDW_ID). No file of the suite holds an exchange for
    /// that server, so the form reports the end of the task, on which the agent reloads its view.
    /// </summary>
    public class asyncConfSynchronizationForm : Form
    {
        private const int SW_MINIMIZED = 6;
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        private string m_COMMAND = string.Empty;
        private string m_WORKIP = string.Empty;
        private int m_WORKPORT = 0;
        private string m_EDW_ID = string.Empty;

        public asyncConfSynchronizationForm(tbSqlStruct _sqlData)
        {
            m_COMMAND = _sqlData.NP_COMMAND;
            m_WORKIP = _sqlData.NP_WORKIP;
            m_WORKPORT = (int)_sqlData.NP_WORKPORT;
            m_EDW_ID = _sqlData.NP_EDW_ID;

            //프로그램 시작시 Visibility:false
            ShowWindow(this.Handle, SW_HIDE);
        }

        public ipcStruct asyncConfSynchronization()
        {
            ipcStruct returnStruct = new ipcStruct();

            Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] NP_COMMAND : " + m_COMMAND);
            Program.g_lorreBexLogger.WriteLine("[asyncConfSynchronization] NP_WORKIP : " + m_WORKIP + ":" + m_WORKPORT);

            returnStruct.cmd = "asyncConfSynchronizationEnd";
            return returnStruct;
        }
    }
}
