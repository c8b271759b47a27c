/*
 * Translates generic file-type values into the DPS5600 file-type enumeration, then picks the
 * concrete decode job, encode job or file-model object that handles each DPS5600 file type.
 * Resolve takes the generic value, and its result is the parameter type that GetDecodeJob,
 * GetEncodeJob and ResolveForDeleting take, so a caller holding a generic value translates it
 * first and then dispatches. Each method is one switch that builds a new object on every call and
 * throws YapDeviceFileNotSupportedException, carrying the value's name, for any value without a
 * case. The four switches accept different sets of values, so a type one method accepts can still
 * be rejected by another. The class declares no fields of its own, and its methods do not depend
 * on being called in any particular order.
 */
namespace Synenia.Driver.YapDigiDPS5600Device
{
    using Synenia.Driver.YapDevice;
    using Synenia.Driver.YapDevice.Enums;
    using Synenia.Driver.YapDevice.Exceptions;
    using Synenia.Driver.YapDigiDPS5600Device.Enums;
    using Synenia.Driver.YapDigiDPS5600Device.Jobs;
    using Synenia.Driver.YapDigiDPS5600Device.Jobs.HostMessage;
    using Synenia.Driver.YapDigiDPS5600Device.Jobs.ImageInfo;
    using Synenia.Driver.YapDigiDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.Interfaces;

