// Stand-in for the Windows service control manager (System.ServiceProcess.ServiceController), which Mono
// does not implement on Linux. The suite's services run here as plain processes started by ./start:
// a service is installed when its program is in the program folder and running while its process lives.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        public ServiceController() { }

        public ServiceController(string name) { ServiceName = name; }

        public string ServiceName { get; set; }

        private string programName
        {
            get
            {
                switch (ServiceName)
                {
                    case "veltaTor lorreBex Agent Service": return "raltaVik";
                    case "veltaTor lorreBex Agent Upgrade Service": return "lorreBexUpdate";
                    default: return ServiceName;
                }
            }
        }

        private static string programFolder
        {
            get { return Path.GetDirectoryName(typeof(ServiceController).Assembly.Location); }
        }

        // The service's processes; one that ends while the list is read is left out.
        private List<Process> processes()
        {
            List<Process> found = new List<Process>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (Path.GetFileName(process.ProcessName) == programName)
                    {
                        found.Add(process);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
            return found;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (!File.Exists(Path.Combine(programFolder, programName + ".exe")))
                {
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                }
                return processes().Count > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            if (Status == ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException("An instance of the service is already running.");
            }
            string start = Path.Combine(programFolder, "..", "start");
            ProcessStartInfo psi = File.Exists(start)
                ? new ProcessStartInfo(start, programName)
                : new ProcessStartInfo("mono", "\"" + Path.Combine(programFolder, programName + ".exe") + "\"");
            psi.UseShellExecute = false;
            Process.Start(psi);
        }

        public void Stop()
        {
            foreach (Process process in processes())
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now >= end)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        // Status is read from the running processes each time, so there is nothing cached to refresh.
        public void Refresh()
        {
        }
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message) { }
    }
}
