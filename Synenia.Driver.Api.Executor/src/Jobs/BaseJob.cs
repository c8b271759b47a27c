/*
 * Shared base for jobs that move data between the driver and a device. Records are converted to
 * device files, then sent, read or deleted. SendAllFiles, GetAllFiles and DeleteAllFiles each open
 * the connection with ConnectTo and close it in a finally block. Connecting and sending retry up
 * to the Config attempt counts, sleeping through Context between tries. Config.DryRun makes all
 * three device methods skip the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.Api.Models;

namespace Synenia.Driver.Api.Executor.Jobs
{
    internal abstract class BaseJob : DriverContext
    {
        protected BaseJob(DriverContext context) : base(context)
        {
        }

        /// <summary>
        /// Progress units the job adds to Context.CurrentProgress; the shown subclasses derive it
        /// from their data sets.
        /// </summary>
        public abstract double MaxProgress { get; }

        /// <summary>
        /// Converts records in input order, so result[i] comes from records[i]. The first converter
        /// failure is logged with its record and rethrown, discarding the files built so far.
        /// </summary>
        protected List<TOut> ConvertFiles<TIn, TOut>(List<TIn> records, IFileConverter<TIn, TOut> converter)
        {
            Context.Info("Creating files {0}", records.Count);

            var result = new List<TOut>();

            foreach (var record in records)
            {
                try
                {
                    var file = converter.Convert(record);
                    result.Add(file);
                }
                catch (Exception ex)
                {
                    Context.Error(ex, "Error while creating file {0}", record);
                    throw;
                }
            }

            Context.Info("Creating files done");

            return result;
        }

        /// <summary>
        /// Variant for converters that produce several files per record. Each record's files are
        /// appended in order into one flat list, so positions no longer line up with records.
        /// </summary>
        protected List<TOut> ConvertFilesList<TIn, TOut>(List<TIn> records, IFileConverter<TIn, IList<TOut>> converter)
        {
            Context.Info("Creating files {0}", records.Count);

            var result = new List<TOut>();

            foreach (var record in records)
            {
                try
                {
                    var files = converter.Convert(record);
                    result.AddRange(files);
                }
                catch (Exception ex)
                {
                    Context.Error(ex, "Error while creating file {0}", record);
                    throw;
                }
            }

            Context.Info("Creating files done");

            return result;
        }

        /// <summary>
        /// Only YapDeviceConnectionFailedException is retried; any other exception leaves at once
        /// without touching DeviceStatus. With ConnectAttempts = 3, attempts 1 and 2 sleep for
        /// ConnectRetrySleep and loop, and the third failure sets ConnectionFailed and rethrows. A
        /// value of 0 or less still allows one attempt.
        /// </summary>
        protected void ConnectTo(IDevice device)
        {
            var attempt = 0;

            while(true)
            {
                attempt += 1;
                Context.Info("Connecting to device... {0}", FormatAttempts(attempt, Config.ConnectAttempts));
                try
                {
                    device.WriteTimeOut = 130000;
                    device.ReadTimeOut = 130000;
                    device.Connect();
                    Context.DeviceStatus = DeviceStatus.Connected;
                    return;
                }
                catch (YapDeviceConnectionFailedException ex)
                {
                    Context.Debug(ex, "Exception while connecting");

                    if (attempt >= Config.ConnectAttempts)
                    {
                        Context.DeviceStatus = DeviceStatus.ConnectionFailed;
                        throw;
                    }

                    Context.Info("Connecting failed... retrying after {0} ms", Config.ConnectRetrySleep);
                    Context.Sleep(Config.ConnectRetrySleep);
                }
            }
        }

        /// <summary>
        /// Returns an empty suffix on the first try, so normal runs log no counter; for example,
        /// (2, 3) gives "[attempt 2/3]".
        /// </summary>
        protected string FormatAttempts(int attempt, int maxAttempts)
        {
            if (attempt == 1)
            {
                return "";
            }
            return string.Format("[attempt {0}/{1}]", attempt, maxAttempts);
        }

        /// <summary>
        /// Returns with no status updates when there are no files and no clear is requested.
        /// ConnectTo runs before the try, so a connection failure propagates without Disconnect or
        /// TransmissionFailed statuses.
        /// </summary>
        protected void SendAllFiles<T>(IDevice device, List<YapDigiAbstractFile> files, bool deleteExisting, List<T>
            records, YapDeviceSupportedFileTypes fileType) where T : IDataSetItem
        {
            // Dry run reports the outcome a send would give, without contacting the device.
            if (Config.DryRun)
            {
                var toDelete = records.Where(r => r.IsDeleted);
                var toSend = records.Where(r => !r.IsDeleted);
                Context.UpdateStatus(toSend, DeviceDataSetItemStatus.Transmitted);
                Context.UpdateStatus(toDelete, DeviceDataSetItemStatus.Deleted);
                return;
            }

            if (files.Count == 0 && !deleteExisting)
            {
                return;
            }

            ConnectTo(device);

            try
            {
                // After the device is cleared, every record is first reported Deleted. Only items
                // not flagged IsDeleted are carried forward, and files flagged for deletion are
                // dropped.
                if (deleteExisting)
                {
                    Context.Info("Deleting all existing records");
                    device.DeleteAllRecords(fileType);

                    Context.UpdateStatus(records, DeviceDataSetItemStatus.Deleted);

                    records = records.Where(r => !r.IsDeleted).ToList();

                    files = files.Where(f => !f.FlagForDeleting).OrderBy(m => m.RecordNumber).ToList();
                }
                else
                {
                    files = files.OrderBy(m => m.RecordNumber).ToList();
                }

                if (files.Count > 0)
                {
                    SendRecords(device, files);
                }
                else
                {
                    Context.Warn("Nothing to send");
                }

                // Also reached when SendRecords returned early on a warning, so those records are
                // still reported Transmitted.
                var toDelete = records.Where(r => r.IsDeleted);
                var toSend = records.Where(r => !r.IsDeleted);

                Context.UpdateStatus(toSend, DeviceDataSetItemStatus.Transmitted);
                Context.UpdateStatus(toDelete, DeviceDataSetItemStatus.Deleted);
            }
            catch (YapDeviceFileNotSupportedException)
            {
                // An unsupported type ends this data set with a warning and leaves its records'
                // statuses untouched.
                Context.Warn("Device doesn't support this data set.");
            }
            catch (YapDeviceException)
            {
                Context.Error("Error while sending records");
                // After a deleteExisting clear, this covers only the records not flagged
                // IsDeleted.
                Context.UpdateStatus(records, DeviceDataSetItemStatus.TransmissionFailed);
                throw;
            }
            finally
            {
                device.Disconnect();
            }
        }

        /// <summary>
        /// Four device conditions are logged as warnings and treated as done. Write errors,
        /// out-of-memory and YapDigiFileException rethrow without a retry. Any other exception is
        /// retried: with TransmitAttempts = 2, the first failure disconnects, sleeps, reconnects
        /// and loops, and the second rethrows.
        /// </summary>
        private void SendRecords(IDevice device, List<YapDigiAbstractFile> files)
        {
            var attempt = 0;
            while(true)
            {
                attempt += 1;
                Context.Info("Sending {0} records... {1}", files.Count, FormatAttempts(attempt, Config.TransmitAttempts));
                try
                {
                    device.SendAllRecords(files);
                    return;
                }
                catch (YapDeviceFileNotSupportedException)
                {
                    Context.Warn("Device doesn't support this data set.");
                    return;
                }
                catch (YapDevicePartialWriteErrorException ex)
                {
                    Context.Warn("Failed to save part of the file. File: {0}", ex.FileType);
                    return;
                }
                catch (YapDeviceInvalidImageException ex)
                {
                    Context.Warn("Failed to save image of the file: {0}", ex.FileType);
                    return;
                }
                catch (YapDeviceNoDataException ex)
                {
                    Context.Warn("File does not existed: {0}", ex.FileType);
                    return;
                }
                catch (YapDeviceWriteErrorException )
                {
                    throw;
                }
                catch (YapDeviceOutOfMemoryException )
                {
                    throw;
                }
                catch (YapDigiFileException )
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Context.Debug(ex, "Exception while sending");

                    if (attempt >= Config.TransmitAttempts)
                    {
                        throw;
                    }

                    device.Disconnect();

                    Context.Info("Sending failed... retrying after {0} ms", Config.TransmitRetrySleep);
                    Context.Sleep(Config.TransmitRetrySleep);
                    // This is a single Connect call without ConnectTo's retries; if it throws, the
                    // exception escapes the loop from inside the handler.
                    device.Connect();
                }
            }
        }

        /// <summary>
        /// Returns an empty list in a dry run and null when the device does not support the file
        /// type, so callers must handle null as well as an empty list.
        /// </summary>
        protected List<T> GetAllFiles<T>(IDevice device, YapDeviceSupportedFileTypes fileType) where T : YapDigiAbstractFile
        {
            if (Config.DryRun)
            {
                return new List<T>();
            }

            ConnectTo(device);

            try
            {
                Context.Info("Getting all records...");
                // Cast<T> throws InvalidCastException for a record of another type. That exception
                // propagates after the finally block disconnects.
                return device.GetAllRecords(fileType).Cast<T>().ToList();
            }
            catch (YapDeviceFileNotSupportedException)
            {
                Context.Error(string.Format("Device doesn't support {0}", fileType));
                return null;
            }
            catch (YapDeviceException)
            {
                Context.Error("Error while getting records");
                throw;
            }
            finally
            {
                device.Disconnect();
            }
        }

        /// <summary>
        /// An unsupported type is logged and swallowed so callers carry on; other device errors
        /// rethrow.
        /// </summary>
        protected void DeleteAllFiles(IDevice device, YapDeviceSupportedFileTypes fileType)
        {
            if (Config.DryRun)
            {
                return;
            }

            ConnectTo(device);

            try
            {
                Context.Info("Deleting all existing records");
                device.DeleteAllRecords(fileType);
            }
            catch (YapDeviceFileNotSupportedException)
            {
                Context.Error(string.Format("Device doesn't support {0}", fileType));
            }
            catch (YapDeviceException)
            {
                Context.Error("Error while deleting records");
                throw;
            }
            finally
            {
                device.Disconnect();
            }
        }
    }
}
