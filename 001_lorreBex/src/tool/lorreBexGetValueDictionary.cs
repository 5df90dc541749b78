using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace lorreBex.tool
{
    /// <summary>
    /// Reads the program the system associates with a file extension (HKEY_CLASSES_ROOT
    /// ".ext" → ProgID → shell\open\command). Keys: "ProgID", "Command", "Executable"; a key the
    /// association lacks is left out, so callers' ["Executable"] throws as they expect.
    /// </summary>
    static class lorreBexGetValueDictionary
    {
        public static Dictionary<string, string> GetValueDictionary(string _extension)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(_extension))
                {
                    string progId = extKey?.GetValue(string.Empty) as string;
                    if (string.IsNullOrEmpty(progId))
                    {
                        return result;
                    }
                    result["ProgID"] = progId;
                    using (RegistryKey cmdKey = Registry.ClassesRoot.OpenSubKey(progId + "\\shell\\open\\command"))
                    {
                        string command = cmdKey?.GetValue(string.Empty) as string;
                        if (string.IsNullOrEmpty(command))
                        {
                            return result;
                        }
                        result["Command"] = command;
                        // "C:\Program Files\App\app.exe" "%1"  →  C:\Program Files\App\app.exe
                        string exe = command.TrimStart();
                        if (exe.StartsWith("\""))
                        {
                            int end = exe.IndexOf('"', 1);
                            exe = end > 0 ? exe.Substring(1, end - 1) : exe.Trim('"');
                        }
                        else
                        {
                            int end = exe.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                            exe = end > 0 ? exe.Substring(0, end + 4) : exe.Split(' ')[0];
                        }
                        result["Executable"] = Environment.ExpandEnvironmentVariables(exe);
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[GetValueDictionary] 연결프로그램 조회 실패 : " + e.Message);
            }
            return result;
        }
    }
}
