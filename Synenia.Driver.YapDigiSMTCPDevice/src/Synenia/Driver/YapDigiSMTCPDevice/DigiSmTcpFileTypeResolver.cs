/*
 * Translates a file type from the generic device enum into the SM TCP driver's own enum, then
 * picks the decode or encode job class that handles that type over TCP for a given device. Resolve
 * matches members by name, one to one, and throws YapDeviceFileNotSupportedException for anything
 * it does not list. GetDecodeJob and GetEncodeJob take the driver-specific value that Resolve
 * returns, together with the device, and construct a fresh job bound to that device. Every type
 * Resolve yields has a decode job, while nine of them have no encode job and make GetEncodeJob
 * throw.
 */
namespace Synenia.Driver.YapDigiSMTCPDevice
{
    using Synenia.Driver.YapDevice;
    using Synenia.Driver.YapDevice.Exceptions;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
    using Synenia.Driver.YapDevice.Enums;

    /// <summary>
    /// Declares no fields of its own, so results depend only on the arguments. The device is handed
    /// to each job request rather than stored, which lets one instance produce jobs for different
    /// devices.
    /// </summary>
    public class DigiSmTcpFileTypeResolver : SupportedFileTypeResolver
    {
        /// <summary>
        /// Maps by identical member name rather than numeric value, so the two enums can number
        /// their members differently without breaking the mapping. A generic type gets through only
        /// if it has an explicit case here. For example, YapDeviceSupportedFileTypes.PLUFile
        /// returns YapDigiSMTCPSupportedFileTypes.PLUFile, while a generic member with no case
        /// falls out of the switch.
        /// </summary>
        public YapDigiSMTCPSupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            // There is no default branch, and every listed case returns. Control therefore leaves
            // the switch only for unlisted values and reaches the throw below. A file type added
            // to the SM driver needs a case here as well as one in GetDecodeJob, and one in
            // GetEncodeJob if it is to be writable.
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.AdvertisementFile:
                    return YapDigiSMTCPSupportedFileTypes.AdvertisementFile;
                case YapDeviceSupportedFileTypes.AllergenFile:
                    return YapDigiSMTCPSupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.ClerkFile:
                    return YapDigiSMTCPSupportedFileTypes.ClerkFile;
                case YapDeviceSupportedFileTypes.ClerkTotalFile:
                    return YapDigiSMTCPSupportedFileTypes.ClerkTotalFile;
                case YapDeviceSupportedFileTypes.CountryFile:
                    return YapDigiSMTCPSupportedFileTypes.CountryFile;
                case YapDeviceSupportedFileTypes.CuttingHallFile:
                    return YapDigiSMTCPSupportedFileTypes.CuttingHallFile;
                case YapDeviceSupportedFileTypes.DepartmentFile:
                    return YapDigiSMTCPSupportedFileTypes.DepartmentFile;
                case YapDeviceSupportedFileTypes.DepartmentTotalFile:
                    return YapDigiSMTCPSupportedFileTypes.DepartmentTotalFile;
                case YapDeviceSupportedFileTypes.DiagnosticFile:
                    return YapDigiSMTCPSupportedFileTypes.DiagnosticFile;
                case YapDeviceSupportedFileTypes.FlexiBarcodeFile:
                    return YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile;
                case YapDeviceSupportedFileTypes.ImageFile:
                    return YapDigiSMTCPSupportedFileTypes.ImageFile;
                case YapDeviceSupportedFileTypes.IngredientFile:
                    return YapDigiSMTCPSupportedFileTypes.IngredientFile;
                case YapDeviceSupportedFileTypes.LogoFile:
                    return YapDigiSMTCPSupportedFileTypes.LogoFile;
                case YapDeviceSupportedFileTypes.MainGroupFile:
                    return YapDigiSMTCPSupportedFileTypes.MainGroupFile;
                case YapDeviceSupportedFileTypes.MainGroupTotalFile:
                    return YapDigiSMTCPSupportedFileTypes.MainGroupTotalFile;
                case YapDeviceSupportedFileTypes.PasswordFile:
                    return YapDigiSMTCPSupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.PLUFile:
                    return YapDigiSMTCPSupportedFileTypes.PLUFile;
                case YapDeviceSupportedFileTypes.PLUTotalFile:
                    return YapDigiSMTCPSupportedFileTypes.PLUTotalFile;
                case YapDeviceSupportedFileTypes.PLUTransactionFile:
                    return YapDigiSMTCPSupportedFileTypes.PLUTransactionFile;
                case YapDeviceSupportedFileTypes.PresetKeyFile:
                    return YapDigiSMTCPSupportedFileTypes.PresetKeyFile;
                case YapDeviceSupportedFileTypes.PrintFormatFile:
                    return YapDigiSMTCPSupportedFileTypes.PrintFormatFile;
                case YapDeviceSupportedFileTypes.ProductionPlaceFile:
                    return YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile;
                case YapDeviceSupportedFileTypes.TotalReceiptBufferFile:
                    return YapDigiSMTCPSupportedFileTypes.TotalReceiptBufferFile;
                case YapDeviceSupportedFileTypes.ScrollingMessageFile:
                    return YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile;
                case YapDeviceSupportedFileTypes.ScrollSequenceFile:
                    return YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile;
                case YapDeviceSupportedFileTypes.ShopNameFile:
                    return YapDigiSMTCPSupportedFileTypes.ShopNameFile;
                case YapDeviceSupportedFileTypes.SlaughterhouseFile:
                    return YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile;
                case YapDeviceSupportedFileTypes.SpecialMessageFile:
                    return YapDigiSMTCPSupportedFileTypes.SpecialMessageFile;
                case YapDeviceSupportedFileTypes.SystemFile:
                    return YapDigiSMTCPSupportedFileTypes.SystemFile;
                case YapDeviceSupportedFileTypes.TextFile:
                    return YapDigiSMTCPSupportedFileTypes.TextFile;
                case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
                    return YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile;
                case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
                    return YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile;
                case YapDeviceSupportedFileTypes.TraceabilityFile:
                    return YapDigiSMTCPSupportedFileTypes.TraceabilityFile;
                case YapDeviceSupportedFileTypes.TraceabilityKindFile:
                    return YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile;
                case YapDeviceSupportedFileTypes.TrayFile:
                    return YapDigiSMTCPSupportedFileTypes.TrayFile;
                case YapDeviceSupportedFileTypes.TaxFile:
                    return YapDigiSMTCPSupportedFileTypes.TaxFile;
                // ScaleDataFile and SpecificationFile resolve normally here but only have decode
                // jobs. Resolving them succeeds, and the failure comes later if an encode job is
                // requested.
                case YapDeviceSupportedFileTypes.ScaleDataFile:
                    return YapDigiSMTCPSupportedFileTypes.ScaleDataFile;
                case YapDeviceSupportedFileTypes.SpecificationFile:
                    return YapDigiSMTCPSupportedFileTypes.SpecificationFile;
            }

