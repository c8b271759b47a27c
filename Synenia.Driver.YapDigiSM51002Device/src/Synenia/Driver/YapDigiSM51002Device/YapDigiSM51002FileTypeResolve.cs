/*
 * Connects the driver's generic file types to the SM51002 decode jobs in two steps. Resolve maps a
 * YapDeviceSupportedFileTypes value to the model's own enum. GetDecodeJob turns that model value
 * into a new decode job bound to the given device. The class holds no state, so one instance can
 * serve any number of calls.
 */
namespace Synenia.Driver.YapDigiSM51002Device
{
    using Synenia.Driver.YapDigiDevice.Jobs;
    using Synenia.Driver.YapDevice.Enums;
    using Synenia.Driver.YapDevice.Exceptions;
    using Synenia.Driver.YapDigiSM51002Device.Enums;
    using Synenia.Driver.YapDigiSM51002Device.Jobs;

    public class YapDigiSM51002FileTypeResolve
    {
        /// <summary>
        /// Nine generic types have a counterpart. Everything else becomes Unknown rather than
        /// throwing, so Unknown is the only failure signal at this step.
        /// </summary>
        public YapDigiSM51002SupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Allergen:
                    return YapDigiSM51002SupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.ClerkTotal:
                    return YapDigiSM51002SupportedFileTypes.ClerkTotalFile;
                case YapDeviceSupportedFileTypes.DepartmentTotal:
                    return YapDigiSM51002SupportedFileTypes.DepartmentTotalFile;
                // The generic group total maps to the model's main group total.
                case YapDeviceSupportedFileTypes.GroupTotal:
                    return YapDigiSM51002SupportedFileTypes.MainGroupTotalFile;
                case YapDeviceSupportedFileTypes.Nutrition:
                    return YapDigiSM51002SupportedFileTypes.NutritionFile;
                case YapDeviceSupportedFileTypes.PLUTotal:
                    return YapDigiSM51002SupportedFileTypes.PLUTotalFile;
                case YapDeviceSupportedFileTypes.PLUTransaction:
                    return YapDigiSM51002SupportedFileTypes.PLUTransactionFile;
                case YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat:
                    return YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile;
                case YapDeviceSupportedFileTypes.Specification:
                    return YapDigiSM51002SupportedFileTypes.SpecificationFile;
                default:
                    return YapDigiSM51002SupportedFileTypes.Unknown;
            }
        }

        /// <summary>
        /// Creates a fresh job on every call, so jobs are never shared between requests.
        /// </summary>
        public DigiDecodeJob GetDecodeJob(YapDigiSM51002Device device, YapDigiSM51002SupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                case YapDigiSM51002SupportedFileTypes.AllergenFile:
                    return new YapDigiSm51002DecodeAllergenTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.ClerkTotalFile:
                    return new YapDigiSm51002DecodeClerkTotalTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.DepartmentTotalFile:
                    return new YapDigiSm51002DecodeDepartmentTotalTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile:
                    return new YapDigiSm51002DecodeFlexiNutritionPrintFormatTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.MainGroupTotalFile:
                    return new YapDigiSm51002DecodeMainGroupTotalTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.NutritionFile:
                    return new YapDigiSm51002DecodeNutritionTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.PLUTotalFile:
                    return new YapDigiSm51002DecodePluTotalTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.PLUTransactionFile:
                    return new YapDigiSm51002DecodePluTransactionTcpJob(device);
                case YapDigiSM51002SupportedFileTypes.SpecificationFile:
                    return new YapDigiSm51002DecodeSpecificationTcpJob(device);
                // Resolve never produces SystemFile, so this job is reached only when a caller
                // passes the model value directly.
                case YapDigiSM51002SupportedFileTypes.SystemFile:
                    return new YapDigiSm51002DecodeSystemFileTcpJob(device);
                // Unknown ends here, as does any other value without a case. A type that Resolve
                // could not map therefore fails at this point, with the value's name in the
                // exception.
                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }
    }
}
