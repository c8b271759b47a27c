/*
 * Provides a virtual form of the SM FTP device driver: Connect, SendRecord and SendAllRecords do
 * nothing, and GetAllRecords returns an empty list. Its one working method, SetFtpFileName, fills
 * two protected properties with a relative data-file path and the matching server path. Sync data
 * files and sync-information queries map to one fixed file whatever the command. For other file
 * types the command picks the outcome, and a send gets a file named after the current time.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPVirtualDevice.Enums;
using YapDigiSMFTPCommandFTPTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPCommandFtpTypes;

namespace Synenia.Driver.YapDigiSMFTPVirtualDevice
{
    /// <summary>
    ///     YapDigiSMFTPVirtualDevice
    /// </summary>
    public class YapDigiSMFTPVirtualDevice : YapDigiSMFTPDevice.YapDigiSMFTPDevice
    {
        public YapDigiSMFTPVirtualDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort) : base(ipAddress, port, connectionType, ftpPort)
        {
        }

        /// <summary>
        ///     Virtual FTP data file and its path on the server, set by SetFTPFileName
        /// </summary>
        protected string YapDigiSMFTPCommandFTPData { get; set; }
        /// <summary>
        /// Server-side path under the YapDigiSMFTPDevice/Input/ prefix, written with forward
        /// slashes.
        /// </summary>
        protected string FtpServerUriPath { get; set; }

        private string GetFileType(YapDeviceSupportedFileTypes supportedFileType)
        {
            return supportedFileType.ToString();
        }

        /// <summary>
        ///     Connect to device
        /// </summary>
        public override void Connect()
        {
        }

        #region SendRecord

        /// <summary>
        ///     Send record
        /// </summary>
        /// <param name="supportedFile">File to send</param>
        public override void SendRecord(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile supportedFile)
        {
        }
        #endregion

        #region GetFile

        /// <summary>
        ///     Get all records: the virtual device holds none (its specification neither)
        /// </summary>
        /// <param name="supportedFileType">Supported file type</param>
        public override List<YapDigiFiles.YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // Each call returns a fresh empty list, so callers can iterate the result without a
            // null check.
            return new List<YapDigiFiles.YapDigiAbstractFile>();
        }
        #endregion

        #region SendFile

        /// <summary>
        ///     Send all record
        /// </summary>
        /// <param name="supportedFileList">File list to send</param>
        public override void SendAllRecords(List<YapDigiFiles.YapDigiAbstractFile> supportedFileList)
        {
        }
        #endregion

        #region SetFTPFileName

        /// <summary>
        ///     Set virtual FTP file name
        /// </summary>
        /// <param name="supportedFileType">Supported file type</param>
        /// <param name="command">Command</param>
        protected override void SetFtpFileName(YapDeviceSupportedFileTypes supportedFileType, YapDigiSMFTPCommandFTPTypes command)
        {
            // Both sync cases share one fixed file and return before the command is examined, so
            // for them any command is accepted, even Unknown.
            if (supportedFileType == YapDeviceSupportedFileTypes.SyncDataFile ||
                supportedFileType == YapDeviceSupportedFileTypes.QuerySyncDataFilesInformation)
            {
                // The local path uses a backslash, while the server path below uses forward
                // slashes.
                YapDigiSMFTPCommandFTPData = @"Soft\YapFTPFileName.txt";
                FtpServerUriPath = @"YapDigiSMFTPDevice/Input/Soft/YapFTPFileName.txt";
                return;    
            }

            var FileType = GetFileType(supportedFileType);

            // The cast keeps the underlying number, so each base command is matched by its numeric
            // value against this enum's members.
            switch ((YapDigiSMFTPVirtualCommandFTPTypes) command)
            {
                case YapDigiSMFTPVirtualCommandFTPTypes.SendDataToDevice :
                    // Format "s" yields yyyy-MM-ddTHH:mm:ss, and the colons become dots, giving
                    // SendDataToDevice\yyyy-MM-ddTHH.mm.ss.txt; two sends within the same second
                    // get the same name.
                    YapDigiSMFTPCommandFTPData =
                        @"SendDataToDevice" + @"\" +
                        DateTime.Now.ToString("s").Replace(":", ".") + @".txt";
                    // Built from the local name, so the result keeps its backslash:
                    // YapDigiSMFTPDevice/Input/SendDataToDevice\<timestamp>.txt.
                    FtpServerUriPath = @"YapDigiSMFTPDevice/Input/" + YapDigiSMFTPCommandFTPData;
                    break;
                case YapDigiSMFTPVirtualCommandFTPTypes.GetDataFromDevice :
                    break;
                case YapDigiSMFTPVirtualCommandFTPTypes.DeleteDataFromDevice :
                    break;
                // Unknown (zero) and any number outside this enum end up here and throw.
                default:
                    throw new Exception("SetFTPFileName: command type");
            }
        }
        #endregion
    }
}
