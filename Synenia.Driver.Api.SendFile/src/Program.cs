/*
 * Entry point of the driver command-line tool: it parses the arguments, configures logging and
 * console encoding, then either syncs a data document or detects a device model. Parse errors
 * print help and return the invalid-arguments code, and other failures become exit codes instead
 * of escaping Main. A sync reads the input document and builds a DriverConfig from the options. It
 * then gets a progress listener from ProgressListenerFactory and hands the config and listener to
 * SyncExecutor, whose result becomes the process exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using CommandLine;
using CommandLine.Text;
using Newtonsoft.Json;
using NLog;
using NLog.Layouts;
using Synenia.Driver.Api.Executor;
using Synenia.Driver.Api.Executor.ModelDetector;
using Synenia.Driver.Api.ModelDetector;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.SendFile.Listeners;
using LogManager = NLog.LogManager;

namespace Synenia.Driver.Api.SendFile
{
    static class Program
    {
        static int Main(string[] args)
        {
            var programArguments = new ProgramArguments();
            // Help and parse error text written by the parser itself goes to standard error.
            var parser = new Parser(s =>
            {
                s.HelpWriter = Console.Error;
            });

            var parseResult = parser.ParseArguments<ProgramArguments>(args);
            // Valid arguments run the selected action; any parse error displays help and returns
            // the invalid-arguments code.
            return parseResult.MapResult(
                  (ProgramArguments opts) => Run(opts),
                  (IEnumerable<Error> errs) => DisplayHelp(parseResult, errs));
        }

        static int DisplayHelp<T>(ParserResult<T> parserResult, IEnumerable<Error> errors)
        {
            ProgramArguments.DisplayHelp(parserResult, errors);
            return ProgramExitCodes.InvalidArguments;
        }

        static int Run(ProgramArguments options)
        {
            // Launches a debugger before anything else so the whole run can be stepped through.
            if (options.WaitForDebugger)
            {
                Debugger.Launch();
            }

            // Exceptions not handled further down, such as an unknown action, end the run with the
            // unhandled-exception code and a message on standard error.
            try
            {
                return RunInternal(options);
            }
            catch (Exception e)
            {
                Console.Error.Write("Unhandled exception " + e.Message);
                return ProgramExitCodes.UnhandledException;
            }
        }

        static int RunInternal(ProgramArguments options)
        {
            var logDirectory = options.LogDirectory;
            // Without --logdirectory, logs go to a Logs folder under the current directory. The
            // folder is created and its path is stored as the NLog variable logDirectory for any
            // layouts that reference it.
            if (string.IsNullOrWhiteSpace(logDirectory))
            {
                logDirectory = Path.Combine(Directory.GetCurrentDirectory(), "Logs");
            }

            if (!string.IsNullOrWhiteSpace(logDirectory))
            {
                Directory.CreateDirectory(logDirectory);
                LogManager.Configuration.Variables["logDirectory"] = new SimpleLayout(logDirectory);
            }

            // The name is passed to Encoding.GetEncoding; an unknown name throws, and Run's
            // handler ends the run.
            if (!string.IsNullOrWhiteSpace(options.Encoding))
            {
                // set custom output encoding
                Console.OutputEncoding = Encoding.GetEncoding(options.Encoding);
            }

            // Action names are compared case-insensitively, so sync and SYNC both select Sync.
            if (String.Compare(options.Action, "DetectDeviceType", true) == 0)
            {
                return ExecuteDetectDeviceType(options);
            }
            else if (String.Compare(options.Action, "Sync", true) == 0)
            {
                return ExecuteSync(options);
            }
            else
            {
                throw new InvalidOperationException("Unknown action: " + options.Action);
            }
        }

        static private FileVersionInfo GetAssemblyVersion()
        {
            return FileVersionInfo.GetVersionInfo(typeof(Program).Assembly.Location);
        }

        static private int ExecuteSync(ProgramArguments options)
        {
            ReadUpdateBase fileContent;
            // With --stdin the whole of standard input is read as the document and --file is not
            // needed; otherwise --file must name a non-blank path.
            if (options.Stdin)
            {
                string fileContents;
                try
                {
                    fileContents = Console.In.ReadToEnd();
                }
                catch (Exception e)
                {
                    // Read and deserialization failures are printed to standard output and return
                    // their own exit codes instead of throwing.
                    Console.Out.Write("Error while reading from STDIN: {0}", e.Message);
                    return 2;
                }

                try
                {
                    fileContent = XmlSerializationHelper.DeserializeString(fileContents);
                }
                catch (Exception e)
                {
                    Console.Out.Write("Error while deserializing data: {0}", e.Message);
                    return ProgramExitCodes.InvalidInputFile;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(options.File) || options.File.Trim() == "")
                {
                    Console.Error.Write("Input file path missing");
                    return ProgramExitCodes.InvalidArguments;
                }

                try
                {
                    fileContent = XmlSerializationHelper.DeserializeFile(options.File);
                }
                catch (Exception e)
                {
                    Console.Out.Write("Error while deserializing data: {0}", e.Message);
                    return ProgramExitCodes.InvalidInputFile;
                }
            }

            IDeviceTransmissionListener listener = null;
            try
            {
                // Tags the log output of this run with the document's Id through the NLog variable
                // runId.
                LogManager.Configuration.Variables["runId"] = new SimpleLayout(fileContent.Id);

                var config = new DriverConfig();
                options.UpdateConfig(config);

                var listenerFactory = new ProgressListenerFactory();
                // An unrecognised listener type gives the logging listener. A webservice type
                // without a URL or with a bad interval throws and lands in the catch below.
                listener = listenerFactory.GetListener(config.Listener, config.ListenerArgs);

                var versionInfo = GetAssemblyVersion();
                listener.Info("Starting Driver");
                listener.Info("Copyright © 2017-2021 Contoso Systems");
                
                listener.Info("Version: " + versionInfo.ProductVersion);
                listener.Info("DataDirectory: " + config.DataDirectory);

                // Dry run is only announced here; the flag reaches the executor through
                // config.DryRun.
                if (options.DryRun)
                {
                    listener.Info("Running in dry run mode!!!");
                }

                // Logs the --file value even when the input came from standard input.
                listener.Info("Processing file: " + options.File);

                var executor = new Executor.Executor.SyncExecutor(config, listener);
                // The executor's result is cast to an int and returned as the process exit code.
                var exitCode = executor.Execute(fileContent);
                return (int)exitCode;
            }
            catch (Exception)
            {
                // Any failure after the input is read, including listener creation, returns the
                // unhandled-exception code without logging the exception here.
                return ProgramExitCodes.UnhandledException;
            }
        }

        static private int ExecuteDetectDeviceType(ProgramArguments options)
        {
            var config = new DriverConfig();
            options.UpdateConfig(config);

            // With --output json, standard output holds only the serialized result, so text
            // progress lines are not printed.
            if (options.Output != "json")
            {
                Console.WriteLine("Fetching device type");
            }

            var modelService = new DeviceModelDetectorService();
            DeviceModelInfo deviceType = modelService.DetectDeviceModel(options.Hostname, config);
            if (options.Output == "json")
            {
                // A null result is written as the JSON literal null.
                Console.WriteLine(JsonConvert.SerializeObject(deviceType));
            }
            else
            {
                if (deviceType == null)
                {
                    Console.WriteLine("Failed to fetch device type");
                    Console.WriteLine("DONE");
                }
                else
                {
                    Console.WriteLine("DeviceInfo:");
                    Console.WriteLine("------------------------------------------");
                    Console.WriteLine("Model: " + deviceType.DeviceModel);
                    Console.WriteLine("Typ: " + deviceType.DeviceType);
                    Console.WriteLine("------------------------------------------");
                    Console.WriteLine("DONE");
                }
            }

            // Returns 0 whether or not a device type was found.
            return 0;
        }
    }
}
