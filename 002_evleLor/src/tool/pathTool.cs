using System;
using System.IO;

namespace evleLor.tool
{
    /// <summary>
    /// Maps the Windows paths the code builds (R:\…, C:\…) onto this machine: the drive letter
    /// becomes a folder under the env var LORREBEX_ROOT (default &lt;BaseDirectory&gt;/drives), so
    /// "R:\x\y" gives "$LORREBEX_ROOT/R/x/y", and '\' becomes '/'. On Windows a path is left as it is.
    /// </summary>
    static class pathTool
    {
        public static string MapPath(string path)
        {
            if (string.IsNullOrEmpty(path) || Path.DirectorySeparatorChar == '\\')
            {
                return path;
            }

            if (path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]))
            {
                string root = Environment.GetEnvironmentVariable("LORREBEX_ROOT");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drives");
                }
                path = root.TrimEnd('/') + "/" + char.ToUpperInvariant(path[0]) + "/" + path.Substring(2).TrimStart('\\', '/');
            }

            return path.Replace('\\', '/');
        }
    }
}
