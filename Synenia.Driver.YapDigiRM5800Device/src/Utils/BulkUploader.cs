/*
 * Packs a list of local files into one gzip-compressed tar archive in a temp file, sends it to the
 * device over SFTP, then opens an SSH session and runs tar on the device to unpack it. BulkUpload
 * sets the order: build the archive, upload it, unpack it, then delete the local temp file
 * whatever the outcome. UploadFile and UnzipFile work out the same port from the device's FTP port
 * and use the device's host name and SSH credentials. The unpack command uses the fixed remote
 * path that UploadFile writes to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Renci.SshNet;
using Renci.SshNet.Common;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiRM5800Device.Utils
{
    /// <summary>
    /// Pairs a local source path with the name its entry gets inside the archive, which becomes its
    /// path under the unpack directory on the device.
    /// </summary>
    public class FileToSend
    {
        public string LocalFile { get; set; }
        public string RemoteFile { get; set; }
    }

    public class BulkUploader
    {
        private readonly IDevice _device;

        public BulkUploader(IDevice device)
        {
            _device = device;
        }

        /// <summary>
        /// Errors from upload or unpacking are logged and rethrown to the caller; errors from
        /// building the archive propagate.
        /// </summary>
        public void BulkUpload(List<FileToSend> files)
        {
            _device.Log.Info("BulkUpload: " + files.Count().ToString() + " image files to send");
            // Built before the try, so an archive error skips the log-and-rethrow and the delete
            // in the finally.
            var tarPath = CreateTarGZ(files);
            try
            {
                var remoteTar = UploadFile(tarPath);
                UnzipFile(remoteTar);
            }
            catch (Exception ex)
            {
                _device.Log.Error("BulkUpload exeption: " + ex.Message);
                throw;
            }
            finally
            {
                try
                {
                    // Runs after success or failure. An IOException here is only logged, so it
                    // does not replace an exception already propagating from the upload or unpack.
                    File.Delete(tarPath);
                    _device.Log.Info("BulkUpload: DeleteTarFile complete");
                }
                catch (IOException ioEx)
                {
                    _device.Log.Error("Bulk Delete exeption: " + ioEx.Message);
                }
            }
        }

        private string CreateTarGZ(List<FileToSend> files)
        {
            // GetTempFileName creates an empty file, and File.Create then truncates and reuses it.
            var tempFilePath = Path.GetTempFileName();
            _device.Log.Info("Creating bulk archive");
            using (var outStream = File.Create(tempFilePath))
            {
                using (var gzoStream = new GZipOutputStream(outStream))
                {
                    // Nested usings dispose tar, then gzip, then the file, so the gzip trailer is
                    // written before the archive is uploaded.
                    using (var tarArchive = TarArchive.CreateOutputTarArchive(gzoStream))
                    {
                        foreach (var file in files)
                        {
                            tarArchive.RootPath = Path.GetDirectoryName(file.LocalFile);
                            var tarEntry = TarEntry.CreateEntryFromFile(file.LocalFile);
                            // Replacing the name keeps the local directory out of the archive.
                            tarEntry.Name = file.RemoteFile;
                            // With true, a directory is recursed into; a plain file becomes one
                            // entry.
                            tarArchive.WriteEntry(tarEntry, true);
                        }
                    }
                }
            }
            _device.Log.Info("BulkUpload: CreateTarGZ complete");
            return tempFilePath;
        }

        private void UnzipFile(string tempFilePath)
        {
            // For example, an FTP port of 0 or 21 gives SSH port 22, and an FTP port of 2121 gives
            // 2122.
            var sshPort = 22;
            // Since the FTP port is configurable, the SSH port is computed from it.
            if ((_device.FtpPort != 0) && (_device.FtpPort != 21))
            {
                sshPort = _device.FtpPort + 1;
            }
            using (var client = new SshClient(_device.Hostname, sshPort, _device.SshUsername, _device.SshPassword))
            {
                try
                {
                    client.Connect();
                }
                catch (SshConnectionException ex)
                {
                    var unknownError = ex.Message;
                    throw new YapDeviceConnectionFailedException(unknownError);
                }
                catch (Exception ex)
                {
                    // Exact text match: only a password rejection becomes the SSH-specific
                    // exception, and any other message falls through to the generic connection
                    // failure.
                    if (ex.Message == "Permission denied (password).")
                    {
                        throw new YapDeviceSshConnectionFailedException(ex.Message);
                    }
                    var unknownError = ex.Message;
                    throw new YapDeviceConnectionFailedException(unknownError);
                }
                _device.Log.Info("Unpacking bulk archive");
                var resultCommand =
                    client.RunCommand("tar -xvzf /home/digi/MaxLabel/y_presets.tgz -C /home/digi/MaxLabel/");
                // Execute returns the command's output, here the file list from tar's -v flag,
                // which is then logged.
                var result = resultCommand.Execute();
                _device.Log.Info("BulkUpload: Unpacking bulk archive completed with result={0}", result);
                try
                {
                    client.Disconnect();
                }
                catch
                {
                    // Disconnect failures are ignored.
                }
            }
        }

        /// <summary>
        /// The SftpClient is disposed here once the upload ends.
        /// </summary>
        private string UploadFile(string tarFilePath)
        {
            var sshPort = 22;
            // Since the FTP port is configurable, the SSH port is computed from it.
            if ((_device.FtpPort != 0) && (_device.FtpPort != 21))
            {
                sshPort = _device.FtpPort + 1;
            }
            _device.Log.Info("sftpPort: " + sshPort.ToString());
            using (var client = new SftpClient(_device.Hostname, sshPort, _device.SshUsername, _device.SshPassword))
            {
                try
                {
                    client.Connect();
                    _device.Log.Info("sftpPort: Connect");
                }
                catch (Exception noConnectionEx)
                {
                    // Every connect failure, including bad credentials, becomes the generic
                    // connection exception here, unlike UnzipFile, which separates password
                    // rejection.
                    throw new YapDeviceConnectionFailedException(noConnectionEx.Message);
                }

                // Must match the archive path in UnzipFile's tar command, since that command does
                // not use the path returned here.
                var remotePath = "/home/digi/MaxLabel/y_presets.tgz";
                using (var fileStream = File.OpenRead(tarFilePath))
                {
                    _device.Log.Info("Uploading bulk archive");
                    client.UploadFile(fileStream, remotePath);
                }
                _device.Log.Info("BulkUpload: UploadFile complete");
                return remotePath;
            }
        }
    }
}
