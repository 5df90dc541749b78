using System;
using System.IO;

namespace raltaVik.tool
{
    /// <summary>
    /// Maps a Windows path ("R:\x\y", "C:\x") to a folder under the root this machine sets in the
    /// environment variable LORREBEX_ROOT ("R:\x\y" gives "$LORREBEX_ROOT/R/x/y"); without it the
    /// root is the folder "drives" beside the program. Every part of the suite maps paths the same
    /// way, so they all see the same files. Other paths only get '\' turned into the local separator.
    /// </summary>
    static class pathTool
    {
        public static string convertPath(string _windowsPath)
        {
            if (string.IsNullOrEmpty(_windowsPath))
            {
                return _windowsPath;
            }

            string m_path = _windowsPath;
            string m_root = Environment.GetEnvironmentVariable("LORREBEX_ROOT");
            if (string.IsNullOrEmpty(m_root))
            {
                m_root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drives");
            }

            if (m_path.Length >= 2 && m_path[1] == ':' && char.IsLetter(m_path[0]))
            {
                m_path = m_root.TrimEnd('/', '\\') + "/" + char.ToUpperInvariant(m_path[0]) + "/" + m_path.Substring(2).TrimStart('\\', '/');
            }

            return m_path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
