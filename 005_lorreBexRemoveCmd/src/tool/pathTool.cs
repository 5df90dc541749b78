using System;
using System.IO;

namespace lorreBexRemoveCmd.tool
{
    // Maps a Windows path ("C:\dir\file") to a folder of this machine: the drive letter becomes a folder
    // under LORREBEX_ROOT (default: "drives" beside the program) and '\' becomes the path separator.
    static class pathTool
    {
        public static string mapPath(string windowsPath)
        {
            if (windowsPath == null || windowsPath.Length < 2 || windowsPath[1] != ':' || Path.DirectorySeparatorChar == '\\')
            {
                return windowsPath;
            }

            string root = Environment.GetEnvironmentVariable("LORREBEX_ROOT");
            if (String.IsNullOrEmpty(root))
            {
                root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drives");
            }

            string rest = windowsPath.Substring(2).Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(root, char.ToUpper(windowsPath[0]).ToString(), rest);
        }
    }
}
