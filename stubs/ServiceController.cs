// Stand-in for the Windows Service Control Manager's System.ServiceProcess.ServiceController,
// which Mono does not implement. Compiled into the program on non-Windows builds only (see
// README). A service is installed when HKLM\SYSTEM\CurrentControlSet\Services\<name> holds
// ImagePath, as the start script writes it the way the installer does on Windows. Start runs
// ImagePath and keeps its process id in a file in the temp folder, so that every controller of
// that name, in any process, sees the same state: Running while that process lives, else Stopped.
extern alias SystemAssembly;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using SystemAssembly::System.Diagnostics;

namespace System.ServiceProcess
{
    internal class ServiceController : IDisposable
    {
        /// <summary>Mono's registry is not safe for readers on several threads at once: one may find
        /// the key without its values. Every controller reads it under this lock.</summary>
        private static readonly object RegistryLock = new object();

        private readonly string serviceName;

        public ServiceController(string name)
        {
            serviceName = name;
        }

        private string PidFile
        {
            get { return Path.Combine(Path.GetTempPath(), serviceName + ".service.pid"); }
        }

        private string ImagePath
        {
            get
            {
                lock (RegistryLock)
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                {
                    string path = key == null ? null : key.GetValue("ImagePath") as string;
                    if (path == null)
                        throw new InvalidOperationException("Service " + serviceName + " was not found on computer '.'.");
                    return path;
                }
            }
        }

        private Process ServiceProcess()
        {
            try
            {
                Process process = Process.GetProcessById(int.Parse(File.ReadAllText(PidFile)));
                return process.HasExited ? null : process;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is ArgumentException)
            {
                return null;
            }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                string installed = ImagePath;
                return ServiceProcess() == null ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running;
            }
        }

        /// <summary>The status is read anew on every call, so there is nothing to refresh.</summary>
        public void Refresh()
        {
        }

        public void Start()
        {
            string imagePath = ImagePath;
            if (ServiceProcess() != null)
                throw new InvalidOperationException("An instance of the service is already running.");
            Process process = Process.Start(new ProcessStartInfo(imagePath) { UseShellExecute = false });
            File.WriteAllText(PidFile, process.Id.ToString());
        }

        public void Stop()
        {
            Process process = ServiceProcess();
            if (process == null)
                throw new InvalidOperationException("The service has not been started.");
            process.Kill();
            process.WaitForExit();
            File.Delete(PidFile);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
                Thread.Sleep(250);
        }

        /// <summary>There is no Service Control Manager handle here to release.</summary>
        public void Dispose()
        {
        }
    }
}
