using System;
using System.IO;
using Synenia.Driver.Api.Listeners;

namespace Synenia.Driver.Api.Executor
{
    /// <summary>
    /// Configuration values for the <see cref="SubprocessSyncExecutor"/>
    /// </summary>
    public class SyncConfig
    {
        private const string DriverExecutableName = "Synenia.Driver.Api.SendFile.exe";

        /// <summary>
        /// The directory to use as current directory when executing the driver process
        /// </summary>
        /// <remarks>Defults to the current directory</remarks>
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Defines an input file
        /// </summary>
        public string InputFile { get; set; }

        /// <summary>
        /// Hostname (with port) of the listener that driver instances will report progress to.
        /// </summary>
        public string Listener { get; set; }

        /// <summary>
        /// Arguments for the listener
        /// </summary>
        public string ListenerArgs { get; set; }

        /// <summary>
        ///  Log destination folder
        /// </summary>
        public string LogDirectory { get; set; }

        /// <summary>
        /// File details when Get processing is done
        /// </summary>
        public string DataDirectory { get; set; }

        /// <summary>
        /// Output destination folder for files acquired by device
        /// </summary>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// Character code used for XML serialization and parsing
        /// </summary>
        /// <remarks><para>only utf-8 is supported</para></remarks>
        public string Encoding { get; set; }

        /// <summary>
        /// Number of connection trials
        /// </summary>
        public int? ConnectAttempts { get; set; }

        /// <summary>
        /// Connection retry wait
        /// </summary>
        public int? ConnectRetrySleep { get; set; }

        /// <summary>
        /// A callback that will be called on console output messages.
        /// </summary>
        public Action<string> OutputDataReceived { get; set; }

        /// <summary>
        /// A callback that will be called on console error messages.
        /// </summary>
        public Action<string> ErrorDataReceived { get; set; }

        /// <summary>
        /// path to Driver executable
        /// </summary>
        public string DriverExecutablePath { get; set; }

        /// <summary>
        /// Resolution order: a DriverExecutablePath that is an existing directory gets the
        /// executable name appended, and any other non-blank value is taken as the file path
        /// itself. When it is unset, the Driver subfolder beside this assembly is used. For
        /// example, an existing folder "tools" gives tools\Synenia.Driver.Api.SendFile.exe.
        /// </summary>
        protected internal string GetDriverExecutablePath()
        {
            string path;

            if (!string.IsNullOrWhiteSpace(DriverExecutablePath))
            {
                if (Directory.Exists(DriverExecutablePath))
                {
                    path = Path.Combine(DriverExecutablePath, DriverExecutableName);
                }
                else
                {
                    path = DriverExecutablePath;
                }
            }
            else
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(SyncConfig).Assembly.Location), Path.Combine("Driver", DriverExecutableName));
            }

            // Checked for every branch, so a missing executable fails with SyncException before
            // any process is started.
            if (!File.Exists(path))
            {
                throw new SyncException("Driver executable not found in " + path);
            }
            return path;
        }
    }
}
