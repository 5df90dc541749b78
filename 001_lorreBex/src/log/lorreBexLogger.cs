using System;
using System.IO;
using System.Text;

namespace lorreBex.log
{
    /// <summary>
    /// Named log every program of the suite writes: "<name>.log" in a "log" folder beside the program,
    /// one time-stamped line per call.
    /// </summary>
    public class lorreBexLogger
    {
        private readonly object m_lock = new object();
        private readonly string m_logFilePath;

        public lorreBexLogger(string logName)
        {
            string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            Directory.CreateDirectory(logDir);
            m_logFilePath = Path.Combine(logDir, logName + ".log");
        }

        public void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        public void Write(string message)
        {
            lock (m_lock)
            {
                try
                {
                    File.AppendAllText(m_logFilePath, "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "] " + message, Encoding.UTF8);
                }
                catch (IOException) { }
            }
        }
    }
}
