// Stand-in for the Windows service manager behind System.ServiceProcess.ServiceController, which
// Mono has only on Windows. It is built in place of the framework's assembly on other systems and
// holds only what the client library and the popup library call. The installed services are the
// names listed, separated by ';' or ',', in the environment variable STUB_INSTALLED_SERVICES, read
// each time it is asked; each of them is stopped until this process starts it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    /// <summary>
    /// The states that the service manager reports for a service.
    /// </summary>
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    /// <summary>
    /// Opens one installed service by name, reports its state and starts it.
    /// </summary>
    public class ServiceController : IDisposable
    {
        private const string InstalledServicesVariable = "STUB_INSTALLED_SERVICES";

        private static readonly HashSet<string> _runningServices = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            get
            {
                EnsureInstalled();
                lock (_runningServices)
                {
                    return _runningServices.Contains(ServiceName) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
                }
            }
        }

        public static ServiceController[] GetServices()
        {
            return InstalledServices().Select(name => new ServiceController(name)).ToArray();
        }

        public void Start()
        {
            EnsureInstalled();
            lock (_runningServices)
            {
                _runningServices.Add(ServiceName);
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (Status != desiredStatus)
            {
                if (waited.Elapsed > timeout)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
        }

        private void EnsureInstalled()
        {
            if (!InstalledServices().Contains(ServiceName, StringComparer.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("Cannot open {0} service on computer '.'.", ServiceName));
            }
        }

        private static IEnumerable<string> InstalledServices()
        {
            string names = Environment.GetEnvironmentVariable(InstalledServicesVariable) ?? string.Empty;
            return names.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(name => name.Trim());
        }
    }
}
