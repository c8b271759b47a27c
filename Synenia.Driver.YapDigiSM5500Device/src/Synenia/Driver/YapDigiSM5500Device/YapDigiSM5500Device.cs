using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiSM5500Device.Jobs.CharSize;
using Synenia.Driver.YapDigiSM5500Device.Jobs.MultipleLanguage;
using Synenia.Driver.YapDigiSM5500Device.Jobs;
using Synenia.Driver.YapFtpClient;

namespace Synenia.Driver.YapDigiSM5500Device
{
    using Enums;
    using YapDevice.Enums;
    using YapDigiFiles;
    using YapDigiDevice.Enums;
    using YapDigiDevice.Exceptions;
    using YapDigiSMTCPDevice;
    using YapDigiSMTCPDevice.Exceptions;

    /// <summary>
    /// Driver for the SM5500 family over TCP. The model's own files (PLU 2/3/4, playlists, preset
    /// keys and groups, print formats 2/3, tag info, infomat, container table, images, real-time
    /// receipt buffers) are coded by the jobs of YapDigiSM5500FileTypeResolve; every other type goes
    /// to YapDigiSMTCPDevice. Font sizes and the multi-language map are ini files on the scale, read
    /// and changed by the ini jobs.
    /// </summary>
    public class YapDigiSM5500Device : YapDigiSMTCPDevice
    {
        private readonly YapDigiSM5500FileTypeResolve _fileTypeResolver = new YapDigiSM5500FileTypeResolve();

        /// <summary>
        /// Creates a new instance of the YapDigiSM5500Device.
        /// </summary>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="connectionType">Type of the connection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSM5500Device(string ipAddress, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, connectionType)
        {
            this.SetDots();
        }

        /// <summary>
        /// Creates a new instance of the YapDigiSM5500Device
        /// </summary>
        /// <param name="ipAddress">The IP Address of the scale.</param>
        /// <param name="port">The connection port of the scale.</param>
        /// <param name="connectionType">Type of the connection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSM5500Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, connectionType)
        {
            this.SetDots();
        }

        /// <summary>
        /// Creates a new instance of the YapDigiSM5500Device with an FTP port.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSM5500Device(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort)
            : base(ipAddress, connectionType, ftpPort)
        {
            this.SetDots();
        }

        /// <summary>
        /// Creates a new instance of the YapDigiSM5500Device in the order the device factory passes
        /// the arguments. Port 0 keeps the default port of the base (2000 + last octet).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSM5500Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort)
            : base(ipAddress, port, connectionType, ftpPort)
        {
            this.SetDots();
        }

        /// <summary>
        /// Connect to the device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Connect()
        {
            try
            {
                this.WaitForMutex();
                base.Connect();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiSMTCPConnectionFailedException(this.DeviceName);
            }
        }

        /// <summary>
        /// Sends passed Record to the Device.
        /// </summary>
        /// <param name="supportedFile">The file which you want to upload.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            YapDeviceSupportedFileTypes sfType = _fileTypeResolver.GetFileType(supportedFile);
            YapDigiSM5500SupportedFileTypes supportedFileType = _fileTypeResolver.Resolve(sfType);

            if (supportedFileType == YapDigiSM5500SupportedFileTypes.Unknown)
            {
                base.SendRecord(supportedFile);
                return;
            }

            // A file flagged for deleting is removed by its RecordNumber instead of being encoded.
            if (supportedFile.FlagForDeleting)
            {
                this.DeleteRecord(supportedFile.RecordNumber, sfType);
                return;
            }

            this.EncodeJob = _fileTypeResolver.GetEncodeJob(this, supportedFileType);

            Byte[] sendBuffer = new Byte[0x3E800];
            Int32 bufferPosition = 0;

            sendBuffer[bufferPosition++] = (Byte)YapTcpCommandTypes.WriteRecord;
            sendBuffer[bufferPosition++] = (Byte)supportedFileType;

            this.EncodeJob.ProcessJob(supportedFile, ref sendBuffer, ref bufferPosition);
            this.WriteRecordFrame(supportedFile, sendBuffer, bufferPosition);

            // An image record names its bitmap on the scale; the bitmap itself goes there over FTP.
            if (supportedFileType == YapDigiSM5500SupportedFileTypes.ImageFile)
            {
                new YapDigiSM5500EncodeImageFtpJob(this).ProcessJob(supportedFile, ref sendBuffer, ref bufferPosition);
                this.Ftp(ftp => ftp.SendData(sendBuffer, "/opt/pcscale/files/img/common/" + ((YapDigiImageFile)supportedFile).ImageNumber + ".bmp"));
            }
        }

        /// <summary>
        /// Reads a bitmap an image record names, from the scale over FTP.
        /// </summary>
        internal Bitmap GetImage(string path)
        {
            var stream = new MemoryStream();
            this.Ftp(ftp => ftp.GetData(stream, path));
            stream.Seek(0, SeekOrigin.Begin);
            return new Bitmap(stream);
        }