    /// <summary>
    /// Holds four independent lookup switches for the DPS5600 device. No table is shared between
    /// them, so a new file type must be added to each switch that should accept it. A value left
    /// out of one switch makes that method throw, even when the other methods accept the value.
    /// </summary>
    public class Dps5600FileTypeResolver : SupportedFileTypeResolver
    {
        /// <summary>
        /// Maps a generic file type to the DPS5600 value with the same member name. Matching is by
        /// the names written in each case label, not by numeric value, so the two enumerations may
        /// number or order their members differently without changing the result. For example,
        /// YapDeviceSupportedFileTypes.PLUFile returns YapDigiDPS5600SupportedFileTypes.PLUFile.
        /// Every DPS5600 value used elsewhere in this class appears here as a target except
        /// ClerkFile, so no generic value ever resolves to ClerkFile.
        /// </summary>
        public YapDigiDPS5600SupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            // A value with no case below, including an integer cast to the enum that names no
            // member, falls through to the default branch and throws instead of returning a
            // fallback.
            switch (supportedFileType)
            {
                // Each case returns directly, so no break statements are needed and no case can
                // fall through into the next one.
                case YapDeviceSupportedFileTypes.AdvertisementFile:
                    return YapDigiDPS5600SupportedFileTypes.AdvertisementFile;
                case YapDeviceSupportedFileTypes.AICodeFile:
                    return YapDigiDPS5600SupportedFileTypes.AICodeFile;
                case YapDeviceSupportedFileTypes.AllergenFile:
                    return YapDigiDPS5600SupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.BarcodeFormatFile:
                    return YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile;
                case YapDeviceSupportedFileTypes.BarcodeNonAIFormatFile:
                    return YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile;
                case YapDeviceSupportedFileTypes.CountryFile:
                    return YapDigiDPS5600SupportedFileTypes.CountryFile;
                case YapDeviceSupportedFileTypes.CuttingHallFile:
                    return YapDigiDPS5600SupportedFileTypes.CuttingHallFile;
                case YapDeviceSupportedFileTypes.DepartmentFile:
                    return YapDigiDPS5600SupportedFileTypes.DepartmentFile;
                case YapDeviceSupportedFileTypes.EECFile:
                    return YapDigiDPS5600SupportedFileTypes.EECFile;
                case YapDeviceSupportedFileTypes.FishingAreaFile:
                    return YapDigiDPS5600SupportedFileTypes.FishingAreaFile;
                case YapDeviceSupportedFileTypes.FishingGearTypeFile:
                    return YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile;
                case YapDeviceSupportedFileTypes.FishingSpeciesFile:
                    return YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile;
                case YapDeviceSupportedFileTypes.ImageFile:
                    return YapDigiDPS5600SupportedFileTypes.ImageFile;
                case YapDeviceSupportedFileTypes.IngredientFile:
                    return YapDigiDPS5600SupportedFileTypes.IngredientFile;
                case YapDeviceSupportedFileTypes.MainGroupFile:
                    return YapDigiDPS5600SupportedFileTypes.MainGroupFile;
                case YapDeviceSupportedFileTypes.NutritionFile:
                    return YapDigiDPS5600SupportedFileTypes.NutritionFile;
                case YapDeviceSupportedFileTypes.NutritionFieldFile:
                    return YapDigiDPS5600SupportedFileTypes.NutritionFieldFile;
                case YapDeviceSupportedFileTypes.NutritionStructureFile:
                    return YapDigiDPS5600SupportedFileTypes.NutritionStructureFile;
                case YapDeviceSupportedFileTypes.PasswordFile:
                    return YapDigiDPS5600SupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.PLUFile:
                    return YapDigiDPS5600SupportedFileTypes.PLUFile;
                case YapDeviceSupportedFileTypes.PresetKeyFile:
                    return YapDigiDPS5600SupportedFileTypes.PresetKeyFile;
                case YapDeviceSupportedFileTypes.PrintFormatFile:
                    return YapDigiDPS5600SupportedFileTypes.PrintFormatFile;
                case YapDeviceSupportedFileTypes.PrintFormatListFile:
                    return YapDigiDPS5600SupportedFileTypes.PrintFormatListFile;
                case YapDeviceSupportedFileTypes.ProductionMethodFile:
                    return YapDigiDPS5600SupportedFileTypes.ProductionMethodFile;
                case YapDeviceSupportedFileTypes.ProductionPlaceFile:
                    return YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile;
                case YapDeviceSupportedFileTypes.SearchingWordFile:
                    return YapDigiDPS5600SupportedFileTypes.SearchingWordFile;
                case YapDeviceSupportedFileTypes.SecondNameFile:
                    return YapDigiDPS5600SupportedFileTypes.SecondNameFile;
                case YapDeviceSupportedFileTypes.SecondTextFile:
                    return YapDigiDPS5600SupportedFileTypes.SecondTextFile;
                case YapDeviceSupportedFileTypes.ShopNameFile:
                    return YapDigiDPS5600SupportedFileTypes.ShopNameFile;
                case YapDeviceSupportedFileTypes.SlaughterhouseFile:
                    return YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile;
                case YapDeviceSupportedFileTypes.SpecialMessageFile:
                    return YapDigiDPS5600SupportedFileTypes.SpecialMessageFile;
                case YapDeviceSupportedFileTypes.StorageTemperatureFile:
                    return YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile;
                case YapDeviceSupportedFileTypes.SystemFile:
                    return YapDigiDPS5600SupportedFileTypes.SystemFile;
                case YapDeviceSupportedFileTypes.TextFile:
                    return YapDigiDPS5600SupportedFileTypes.TextFile;
                case YapDeviceSupportedFileTypes.ThirdTextFile:
                    return YapDigiDPS5600SupportedFileTypes.ThirdTextFile;
                case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile;
                case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile;
                case YapDeviceSupportedFileTypes.TraceabilityFile:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityFile;
                case YapDeviceSupportedFileTypes.TraceabilityKindFile:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile;
                case YapDeviceSupportedFileTypes.TraceabilitySupplierFile:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile;
                case YapDeviceSupportedFileTypes.TraceabilityTypeFile:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile;
                case YapDeviceSupportedFileTypes.TrayFile:
                    return YapDigiDPS5600SupportedFileTypes.TrayFile;
                case YapDeviceSupportedFileTypes.ImageInfoFile:
                    return YapDigiDPS5600SupportedFileTypes.ImageInfoFile;
                // ConsoleSpecification and the three total types below resolve here, but later
                // only GetDecodeJob has jobs for them; GetEncodeJob and ResolveForDeleting throw
                // for all four.
                case YapDeviceSupportedFileTypes.ConsoleSpecification:
                    return YapDigiDPS5600SupportedFileTypes.ConsoleSpecification;
                // Total, TotalItem and TotalPack map one to one onto the DPS5600 members of the
                // same names, like every other case in this switch.
                case YapDeviceSupportedFileTypes.Total:
                    return YapDigiDPS5600SupportedFileTypes.Total;
                case YapDeviceSupportedFileTypes.TotalItem:
                    return YapDigiDPS5600SupportedFileTypes.TotalItem;
                case YapDeviceSupportedFileTypes.TotalPack:
                    return YapDigiDPS5600SupportedFileTypes.TotalPack;
                case YapDeviceSupportedFileTypes.PluSubcode:
                    return YapDigiDPS5600SupportedFileTypes.PluSubcode;
                case YapDeviceSupportedFileTypes.JobBatchSchedule:
                    return YapDigiDPS5600SupportedFileTypes.JobBatchSchedule;
                // HostMessage resolves here and has an encode job and a deletion model further
                // down, but GetDecodeJob has no case for it and throws.
                case YapDeviceSupportedFileTypes.HostMessage:
                    return YapDigiDPS5600SupportedFileTypes.HostMessage;
                // Enum.ToString yields the member name, or the numeric value as text when the
                // value names no member, so the exception message always identifies what was
                // passed in.
                default:
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Returns a new decode job for the given DPS5600 file type, built with the device instance
        /// passed in; no job is cached or reused between calls. Of the DPS5600 values named in this
        /// class, NutritionFieldFile, NutritionStructureFile, SystemFile, ClerkFile and HostMessage
        /// have no case here, so passing any of them throws even though Resolve can produce four of
        /// them.
        /// </summary>
        public DigiDecodeJob GetDecodeJob(YapDigiDPS5600Device device, YapDigiDPS5600SupportedFileTypes supportedFileType)
        {
            // The device argument goes to each job constructor as it is; this method does not
            // check it for null and does not otherwise use it.
            switch (supportedFileType)
            {
                // Each branch constructs a fresh job, so two calls with the same arguments return
                // two separate instances that share nothing but the device reference.
                case YapDigiDPS5600SupportedFileTypes.AdvertisementFile:
                    return new YapDigiDPS5600DecodeAdvertisementCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.AICodeFile:
                    return new YapDigiDPS5600DecodeAiCodeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.AllergenFile:
                    return new YapDigiDPS5600DecodeAllergenCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiDPS5600DecodeBarcodeFormatCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile:
                    return new YapDigiDPS5600DecodeBarcodeNonAiFormatCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.CountryFile:
                    return new YapDigiDPS5600DecodeCountryCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.CuttingHallFile:
                    return new YapDigiDPS5600DecodeCuttingHallCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.DepartmentFile:
                    return new YapDigiDPS5600DecodeDepartmentCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.EECFile:
                    return new YapDigiDPS5600DecodeEecCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.FishingAreaFile:
                    return new YapDigiDPS5600DecodeFishingAreaCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile:
                    return new YapDigiDPS5600DecodeFishingGearTypeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile:
                    return new YapDigiDPS5600DecodeFishingSpeciesCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ImageFile:
                    return new YapDigiDPS5600DecodeImageCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.IngredientFile:
                    return new YapDigiDPS5600DecodeIngredientCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.MainGroupFile:
                    return new YapDigiDPS5600DecodeMainGroupCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.NutritionFile:
                    return new YapDigiDPS5600DecodeNutritionFactsCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PasswordFile:
                    return new YapDigiDPS5600DecodePasswordCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PLUFile:
                    return new YapDigiDPS5600DecodePluCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PresetKeyFile:
                    return new YapDigiDPS5600DecodePresetKeyCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatFile:
                    return new YapDigiDPS5600DecodePrintFormatCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatListFile:
                    return new YapDigiDPS5600DecodePrintFormatListCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiDPS5600DecodeProductionPlaceCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ProductionMethodFile:
                    return new YapDigiDPS5600DecodeProductionMethodCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SearchingWordFile:
                    return new YapDigiDPS5600DecodeSearchingWordCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SecondNameFile:
                    return new YapDigiDPS5600DecodeSecondNameCsvJob(device);
                // SecondTextFile and TextFile are served by two distinct job types,
                // YapDigiDPS5600DecodeTextCsvJob here and YapDigiDPS5600DecodeTextCSVJob below.
                // Their names differ only in the case of the suffix. C# identifiers are
                // case-sensitive, so changing the spelling of either one selects the other class.
                case YapDigiDPS5600SupportedFileTypes.SecondTextFile:
                    return new YapDigiDPS5600DecodeTextCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ShopNameFile:
                    return new YapDigiDPS5600DecodeShopNameCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiDPS5600DecodeSlaughterhouseCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SpecialMessageFile:
                    return new YapDigiDPS5600DecodeSpecialMessageCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiDPS5600DecodeStorageTemperatureCsvJob(device);
                // TextFile uses the upper-case CSV spelling of the text decode job, distinct from
                // the SecondTextFile job above.
                case YapDigiDPS5600SupportedFileTypes.TextFile:
                    return new YapDigiDPS5600DecodeTextCSVJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiDPS5600DecodeTraceabilityBreedCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiDPS5600DecodeTraceabilityCategoryCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityFile:
                    return new YapDigiDPS5600DecodeTraceabilityCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiDPS5600DecodeTraceabilityKindCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile:
                    return new YapDigiDPS5600DecodeTraceabilitySupplierCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiDPS5600DecodeTraceabilityTypeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TrayFile:
                    return new YapDigiDPS5600DecodeTrayCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ImageInfoFile:
                    return new YapDigiDPS5600DecodeImageInfoCsvJob(device);
                // ConsoleSpecification and the three total types use job classes without the Csv
                // suffix. These four values have cases only on the decode side of this class.
                case YapDigiDPS5600SupportedFileTypes.ConsoleSpecification:
                    return new YapDigiDPS5600DecodeConsoleSpecificationJob(device);
                case YapDigiDPS5600SupportedFileTypes.Total:
                    return new YapDigiDPS5600DecodeTotalJob(device);
                case YapDigiDPS5600SupportedFileTypes.TotalItem:
                    return new YapDigiDPS5600DecodeTotalItemJob(device);
                case YapDigiDPS5600SupportedFileTypes.TotalPack:
                    return new YapDigiDPS5600DecodeTotalPackJob(device);
                case YapDigiDPS5600SupportedFileTypes.PluSubcode:
                    return new YapDigiDPS5600DecodePluSubcodeCsvJob(device);
                // This job type is spelled Dps5600 rather than DPS5600, like its encode
                // counterpart below, so the exact casing matters when referring to it.
                case YapDigiDPS5600SupportedFileTypes.JobBatchSchedule:
                    return new YapDigiDps5600DecodeJobBatchScheduleCsvJob(device);

                // Reached for any value not listed above. The exception message is the value's
                // member name, or its number when it names no member.
                default:
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Returns a new encode job for the given DPS5600 file type, built with the device passed
        /// in. Its cases differ from GetDecodeJob: it adds NutritionFieldFile,
        /// NutritionStructureFile and HostMessage, and it leaves out ConsoleSpecification, Total,
        /// TotalItem and TotalPack, which throw here. SystemFile and ClerkFile have no case in
        /// either job method.
        /// </summary>
        public DigiEncodeJob GetEncodeJob(YapDigiDPS5600Device device, YapDigiDPS5600SupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                // As on the decode side, every branch builds a new job around the same device
                // reference, and nothing is checked or shared between calls.
                case YapDigiDPS5600SupportedFileTypes.AdvertisementFile:
                    return new YapDigiDPS5600EncodeAdvertisementCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.AICodeFile:
                    return new YapDigiDPS5600EncodeAiCodeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.AllergenFile:
                    return new YapDigiDPS5600EncodeAllergenCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiDPS5600EncodeBarcodeFormatCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile:
                    return new YapDigiDPS5600EncodeBarcodeNonAiFormatCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.CountryFile:
                    return new YapDigiDPS5600EncodeCountryCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.CuttingHallFile:
                    return new YapDigiDPS5600EncodeCuttingHallCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.DepartmentFile:
                    return new YapDigiDPS5600EncodeDepartmentCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.EECFile:
                    return new YapDigiDPS5600EncodeEecCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.FishingAreaFile:
                    return new YapDigiDPS5600EncodeFishingAreaCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile:
                    return new YapDigiDPS5600EncodeFishingGearTypeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile:
                    return new YapDigiDPS5600EncodeFishingSpeciesCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ImageFile:
                    return new YapDigiDPS5600EncodeImageCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.IngredientFile:
                    return new YapDigiDPS5600EncodeIngredientCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.MainGroupFile:
                    return new YapDigiDPS5600EncodeMainGroupCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.NutritionFile:
                    return new YapDigiDPS5600EncodeNutritionFactsCsvJob(device);
                // NutritionFieldFile is served by a job named NutritionName rather than
                // NutritionField, so a search by the file-type name will not find this job class.
                case YapDigiDPS5600SupportedFileTypes.NutritionFieldFile:
                    return new YapDigiDPS5600EncodeNutritionNameCsvJob(device);
                // NutritionStructureFile has an encode job here and a deletion model further down,
                // but no decode job.
                case YapDigiDPS5600SupportedFileTypes.NutritionStructureFile:
                    return new YapDigiDPS5600EncodeNutritionStructureCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PasswordFile:
                    return new YapDigiDPS5600EncodePasswordCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PLUFile:
                    return new YapDigiDPS5600EncodePluCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PresetKeyFile:
                    return new YapDigiDPS5600EncodePresetKeyCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatFile:
                    return new YapDigiDPS5600EncodePrintFormatCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatListFile:
                    return new YapDigiDPS5600EncodePrintFormatListCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiDPS5600EncodeProductionPlaceCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ProductionMethodFile:
                    return new YapDigiDPS5600EncodeProductionMethodCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SearchingWordFile:
                    return new YapDigiDPS5600EncodeSearchingWordCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SecondNameFile:
                    return new YapDigiDPS5600EncodeSecondNameCsvJob(device);
                // As in GetDecodeJob, SecondTextFile and TextFile map to the distinct Csv and CSV
                // spellings of the text encode job.
                case YapDigiDPS5600SupportedFileTypes.SecondTextFile:
                    return new YapDigiDPS5600EncodeTextCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ShopNameFile:
                    return new YapDigiDPS5600EncodeShopNameCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiDPS5600EncodeSlaughterhouseCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.SpecialMessageFile:
                    return new YapDigiDPS5600EncodeSpecialMessageCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiDPS5600EncodeStorageTemperatureCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TextFile:
                    return new YapDigiDPS5600EncodeTextCSVJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiDPS5600EncodeTraceabilityBreedCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiDPS5600EncodeTraceabilityCategoryCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityFile:
                    return new YapDigiDPS5600EncodeTraceabilityCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiDPS5600EncodeTraceabilityKindCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile:
                    return new YapDigiDPS5600EncodeTraceabilitySupplierCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiDPS5600EncodeTraceabilityTypeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.TrayFile:
                    return new YapDigiDPS5600EncodeTrayCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.ImageInfoFile:
                    return new YapDigiDPS5600EncodeImageInfoCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.PluSubcode:
                    return new YapDigiDPS5600EncodePluSubcodeCsvJob(device);
                case YapDigiDPS5600SupportedFileTypes.JobBatchSchedule:
                    return new YapDigiDps5600EncodeJobBatchScheduleCsvJob(device);
                // HostMessage has an encode job but no decode job, so it can be encoded through
                // this class while GetDecodeJob rejects it.
                case YapDigiDPS5600SupportedFileTypes.HostMessage:
                    return new YapDigiDps5600EncodeHostMessageCsvJob(device);

                // Also reached for ClerkFile, SystemFile, ConsoleSpecification and the three total
                // types, none of which has an encode job.
                default:
                    throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Builds a file-model object of the matching YapDigiFiles class for one record. Every case
        /// passes recordNumber and true to the constructor, and recordNumber gets no range or sign
        /// check here. For example, recordNumber 42 with PLUFile yields new YapDigiPluFile(42,
        /// true). This is the only method that accepts ClerkFile. Of the values named in this
        /// class, it rejects NutritionFieldFile, ConsoleSpecification, Total, TotalItem and
        /// TotalPack.
        /// </summary>
        public YapDigiAbstractFile ResolveForDeleting(int recordNumber, YapDigiDPS5600SupportedFileTypes dps5600SupportedFileType)
        {
            // The declared return type is the abstract base, so callers see the concrete model
            // class only through the object's runtime type.
            switch (dps5600SupportedFileType)
            {
                // Each branch constructs a new model object from its two arguments alone; nothing
                // is read from a device or looked up here.
                case YapDigiDPS5600SupportedFileTypes.AdvertisementFile:
                    return new YapDigiAdvertisementFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.AICodeFile:
                    return new YapDigiAICodeFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.AllergenFile:
                    return new YapDigiAllergenFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiBarcodeFormatFile(recordNumber, true);
                // BarcodeNonAIFormatFile builds the same YapDigiBarcodeFormatFile class as
                // BarcodeFormatFile, so the returned object's type does not tell the two values
                // apart.
                case YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile:
                    return new YapDigiBarcodeFormatFile(recordNumber, true);
                // ClerkFile has a case only in this switch. Resolve never yields it, so it arrives
                // here only from a caller that already holds the DPS5600 value.
                case YapDigiDPS5600SupportedFileTypes.ClerkFile:
                    return new YapDigiClerkFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.CountryFile:
                    return new YapDigiCountryFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.CuttingHallFile:
                    return new YapDigiCuttingHallFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.DepartmentFile:
                    return new YapDigiDepartmentFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.EECFile:
                    return new YapDigiEecFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.FishingAreaFile:
                    return new YapDigiFishingAreaFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile:
                    return new YapDigiFishingGearTypeFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile:
                    return new YapDigiFishingSpeciesFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ImageFile:
                    return new YapDigiImageFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.IngredientFile:
                    return new YapDigiIngredientFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.MainGroupFile:
                    return new YapDigiMainGroupFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.NutritionFile:
                    return new YapDigiNutritionFile(recordNumber, true);
                // The model for NutritionStructureFile is YapDigiNutritionStructure, which lacks
                // the File suffix that the other models in this switch carry.
                case YapDigiDPS5600SupportedFileTypes.NutritionStructureFile:
                    return new YapDigiNutritionStructure(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PasswordFile:
                    return new YapDigiPasswordFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PLUFile:
                    return new YapDigiPluFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PresetKeyFile:
                    return new YapDigiPresetKeyFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatFile:
                    return new YapDigiPrintFormatFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatListFile:
                    return new YapDigiPrintFormatListFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiProductionPlaceFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ProductionMethodFile:
                    return new YapDigiProductionMethodFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SearchingWordFile:
                    return new YapDigiSearchingWordFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SecondNameFile:
                    return new YapDigiSecondNameFile(recordNumber, true);
                // Unlike the two text job classes, which differ only in casing, the second-text
                // and text models have clearly different names, YapDigiSecondTextFile and
                // YapDigiTextFile.
                case YapDigiDPS5600SupportedFileTypes.SecondTextFile:
                    return new YapDigiSecondTextFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ShopNameFile:
                    return new YapDigiShopNameFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSlaughterhouseFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSpecialMessageFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiStorageTemperatureFile(recordNumber, true);
                // SystemFile has a model here even though neither GetDecodeJob nor GetEncodeJob
                // accepts it.
                case YapDigiDPS5600SupportedFileTypes.SystemFile:
                    return new YapDigiSystemFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TextFile:
                    return new YapDigiTextFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiTraceabilityBreedFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiTraceabilityCategoryFile(recordNumber, true);
                // Case order does not affect a switch on an enum value, so the traceability
                // entries here need not follow the order used in the other methods.
                case YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile:
                    return new YapDigiTraceabilitySupplierFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityFile:
                    return new YapDigiTraceabilityFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiTraceabilityKindFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiTraceabilityTypeFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TrayFile:
                    return new YapDigiTrayFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ImageInfoFile:
                    return new YapDigiImageInfoFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PluSubcode:
                    return new YapDigiPluSubcodeFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.JobBatchSchedule:
                    return new YapDigiJobBatchScheduleFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.HostMessage:
                    return new YapDigiHostMessageFile(recordNumber, true);
                // Of the values named in this class, this branch is reached for
                // NutritionFieldFile, ConsoleSpecification, Total, TotalItem and TotalPack, and
                // also for any value that names no member. The message carries the value's name,
                // or its number.
                default:
                    throw new YapDeviceFileNotSupportedException(dps5600SupportedFileType.ToString());
            }
        }
    }
}
