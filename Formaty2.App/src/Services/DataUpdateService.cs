/*
 * Runs the external driver on a job file. DataUpdate first has UpdateFileToSend write a temporary
 * copy of the job XML with the device address, type and DPI filled in and {{key}} placeholders
 * replaced. It then starts the driver through CreateDriverProcess with that copy's path and
 * streams the driver's standard output into a LogBuffer. WaitForExit drains that buffer into
 * SyncResults.Logs until the process ends, and the exit code is cast to SyncResult.
 */
using Formaty2.Utils;
using NLog;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Xml.Linq;
using Synenia.Driver.Api.Executor;
using Synenia.SoftwareManager;

namespace Formaty2.App.Services
{
    public class DataUpdateService
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public string DriverDirectory { get; set; }
        public string DataDirectory { get; set; }

        /// <summary>
        /// Polling interval in milliseconds between log drains while the driver runs.
        /// </summary>
        private const int SaveTimeCheckThreshold = 100;
        /// <summary>
        /// Passed to the LogBuffer created for each driver run.
        /// </summary>
        private const int SaveTimeThreshold = 1000;

        public DataUpdateService()
        {
        }

        /// <summary>
        /// An empty outputdirectory leaves the --outputdirectory option off the driver's command
        /// line.
        /// </summary>
        public SyncResults DataUpdate(SyncParameters parameters, string fileLocation, string outputdirectory = "")
        {
            var info = new SyncResults();

            string xmlPathLocal = UpdateFileToSend(parameters, fileLocation);

            var driverPath = DriverSubprocessHelper.GetDriverExecutablePath();
            Process process = CreateDriverProcess(driverPath, xmlPathLocal,outputdirectory);
            LogBuffer buffer = new LogBuffer(SaveTimeThreshold);
            bool anyOutputCaptured = false;
            bool started = false;
            try
            {
                // The handler is attached before Start so no output line is missed, and every line
                // goes to the buffer that WaitForExit drains.
                process.OutputDataReceived += (sender, args) =>
                {
                    anyOutputCaptured = true;
                    buffer.Append(args.Data);
                };
                started = process.Start();
                // Asynchronous reading can begin only after Start and relies on
                // RedirectStandardOutput being set in CreateDriverProcess.
                process.BeginOutputReadLine();

                WaitForExit(buffer, process, info);

                info.ExitCode = (SyncResult)process.ExitCode;
                return info;
            }
            catch
            {
                // A failure before the process starts, such as a missing executable, propagates to
                // the caller; after start, the exit code is returned instead.
                if (!started)
                    throw;
                info.ExitCode = (SyncResult)process.ExitCode;
                return info;
            }
        }

        /// <summary>
        /// Appends buffered output to info.Logs every 100 ms while the driver runs, then once more
        /// after exit.
        /// </summary>
        private void WaitForExit(LogBuffer buffer, Process process, SyncResults info)
        {
            while (!process.HasExited)
            {
                Thread.Sleep(SaveTimeCheckThreshold);
                info.Logs += buffer.GetLog();
            }

            // The parameterless WaitForExit also waits until redirected output reaches end of
            // stream, so the final GetLog sees the last lines.
            process.WaitForExit();
            info.Logs += buffer.GetLog();
        }

        /// <summary>
        /// Returns the full path of the copy. Each copy is named by the current file time, then
        /// '_', then the source file name, so job.xml becomes &lt;filetime&gt;_job.xml inside the
        /// temp folder joined with fileLocation.
        /// </summary>
        private string UpdateFileToSend(SyncParameters parameters, string fileLocation)
        {
            string prefix = Path.GetFileName(parameters.File);
            string mask = DateTime.Now.ToFileTime().ToString()+'_'+ Path.GetFileName(prefix);

            string localPath = Path.Combine(Path.GetTempPath(), fileLocation);

            var doc = XDocument.Load(parameters.File);
            // An XDocument has a single root, so this yields that root only when it is named
            // DataUpdate, and the loop runs at most once. The root must contain Device with
            // IpAddress, Type and Dpi children.
            var dataUpdateContent = doc.Elements("DataUpdate");

            foreach (var el in dataUpdateContent)
            {
                var device = el.Element("Device");
                device.Element("IpAddress").SetValue(parameters.Hostname?.Trim());
                device.Element("Type").SetValue(parameters.Type);
                device.Element("Dpi").SetValue(parameters.Dpi);
            }

            string destination = Path.Combine(localPath, mask);
            // The folder is created before saving, because Save fails on a missing directory.
            Directory.CreateDirectory(localPath);
            doc.Save(destination);

            // Placeholders are replaced in the saved text by the XML-escaped value. With key plu and
            // value 12, {{plu}} becomes 12; a value A&B is written as A&amp;B.
            if (parameters.Parameters != null && parameters.Parameters.Any())
            {
                // Replacement works on the saved text, so keys must match the placeholder exactly,
                // including case.
                string content = File.ReadAllText(destination);

                foreach (var param in parameters.Parameters)
                {
                    content = content.Replace("{{" + param.Key + "}}", System.Security.SecurityElement.Escape(param.Value));
                }

                File.WriteAllText(destination, content);
            }

            return destination;
        }

        private Process CreateDriverProcess(string driverExecutablePath, string filePath, string outputdirectory = "")
        {
            string outputdirectorycmd = "";

            if (outputdirectory != "")
            {
                outputdirectorycmd = " --outputdirectory " + QuoteArgument(outputdirectory);
            }


            return new Process
            {
                StartInfo =
                {
                    FileName = driverExecutablePath,
                    Arguments = $" --f {QuoteArgument(filePath)}{outputdirectorycmd}",
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
        }

        /// <summary>
        /// Escapes embedded quotes as \" and doubles trailing backslashes so the closing quote
        /// stays unescaped: C:\out\ becomes "C:\out\\", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            value = value ?? "";
            int trailingBackslashes = value.Length - value.TrimEnd('\\').Length;
            return "\"" + value.Replace("\"", "\\\"") + new string('\\', trailingBackslashes) + "\"";
        }
    }
}