        /// <summary>
        /// One FTP transfer with the scale's files, on its own address as root like the ini jobs.
        /// </summary>
        private void Ftp(Action<YapNetFtpClient> transfer)
        {
            var ftp = new YapNetFtpClient(this.Hostname, 0, "root", "DEVICE_PASSWORD_PLACEHOLDER");
            ftp.Connect();
            try
            {
                transfer(ftp);
            }
            finally
            {
                ftp.Disconnect();
            }
        }

        /// <summary>
        /// Delete a Record.
        /// </summary>
        /// <param name="recordNumber">The number of the record.</param>
        /// <param name="supportedFileType">The supported file type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteRecord(Int32 recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM5500SupportedFileTypes fileType = _fileTypeResolver.Resolve(supportedFileType);

            if (fileType == YapDigiSM5500SupportedFileTypes.Unknown)
            {
                base.DeleteRecord(recordNumber, supportedFileType);
                return;
            }

            this.DeleteRecordOfType(recordNumber, (Byte)fileType, supportedFileType);
        }

        /// <summary>
        /// Delete all Records.
        /// </summary>
        /// <param name="supportedFileType">The supported file type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM5500SupportedFileTypes fileType = _fileTypeResolver.Resolve(supportedFileType);

            if (fileType == YapDigiSM5500SupportedFileTypes.Unknown)
            {
                base.DeleteAllRecords(supportedFileType);
                return;
            }

            this.DeleteAllRecordsOfType((Byte)fileType, supportedFileType);
        }

        /// <summary>
        /// Gets an Record.
        /// </summary>
        /// <param name="recordNumber">The number of the record.</param>
        /// <param name="supportedFileType">The supported file type.</param>
        /// <returns>The YapDigiAbstractFile with the record data.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile GetRecord(Int32 recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM5500SupportedFileTypes fileType = _fileTypeResolver.Resolve(supportedFileType);

            if (fileType == YapDigiSM5500SupportedFileTypes.Unknown)
            {
                return base.GetRecord(recordNumber, supportedFileType);
            }

            this.DecodeJob = _fileTypeResolver.GetDecodeJob(this, fileType);
            return this.GetRecordOfType(recordNumber, (Byte)fileType, supportedFileType);
        }

        /// <summary>
        /// Gets all Records.
        /// </summary>
        /// <param name="supportedFileType">The supported file type.</param>
        /// <returns>An List with all Records.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM5500SupportedFileTypes fileType = _fileTypeResolver.Resolve(supportedFileType);

            if (fileType == YapDigiSM5500SupportedFileTypes.Unknown)
            {
                return base.GetAllRecords(supportedFileType);
            }

            List<YapDigiAbstractFile> resultSet = new List<YapDigiAbstractFile>();

            this.DecodeJob = _fileTypeResolver.GetDecodeJob(this, fileType);

            // The first sequential request carries position 0,0,0,0; each later one sends back the
            // first four bytes of the previous reply.
            this.ReceivedBuffer = new List<Byte> { 0, 0, 0, 0 };
            try
            {
                // Requests repeat until a reply starts with 226 or is a single zero byte. A 224
                // reply throws.
                do
                {
                    this.ReadNextRecord((Byte)fileType);

                    if (this.ReceivedBuffer[0] == 224)
                    {
                        throw new YapDigiSMTCPReadErrorException(this.DeviceName, supportedFileType.ToString());
                    }
                    else if ((this.ReceivedBuffer[0] != 226) && !((this.ReceivedBuffer.Count == 1) && (this.ReceivedBuffer[0] == 0)))
                    {
                        YapDigiAbstractFile result = this.DecodeJob.ProcessJob(this.ReceivedBuffer.ToArray());
                        if (result != null)
                        {
                            resultSet.Add(result);
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (true);
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiSMTCPConnectionFailedException(this.DeviceName);
            }

            return resultSet;
        }

        /// <summary>
        /// Reads the multi-language map of the scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<YapDigiMultipleLanguage> GetMultipleLanguages()
        {
            return new Sm5500MultipleLanguageMapIniJob().ProcessJob(this.Hostname);
        }

        /// <summary>
        /// Changes the multi-language map of the scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ChangeMultipleLanguages(List<YapDigiMultipleLanguage> config)
        {
            new Sm5500MultipleLanguageMapIniJob().ProcessJob(this.Hostname, config);
        }

        /// <summary>
        /// Reads the font sizes of the scale for the given print resolution (200 or 300 dpi).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<YapDigiCharSizes> GetFontTypes(int dpi)
        {
            return new Sm5500CharSizeIniJob().ProcessJob(this.Hostname, dpi);
        }

        /// <summary>
        /// Changes the font sizes of the scale for the given print resolution (200 or 300 dpi).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ChangeFontTypes(List<YapDigiCharSizes> config, int dpi)
        {
            new Sm5500CharSizeIniJob().ProcessJob(this.Hostname, config, dpi);
        }

        private void SetDots()
        {
            this.DotsHorizontal = 8.0;
            this.DotsVertical = 8.0;

            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }
    }
}
