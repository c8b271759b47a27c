/*
 * Converts the device-wide file type enumeration into this driver's SMFTP file type enumeration.
 * It then turns those types into per-type CSV decode or encode job objects, or into record objects
 * built for deletion. A caller first passes a generic type through Resolve, then hands the result
 * and the device to GetDecodeJob or GetEncodeJob, each of which creates a new job bound to that
 * device. Resolve never throws: unmapped inputs become Unknown, and Unknown falls into the default
 * branch of both job factories, which throw YapDeviceFileNotSupportedException carrying the enum
 * name. GetSupportedFileForDeleting skips Resolve and switches on the generic type itself, so its
 * accepted set differs from the other three methods. None of the shown members read or write
 * fields, so the calls keep no state between them.
 */
using System.Diagnostics.CodeAnalysis;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using File = System.IO.File;

namespace Synenia.Driver.YapDigiSMFTPDevice
{
    [SuppressMessage("ReSharper", "ArrangeTypeMemberModifiers")]
    public class YapDigiSmftpFileTypeResolve : SupportedFileTypeResolver
    {
        /// <summary>
        /// Pure one-to-one lookup from the generic type to the SMFTP type, with no side effects and
        /// no exception path. Most cases differ only by a File suffix. A new generic value needs
        /// its own case here, or it silently comes back as Unknown. Example: Allergen returns
        /// AllergenFile; TraceabilityType, which has no case, returns Unknown.
        /// </summary>
        public YapDigiSMFTPSupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                // Each case returns directly, so the order of the cases has no effect on the
                // result.
                case YapDeviceSupportedFileTypes.Department:
                    return YapDigiSMFTPSupportedFileTypes.DepartmentFile;
                case YapDeviceSupportedFileTypes.ProductionPlace:
                    return YapDigiSMFTPSupportedFileTypes.ProductionPlaceFile;
                case YapDeviceSupportedFileTypes.ShopName:
                    return YapDigiSMFTPSupportedFileTypes.ShopNameFile;
                case YapDeviceSupportedFileTypes.ScrollingMessage:
                    return YapDigiSMFTPSupportedFileTypes.ScrollingMessageFile;
                case YapDeviceSupportedFileTypes.Text:
                    return YapDigiSMFTPSupportedFileTypes.TextFile;
                case YapDeviceSupportedFileTypes.PresetKey:
                    return YapDigiSMFTPSupportedFileTypes.PresetKeyFile;
                // The SMFTP member is spelled PLUFile in capitals, and the job factories below
                // switch on that exact name.
                case YapDeviceSupportedFileTypes.Plu:
                    return YapDigiSMFTPSupportedFileTypes.PLUFile;
                case YapDeviceSupportedFileTypes.MainGroup:
                    return YapDigiSMFTPSupportedFileTypes.MainGroupFile;
                case YapDeviceSupportedFileTypes.Ingredient:
                    return YapDigiSMFTPSupportedFileTypes.IngredientFile;
                case YapDeviceSupportedFileTypes.SpecialMessage:
                    return YapDigiSMFTPSupportedFileTypes.SpecialMessageFile;
                case YapDeviceSupportedFileTypes.Advertisement:
                    return YapDigiSMFTPSupportedFileTypes.AdvertisementFile;
                case YapDeviceSupportedFileTypes.Logo:
                    return YapDigiSMFTPSupportedFileTypes.LogoFile;
                case YapDeviceSupportedFileTypes.Image:
                    return YapDigiSMFTPSupportedFileTypes.ImageFile;
                case YapDeviceSupportedFileTypes.ScrollSequence:
                    return YapDigiSMFTPSupportedFileTypes.ScrollSequenceFile;
                case YapDeviceSupportedFileTypes.PrintFormat:
                    return YapDigiSMFTPSupportedFileTypes.PrintFormatFile;
                case YapDeviceSupportedFileTypes.Password:
                    return YapDigiSMFTPSupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.Allergen:
                    return YapDigiSMFTPSupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.Clerk:
                    return YapDigiSMFTPSupportedFileTypes.ClerkFile;
                case YapDeviceSupportedFileTypes.Slaughterhouse:
                    return YapDigiSMFTPSupportedFileTypes.SlaughterhouseFile;
                case YapDeviceSupportedFileTypes.Country:
                    return YapDigiSMFTPSupportedFileTypes.CountryFile;
                case YapDeviceSupportedFileTypes.CuttingHall:
                    return YapDigiSMFTPSupportedFileTypes.CuttingHallFile;
                case YapDeviceSupportedFileTypes.Traceability:
                    return YapDigiSMFTPSupportedFileTypes.TraceabilityFile;
                case YapDeviceSupportedFileTypes.TraceabilityKind:
                    return YapDigiSMFTPSupportedFileTypes.TraceabilityKindFile;
                case YapDeviceSupportedFileTypes.TraceabilityCategory:
                    return YapDigiSMFTPSupportedFileTypes.TraceabilityCategoryFile;
                case YapDeviceSupportedFileTypes.TraceabilityBreed:
                    return YapDigiSMFTPSupportedFileTypes.TraceabilityBreedFile;
                case YapDeviceSupportedFileTypes.StorageTemperature:
                    return YapDigiSMFTPSupportedFileTypes.StorageTemperatureFile;
                case YapDeviceSupportedFileTypes.Specification:
                    return YapDigiSMFTPSupportedFileTypes.SpecificationFile;
                case YapDeviceSupportedFileTypes.PrintFormatField:
                    return YapDigiSMFTPSupportedFileTypes.PrintFormatFieldFile;
                case YapDeviceSupportedFileTypes.Tax:
                    return YapDigiSMFTPSupportedFileTypes.TaxFile;
                case YapDeviceSupportedFileTypes.System:
                    return YapDigiSMFTPSupportedFileTypes.SystemFile;
                case YapDeviceSupportedFileTypes.ClerkTotal:
                    return YapDigiSMFTPSupportedFileTypes.ClerkTotalFile;
                case YapDeviceSupportedFileTypes.Nutrition:
                    return YapDigiSMFTPSupportedFileTypes.NutritionFile;
                case YapDeviceSupportedFileTypes.Tray:
                    return YapDigiSMFTPSupportedFileTypes.TrayFile;
                case YapDeviceSupportedFileTypes.DepartmentTotal:
                    return YapDigiSMFTPSupportedFileTypes.DepartmentTotalFile;
                case YapDeviceSupportedFileTypes.MainGroupTotal:
                    return YapDigiSMFTPSupportedFileTypes.MainGroupTotalFile;
                case YapDeviceSupportedFileTypes.Total:
                    return YapDigiSMFTPSupportedFileTypes.TotalFile;
                // Here the names do not match by suffix: the generic Transaction value maps to
                // PluTransactionFile, which GetDecodeJob accepts but GetEncodeJob rejects.
                case YapDeviceSupportedFileTypes.Transaction:
                    return YapDigiSMFTPSupportedFileTypes.PluTransactionFile;
                case YapDeviceSupportedFileTypes.ScaleData:
                    return YapDigiSMFTPSupportedFileTypes.ScaleDataFile;

