/*
 * Builds device CSV file names as a type prefix, a command letter, the base class's YYY part and
 * the extension ".CSV". Types listed here get their own four-character prefix, and every other
 * type is named by the base resolver.
 */
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiRM5800Device
{
    public class YapDigiRM5800FileNameResolver : YapDigiFtpFileNameResolver
    {
        /// <summary>
        /// Example: PrintFormat with Send gives "PRD0" + "U" + the YYY part + ".CSV".
        /// </summary>
        public override string GetFtpFileName(YapDeviceSupportedFileTypes supportedFileType, YapDigiSMFTPCommandFtpTypes command)
        {
            var filePrefix = GetFileNamePrefix(supportedFileType);
            var xFactor = GetXFactor(command);
            var yFactor = GetYYYFactor(command);

            return filePrefix + xFactor + yFactor + ".CSV";
        }

        protected override string GetXFactor(YapDigiSMFTPCommandFtpTypes command)
        {
            // Send, Receive and DeleteAll all use the same letter, so the command is visible only
            // through the YYY part; any other command throws NotImplementedException.
            switch (command)
            {
                case YapDigiSMFTPCommandFtpTypes.Send:
                case YapDigiSMFTPCommandFtpTypes.Receive:
                case YapDigiSMFTPCommandFtpTypes.DeleteAll:
                    return "U";
                default:
                    throw new System.NotImplementedException();
            }
        }

        protected override string GetFileNamePrefix(YapDeviceSupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.PlaylistHeader:
                    return "PLH0";
                case YapDeviceSupportedFileTypes.Playlist:
                    return "PLL0";
                case YapDeviceSupportedFileTypes.PrintFormat:
                    return "PRD0";
                case YapDeviceSupportedFileTypes.PrintFormatField:
                    return "PFD0";
                case YapDeviceSupportedFileTypes.ScaleData:
                    return "SCD0";
                case YapDeviceSupportedFileTypes.RMPresetKey:
                    return "PST0";
                case YapDeviceSupportedFileTypes.RMPresetKeyElement:
                    return "PKE0";
                case YapDeviceSupportedFileTypes.PluContainerFile:
                    return "PLC0";
                case YapDeviceSupportedFileTypes.PluMainGroupContainerFile:
                    return "PMC0";
                case YapDeviceSupportedFileTypes.MainGroupAdvancedContainerFile:
                    return "MGA0";
                case YapDeviceSupportedFileTypes.PluMultiMedia:
                    return "PMM0";
                default:
                    return base.GetFileNamePrefix(supportedFileType);
            }
        }
    }
}
