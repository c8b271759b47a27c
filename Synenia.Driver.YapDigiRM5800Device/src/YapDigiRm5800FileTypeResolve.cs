/*
 * Maps the driver's generic file types onto this device's own file types and picks the decode or
 * encode job for each. Callers resolve a generic type with Resolve first, then pass the result
 * with the device to GetDecodeJob or GetEncodeJob. Resolve answers Unknown for anything it does
 * not map. Both job factories throw YapDeviceFileNotSupportedException for types they have no case
 * for, Unknown included. Each factory call builds a new job instance, and several preset and
 * template types reuse the SMFTP device's jobs.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiRM5800Device.Jobs;
using Synenia.Driver.YapDigiRM5800Device.Jobs.PluMultiMedia;
using Synenia.Driver.YapDigiRM5800Device.Jobs.PrintFormat;
using Synenia.Driver.YapDigiRM5800Device.Jobs.PrintFormat.PrintFormatField;
using Synenia.Driver.YapDigiRM5800Device.Jobs.ScaleData;
using Synenia.Driver.YapDigiRM5800Device.Jobs.Plu;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiRM5800Device.Enums;

namespace Synenia.Driver.YapDigiRM5800Device
{
    /// <summary>
    /// Its own methods use no fields and work only from their arguments.
    /// </summary>
    public class YapDigiRm5800FileTypeResolve : SupportedFileTypeResolver
    {
        /// <summary>
        /// A pure lookup from generic to device type, in which several generic types can share one
        /// device type.
        /// </summary>
        public YapDigiRm5800SupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                // Images map directly, and the device's image jobs handle the combined image and
                // sub number code.
                case YapDeviceSupportedFileTypes.ImageFile:
                    return YapDigiRm5800SupportedFileTypes.ImageFile;

              // Both preset key and key assignment preset files resolve to the same device preset
              // key file, so they share one decoder and one encoder.
              case YapDeviceSupportedFileTypes.PresetKeyFile:
              case YapDeviceSupportedFileTypes.KeyAssignmentPresetFile:
                    return YapDigiRm5800SupportedFileTypes.PresetKeyFile;
                    
                case YapDeviceSupportedFileTypes.KeyAssignmentElementFile:
                    return YapDigiRm5800SupportedFileTypes.PresetKeyElementFile;
                    
                case YapDeviceSupportedFileTypes.KeyAssignmentLayoutFile:
                    return YapDigiRm5800SupportedFileTypes.PresetLayoutFile;
                    
                case YapDeviceSupportedFileTypes.ButtonTemplatePresetFile:
                    return YapDigiRm5800SupportedFileTypes.PresetButtonTemplateFile;
                    
                case YapDeviceSupportedFileTypes.ButtonTemplateElesmtFile:
                    return YapDigiRm5800SupportedFileTypes.PresetButtonTemplateElementFile;
                    
                // The global free button arrangement types become this device's playlist header
                // and playlist files, which the playlist jobs below handle.
                case YapDeviceSupportedFileTypes.GlobalFreeButtonArrangementHeaderFile:
                    return YapDigiRm5800SupportedFileTypes.PlaylistHeaderFile;
                    
                case YapDeviceSupportedFileTypes.GlobalFreeButtonArrangementFile:
                    return YapDigiRm5800SupportedFileTypes.PlaylistFile;

                case YapDeviceSupportedFileTypes.PluFile:
                    return YapDigiRm5800SupportedFileTypes.PLUFile;
                    
                // Label layout and label parts map to print format and print format field.
                case YapDeviceSupportedFileTypes.PrintLabelLayoutFile:
                    return YapDigiRm5800SupportedFileTypes.PrintFormatFile;
                    
                case YapDeviceSupportedFileTypes.PrintLabelPartsFile:
                    return YapDigiRm5800SupportedFileTypes.PrintFormatFieldFile;
                    
                // GetEncodeJob falls to its default and throws for ScaleDataFile, so this type can
                // be decoded but not encoded here.
                case YapDeviceSupportedFileTypes.ScaleDataFile:
                    return YapDigiRm5800SupportedFileTypes.ScaleDataFile;

                // Container, password and multimedia types map one-to-one by name.
                case YapDeviceSupportedFileTypes.PluContainerFile:
                    return YapDigiRm5800SupportedFileTypes.PluContainerFile;
                case YapDeviceSupportedFileTypes.PluMainGroupContainerFile:
                    return YapDigiRm5800SupportedFileTypes.PluMainGroupContainerFile;
                case YapDeviceSupportedFileTypes.MainGroupAdvancedContainerFile:
                    return YapDigiRm5800SupportedFileTypes.MainGroupAdvancedContainerFile;
                case YapDeviceSupportedFileTypes.PasswordFile:
                    return YapDigiRm5800SupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.PluMultiMedia:
                    return YapDigiRm5800SupportedFileTypes.PluMultiMedia;

              // Unknown is returned rather than thrown, and the job factories throw when they are
              // handed it.
              default:
                    return YapDigiRm5800SupportedFileTypes.Unknown;

            }
        }

        /// <summary>
        /// Builds a new decoder for the device file type, passing device to its constructor;
        /// Unknown and any type without a case throw.
        /// </summary>
        public DigiDecodeJob GetDecodeJob(YapDigiRM5800Device device, YapDigiRm5800SupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                // Images use this device's decoder, which splits the combined image code and
                // rebuilds the bitmap from hex.
                case YapDigiRm5800SupportedFileTypes.ImageFile:
                    return new YapDigiRm5800DecodeImageCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetKeyFile:
                    // Preset key, layout and button template files reuse the SMFTP device's CSV
                    // decoders unchanged.
                    return new Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPDecodePresetKey2CsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetKeyElementFile:
                    return new YapDigiSMFTPDecodePresetKey2ElementCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetLayoutFile:
                    return new YapDigiSMFTPDecodePresetLayoutCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetButtonTemplateFile:
                    return new YapDigiSMFTPDecodePresetButtonTemplateCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetButtonTemplateElementFile:
                    return new YapDigiSMFTPDecodePresetButtonTemplateElementCsvJob(device);

                // Playlist header and playlist records use the device's own decoders.
                case YapDigiRm5800SupportedFileTypes.PlaylistHeaderFile:
                    return new YapDigiRM5800DecodePlaylistHeaderCSVJob(device);
                case YapDigiRm5800SupportedFileTypes.PlaylistFile:
                    return new YapDigiRM5800DecodePlayListCSVJob(device);

                // PLU decoding is device-specific, while GetEncodeJob writes PLU files with the
                // SMFTP encoder.
                case YapDigiRm5800SupportedFileTypes.PLUFile:
                    return new YapDigiRM5800DecodePluCsvJob(device);

                case YapDigiRm5800SupportedFileTypes.PrintFormatFile:
                    return new YapDigiRm5800DecodePrintFormatCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PrintFormatFieldFile:
                    return new YapDigiRm5800DecodePrintFormatFieldCsvJob(device);

                case YapDigiRm5800SupportedFileTypes.ScaleDataFile:
                    return new YapDigiRm5800DecodeScaleDataFileCsvJob(device);

                // The container and password types pair with encoders of the same names in
                // GetEncodeJob.
                case YapDigiRm5800SupportedFileTypes.PluContainerFile:
                    return new YapDigiRM5800DecodePluContainerJob(device);
                case YapDigiRm5800SupportedFileTypes.PluMainGroupContainerFile:
                    return new YapDigiRM5800DecodePluMainGroupContainerJob(device);
                case YapDigiRm5800SupportedFileTypes.MainGroupAdvancedContainerFile:
                    return new YapDigiRM5800DecodeMainGroupAdvancedContainerJob(device);
                case YapDigiRm5800SupportedFileTypes.PasswordFile:
                    return new YapDigiRM5800DecodePasswordCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PluMultiMedia:
                    return new YapDigiRM5800DecodePluMultiMediaCsvJob(device);

                // Reached for Unknown and for any type without a case; the message carries the
                // enum name.
                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
            }
        }

        /// <summary>
        /// The counterpart of GetDecodeJob for writing, where every case builds a new encoder for
        /// device.
        /// </summary>
        public DigiEncodeJob GetEncodeJob(YapDigiRM5800Device device, YapDigiRm5800SupportedFileTypes smSupportedFileType)
        {
            switch (smSupportedFileType)
            {
                // The image encoder writes deletion lines for the image number before the record
                // and splits long pixel data.
                case YapDigiRm5800SupportedFileTypes.ImageFile:
                    return new YapDigiRm5800EncodeImageCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetKeyFile:
                    return new Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPEncodePresetKey2CsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetKeyElementFile:
                    return new YapDigiSMFTPEncodePresetKey2ElementCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetLayoutFile:
                    return new YapDigiSMFTPEncodePresetLayoutCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetButtonTemplateFile:
                    return new YapDigiSMFTPEncodePresetButtonTemplateCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PresetButtonTemplateElementFile:
                    return new YapDigiSMFTPEncodePresetButtonTemplateElementCsvJob(device);

                case YapDigiRm5800SupportedFileTypes.PlaylistHeaderFile:
                    return new YapDigiRM5800EncodePlaylistHeaderCSVJob(device);
                case YapDigiRm5800SupportedFileTypes.PlaylistFile:
                    return new YapDigiRM5800EncodePlaylistCSVJob(device);

                // PLU files are written with the SMFTP encoder rather than a device-specific one.
                case YapDigiRm5800SupportedFileTypes.PLUFile:
                    return new YapDigiSMFTPEncodePlucsvJob(device);

                // The print format and print format field encoders are this device's own.
                case YapDigiRm5800SupportedFileTypes.PrintFormatFile:
                    return new YapDigiRm5800EncodePrintFormatCsvJob(device);
                case YapDigiRm5800SupportedFileTypes.PrintFormatFieldFile:
                    return new YapDigiRm5800EncodePrintFormatFieldCsvJob(device);

                case YapDigiRm5800SupportedFileTypes.PluContainerFile:
                    return new YapDigiRM5800EncodePluContainerJob(device);
                case YapDigiRm5800SupportedFileTypes.PluMainGroupContainerFile:
                    return new YapDigiRM5800EncodePluMainGroupContainerJob(device);
                case YapDigiRm5800SupportedFileTypes.MainGroupAdvancedContainerFile:
                    return new YapDigiRM5800EncodeMainGroupAdvancedContainerJob(device);
                    
                case YapDigiRm5800SupportedFileTypes.PasswordFile:
                    return new YapDigiRM5800EncodePasswordCsvJob(device);
                    
                case YapDigiRm5800SupportedFileTypes.PluMultiMedia:
                    return new YapDigiRM5800EncodePluMultiMediaCsvJob(device);
                    
                // ScaleDataFile and Unknown land here and throw, with the type name in the
                // message.
                default:
                    throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());

            }
        }

    }


}
