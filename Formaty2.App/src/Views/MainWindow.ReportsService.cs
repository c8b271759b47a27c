using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

namespace Formaty2.App.Views
{
    public partial class MainWindow
    {
        /// <summary>
        /// Status of the reports service "yreportsserver". ServiceController works on Windows
        /// only; elsewhere the service's scripts record its state in Reports/yreportsserver.state
        /// ("Running" or "Stopped") beside the program.
        /// </summary>
        private static ServiceControllerStatus ReportsServiceStatus()
        {
            if (OperatingSystem.IsWindows())
            {
                return new ServiceController("yreportsserver").Status;
            }

            string stateFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Reports", "yreportsserver.state");
            return File.Exists(stateFile) && File.ReadAllText(stateFile).Trim() == "Running" ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
        }
    }
}
