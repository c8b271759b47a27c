/*
 * Declares the command-line options read by the CommandLine parser and copies them into a
 * DriverConfig for the executor. Program reads some options directly, such as Stdin, File,
 * LogDirectory, Encoding, Action, Output and Hostname. UpdateConfig passes the rest on, clamping
 * negative counts and delays to zero and filling in defaults for blank directories. DisplayHelp
 * prints the generated usage text when parsing fails.
 */
using CommandLine;
using CommandLine.Text;
using System;
using System.Collections.Generic;

namespace Synenia.Driver.Api.SendFile
{
    public class ProgramArguments
    {
        /// <summary>
        /// When set, Program reads the document from standard input and ignores File.
        /// </summary>
        [Option("stdin", HelpText = "Take input from STDIN instead of file", Required = false)]
        public bool Stdin { get; set; }

        /// <summary>
        /// Not required by the parser because --stdin can replace it; ExecuteSync rejects a blank
        /// path when --stdin is absent.
        /// </summary>
        [Option('f', "file", HelpText = "Data file", Required = false)]
        public string File { get; set; }

        /// <summary>
        /// ProgressListenerFactory recognises webservice and null exactly; any other value,
        /// including none, gives the logging listener.
        /// </summary>
        [Option("listener", HelpText = "Progress listener", Required = false)]
        public string Listener { get; set; }

        /// <summary>
        /// For webservice this holds a URL, optionally followed by a semicolon and a minimum update
        /// interval; ProgressListenerFactory splits it.
        /// </summary>
        [Option("listenerargs", HelpText = "Progress listener arguments", Required = false)]
        public string ListenerArgs { get; set; }


        /// <summary>
        /// When blank, logs go to a Logs folder under the current directory.
        /// </summary>
        [Option("logdirectory", HelpText = "Path where to store logs", Default = null)]
        public string LogDirectory { get; set; }

        [Option("datadirectory", HelpText = "Path where is data files", Default = null)]
        public string DataDirectory { get; set; }
        
        [Option("outputdirectory", HelpText = "Path where output data should be stored", Default = null)]
        public string OutputDirectory { get; set; }
        
        
        
        /// <summary>
        /// Copied to config.DryRun; Program itself only logs a notice.
        /// </summary>
        [Option('d', "dryrun", HelpText = "Do not actually send anything", Default = false)]
        public bool DryRun { get; set; }

        /// <summary>
        /// Launches a debugger at startup.
        /// </summary>
        [Option("debugger", Default = false)]
        public bool WaitForDebugger { get; set; }


        /// <summary>
        /// UpdateConfig raises a negative value to 0; the same clamp applies to the three options
        /// that follow.
        /// </summary>
        [Option("connectattempts", HelpText = "Number of times connection should be retried ", Default = 3)]
        public int ConnectAttempts { get; set; }

        [Option("connectretrysleep", HelpText = "Number of seconds between connection retry attempts", Default = 15000)]
        public int ConnectRetrySleep { get; set; }

        [Option("transmitattempts", HelpText = "Number of times transmission should be retried ", Default = 3)]
        public int TransmitAttempts { get; set; }

        [Option("transmitretrysleep", HelpText = "Number of seconds between transmission retry attempts", Default = 15000)]
        public int TransmitRetrySleep { get; set; }


        /// <summary>
        /// Encoding name given to Encoding.GetEncoding for console output; when blank, the current
        /// encoding is kept.
        /// </summary>
        [Option('e', "encoding", HelpText = "Output encoding")]
        public string Encoding { get; set; }

        /// <summary>
        /// Passed to the config unchanged, without clamping.
        /// </summary>
        [Option('c', "chunksize", HelpText = "Number of records to send in one go (chunk)", Default = 100)]
        public int? ChunkSize { get; set; }

        [Option('s', "chunksleep", HelpText = "Time to wait between chunks", Default = 100)]
        public int ChunkSleep { get; set; }

        [Option("pqi", HelpText = "PQI compatibility mode", Default = false)]
        public bool PqiMode { get; set; }

        [Option("zerofill", HelpText = "Zero-padding mode", Default = false)]
        public bool ZeroFillMode { get; set; }

