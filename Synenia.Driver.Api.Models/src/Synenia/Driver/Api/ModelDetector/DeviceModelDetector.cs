/*
 * Finds a device's model by running the driver executable with the DetectDeviceType action for one
 * hostname and reading its JSON output into DeviceModelInfo. Whitespace and quotes are stripped
 * from the hostname before it goes on the command line. The process gets one minute to finish, and
 * Unsanitize rewrites the returned DeviceType into a display form.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Synenia.Driver.Api.Executor;


namespace Synenia.Driver.Api.ModelDetector
{
    public class DeviceModelInfo
    {
        /// <summary>
        /// Device model e.g. SM-T300i
        /// </summary>
        public string DeviceModel { get; set; }

        public string DeviceType { get; set; }
    }

    public class SubprocessDeviceModelDetectorService : IDeviceModelDetectorService
    {
        private readonly SyncConfig _config;
        private const string DriverExecutableName = "Synenia.Driver.Api.SendFile.exe";

        public SubprocessDeviceModelDetectorService(SyncConfig config)
        {
            _config = config ?? new SyncConfig();
        }

        public DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config)
        {
            var driverExecutable = _config.GetDriverExecutablePath();
            var process = CreateDriverProcess(driverExecutable, hostname);

            process.Start();

            var processOutput = process.StandardOutput;

            // If the driver is still running after 60 seconds, OperationCanceledException is
            // thrown.
            if (!process.WaitForExit(60 * 1000))
            {
                throw new OperationCanceledException("Subprocess failed to end");
            }

            // wait for all output to flush
            System.Threading.Thread.Sleep(100);

            var output = processOutput.ReadToEnd();
            DeviceModelInfo info;

            // Output that can't be parsed as JSON is rethrown with the raw text in the message.
            try
            {
                info = JsonConvert.DeserializeObject<DeviceModelInfo>(output);
            }
            catch (System.Exception ex)
            {
                throw new System.InvalidOperationException("Invalid output: " + output, ex);
            }

            info.DeviceType = Unsanitize(info.DeviceType);

            return info;
        }

        private System.Diagnostics.Process CreateDriverProcess(string driverExecutablePath, string hostname)
        {
            var process = new System.Diagnostics.Process
            {
                StartInfo =
                {
                    FileName = driverExecutablePath,
                    Arguments = " --action DetectDeviceType --hostname " + SanitizeHostname(hostname) + " --output json",
                    CreateNoWindow = false,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                }
            };

            return process;
        }

        private static string SanitizeHostname(string hostname)
        {
            // Removing whitespace and double quotes keeps the hostname a single unquoted argument,
            // so "my host" becomes myhost; null gives an empty string.
            return new string((hostname ?? "").Where(c => !char.IsWhiteSpace(c) && c != '"').ToArray());
        }

        private static string Unsanitize(string value)
        {
            // A value starting with DPS only gets its hyphen, so DPS1 becomes DPS-1, and the
            // general replacement chain is skipped.
            if ((value ?? "").StartsWith("DPS"))
            {
                return (value ?? "").Trim()
                    .Replace("DPS", "DPS-");
            }

            // Each replacement runs on the result of the one before, so an earlier rewrite changes
            // what later ones see; for example SM5500 becomes SM-5500.
            return (value ?? "").Trim()
                .Replace("SM", "SM-")
                .Replace("DP", "DP-")
                .Replace("RM5800", "RM-5800")
                .Replace("RM5800LL", "RM-5800LL")
                .Replace("V", " v")
                .Replace("MK4", " MK4")
                .Replace("a", "α (alpha)")
                .Replace("A", "α (alpha)")
                .Replace("G", "g")
                .Replace("5500LL", "5500LL (Linerless)")
                .Replace("5300LL", "5300LL (Linerless)")
                .Replace("RM5800H", "RM-5800H")
                .Replace("120LL", "120LL (Linerless)");
        }

    }
}
