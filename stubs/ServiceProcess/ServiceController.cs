/*
 * A stand-in for the Windows service manager behind System.ServiceProcess.ServiceController, for
 * machines that are not Windows, with only what Commondll's Service calls. The services are the
 * lines of services.txt in the application's base folder, "<ServiceName> <Status>" each, Status
 * being Stopped or Running; Start and Stop write the new status back.
 */
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController : IDisposable
    {
        private static readonly string ServicesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt");

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        /// <summary>
        /// Read from services.txt each time; a name with no line throws, as on Windows.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                string line = Lines().FirstOrDefault(IsThis);
                if (line == null)
                {
                    throw new InvalidOperationException("Service " + ServiceName + " was not found.");
                }
                return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), line.Split(' ')[1]);
            }
        }

        public static ServiceController[] GetServices()
        {
            return Lines().Select(l => new ServiceController(l.Split(' ')[0])).ToArray();
        }

        public void Start(string[] args)
        {
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            SetStatus(ServiceControllerStatus.Stopped);
        }

        public void Dispose()
        {
        }

        private void SetStatus(ServiceControllerStatus status)
        {
            if (Status != status)
            {
                File.WriteAllLines(ServicesFile, Lines().Select(l => IsThis(l) ? ServiceName + " " + status : l));
            }
        }

        /// <summary>
        /// Service names match without regard to case, as in the Windows service manager.
        /// </summary>
        private bool IsThis(string line)
        {
            return string.Equals(line.Split(' ')[0], ServiceName, StringComparison.OrdinalIgnoreCase);
        }

        private static string[] Lines()
        {
            return File.Exists(ServicesFile) ? File.ReadAllLines(ServicesFile).Where(l => l.Trim() != "").ToArray() : new string[0];
        }
    }
}