                // Any value without a case lands here instead of throwing, including values added
                // to the generic enumeration later. The caller therefore only learns the type is
                // unsupported when a job factory throws on Unknown.
                default:
                    return YapDigiSMFTPSupportedFileTypes.Unknown;
            }
        }

        /// <summary>
        /// Returns a fresh decode job for one SMFTP file type, passing the device to the job's
        /// constructor. Nothing is cached, so two calls give two independent job objects. This
        /// factory covers more types than GetEncodeJob: the scale-data type, three of the total
        /// types and the transaction type appear only here. The device argument is not checked here
        /// before it is handed on.
        /// </summary>
        public DigiDecodeJob GetDecodeJob(YapDigiSMFTPDevice device, YapDigiSMFTPSupportedFileTypes smSupportedFileType)
        {
            // Only named SMFTP types have cases. Unknown, as produced by Resolve for an unmapped
            // generic value, always reaches the default branch and throws.
            switch (smSupportedFileType)
            {
                case YapDigiSMFTPSupportedFileTypes.AdvertisementFile:
                    return new YapDigiSMFTPDecodeAdvertisementCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.AllergenFile:
                    return new YapDigiSMFTPDecodeAllergenCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.ClerkFile:
                    return new YapDigiSMFTPDecodeClerkCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ClerkTotalFile:
                    return new YapDigiSMFTPDecodeClerkTotalCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.CountryFile:
                    return new YapDigiSMFTPDecodeCountryCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.CuttingHallFile:
                    return new YapDigiSMFTPDecodeCuttingHallCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.DepartmentFile:
                    return new YapDigiSMFTPDecodeDepartmentCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.ImageFile:
                    return new YapDigiSMFTPDecodeImageCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.IngredientFile:
                    return new YapDigiSMFTPDecodeIngredientCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.LogoFile:
                    return new YapDigiSMFTPDecodeLogoCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.MainGroupFile:
                    return new YapDigiSMFTPDecodeMainGroupCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.NutritionFile:
                    return new YapDigiSMFTPDecodeNutritionCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.PasswordFile:
                    return new YapDigiSMFTPDecodePasswordCsvJob(device);
                
                // The PLU job class uses the Plucsv spelling, while the switch label must stay
                // PLUFile to match the enumeration.
                case YapDigiSMFTPSupportedFileTypes.PLUFile:
                    return new YapDigiSMFTPDecodePlucsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.PresetKeyFile:
                    return new YapDigiSMFTPDecodePresetKeyCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.PrintFormatFile:
                    return new YapDigiSMFTPDecodePrintFormatCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.PrintFormatFieldFile:
                    return new YapDigiSMFTPDecodePrintFormatFieldCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiSMFTPDecodeProductionPlaceCsvJob(device);
                
                // Scale data is reachable only for decoding. GetEncodeJob has no case for it, so
                // asking for an encoder of this type throws.
                case YapDigiSMFTPSupportedFileTypes.ScaleDataFile:
                    return new YapDigiSMFTPDecodeScaleDataCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.ScrollingMessageFile:
                    return new YapDigiSMFTPDecodeScrollingMessageCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.ScrollSequenceFile:
                    return new YapDigiSMFTPDecodeScrollSequenceCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.ShopNameFile:
                    return new YapDigiSMFTPDecodeShopNameCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSMFTPDecodeSlaughterhouseCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSMFTPDecodeSpecialMessageCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.SpecificationFile:
                    return new YapDigiSMFTPDecodeSpecificationCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiSMFTPDecodeStorageTemperatureCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.SystemFile:
                    return new YapDigiSMFTPDecodeSystemFileCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TaxFile:
                    return new YapDigiSMFTPDecodeTaxCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TextFile:
                    return new YapDigiSMFTPDecodeTextCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiSMFTPDecodeTraceabilityBreedCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiSMFTPDecodeTraceabilityCategoryCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TraceabilityFile:
                    return new YapDigiSMFTPDecodeTraceabilityCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiSMFTPDecodeTraceabilityKindCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TrayFile:
                    return new YapDigiSMFTPDecodeTrayCsvJob(device);
                
                // The department, main group and PLU total cases and the PLU transaction case have
                // decode jobs only; GetEncodeJob sends the same values to its default branch.
                // ClerkTotalFile, above, is the one total type that both factories accept.
                case YapDigiSMFTPSupportedFileTypes.DepartmentTotalFile:
                    return new YapDigiSMFTPDecodeDepartmentTotalCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.MainGroupTotalFile:
                    return new YapDigiSMFTPDecodeMainGroupTotalCsvJob(device);
                
                case YapDigiSMFTPSupportedFileTypes.TotalFile:
                    return new YapDigiSMFTPDecodeTotalCsvJob(device);

                // Example: Resolve(Transaction) yields PluTransactionFile, and this case returns a
                // YapDigiSMFTPDecodePluTransactionCsvJob bound to the given device.
                case YapDigiSMFTPSupportedFileTypes.PluTransactionFile:
                    return new YapDigiSMFTPDecodePluTransactionCsvJob(device);

                // The exception message is the enum member's name from ToString, for instance
                // Unknown when Resolve found no mapping. The message therefore names the SMFTP
                // type rather than the generic type the caller started from.
                default: throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());

            }
        }

        /// <summary>
        /// Counterpart of GetDecodeJob for writing: each call returns a new encode job bound to the
        /// device. ScaleDataFile, DepartmentTotalFile, MainGroupTotalFile, TotalFile and
        /// PluTransactionFile have no case here and throw.
        /// </summary>
        public DigiEncodeJob GetEncodeJob(YapDigiSMFTPDevice device, YapDigiSMFTPSupportedFileTypes smSupportedFileType)
        {
            // Adding a writable type means adding a case here, and also in Resolve if the generic
            // value is new. GetDecodeJob is a separate switch and has to be updated on its own.
            switch (smSupportedFileType)
            {
                case YapDigiSMFTPSupportedFileTypes.AdvertisementFile:
                    return new YapDigiSMFTPEncodeAdvertisementCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.AllergenFile:
                    return new YapDigiSMFTPEncodeAllergenCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ClerkFile:
                    return new YapDigiSMFTPEncodeClerkCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ClerkTotalFile:
                    return new YapDigiSMFTPEncodeClerkTotalCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.CountryFile:
                    return new YapDigiSMFTPEncodeCountryCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.CuttingHallFile:
                    return new YapDigiSMFTPEncodeCuttingHallCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.DepartmentFile:
                    // The department encoder class is spelled with CSV in capitals, unlike the
                    // decoder's Csv, so the two names cannot be derived from each other by
                    // swapping Decode for Encode.
                    return new YapDigiSMFTPEncodeDepartmentCSVJob(device);

                case YapDigiSMFTPSupportedFileTypes.ImageFile:
                    return new YapDigiSMFTPEncodeImageCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.IngredientFile:
                    return new YapDigiSMFTPEncodeIngredientCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.LogoFile:
                    return new YapDigiSMFTPEncodeLogoCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.MainGroupFile:
                    return new YapDigiSMFTPEncodeMainGroupCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.NutritionFile:
                    return new YapDigiSMFTPEncodeNutritionCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.PasswordFile:
                    return new YapDigiSMFTPEncodePasswordCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.PLUFile:
                    return new YapDigiSMFTPEncodePlucsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.PresetKeyFile:
                    return new YapDigiSMFTPEncodePresetKeyCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.PrintFormatFile:
                    return new YapDigiSMFTPEncodePrintFormatCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.PrintFormatFieldFile:
                    return new YapDigiSMFTPEncodePrintFormatFieldCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiSMFTPEncodeProductionPlaceCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ScrollingMessageFile:
                    return new YapDigiSMFTPEncodeScrollingMessageCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ScrollSequenceFile:
                    return new YapDigiSMFTPEncodeScrollSequenceCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.ShopNameFile:
                    return new YapDigiSMFTPEncodeShopNameCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSMFTPEncodeSlaughterhouseCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSMFTPEncodeSpecialMessageCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.SpecificationFile:
                    return new YapDigiSMFTPEncodeSpecificationCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiSMFTPEncodeStorageTemperatureCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.SystemFile:
                    return new YapDigiSMFTPEncodeSystemFileCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TaxFile:
                    return new YapDigiSMFTPEncodeTaxCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TextFile:
                    return new YapDigiSMFTPEncodeTextCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiSMFTPEncodeTraceabilityBreedCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiSMFTPEncodeTraceabilityCategoryCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TraceabilityFile:
                    return new YapDigiSMFTPEncodeTraceabilityCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiSMFTPEncodeTraceabilityKindCsvJob(device);

                case YapDigiSMFTPSupportedFileTypes.TrayFile:
                    return new YapDigiSMFTPEncodeTrayCsvJob(device);

                // Same failure rule as GetDecodeJob: the exception carries the SMFTP enum name,
                // for example TotalFile when an encoder is requested for totals.
                default: throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }

        /// <summary>
        /// Builds a record object of the matching YapDigi file class for one record number, for use
        /// when deleting. Unlike the job factories, it takes the generic type directly without
        /// Resolve and constructs the record itself rather than a job. Every branch passes the
        /// record number unchanged and the literal true as the second constructor argument. The
        /// record number is not range-checked here.
        /// </summary>
        public YapDigiAbstractFile GetSupportedFileForDeleting(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // The accepted set differs from Resolve's in both directions. TraceabilityType, the RM
            // preset types, the playlist types and PluTransaction are handled here, although
            // Resolve maps none of them. Specification, ScaleData and Transaction have no case
            // here and throw.
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Advertisement: return new YapDigiAdvertisementFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Allergen: return new YapDigiAllergenFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Clerk: return new YapDigiClerkFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ClerkTotal: return new YapDigiClerkTotalFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Country: return new YapDigiCountryFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.CuttingHall: return new YapDigiCuttingHallFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Department: return new YapDigiDepartmentFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Image: return new YapDigiImageFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Ingredient: return new YapDigiIngredientFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Logo: return new YapDigiLogoFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.MainGroup: return new YapDigiMainGroupFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Nutrition: return new YapDigiNutritionFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Password: return new YapDigiPasswordFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Plu: return new YapDigiPluFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PresetKey: return new YapDigiPresetKeyFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PrintFormat: return new YapDigiPrintFormatFile(recordNumber, true);
                // Print format fields use YapDigiPrintFormatField from the CustomDataTypes
                // namespace imported above, not a class with a File suffix.
                case YapDeviceSupportedFileTypes.PrintFormatField: return new YapDigiPrintFormatField(recordNumber, true);
                case YapDeviceSupportedFileTypes.ProductionPlace: return new YapDigiProductionPlaceFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ScrollingMessage: return new YapDigiScrollingMessageFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ScrollSequence: return new YapDigiScrollSequenceFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ShopName: return new YapDigiShopNameFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Slaughterhouse: return new YapDigiSlaughterhouseFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.SpecialMessage: return new YapDigiSpecialMessageFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.StorageTemperature: return new YapDigiStorageTemperatureFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.System: return new YapDigiSystemFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Tax: return new YapDigiTaxFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Text: return new YapDigiTextFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityBreed: return new YapDigiTraceabilityBreedFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityCategory: return new YapDigiTraceabilityCategoryFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Traceability: return new YapDigiTraceabilityFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityKind: return new YapDigiTraceabilityKindFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityType: return new YapDigiTraceabilityTypeFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Tray: return new YapDigiTrayFile(recordNumber, true);
                // The RM preset and playlist record classes, from here through the playlist cases,
                // can be built for deletion only. Their generic values fall to Unknown in Resolve,
                // so neither job factory can be reached for them.
                case YapDeviceSupportedFileTypes.RMPresetKey: return new YapDigiRMPresetKeyFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetKeyElement: return new YapDigiRMPresetKeyElementFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetLayout: return new YapDigiRMPresetLayoutFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetButtonTemplate: return new YapDigiRMPresetButtonTemplateFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetButtonTemplateElement: return new YapDigiRMPresetButtonTemplateElementFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PlaylistHeader: return new YapDigiPlaylistHeaderFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Playlist: return new YapDigiPlaylistFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.DepartmentTotal: return new YapDigiDepartmentTotalFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.MainGroupTotal: return new YapDigiMainGroupTotalFile(recordNumber, true);
                // The generic Total value builds a YapDigiPluTotalFile; the class name carries Plu
                // although the enum member does not.
                case YapDeviceSupportedFileTypes.Total: return new YapDigiPluTotalFile(recordNumber, true);
                // Example: GetSupportedFileForDeleting(7, PluTransaction) returns a
                // YapDigiPluTransactionFile for record 7. The generic Transaction value, which
                // Resolve routes to the transaction decoder, has no case here and throws.
                case YapDeviceSupportedFileTypes.PluTransaction: return new YapDigiPluTransactionFile(recordNumber, true);

                // The message is the generic enum name, for instance Specification, because this
                // method never converts to the SMFTP enumeration.
                default: throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
            }
        }
    }
}
