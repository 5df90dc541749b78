/*
 * Keeps a list of named programs running. Start loops forever. Each pass checks every listed name
 * for a running process other than the current one, and if none is found it launches that name's
 * .exe from the application's startup directory. The launch passes four global values from Program
 * as quoted arguments. Start never returns, so addRunProcName and delRunProcName are the way to
 * change what later passes watch.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using lorreBex.tool;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace lorreBex
{
    class lorreBexProcManager
    {
        List<string> runProcNameList = new List<string>();

        public void Start()
        {
            while (true)
            {
                // Iterates a copy, so adds or removes during a pass apply from the next pass. With
                // an empty list the while loop repeats with no pause.
                runProcNameList.ToList().ForEach(delegate (string runProcName)
                {
                    Process[] _process = Process.GetProcessesByName(runProcName);
                    Process _targetProcess = Process.GetCurrentProcess();
                    int nRunFlag = 0;

                    foreach (Process _eachProcess in _process)
                    {
                        // Skips the manager's own process, so a watched name equal to its own name
                        // does not count as already running.
                        if (_eachProcess.Id != _targetProcess.Id)
                        {
                            nRunFlag = 1;
                        }
                    }

                    // Zero means no other process with this name was found.
                    if (nRunFlag == 0)
                    {
                        string strRunDir = Application.StartupPath;

                        new lorreBexTool();

                        if (runProcName.Equals("lorreBexDbConnector"))
                        {
                            strRunDir = Application.StartupPath;
                        } else if (runProcName.Equals("lorreBexPushFileSvr"))
                        {
                            strRunDir = Application.StartupPath;
                        } else if (runProcName.Equals("lorreBexPopFileSvr"))
                        {
                            strRunDir = Application.StartupPath;
                        } else if(runProcName.Equals("quadaLio"))
                        {
                            strRunDir = Application.StartupPath;
                        }

                        Process newProcInst = new Process();
                        newProcInst.StartInfo.FileName = strRunDir + Path.DirectorySeparatorChar + runProcName + ".exe";
                        // Quoting each value keeps values that contain spaces as single arguments.
                        newProcInst.StartInfo.Arguments = "\"" + Program.g_appPropertyData + "\" \"" + Program.g_appPropertyDataHash + "\" \"" + Program.g_EDW_ID + "\" \"" + Program.g_agentVersion + "\"";
                        // Under Mono a program runs through a copy of mono named after it (bin/, as ./start makes them),
                        // so that GetProcessesByName above finds it by its own name.
                        if (Type.GetType("Mono.Runtime") != null)
                        {
                            string m_runtime = Path.Combine(strRunDir, "bin", runProcName);
                            // The runtime copy is made once and reused by later launches.
                            if (!File.Exists(m_runtime))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(m_runtime));
                                File.Copy(Process.GetCurrentProcess().MainModule.FileName, m_runtime);
                            }
                            // Example: bin/quadaLio is started with the .exe path as its first
                            // argument, followed by the four quoted values.
                            newProcInst.StartInfo.Arguments = "\"" + newProcInst.StartInfo.FileName + "\" " + newProcInst.StartInfo.Arguments;
                            newProcInst.StartInfo.FileName = m_runtime;
                            newProcInst.StartInfo.UseShellExecute = false;
                        }
                        newProcInst.StartInfo.Verb = "runas";
                        newProcInst.Start();
                    }
                    // Sleeps three seconds after every name, whether or not it was launched, so a
                    // pass over four names takes about twelve seconds.
                    Thread.Sleep(3000);
                });
            }
        }

        /// <summary>
        /// Duplicates are allowed. A name added twice is checked twice per pass.
        /// </summary>
        public void addRunProcName(string _runProcName)
        {
            runProcNameList.Add(_runProcName);
        }

        public void delRunProcName(string _runProcName)
        {
            if (runProcNameList.Contains(_runProcName))
            {
                // List.Remove drops only the first occurrence of the name.
                runProcNameList.Remove(_runProcName);
            }
        }

    }
}
