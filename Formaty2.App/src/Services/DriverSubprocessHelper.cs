using System;
using System.IO;
using Synenia.Driver.Api.Executor;

namespace Formaty2.App.Services
{
    /// <summary>
    /// Finds the driver program in the Driver folder beside the models assembly, where SyncConfig
    /// looks for it. Off Windows the .exe can't be started directly, so the wrapper script of the
    /// same name without .exe, which runs it with mono, is used.
    /// </summary>
    public static class DriverSubprocessHelper
    {
        private const string DriverExecutableName = "Synenia.Driver.Api.SendFile.exe";

        public static string GetDriverExecutablePath()
        {
            var name = OperatingSystem.IsWindows() ? DriverExecutableName : Path.GetFileNameWithoutExtension(DriverExecutableName);
            var path = Path.Combine(Path.GetDirectoryName(typeof(SyncConfig).Assembly.Location), "Driver", name);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Driver executable not found in " + path, path);
            }
            return path;
        }
    }
}