        /// <summary>
        /// Negated into config.DownloadSpecifications, so specifications are downloaded unless this
        /// flag is given.
        /// </summary>
        [Option('n', "nodownloadspecifications", HelpText = "If given specifications won't be downloaded before sending/reading data from scale", Default = false)]
        public bool NoDownloadSpecifications { get; set; }

        /// <summary>
        /// Sync or DetectDeviceType, which Program matches case-insensitively; any other value ends
        /// the run with an error.
        /// </summary>
        [Option("action", HelpText = "Select Driver action", Default = "Sync")]
        public string Action { get; set; }

        /// <summary>
        /// Passed to device model detection when the action is DetectDeviceType.
        /// </summary>
        [Option("hostname", HelpText = "Device IP address")]
        public string Hostname { get; set; }


        /// <summary>
        /// The value json prints the detection result as JSON only, and any other value prints
        /// readable text; the comparison is exact, so JSON is treated as text.
        /// </summary>
        [Option("output", HelpText = "Format in which the device type is returned", Default = "text")]
        public string Output { get; set; }


        [Option("savecommunication", HelpText = "Saving debug transmisiion", Default = false)]
        public bool SaveCommunicationData { get; set; }

        [Option("savecommunicationdir", HelpText = "Debug transmisiion new path")]
        public string SaveCommunicationDataDirectory { get; set; }

        [Option("ftpusername")]
        public string FtpUsername { get; set; }

        [Option("ftppassword")]
        public string FtpPassword { get; set; }

        [Option("ftpusername2")]
        public string FtpUsername2 { get; set; }

        [Option("ftppassword2")]
        public string FtpPassword2 { get; set; }

        [Option("sshusername")]
        public string SshUsername { get; set; }

        [Option("sshpassword")]
        public string SshPassword { get; set; }


        /// <summary>
        /// Builds help from the parse result using the default error handler, with examples
        /// unchanged, no verbs and an 80-column width, then writes it to standard output.
        /// </summary>
        public static void DisplayHelp<T>(ParserResult<T> result, IEnumerable<Error> errs)
        {
            var helpText = CommandLine.Text.HelpText.AutoBuild(result, h => {
                h.AdditionalNewLineAfterOption = false;
                return CommandLine.Text.HelpText.DefaultParsingErrorsHandler(result, h);
            }, e => e, false, 80);

            Console.WriteLine((string)helpText);
        }

        /// <summary>
        /// Copies every option the executor reads into config. Counts and delays below 0 become 0,
        /// so --connectattempts -2 gives 0. A blank data directory becomes the empty string, and a
        /// blank output directory becomes Output.
        /// </summary>
        internal void UpdateConfig(Executor.DriverConfig config)
        {
            config.DryRun = DryRun;
            config.ConnectRetrySleep = Math.Max(0, ConnectRetrySleep);
            config.ConnectAttempts   = Math.Max(0, ConnectAttempts);
            config.TransmitAttempts = Math.Max(0, TransmitAttempts);
            config.TransmitRetrySleep = Math.Max(0, TransmitRetrySleep);

            config.Listener = Listener;
            config.ListenerArgs = ListenerArgs;

            config.DataDirectory = string.IsNullOrWhiteSpace(DataDirectory) ? "" : DataDirectory;
            config.OutputDirectory = string.IsNullOrWhiteSpace(OutputDirectory) ? "Output" : OutputDirectory;
            
            
            
            config.ChunkSize = ChunkSize;
            config.ChunkSleep = ChunkSleep;
            config.PqiMode = PqiMode;
            config.ZeroFill = ZeroFillMode;
            config.DownloadSpecifications = !NoDownloadSpecifications;

            config.DriverAction = this.Action;
            config.Hostname = this.Hostname;
            config.Output = this.Output;
            config.SaveCommunicationData = this.SaveCommunicationData;
            config.SaveCommunicationDataDirectory = this.SaveCommunicationDataDirectory;

            config.FtpUsername = this.FtpUsername;
            config.FtpPassword = this.FtpPassword;
            config.FtpUsername2 = this.FtpUsername2;
            config.FtpPassword2 = this.FtpPassword2;

            config.SshUsername = this.SshUsername;
            config.SshPassword = this.SshPassword;


        }
    }
}
