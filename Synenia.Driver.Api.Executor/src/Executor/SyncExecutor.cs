/*
 * Runs one read or update request against a device by trying each target address in turn. Every
 * attempt creates a DeviceTransmissionController from a shared DriverContext and brackets the work
 * with listener Start and End calls. Known device exceptions become specific SyncResult codes. For
 * a read, the returned data is serialized, and images may first be moved into the output
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Synenia.Driver.Api.Executor.Listeners;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataRead;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.Api.Executor.Executor
{
    public class SyncExecutor : ISyncExecutor
    {
        private readonly DriverConfig _config;
        private readonly IDeviceTransmissionListener _listener;

        public SyncExecutor(DriverConfig config, IDeviceTransmissionListener listener = null)
        {
            // A null config is replaced with a default one, and a null listener with a no-op
            // listener, so later code never checks these fields for null.
            _config = config ?? new DriverConfig();
            _listener = listener ?? new NullDeviceTransmissionListener();
        }

        /// <summary>
        /// This chains with a null config, so _config is a fresh DriverConfig. The initializer then
        /// edits that instance in place.
        /// </summary>
        public SyncExecutor(Action<DriverConfig> initializer, IDeviceTransmissionListener listener = null)
            : this((DriverConfig) null, listener)
        {
            if (initializer != null) initializer(_config);
        }

        public SyncResult Execute(ReadUpdateBase input)
        {
            // One context is shared by all address attempts, so its progress values carry over
            // from one address to the next.
            var context = new DriverContext(_config, _listener) {RunId = input.Id, DeviceConfig = input.Device};
            // Success is returned only if no attempt fails. A failure sets result, and a later
            // success does not reset it. For example, if address A fails to connect and address B
            // succeeds, the method returns ConnectionFailure.
            var result = SyncResult.Success;

            // An address that fails does not stop the loop; the next address is still tried.
            // A hostname given in the config takes the place of the addresses in the input.
            var ipAddresses = string.IsNullOrEmpty(_config.Hostname) ? input.Device.IpAddress : new List<string> { _config.Hostname };
            foreach (var currentIpAddress in ipAddresses)
            {
                // Start is called once per address, and every path through the try below ends with
                // a matching End.
                _listener.Start();

                try
                {
                    var transmissionController = new DeviceTransmissionController(context);

                    // The request kind is chosen by runtime type. DataUpdate is tested first, then
                    // DataRead, and anything else falls into the generic catch as FatalFailure.
                    var dataUpdate = input as Models.DataUpdate.DataUpdate;
                    if (dataUpdate != null)
                    {
                        transmissionController.Execute(dataUpdate, currentIpAddress);
                    }
                    else
                    {
                        var dataRead = input as DataRead;
                        if (dataRead != null)
                        {
                            SaveResults(input, transmissionController, dataRead, currentIpAddress);
                        }
                        else
                        {
                            throw new NotImplementedException("Unsupported file type " + input.GetType());
                        }
                    }

                    _listener.End(TransmissionResult.Successful);

                    // If there was no work (MaxProgress 0), the method returns NoAction right
                    // after the first successful address, and the remaining addresses are not
                    // tried.
                    if (context.Context.MaxProgress == 0)
                    {
                        return SyncResult.NoAction;
                    }
                }
                catch (YapDeviceOutOfMemoryException e)
                {
                    _listener.Error(e, "Out of memory");
                    _listener.End(TransmissionResult.Failed);
                    // Each catch logs, ends the transmission as failed and records a code. A later
                    // failing address overwrites a code set by an earlier one.
                    result = SyncResult.OperationDataOutOfMemoryFailure;
                }
                catch (YapDeviceReadErrorException e)
                {
                    _listener.Error(e, "Read error");
                    _listener.End(TransmissionResult.Failed);
                    result = SyncResult.OperationDataReadFailure;
                }
                catch (YapDeviceWriteErrorException e)
                {
                    _listener.Error(e, "Write error");
                    _listener.End(TransmissionResult.Failed);
                    result = SyncResult.OperationDataWriteFailure;
                }
                catch (YapDeviceDeleteErrorException e)
                {
                    _listener.Error(e, "Delete error");
                    _listener.End(TransmissionResult.Failed);
                    result = SyncResult.OperationDataDeleteFailure;
                }
                catch (YapDeviceConnectionFailedException e)
                {
                    _listener.Error(e, "Connection failed");
                    _listener.End(TransmissionResult.Failed);
                    result = SyncResult.ConnectionFailure;
                }
                catch (YapDeviceAuthenticationFailedException e)
                {
                    _listener.Error(e, "Authentication failed");
                    _listener.End(TransmissionResult.Failed);
                    result = SyncResult.AuthenticationFailure;
                }
                catch (YapDeviceSshConnectionFailedException e)
                {
                    _listener.Error(e, "SSH Authentication failed");
                    _listener.End(TransmissionResult.Failed);
                    // SSH connection failures report the same result as ordinary authentication
                    // failures.
                    result = SyncResult.AuthenticationFailure;
                }
                catch (YapDeviceOtherConnectionInProgressException e)
                {
                    _listener.Error(e, "Other connection in progress");
                    _listener.End(TransmissionResult.Failed);
                    result = SyncResult.OtherConnectionInProgress;
                }
                catch (Exception e)
                {
                    _listener.Error(e, "Unhandled exception during transmission");
                    _listener.End(TransmissionResult.Failed);
                    // Any exception not listed above, including the unsupported input type,
                    // becomes FatalFailure.
                    result = SyncResult.FatalFailure;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads from one address and persists what was read. The images are moved only when this
        /// is not a dry run, an output directory is set and SaveAll was requested. The result is
        /// serialized in every case.
        /// </summary>
        private void SaveResults(ReadUpdateBase input, DeviceTransmissionController transmissionController, DataRead queriedData, string currentIpAddress)
        {
            Models.DataUpdate.DataUpdate result = transmissionController.Execute(queriedData, currentIpAddress);

            string outputDirectory = _config.OutputDirectory;
            if (!_config.DryRun && outputDirectory != null)
            {
                if (!Directory.Exists(outputDirectory)) Directory.CreateDirectory(outputDirectory);
                // Images are moved only when the device returned an image list and the request
                // asked to save all images.
                if (result.Images != null && queriedData.Images.SaveAll)
                {
                    SaveImagesInDirectory(queriedData, result, outputDirectory);
                }
            }
            // The request's device and id are stamped onto the result so the serialized output can
            // be matched to its request.
            result.Device = input.Device;
            result.Id = input.Id;
            XmlSerializationHelper.SerializeFile(result, outputDirectory);
        }

        private void SaveImagesInDirectory(DataRead queriedData, Models.DataUpdate.DataUpdate result, string outputDirectory)
        {
            // Files are moved rather than copied; each image path is rewritten to its new
            // location, and a counter is added to the name when that name is already taken.
            foreach (var image in result.Images.Items)
            {
                if (image.Image == null) continue; // an image the device listed without reading it
                // The name is a timestamp in yyyyMMdd_HHmmss_ form, then the run id, an underscore
                // and the original file name.
                string fileName = DateTime.Now.ToString("yyyyMMdd_HHmmss_") + queriedData.Id + "_" + Path.GetFileName(image.Image);
                string path = Path.Combine(outputDirectory, fileName);
                // On a clash the counter goes before the extension: for photo.jpg it tries
                // photo_1.jpg, then photo_2.jpg, until a free name is found.
                for (int n = 1; File.Exists(path); n++)
                    path = Path.Combine(outputDirectory, Path.GetFileNameWithoutExtension(fileName) + "_" + n + Path.GetExtension(fileName));
                File.Move(image.Image, path);
                image.Image = path;
            }
        }
    }
}
