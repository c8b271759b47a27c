/*
 * Talks to one device over FTP and SSH on top of the SM FTP device base class. Each record type
 * goes either to its own encoder, decoder and CSV file name or back to the base class. Types that
 * the file-type resolver maps to NoFileType go to the base class. The rest get an encode or decode
 * job from that resolver and a file name from the name resolver, and their encoded stream is
 * uploaded with the shared FtpClient. Batch sends split off images, PLU2, playlist and main-group
 * records, upload their media files on a separate FTP connection, and then pass derived or
 * remaining records to the base batch send. Print formats go out as a header file followed by
 * field records, and they are joined back by record number when read.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiRM5800Device.Enums;
using Synenia.Driver.YapDigiSMFTPDevice;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapFtpClient;
using Renci.SshNet;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapFtpClient.Exceptions;
using Renci.SshNet.Common;

namespace Synenia.Driver.YapDigiRM5800Device
{
    public class YapDigiRM5800Device : YapDigiSMFTPDevice.YapDigiSMFTPDevice
    {
        /// <summary>
        /// Builds the CSV names for the types listed in the name resolver and hands every other
        /// type to the base naming.
        /// </summary>
        protected YapDigiRM5800FileNameResolver _fileNameResolver { get; set; } = new YapDigiRM5800FileNameResolver();
        /// <summary>
        /// Maps a record object to its device type and decides, through NoFileType, whether this
        /// class or the base class encodes or decodes it.
        /// </summary>
        private YapDigiRm5800FileTypeResolve _fileTypeResolver = new YapDigiRm5800FileTypeResolve();

		/// <summary>
		/// Fixes UTF-8 encoding, zero offsets, 8.0 dots in each direction and unchunked sends for
		/// every instance, whatever the caller passes.
		/// </summary>
		public YapDigiRM5800Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort) : base(ipAddress, port, connectionType, ftpPort)
        {
			EncodingCharacters = YapEncodingTypes.UTF_8;
			OffsetDotsHorizontal = 0;
			OffsetDotsVertical = 0;
			DotsHorizontal = 8.0;
			DotsVertical = 8.0;
			SendChunked = false;

			// Primary FTP account; DeleteAllRecords uses it for its own connection when it removes
			// playlist media.
			FtpUsername = "admin";
            FtpPassword = "admin";

            // Second FTP account; SendAllRecords opens its media-upload connection with it.
            FtpUsername2 = "administrator";
            FtpPassword2 = "admin";

            // Account used only by Reboot to open the SSH session.
            SshUsername = "digi";
            SshPassword = "<SSH_PASSWORD>";
        }

        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            var stream = new MemoryStream();
            YapDeviceSupportedFileTypes fileType = _fileTypeResolver.GetFileType(supportedFile);
            YapDigiRm5800SupportedFileTypes extFileType = _fileTypeResolver.Resolve(fileType);

            // PLU files and types with no entry in the resolver use the base send path, which runs
            // outside the try below, so its exceptions are not wrapped here.
            if (extFileType == YapDigiRm5800SupportedFileTypes.NoFileType || extFileType == YapDigiRm5800SupportedFileTypes.PLUFile)
            {
                base.SendRecord(supportedFile);
                return;
            }

            try
            {
                var command = YapDigiSMFTPCommandFtpTypes.Send;
                SetFtpFileName(fileType, command);

                // Encodes the whole record into the in-memory stream before anything is uploaded,
                // so an encoding failure sends nothing.
                EncodeJob = _fileTypeResolver.GetEncodeJob(this, extFileType);
                EncodeJob.ProcessJob(supportedFile, stream);

                if (supportedFile is YapDigiPlaylistFile)
                {
                    FtpClient.SendData(stream, FtpFileName);
                }
                else if (supportedFile is YapDigiPrintFormatFile)
                {
                    var printFormat = supportedFile as YapDigiPrintFormatFile;
                    List<YapDigiAbstractFile> printFormatFieldsList = new List<YapDigiAbstractFile>();
                    // Stamps each field with its parent's number and height so that the field
                    // records encode against the right print format.
                    printFormat.Fields.ForEach(field => 
                        {
                            field.PrintFormatNumber = printFormat.PrintFormatNumber;
                            field.PrintFormatHeight = printFormat.PrintFormatHeight;
                            printFormatFieldsList.Add(field);
                        });

                    // Removes the existing print format first; a failed delete is ignored so the
                    // upload still goes ahead, and each step is followed by a four-second pause.
                    try
                    {
                        DeleteRecord(printFormat.PrintFormatNumber, YapDeviceSupportedFileTypes.PrintFormat);
                        Thread.Sleep(4000);
                    }
                    catch { }

                    FtpClient.SendData(stream, FtpFileName);
                    Thread.Sleep(4000);

                    // The fields go out through this class's batch send after the header file, so
                    // any exception they raise also surfaces as a write error for the print
                    // format.
                    SendAllRecords(printFormatFieldsList);
                }
                else
                {
                    FtpClient.SendData(stream, FtpFileName);
                }
            }
            catch (YapFtpClientConnectionFailedException ex)
            {
                throw new YapDeviceConnectionFailedException(DeviceName, ex);
            }
            catch (Exception ex)
            {
                throw new YapDeviceWriteErrorException(DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber, ex);
            }
        }

        /// <summary>
        /// Media files for images, PLU2, playlists and main groups are uploaded in that order, each
        /// group on its own connect and disconnect, before the matching records reach the base
        /// batch send.
        /// </summary>
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList)
        {
            var plu2List = supportedFileList.OfType<YapDigiPlu2File>();
            var playlistList = supportedFileList.OfType<YapDigiPlaylistFile>();
            var playlistHeaderList = new List<YapDigiAbstractFile>();
            var playlistFileList = new List<YapDigiAbstractFile>();
            var mainGroupFileList = supportedFileList.OfType<YapDigiMainGroupFile>();
            var imageList = supportedFileList.OfType<YapDigiImageFile>();
            // Main-group files are kept in this list, so they are sent as records after their
            // images have been uploaded.
            var otherFileList = supportedFileList.Where(f => !(f is YapDigiPlu2File) && !(f is YapDigiPlaylistFile) && !(f is YapDigiImageFile)).ToList();

            if (plu2List.Any() || playlistList.Any() || mainGroupFileList.Any() || imageList.Any())
            {
                // One client object is reused for several connect and disconnect cycles, in active
                // mode, with this device's timeouts and logging settings.
                var ftpClient = new YapNetFtpClient(Hostname, FtpPort, FtpUsername2, FtpPassword2)
                {
                    FtpMode = YapFtpModes.Active,
                    ReadTimeOut = ReadTimeOut,
                    WriteTimeOut = WriteTimeOut,
                    ConnectionTimeOut = ConnectionTimeOut,
                    SaveCommunicationData = SaveCommunicationData,
                    SaveCommunicationDirectory = SaveCommunicationDirectory
                };

                // Each image goes through SendRecord separately and uses the shared FtpClient, not
                // the connection built above.
                if (imageList.Any())
                {
                    foreach (var image in imageList)
                    {
                        SendRecord(image);
                    }
                }

                if (plu2List.Any())
                {
                    var multiMediaFileList = new List<YapDigiAbstractFile>();
                    ftpClient.Connect();
                    try
                    {
                        foreach (var plu2 in plu2List)
                        {
                            // A PLU image is uploaded only if the local file exists, and it is
                            // stored under the preset folder with the PLU number as its name.
                            if (!string.IsNullOrWhiteSpace(plu2.ImageFile) && File.Exists(plu2.ImageFile))
                            {
                                ftpClient.SendData(plu2.ImageFile, "/preset/" + plu2.PLUNumber + ".png");
                            }

                            // A multimedia record is created whenever either path is set, even if
                            // neither file exists; in that case only its PluCode is filled.
                            if (!string.IsNullOrWhiteSpace(plu2.HtmlFile) || !string.IsNullOrWhiteSpace(plu2.VideoFile))
                            {
                                var multiMediaFile = new YapDigiPluMultiMediaFile();

                                if (!string.IsNullOrWhiteSpace(plu2.HtmlFile) && File.Exists(plu2.HtmlFile))
                                {
                                    ftpClient.SendData(plu2.HtmlFile, "video/" + Path.GetFileName(plu2.HtmlFile));
                                    multiMediaFile.ImageName = Path.GetFileName(plu2.HtmlFile);
                                }

                                if (!string.IsNullOrWhiteSpace(plu2.VideoFile) && File.Exists(plu2.VideoFile))
                                {
                                    ftpClient.SendData(plu2.VideoFile, "video/" + Path.GetFileName(plu2.VideoFile));
                                    multiMediaFile.VideoName = Path.GetFileName(plu2.VideoFile);
                                }

                                multiMediaFile.PluCode = plu2.PLUNumber;

                                multiMediaFileList.Add(multiMediaFile);
                            }
                        }
                    }
                    finally
                    {
                        // The finally block still sends the multimedia records collected before an
                        // upload failure, after the connection is closed.
                        ftpClient.Disconnect();
                        base.SendAllRecords(multiMediaFileList);
                    }
                }

                if (playlistList.Any())
                {
                    ftpClient.Connect();
                    try
                    {
                        foreach (var playlist in playlistList)
                        {
                            // Playlists that have no name or are flagged for deleting produce no
                            // header or playlist record, but their media files below are still
                            // uploaded.
                            if (!string.IsNullOrEmpty(playlist.PlaylistName) && !playlist.FlagForDeleting)
                            {
                                var playlistHeader = new YapDigiPlaylistHeaderFile()
                                {
                                    PlaylistNumber = playlist.PlaylistNumber,
                                    PlaylistName = playlist.PlaylistName
                                };

                                // Headers are deduplicated by RecordNumber, so several playlist
                                // entries that share one playlist yield one header record.
                                if (!playlistHeaderList.Any(m => m.RecordNumber == playlistHeader.RecordNumber))
                                {
                                    playlistHeaderList.Add(playlistHeader);
                                }

                                playlistFileList.Add(playlist);
                            }

                            // Only a non-empty path is uploaded.
                            if (!string.IsNullOrEmpty(playlist.VideoFile))
                            {
                                ftpClient.SendData(playlist.VideoFile, "video/" + Path.GetFileName(playlist.VideoFile));
                            }

                            if (!string.IsNullOrEmpty(playlist.HtmlFile))
                            {
                                ftpClient.SendData(playlist.HtmlFile, "video/" + Path.GetFileName(playlist.HtmlFile));
                            }
                        }
                    }
                    finally
                    {
                        // After a four-second pause, headers are sent before playlist entries, and
                        // this happens even if a media upload failed.
                        Thread.Sleep(4000);
                        base.SendAllRecords(playlistHeaderList);
                        base.SendAllRecords(playlistFileList);
                        ftpClient.Disconnect();
                    }
                }

                if (mainGroupFileList.Any())
                {
                    ftpClient.Connect();

                    try
                    {
                        foreach (var mainGroup in mainGroupFileList)
                        {
                            if (!string.IsNullOrWhiteSpace(mainGroup.ImagePath))
                            {
                                ftpClient.SendData(mainGroup.ImagePath, "/image_mg/" + mainGroup.MainGroupCode + ".png");
                            }
                        }
                    }
                    finally
                    {
                        ftpClient.Disconnect();
                        // Every record except PLU2, playlist and image records, which were handled
                        // above, is handed to the base.
                        base.SendAllRecords(otherFileList);
                    } 
                }
                else if (otherFileList.Any())
                {
                    base.SendAllRecords(otherFileList);
                }
            }
            else
            {
                base.SendAllRecords(supportedFileList);
            }
        }

        /// <summary>
        /// Reads the device CSV for the type line by line, decodes each line into a record and
        /// drops lines that decode to null.
        /// </summary>
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // The type is resolved again inside SetDecodeJob; types without an entry never reach
            // this class's file naming.
            if (_fileTypeResolver.Resolve(supportedFileType) == YapDigiRm5800SupportedFileTypes.NoFileType)
            {
                return base.GetAllRecords(supportedFileType);
            }

            var fileList = new List<YapDigiAbstractFile>();

            SetDecodeJob(supportedFileType);
            SetFtpFileName(supportedFileType, YapDigiSMFTPCommandFtpTypes.Receive);

            var stream = new MemoryStream();


            try
            {
                // Download failures are wrapped in the same way as in SendRecord, with a read
                // error that names the type.
                FtpClient.GetData(stream, FtpFileName);
            }
            catch (YapFtpClientConnectionFailedException ex)
            {
                throw new YapDeviceConnectionFailedException(DeviceName, ex);
            }
            catch (Exception ex)
            {
                throw new YapDeviceReadErrorException(DeviceName, supportedFileType.ToString(), ex);
            }
            var reader = new StreamReader(stream, CharacterEncoding);
            string line;

            while ((line = reader.ReadLine()) != null)
            {
                YapDigiAbstractFile file = DecodeJob.ProcessJob(line);
                if (file != null)
                {
                    fileList.Add(file);
                }
            }

            // For print formats, a second download reads all field records, and each format takes
            // the fields whose RecordNumber equals its own; a format with no match gets an empty
            // list.
            if (supportedFileType == YapDeviceSupportedFileTypes.PrintFormat)
            {
                var fieldsList = GetAllRecords(YapDeviceSupportedFileTypes.PrintFormatField);
                fileList = fileList.GroupJoin(fieldsList, printFormat => printFormat.RecordNumber, field => field.RecordNumber, (printFormat, fields) =>
                    {
                        (printFormat as YapDigiPrintFormatFile).Fields = fields.Cast<YapDigiPrintFormatField>().ToList();
                        return printFormat;
                    }).ToList();
            }

            return fileList;
        }

        /// <summary>
        /// Stores the resolved name in FtpFileName for the following transfer and rejects a blank
        /// name as an unsupported file type.
        /// </summary>
        protected override void SetFtpFileName(YapDeviceSupportedFileTypes supportedFileType, YapDigiSMFTPCommandFtpTypes command)
        {
            var ftpFileName = _fileNameResolver.GetFtpFileName(supportedFileType, command);

            if (string.IsNullOrWhiteSpace(ftpFileName))
            {
                throw new YapDeviceFileNotSupportedException(DeviceName, supportedFileType.ToString());
            }
            else
            {
                FtpFileName = ftpFileName;
            }
        }

        /// <summary>
        /// Types without an entry use the base decoder; for all others the resolver builds the
        /// decode job for this device.
        /// </summary>
        protected override void SetDecodeJob(YapDeviceSupportedFileTypes supportedFileType)
        {
            var decodeJob = _fileTypeResolver.Resolve(supportedFileType);
            
            if (decodeJob == YapDigiRm5800SupportedFileTypes.NoFileType)
            {
                base.SetDecodeJob(supportedFileType);
                return;
            }

            DecodeJob = _fileTypeResolver.GetDecodeJob(this, decodeJob);
        }

        protected override void SetEncodeJob(YapDigiAbstractFile supportedFile, YapDigiSMFTPCommandFtpTypes command)
        {
            var fileType = _fileTypeResolver.GetFileType(supportedFile);
            var encodeJob = _fileTypeResolver.Resolve(fileType);
            // The file name is set before the fallback check, so a type the name resolver cannot
            // handle fails here even if the base class would encode it.
            SetFtpFileName(fileType, command);

            if (encodeJob == YapDigiRm5800SupportedFileTypes.NoFileType)
            {
                base.SetEncodeJob(supportedFile, command);
                return;
            }

            EncodeJob = _fileTypeResolver.GetEncodeJob(this, encodeJob);
        }

        /// <summary>
        /// Only playlists get extra handling, because their video and HTML files are deleted from
        /// the video folder before the records are cleared.
        /// </summary>
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // This validates the type first: an unsupported type throws before anything is read or
            // deleted.
            SetFtpFileName(supportedFileType, YapDigiSMFTPCommandFtpTypes.DeleteAll);
            if (supportedFileType != YapDeviceSupportedFileTypes.Playlist)
            {
                base.DeleteAllRecords(supportedFileType);
            }
            else
            {
                var ftpClient = new YapNetFtpClient(Hostname, FtpPort, FtpUsername, FtpPassword)
                {
                    FtpMode = YapFtpModes.Active,
                    ReadTimeOut = ReadTimeOut,
                    WriteTimeOut = WriteTimeOut,
                    ConnectionTimeOut = ConnectionTimeOut,
                    SaveCommunicationData = SaveCommunicationData,
                    SaveCommunicationDirectory = SaveCommunicationDirectory
                };

                try
                {
                    var playlistToRemove = new List<YapDigiPlaylistFile>();
                    // Reads the playlists through the base class and keeps one entry for each
                    // distinct media path, so that each file is deleted once.
                    foreach (var playlist in base.GetAllRecords(supportedFileType))
                    {
                        if (IsUniqFileName(playlist as YapDigiPlaylistFile, playlistToRemove))
                        {
                            playlistToRemove.Add(playlist as YapDigiPlaylistFile);
                        }
                    }

                    ftpClient.Connect();
                    foreach (var playlist in playlistToRemove)
                    {
                        if (!string.IsNullOrEmpty(playlist.VideoFile))
                        {
                            ftpClient.DeleteFile("video/" + Path.GetFileName(playlist.VideoFile));
                        }

                        if (!string.IsNullOrEmpty(playlist.HtmlFile))
                        {
                            ftpClient.DeleteFile("video/" + Path.GetFileName(playlist.HtmlFile));
                        }
                    }
                }
                finally
                {
                    // The records are cleared even if reading or deleting the files failed
                    // partway.
                    ftpClient.Disconnect();
                    base.DeleteAllRecords(supportedFileType);
                }
            }
        }

        /// <summary>
        /// Returns true when no earlier playlist in the list shares this file path. When both paths
        /// are set, neither may be shared.
        /// </summary>
        private bool IsUniqFileName(YapDigiPlaylistFile playlistFile, List<YapDigiPlaylistFile> playlistToRemove)
        {
            // Example: a playlist with video v1 and HTML h1, checked against a kept entry that has
            // HTML h1, gives false even though v1 is new. With both paths empty the result is
            // false.
            var unique = false;
            if (!string.IsNullOrEmpty(playlistFile.VideoFile))
            {
                unique = playlistToRemove.Where(p => p.VideoFile == playlistFile.VideoFile).FirstOrDefault() == null ? true : false;
            }

            if (!string.IsNullOrEmpty(playlistFile.HtmlFile))
            {
                // The checks compare full paths, while the deletion uses only the file name, so
                // two different paths that end in the same name are both kept.
                unique = (string.IsNullOrEmpty(playlistFile.VideoFile) || unique) && playlistToRemove.Where(p => p.HtmlFile == playlistFile.HtmlFile).FirstOrDefault() == null;
            }

            return unique;
        }

        /// <summary>
        /// Opens an SSH session with the device account, runs the reboot command, and then blocks
        /// for the given wait or 120 seconds.
        /// </summary>
        public override void Reboot(TimeSpan? wait = null)
        {
            using (var sshClient = new SshClient(Hostname, SshUsername, SshPassword))
            {
                try
                {
                    sshClient.Connect();
                }
                catch (SshConnectionException sshEx)
                {
                    throw new YapDeviceConnectionFailedException(sshEx.Message);
                }
                catch (Exception ex)
                {
                    // A password rejection is told apart only by this exact message text and
                    // becomes the SSH-specific exception; any other connect error becomes a
                    // general connection failure.
                    if (ex.Message == "Permission denied (password).")
                    {
                        throw new YapDeviceSshConnectionFailedException(ex.Message);
                    }

                    throw new YapDeviceConnectionFailedException(ex.Message);
                }

                try
                {
                    sshClient.RunCommand("sudo reboot");
                }
                catch (SshConnectionException ex)
                {
                    // The reboot can end the session, so a ConnectionLost disconnect is treated as
                    // success; any other disconnect reason is rethrown.
                    if (ex.DisconnectReason != Renci.SshNet.Messages.Transport.DisconnectReason.ConnectionLost)
                    {
                        throw;
                    }
                }

                try
                {
                    sshClient.Disconnect();
                }
                catch { }
                Thread.Sleep(wait ?? TimeSpan.FromSeconds(120));
            }
        }
    }
}