            // The exception carries the enum value's text. For a named member that is its name.
            // For a value that is no defined member, such as (YapDeviceSupportedFileTypes)999,
            // Enum.ToString yields the digits, so the message reads 999.
            throw new YapDeviceFileNotSupportedException(supportedFileType.ToString());
        }

        /// <summary>
        /// Returns a new decode job constructed with the given device on every call, with nothing
        /// cached, so two calls for the same device and type give two separate job objects. Every
        /// value Resolve can return has a case here, including the total, transaction, receipt
        /// buffer, diagnostic, scale data and specification types that GetEncodeJob rejects. The
        /// declared return type is the DigiDecodeJob base from the YapDigiDevice.Jobs namespace, so
        /// callers work through that base rather than the concrete SM TCP classes.
        /// </summary>
        public Synenia.Driver.YapDigiDevice.Jobs.DigiDecodeJob GetDecodeJob(YapDigiSMTCPDevice device, YapDigiSMTCPSupportedFileTypes smSupportedFileType)
        {
            // The cases follow a different order from Resolve, with ScaleDataFile and
            // SpecificationFile placed among the S entries. When checking that all types are
            // covered, compare by member name, not by position.
            switch (smSupportedFileType)
            {
                case YapDigiSMTCPSupportedFileTypes.AdvertisementFile:
                    return new YapDigiSMTCPDecodeAdvertisementTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.AllergenFile:
                    return new YapDigiSMTCPDecodeAllergenTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ClerkFile:
                    return new YapDigiSMTCPDecodeClerkTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ClerkTotalFile:
                    return new YapDigiSMTCPDecodeClerkTotalTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.CountryFile:
                    return new YapDigiSMTCPDecodeCountryTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.CuttingHallFile:
                    return new YapDigiSMTCPDecodeCuttingHallTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.DepartmentFile:
                    return new YapDigiSMTCPDecodeDepartmentTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.DepartmentTotalFile:
                    return new YapDigiSMTCPDecodeDepartmentTotalTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.DiagnosticFile:
                    return new YapDigiSMTCPDecodeDiagnosticFileTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile:
                    return new YapDigiSMTCPDecodeFlexiBarcodeTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ImageFile:
                    return new YapDigiSMTCPDecodeImageTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.IngredientFile:
                    return new YapDigiSMTCPDecodeIngredientTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.LogoFile:
                    return new YapDigiSMTCPDecodeLogoTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.MainGroupFile:
                    return new YapDigiSMTCPDecodeMainGroupTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.MainGroupTotalFile:
                    return new YapDigiSMTCPDecodeMainGroupTotalTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PasswordFile:
                    return new YapDigiSMTCPDecodePasswordTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PLUFile:
                    return new YapDigiSMTCPDecodePluTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PLUTotalFile:
                    return new YapDigiSMTCPDecodePluTotalTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PLUTransactionFile:
                    return new YapDigiSMTCPDecodePluTransactionTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PresetKeyFile:
                    return new YapDigiSMTCPDecodePresetKeyTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PrintFormatFile:
                    return new YapDigiSMTCPDecodePrintFormatTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiSMTCPDecodeProductionPlaceTcpJob(device);
                // Here the job class name adds RealTime to the file type name, but the mapping is
                // still one file type to one decode job.
                case YapDigiSMTCPSupportedFileTypes.TotalReceiptBufferFile:
                    return new YapDigiSMTCPDecodeRealTimeTotalReceiptBufferTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ScaleDataFile:
                    return new YapDigiSMTCPDecodeScaleDataTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile:
                    return new YapDigiSMTCPDecodeScrollingMessageTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile:
                    return new YapDigiSMTCPDecodeScrollSequenceTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ShopNameFile:
                    return new YapDigiSMTCPDecodeShopNameTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSMTCPDecodeSlaughterhouseTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSMTCPDecodeSpecialMessageTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SpecificationFile:
                    return new YapDigiSMTCPDecodeSpecificationTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SystemFile:
                    return new YapDigiSMTCPDecodeSystemFileTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TextFile:
                    return new YapDigiSMTCPDecodeTextTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiSMTCPDecodeTraceabilityBreedTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiSMTCPDecodeTraceabilityCategoryTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityFile:
                    return new YapDigiSMTCPDecodeTraceabilityTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiSMTCPDecodeTraceabilityKindTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TrayFile:
                    return new YapDigiSMTCPDecodeTrayTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TaxFile:
                    return new YapDigiSMTCPDecodeTaxTcpJob(device);
                // Reached only for SM values that Resolve never returns, such as a cast integer or
                // any SM member without a generic counterpart. The message is that value's
                // ToString text.
                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }

        /// <summary>
        /// Builds a new encode job bound to the device, like GetDecodeJob, but covers fewer types.
        /// ClerkTotalFile, DepartmentTotalFile, DiagnosticFile, MainGroupTotalFile, PLUTotalFile,
        /// PLUTransactionFile, TotalReceiptBufferFile, ScaleDataFile and SpecificationFile have no
        /// case here and go to the default throw. So a type that decodes fine, for example
        /// PLUTotalFile, still throws YapDeviceFileNotSupportedException when an encode job is
        /// asked for. Check this set before offering a write path for a type.
        /// </summary>
        public Synenia.Driver.YapDigiDevice.Jobs.DigiEncodeJob GetEncodeJob(YapDigiSMTCPDevice device, YapDigiSMTCPSupportedFileTypes smSupportedFileType)
        {
            // Each remaining case pairs an SM file type with the encode job of the same base name.
            // Adding a case is all it takes to make another resolved type writable, provided the
            // matching encode job class exists.
            switch (smSupportedFileType)
            {
                case YapDigiSMTCPSupportedFileTypes.AdvertisementFile:
                    return new YapDigiSMTCPEncodeAdvertisementTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.AllergenFile:
                    return new YapDigiSMTCPEncodeAllergenTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ClerkFile:
                    return new YapDigiSMTCPEncodeClerkTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.CountryFile:
                    return new YapDigiSMTCPEncodeCountryTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.CuttingHallFile:
                    return new YapDigiSMTCPEncodeCuttingHallTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.DepartmentFile:
                    return new YapDigiSMTCPEncodeDepartmentTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile:
                    return new YapDigiSMTCPEncodeFlexiBarcodeTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ImageFile:
                    return new YapDigiSMTCPEncodeImageTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.IngredientFile:
                    return new YapDigiSMTCPEncodeIngredientTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.LogoFile:
                    return new YapDigiSMTCPEncodeLogoTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.MainGroupFile:
                    return new YapDigiSMTCPEncodeMainGroupTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PasswordFile:
                    return new YapDigiSMTCPEncodePasswordTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PLUFile:
                    return new YapDigiSMTCPEncodePluTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PresetKeyFile:
                    return new YapDigiSMTCPEncodePresetKeyTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.PrintFormatFile:
                    return new YapDigiSMTCPEncodePrintFormatTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiSMTCPEncodeProductionPlaceTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile:
                    return new YapDigiSMTCPEncodeScrollingMessageTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile:
                    return new YapDigiSMTCPEncodeScrollSequenceTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.ShopNameFile:
                    return new YapDigiSMTCPEncodeShopNameTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSMTCPEncodeSlaughterhouseTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSMTCPEncodeSpecialMessageTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.SystemFile:
                    return new YapDigiSMTCPEncodeSystemFileTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TextFile:
                    return new YapDigiSMTCPEncodeTextTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiSMTCPEncodeTraceabilityBreedTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiSMTCPEncodeTraceabilityCategoryTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityFile:
                    return new YapDigiSMTCPEncodeTraceabilityTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiSMTCPEncodeTraceabilityKindTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TrayFile:
                    return new YapDigiSMTCPEncodeTrayTcpJob(device);
                case YapDigiSMTCPSupportedFileTypes.TaxFile:
                    return new YapDigiSMTCPEncodeTaxTcpJob(device);
                // The message is the SM member's name, for example PLUTotalFile, so it shows which
                // type was refused. It does not show whether the refusal came from Resolve,
                // GetDecodeJob or this method, since all three throw the same exception type with
                // the same kind of message.
                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }
    }
}
