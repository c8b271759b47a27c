/*
 * Maps file type values from the general device enum onto the DPS enum, then maps DPS values onto
 * the objects that handle each type: decode jobs, encode jobs, and file records used for deleting.
 * Resolve is the only method that takes the device enum, and its result type is the parameter type
 * of the other three methods. None of the methods reads instance state, and each call builds a new
 * object, so results are never shared between calls. The three DPS methods accept different sets
 * of types, so a value that resolves may still be rejected by a later call. Each unmatched value
 * throws YapDeviceFileNotSupportedException carrying the value's ToString text.
 */
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.YapDigiDPSDevice
{
    /// <summary>
    /// Resolves DPS file type from device file type.
    /// </summary>
    public class DpsFileTypeResolver : SupportedFileTypeResolver
    {
        /// <summary>
        /// Translates a device enum value into the DPS enum member with the same name, with one
        /// explicit case per supported member, so the output carries nothing the input did not. No
        /// state is read, so the same input always yields the same output.
        /// </summary>
        public YapDigiDPSSupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            // Cases match by enum value and name both members explicitly, so the mapping holds
            // even if the two enums number their members differently. A member added to the device
            // enum without a case here falls to the default throw.
            switch (supportedFileType)
            {
                // Cases are listed alphabetically by file type, with the three total types at the
                // end. C# switch cases cannot fall through, so their order has no effect on which
                // case matches.
                case YapDeviceSupportedFileTypes.AdvertisementFile:
                    return YapDigiDPSSupportedFileTypes.AdvertisementFile;
                case YapDeviceSupportedFileTypes.AICodeFile:
                    return YapDigiDPSSupportedFileTypes.AICodeFile;
                case YapDeviceSupportedFileTypes.AllergenFile:
                    return YapDigiDPSSupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.BarcodeFormatFile:
                    return YapDigiDPSSupportedFileTypes.BarcodeFormatFile;
                case YapDeviceSupportedFileTypes.ClerkFile:
                    return YapDigiDPSSupportedFileTypes.ClerkFile;
                case YapDeviceSupportedFileTypes.CountryFile:
                    return YapDigiDPSSupportedFileTypes.CountryFile;
                case YapDeviceSupportedFileTypes.CuttingHallFile:
                    return YapDigiDPSSupportedFileTypes.CuttingHallFile;
                case YapDeviceSupportedFileTypes.DepartmentFile:
                    return YapDigiDPSSupportedFileTypes.DepartmentFile;
                case YapDeviceSupportedFileTypes.EECFile:
                    return YapDigiDPSSupportedFileTypes.EECFile;
                case YapDeviceSupportedFileTypes.ImageFile:
                    return YapDigiDPSSupportedFileTypes.ImageFile;
                case YapDeviceSupportedFileTypes.IngredientFile:
                    return YapDigiDPSSupportedFileTypes.IngredientFile;
                case YapDeviceSupportedFileTypes.MainGroupFile:
                    return YapDigiDPSSupportedFileTypes.MainGroupFile;
                case YapDeviceSupportedFileTypes.PasswordFile:
                    return YapDigiDPSSupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.PLUFile:
                    return YapDigiDPSSupportedFileTypes.PLUFile;
                case YapDeviceSupportedFileTypes.PresetKeyFile:
                    return YapDigiDPSSupportedFileTypes.PresetKeyFile;
                case YapDeviceSupportedFileTypes.PrintFormatFile:
                    return YapDigiDPSSupportedFileTypes.PrintFormatFile;
                case YapDeviceSupportedFileTypes.ProductionPlaceFile:
                    return YapDigiDPSSupportedFileTypes.ProductionPlaceFile;
                case YapDeviceSupportedFileTypes.SearchingWordFile:
                    return YapDigiDPSSupportedFileTypes.SearchingWordFile;
                case YapDeviceSupportedFileTypes.ShopNameFile:
                    return YapDigiDPSSupportedFileTypes.ShopNameFile;
                case YapDeviceSupportedFileTypes.SlaughterhouseFile:
                    return YapDigiDPSSupportedFileTypes.SlaughterhouseFile;
                case YapDeviceSupportedFileTypes.SpecialMessageFile:
                    return YapDigiDPSSupportedFileTypes.SpecialMessageFile;
                case YapDeviceSupportedFileTypes.StorageTemperatureFile:
                    return YapDigiDPSSupportedFileTypes.StorageTemperatureFile;
                // SystemFile resolves here and is accepted by ResolveForDeleting. GetDecodeJob and
                // GetEncodeJob have no case for it, so resolving succeeds and only a later job
                // request throws.
                case YapDeviceSupportedFileTypes.SystemFile:
                    return YapDigiDPSSupportedFileTypes.SystemFile;
                case YapDeviceSupportedFileTypes.TextFile:
                    return YapDigiDPSSupportedFileTypes.TextFile;
                case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
                    return YapDigiDPSSupportedFileTypes.TraceabilityBreedFile;
                case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
                    return YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile;
                case YapDeviceSupportedFileTypes.TraceabilityFile:
                    return YapDigiDPSSupportedFileTypes.TraceabilityFile;
                case YapDeviceSupportedFileTypes.TraceabilityKindFile:
                    return YapDigiDPSSupportedFileTypes.TraceabilityKindFile;
                case YapDeviceSupportedFileTypes.TraceabilityTypeFile:
                    return YapDigiDPSSupportedFileTypes.TraceabilityTypeFile;
                case YapDeviceSupportedFileTypes.TrayFile:
                    return YapDigiDPSSupportedFileTypes.TrayFile;
                // Total, TotalItem and TotalPack map the same way as the file types. Later they
                // get decode jobs and delete records, but no encode jobs.
                case YapDeviceSupportedFileTypes.Total:
                    return YapDigiDPSSupportedFileTypes.Total;
                case YapDeviceSupportedFileTypes.TotalItem:
                    return YapDigiDPSSupportedFileTypes.TotalItem;
                case YapDeviceSupportedFileTypes.TotalPack:
                    return YapDigiDPSSupportedFileTypes.TotalPack;
                default:
                    // Any value without a case ends here, including a number cast to the enum that
                    // names no member. ToString gives the member name for a defined member and the
                    // digits for an undefined one. For example, if 999 names no member, the
                    // message is "999", which shows exactly which input failed.
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Gets DigiDecodeJob for the file type specified.
        /// </summary>
        /// <param name="device">YapDigiDPSDevice to assign to the job</param>
        /// <param name="supportedFileType">Supported file type to select job and file type</param>
        /// <returns>DigiDecodeJob</returns>
        public DigiDecodeJob GetDecodeJob(YapDigiDPSDevice device,
            YapDigiDPSSupportedFileTypes supportedFileType)
        {
            // Each call constructs a new job bound to the given device, and nothing is cached, so
            // two calls with the same arguments give two independent jobs. The device reference is
            // not checked here, so a null device is passed to the job constructor unchanged.
            switch (supportedFileType)
            {
                // Most cases build a job whose class name ends in CsvJob. The print format case
                // and the three total cases use differently named job classes, noted below.
                case YapDigiDPSSupportedFileTypes.AdvertisementFile:
                    return new YapDigiDPSDecodeAdvertisementCsvJob(device);
                case YapDigiDPSSupportedFileTypes.AICodeFile:
                    return new YapDigiDPSDecodeAiCodeCsvJob(device);
                case YapDigiDPSSupportedFileTypes.AllergenFile:
                    return new YapDigiDPSDecodeAllergenCsvJob(device);
                case YapDigiDPSSupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiDPSDecodeBarcodeFormatCsvJob(device);
                case YapDigiDPSSupportedFileTypes.ClerkFile:
                    return new YapDigiDPSDecodeClerkCsvJob(device);
                case YapDigiDPSSupportedFileTypes.CountryFile:
                    return new YapDigiDPSDecodeCountryCsvJob(device);
                case YapDigiDPSSupportedFileTypes.CuttingHallFile:
                    return new YapDigiDPSDecodeCuttingHallCsvJob(device);
                case YapDigiDPSSupportedFileTypes.DepartmentFile:
                    return new YapDigiDPSDecodeDepartmentCsvJob(device);
                case YapDigiDPSSupportedFileTypes.EECFile:
                    return new YapDigiDPSDecodeEecCsvJob(device);
                case YapDigiDPSSupportedFileTypes.ImageFile:
                    return new YapDigiDPSDecodeImageCsvJob(device);
                case YapDigiDPSSupportedFileTypes.IngredientFile:
                    return new YapDigiDPSDecodeIngredientCsvJob(device);
                case YapDigiDPSSupportedFileTypes.MainGroupFile:
                    return new YapDigiDPSDecodeMainGroupCsvJob(device);
                case YapDigiDPSSupportedFileTypes.PasswordFile:
                    return new YapDigiDPSDecodePasswordCsvJob(device);
                case YapDigiDPSSupportedFileTypes.PLUFile:
                    return new YapDigiDPSDecodePluCsvJob(device);
                case YapDigiDPSSupportedFileTypes.PresetKeyFile:
                    return new YapDigiDPSDecodePresetKeyCsvJob(device);
                // Print format is the one file type whose decode job class carries a Tcp suffix
                // instead of Csv. GetEncodeJob makes the same choice, so both directions for print
                // formats go through that pair of classes.
                case YapDigiDPSSupportedFileTypes.PrintFormatFile:
                    return new YapDigiDPSDecodePrintFormatTcpJob(device);
                case YapDigiDPSSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiDPSDecodeProductionPlaceCsvJob(device);
                case YapDigiDPSSupportedFileTypes.SearchingWordFile:
                    return new YapDigiDPSDecodeSearchingWordCsvJob(device);
                case YapDigiDPSSupportedFileTypes.ShopNameFile:
                    return new YapDigiDPSDecodeShopNameCsvJob(device);
                case YapDigiDPSSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiDPSDecodeSlaughterhouseCsvJob(device);
                case YapDigiDPSSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiDPSDecodeSpecialMessageCsvJob(device);
                case YapDigiDPSSupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiDPSDecodeStorageTemperatureCsvJob(device);
                // Text comes before the traceability cases here, while GetEncodeJob lists it last.
                // Case order does not change the result of either switch.
                case YapDigiDPSSupportedFileTypes.TextFile:
                    return new YapDigiDPSDecodeTextCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiDPSDecodeTraceabilityBreedCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiDPSDecodeTraceabilityCategoryCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityFile:
                    return new YapDigiDPSDecodeTraceabilityCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiDPSDecodeTraceabilityKindCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiDPSDecodeTraceabilityTypeCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TrayFile:
                    return new YapDigiDPSDecodeTrayCsvJob(device);
                // The total types get decode jobs with neither a Csv nor a Tcp suffix. Unlike the
                // other types in this switch, they have no case in GetEncodeJob, so through this
                // class totals can be decoded but not encoded.
                case YapDigiDPSSupportedFileTypes.Total:
                    return new YapDigiDPSDecodeTotalJob(device);
                case YapDigiDPSSupportedFileTypes.TotalItem:
                    return new YapDigiDPSDecodeTotalItemJob(device);
                case YapDigiDPSSupportedFileTypes.TotalPack:
                    return new YapDigiDPSDecodeTotalPackJob(device);
                default:
                    // SystemFile, which Resolve and ResolveForDeleting accept, has no case above
                    // and lands here. So do Unknown and any value that names no member.
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Gets DigiEncodeJob for the file type specified.
        /// </summary>
        /// <param name="device">YapDigiDPSDevice to assign to the job</param>
        /// <param name="supportedFileType">Supported file type to select job and file type</param>
        /// <returns>DigiEncodeJob</returns>
        public DigiEncodeJob GetEncodeJob(YapDigiDPSDevice device, YapDigiDPSSupportedFileTypes supportedFileType)
        {
            // Like GetDecodeJob, this returns a new job on each call, bound to the device passed
            // in. Its supported set is narrower: ClerkFile, SystemFile, Total, TotalItem and
            // TotalPack have no case and throw. A caller that can decode a type therefore cannot
            // assume it can encode it.
            switch (supportedFileType)
            {
                case YapDigiDPSSupportedFileTypes.AdvertisementFile:
                    return new YapDigiDPSEncodeAdvertisementCsvJob(device);
                case YapDigiDPSSupportedFileTypes.AICodeFile:
                    return new YapDigiDPSEncodeAiCodeCsvJob(device);
                case YapDigiDPSSupportedFileTypes.AllergenFile:
                    return new YapDigiDPSEncodeAllergenCsvJob(device);
                case YapDigiDPSSupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiDPSEncodeBarcodeFormatCsvJob(device);
                // Country follows BarcodeFormat directly because this switch has no Clerk case.
                // Clerk values reach the default throw here, even though GetDecodeJob and
                // ResolveForDeleting handle them.
                case YapDigiDPSSupportedFileTypes.CountryFile:
                    return new YapDigiDPSEncodeCountryCsvJob(device);
                case YapDigiDPSSupportedFileTypes.CuttingHallFile:
                    return new YapDigiDPSEncodeCuttingHallCsvJob(device);
                case YapDigiDPSSupportedFileTypes.DepartmentFile:
                    return new YapDigiDPSEncodeDepartmentCsvJob(device);
                case YapDigiDPSSupportedFileTypes.EECFile:
                    return new YapDigiDPSEncodeEecCsvJob(device);
                case YapDigiDPSSupportedFileTypes.ImageFile:
                    return new YapDigiDPSEncodeImageCsvJob(device);
                case YapDigiDPSSupportedFileTypes.IngredientFile:
                    return new YapDigiDPSEncodeIngredientCsvJob(device);
                case YapDigiDPSSupportedFileTypes.MainGroupFile:
                    return new YapDigiDPSEncodeMainGroupCsvJob(device);
                case YapDigiDPSSupportedFileTypes.PasswordFile:
                    return new YapDigiDPSEncodePasswordCsvJob(device);
                case YapDigiDPSSupportedFileTypes.PLUFile:
                    return new YapDigiDPSEncodePluCsvJob(device);
                case YapDigiDPSSupportedFileTypes.PresetKeyFile:
                    return new YapDigiDPSEncodePresetKeyCsvJob(device);
                // Print format again uses the Tcp-suffixed class, which matches the decode side.
                case YapDigiDPSSupportedFileTypes.PrintFormatFile:
                    return new YapDigiDPSEncodePrintFormatTcpJob(device);
                case YapDigiDPSSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiDPSEncodeProductionPlaceCsvJob(device);
                case YapDigiDPSSupportedFileTypes.SearchingWordFile:
                    return new YapDigiDPSEncodeSearchingWordCsvJob(device);
                case YapDigiDPSSupportedFileTypes.ShopNameFile:
                    return new YapDigiDPSEncodeShopNameCsvJob(device);
                case YapDigiDPSSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiDPSEncodeSlaughterhouseCsvJob(device);
                case YapDigiDPSSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiDPSEncodeSpecialMessageCsvJob(device);
                case YapDigiDPSSupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiDPSEncodeStorageTemperatureCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiDPSEncodeTraceabilityBreedCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiDPSEncodeTraceabilityCategoryCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityFile:
                    return new YapDigiDPSEncodeTraceabilityCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiDPSEncodeTraceabilityKindCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiDPSEncodeTraceabilityTypeCsvJob(device);
                case YapDigiDPSSupportedFileTypes.TrayFile:
                    return new YapDigiDPSEncodeTrayCsvJob(device);
                // TextFile appears after TrayFile instead of in alphabetical order. Cases match by
                // value, so moving it would change nothing.
                case YapDigiDPSSupportedFileTypes.TextFile:
                    return new YapDigiDPSEncodeTextCsvJob(device);
                default:
                    // Reached for ClerkFile, SystemFile, the three total types, Unknown and
                    // undefined values. The message is the value's ToString text, as in the other
                    // methods.
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Gets YapDigiFile for the file type specified.
        /// Used only for file maintenance (delete)
        /// </summary>
        /// <param name="recordNumber">Record number of the file</param>
        /// <param name="DPSSupportedFileType">Supported file type to select file type</param>
        /// <returns>YapDigiAbstractFile</returns>
        public YapDigiAbstractFile ResolveForDeleting(int recordNumber, YapDigiDPSSupportedFileTypes DPSSupportedFileType)
        {
            // Builds one file object per type from the record number and a constant true second
            // argument. The record number is passed on without a range check here, so any bounds
            // rule is left to the file classes. Unlike the job methods, this needs no device. Its
            // supported set is the widest of the three DPS methods and covers every type Resolve
            // can return.
            switch (DPSSupportedFileType)
            {
                // Each case pairs a DPS enum member with the file class of the matching name. Some
                // class names differ in letter case from the enum member: for example, EECFile
                // builds YapDigiEecFile and PLUFile builds YapDigiPluFile.
                case YapDigiDPSSupportedFileTypes.AdvertisementFile:
                    return new YapDigiAdvertisementFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.AICodeFile:
                    return new YapDigiAICodeFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.AllergenFile:
                    return new YapDigiAllergenFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiBarcodeFormatFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ClerkFile:
                    return new YapDigiClerkFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.CountryFile:
                    return new YapDigiCountryFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.CuttingHallFile:
                    return new YapDigiCuttingHallFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.DepartmentFile:
                    return new YapDigiDepartmentFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.EECFile:
                    return new YapDigiEecFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ImageFile:
                    return new YapDigiImageFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.IngredientFile:
                    return new YapDigiIngredientFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.MainGroupFile:
                    return new YapDigiMainGroupFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PasswordFile:
                    return new YapDigiPasswordFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PLUFile:
                    return new YapDigiPluFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PresetKeyFile:
                    return new YapDigiPresetKeyFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PrintFormatFile:
                    return new YapDigiPrintFormatFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiProductionPlaceFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SearchingWordFile:
                    return new YapDigiSearchingWordFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ShopNameFile:
                    return new YapDigiShopNameFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSlaughterhouseFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSpecialMessageFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiStorageTemperatureFile(recordNumber, true);
                // SystemFile has a delete record here but neither a decode job nor an encode job.
                // It is the only type like that.
                case YapDigiDPSSupportedFileTypes.SystemFile:
                    return new YapDigiSystemFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TextFile:
                    return new YapDigiTextFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiTraceabilityBreedFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiTraceabilityCategoryFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityFile:
                    return new YapDigiTraceabilityFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiTraceabilityKindFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiTraceabilityTypeFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TrayFile:
                    return new YapDigiTrayFile(recordNumber, true);
                // The three total members have no File suffix in the enum, but their classes do:
                // Total builds YapDigiTotalFile, and TotalItem and TotalPack follow the same
                // pattern.
                case YapDigiDPSSupportedFileTypes.Total:
                    return new YapDigiTotalFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TotalItem:
                    return new YapDigiTotalItemFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TotalPack:
                    return new YapDigiTotalPackFile(recordNumber, true);
                // Unknown is listed explicitly but shares the default body, so it throws like any
                // unmatched value. The label makes the rejection of Unknown visible in the switch
                // itself.
                case YapDigiDPSSupportedFileTypes.Unknown:
                default:
                    // The message uses the parameter as named here, DPSSupportedFileType. For the
                    // Unknown member, ToString yields "Unknown", and for an undefined value it
                    // yields the number's digits.
                    throw new YapDeviceFileNotSupportedException(DPSSupportedFileType.ToString());
            }
        }
    }
}
