/*
 * Contract the executor uses to talk to a device. Records are sent, read and deleted as
 * YapDigiAbstractFile objects picked by a YapDeviceSupportedFileTypes value, and the properties
 * hold connection, login, timeout and mode settings. Because the contract extends IDisposable, a
 * device can be used in a using block.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDevice
{
    /// <summary>
    /// What the executor sees of a device (BaseDevice is the implementation).
    /// </summary>
    public interface IDevice : IDisposable
    {
        void Connect();
        void Disconnect();
        void SendRecord(YapDigiAbstractFile supportedFile);
        void SendAllRecords(List<YapDigiAbstractFile> supportedFileList);
        /// <summary>
        /// A record is addressed by its number together with its file type. DeleteAllRecords clears
        /// the records of just the one type passed in.
        /// </summary>
        void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType);
        void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType);
        YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType);
        List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType);

        /// <summary>
        /// The optional wait may be left null; what a null wait means is up to the implementation.
        /// </summary>
        void ClearMemory(TimeSpan? wait = null);
        void Reboot(TimeSpan? wait = null);
        List<YapDigiMultipleLanguage> GetMultipleLanguages();
        void ChangeMultipleLanguages(List<YapDigiMultipleLanguage> config);
        /// <summary>
        /// Font sizes are read and changed for one given dpi value at a time.
        /// </summary>
        List<YapDigiCharSizes> GetFontTypes(int dpi);
        void ChangeFontTypes(List<YapDigiCharSizes> config, int dpi);

        string DeviceName { get; set; }
        string DeviceType { get; set; }
        string Hostname { get; set; }
        int FtpPort { get; set; }
        string FtpUsername { get; set; }
        string FtpPassword { get; set; }
        /// <summary>
        /// A second FTP login pair, kept apart from FtpUsername and FtpPassword.
        /// </summary>
        string FtpUsername2 { get; set; }
        string FtpPassword2 { get; set; }
        /// <summary>
        /// Lower and upper bounds of the local port range used for active-mode FTP.
        /// </summary>
        int FtpActiveModeMinPort { get; set; }
        int FtpActiveModeMaxPort { get; set; }
        string SshUsername { get; set; }
        string SshPassword { get; set; }
        int ConnectionTimeOut { get; set; }
        int ReadTimeOut { get; set; }
        int WriteTimeOut { get; set; }
        bool PqiMode { get; set; }
        bool ZeroFillMode { get; set; }
        bool SaveCommunicationData { get; set; }
        string SaveCommunicationDirectory { get; set; }
        bool SendChunked { get; set; }
        string Firmware { get; set; }
        int DPI { get; set; }
        bool Linerless { get; set; }
        Logger Log { get; }
        DeviceSpecificationCollection Specifications { get; set; }
    }
}
