/*
 * Turns a generic device file type into an SM51001 file type, and then turns that into a decode
 * job bound to a device. Callers call Resolve first and pass its result with the device to
 * GetDecodeJob. Logs throw YapDeviceFileNotSupportedException inside Resolve, while other unmapped
 * types come back as Unknown and throw only in GetDecodeJob.
 */
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiSM51001Device.Enums;
using Synenia.Driver.YapDigiSM51001Device.Jobs;

namespace Synenia.Driver.YapDigiSM51001Device {
    public class YapDigiSM51001FileTypeResolve {
        public YapDigiSM51001SupportedFileTypes Resolve(Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes supportedFileType) {
            switch (supportedFileType) {
                // Logs throw here at once instead of returning Unknown.
                case Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.Logs:
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
                case Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.ClerkTotalFile:
                    return YapDigiSM51001SupportedFileTypes.ClerkTotalFile;
                case Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.DepTotalFile:
                    return YapDigiSM51001SupportedFileTypes.DepartmentTotalFile;
                case Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.GroupTotalFile:
                    return YapDigiSM51001SupportedFileTypes.MainGroupTotalFile;
                case Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.PLUTotalFile:
                    return YapDigiSM51001SupportedFileTypes.PLUTotalFile;
                // InstantMessages is read from the PLU transaction file, so it leads to a
                // YapDigiSm51001DecodePluTransactionTcpJob.
                case Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes.InstantMessages:
                    return YapDigiSM51001SupportedFileTypes.PLUTransactionFile;
                // Any value without its own case returns Unknown rather than throwing.
                default:
                    return YapDigiSM51001SupportedFileTypes.Unknown;
            }
        }

        /// <summary>
        /// Each call creates a new job for the given device, and each supported type maps to
        /// exactly one job class.
        /// </summary>
        internal DigiDecodeJob GetDecodeJob(YapDigiSM51001Device device, YapDigiSM51001SupportedFileTypes smSupportedFileType) {
            switch (smSupportedFileType) {
                case YapDigiSM51001SupportedFileTypes.ClerkTotalFile:
                    return new YapDigiSm51001DecodeClerkTotalTcpJob(device);
                case YapDigiSM51001SupportedFileTypes.DepartmentTotalFile:
                    return new YapDigiSm51001DecodeDepartmentTotalTcpJob(device);
                case YapDigiSM51001SupportedFileTypes.MainGroupTotalFile:
                    return new YapDigiSm51001DecodeMainGroupTotalTcpJob(device);
                case YapDigiSM51001SupportedFileTypes.PLUTotalFile:
                    return new YapDigiSm51001DecodePluTotalTcpJob(device);
                case YapDigiSM51001SupportedFileTypes.PLUTransactionFile:
                    return new YapDigiSm51001DecodePluTransactionTcpJob(device);
                // Unknown and any other value share this branch, and the exception is given the
                // type's name.
                case YapDigiSM51001SupportedFileTypes.Unknown:
                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }
    }
}
