/*
 * Runs a read or update request through the external driver executable and reports how it ended.
 * Execute has CreateDriverProcess write the request to an XML file and build the command line,
 * then starts the process. It forwards output and error lines to the optional SyncConfig
 * callbacks, blocks until exit and casts the exit code to SyncResult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Executor
{
    public class SubprocessSyncExecutor : ISyncExecutor
    {
        private readonly SyncConfig _config;

        /// <summary>
        /// Constructor to use with the provided <see cref="SyncConfig"/> instance
        /// </summary>
        /// <param name="config"></param>
        public SubprocessSyncExecutor(SyncConfig config)
        {
            // A null config falls back to defaults, so _config is never null.
            _config = config ?? new SyncConfig();
        }

        /// <summary>
        /// Constructor to use with a delegate that will initialize the <see cref="SyncConfig"/> instance
        /// </summary>
        /// <param name="initializer"></param>
        public SubprocessSyncExecutor(Action<SyncConfig> initializer)
        {
            var config = new SyncConfig();

            if (initializer != null)
            {
                // The initializer edits a fresh SyncConfig before it is stored; without an
                // initializer the defaults stay.
                initializer(config);
            }

            _config = config;
        }

        public SyncResult Execute(ReadUpdateBase input)
        {
            Process process = CreateDriverProcess(input);

            if (_config.OutputDataReceived != null)
            {
                Action<string> listener = _config.OutputDataReceived;
                process.OutputDataReceived += (sender, e) => listener(e.Data);
            }

            if (_config.ErrorDataReceived != null)
            {
                Action<string> listener = _config.ErrorDataReceived;
                process.ErrorDataReceived += (sender, e) => listener(e.Data);
            }

            // Handlers are attached before Start and the async reads begin after it; reading both
            // pipes keeps the driver from stalling on a full buffer, and the last event on each
            // stream passes null to its callback.
            process.Start();

            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            process.WaitForExit();

            // The exit code is cast directly, so a code with no matching SyncResult member still
            // comes back as that raw value.
            return (SyncResult)process.ExitCode;
        }

        private Process CreateDriverProcess(ReadUpdateBase data)
        {
            var driverExecutablePath = _config.GetDriverExecutablePath();
            // The request is serialized first, and its absolute path is the only argument that is
            // always passed.
            var dataFile = DumpRequestToFile(data);
            var args = new Dictionary<string, string>
                {
                    { "--file", dataFile },
                };

            if (!string.IsNullOrWhiteSpace(_config.LogDirectory)) args.Add("--logdirectory", _config.LogDirectory);
            if (!string.IsNullOrWhiteSpace(_config.DataDirectory)) args.Add("--datadirectory", _config.DataDirectory);
            if (!string.IsNullOrWhiteSpace(_config.OutputDirectory)) args.Add("--outputdirectory", _config.OutputDirectory);

            var arguments = MakeArguments(args);
            // An empty working directory starts the process in the current directory, which is
            // where DumpRequestToFile writes when WorkingDirectory is unset.
            var workingDirectory = _config.WorkingDirectory ?? "";
            
            var process = new Process
            {
                StartInfo =
                {                    
                    FileName = driverExecutablePath,
                    WorkingDirectory = workingDirectory,
                    Arguments = arguments,
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    RedirectStandardError = true,
                    StandardErrorEncoding =Encoding.UTF8
                },
                EnableRaisingEvents = true
            };

            return process;
        }

        protected internal string MakeArguments(Dictionary<string, string> arguments)
        {
            // A key with a null value is emitted alone; otherwise the value is quoted, inner
            // quotes get a backslash, and trailing backslashes are doubled so they don't escape
            // the closing quote. For example, --file with C:\data\ gives --file "C:\data\\".
            var args = arguments
                .Select(arg => arg.Key + (arg.Value == null ? "" : (" \"" + Regex.Replace(arg.Value.Replace("\"", "\\\""), @"(\\+)$", "$1$1") + "\"")))
                .ToArray();

            return string.Join(" ", args);
        }

        private string DumpRequestToFile(object request)
        {
            var type = request.GetType();
            // The serializer is built for the runtime type, so members of the concrete request
            // class are written, and the file is named after that type plus a local timestamp.
            var serializer = new XmlSerializer(type);
            var tstamp = DateTime.Now.ToString("yyyyddMM_HHmmss", CultureInfo.InvariantCulture);
            var file = $"{type.Name}_{tstamp}.xml";
            var directory = _config.WorkingDirectory ?? Directory.GetCurrentDirectory();

            Directory.CreateDirectory(directory);

            var fullPath = Path.GetFullPath(Path.Combine(directory, file));

            using (var output = new XmlTextWriter(fullPath, Encoding.UTF8))
            {
                output.Formatting = Formatting.None;
                serializer.Serialize(output, request);
            }

            return fullPath;
        }

    }
}
