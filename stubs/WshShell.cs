// Stand-in for Windows Script Host's WScript.Shell COM object (IWshRuntimeLibrary.WshShell), which
// Mono cannot create. Only what evleLor's asyncFileDownloadForm calls: CreateShortcut(path) and the
// IWshShortcut it returns (TargetPath, Arguments, Description, WorkingDirectory, IconLocation, Save).
// Where Windows would write a .lnk, Save writes an executable launcher script at the same path that
// starts the target under mono (MONO_IOMAP=all) with the shortcut's arguments, in its working folder.
// A Windows build uses the COM reference instead of this file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshLauncher(PathLink);
        }

        private class WshLauncher : IWshShortcut
        {
            private readonly string m_fullName;

            public WshLauncher(string fullName)
            {
                m_fullName = fullName;
                Arguments = string.Empty;
                Description = string.Empty;
                IconLocation = string.Empty;
                TargetPath = string.Empty;
                WorkingDirectory = string.Empty;
            }

            public string FullName { get { return m_fullName; } }
            public string Arguments { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }

            [DllImport("libc", SetLastError = true)]
            private static extern int chmod(string path, uint mode);

            public void Save()
            {
                // A Windows path takes '\' as its separator; "x/\y" and "x//y" name one file.
                string target = Regex.Replace(TargetPath.Replace('\\', '/'), "/{2,}", "/");
                string workDir = Regex.Replace(WorkingDirectory.Replace('\\', '/'), "/{2,}", "/");

                StringBuilder script = new StringBuilder();
                script.Append("#!/bin/sh\n");
                script.Append("# ").Append(Description.Replace('\n', ' ')).Append('\n');
                if (workDir.Length > 0)
                {
                    script.Append("cd ").Append(quote(workDir)).Append(" || exit 1\n");
                }
                script.Append("MONO_IOMAP=all exec mono ").Append(quote(target));
                foreach (string arg in splitArguments(Arguments))
                {
                    script.Append(' ').Append(quote(arg));
                }
                script.Append('\n');

                string dir = Path.GetDirectoryName(m_fullName);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllText(m_fullName, script.ToString(), new UTF8Encoding(false));
                chmod(m_fullName, Convert.ToUInt32("755", 8));
            }

            /// <summary>
            /// The arguments of a Windows command line: "quoted parts" or runs without spaces.
            /// </summary>
            private static List<string> splitArguments(string arguments)
            {
                List<string> args = new List<string>();
                foreach (Match m in Regex.Matches(arguments ?? string.Empty, "\"([^\"]*)\"|(\\S+)"))
                {
                    args.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                }
                return args;
            }

            private static string quote(string value)
            {
                return "'" + value.Replace("'", "'\\''") + "'";
            }
        }
    }
}
