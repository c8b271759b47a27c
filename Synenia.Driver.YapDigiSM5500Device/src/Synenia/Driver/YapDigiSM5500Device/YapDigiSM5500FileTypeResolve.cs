/*
 * Picks the SM5500-specific handling for a file. Resolve turns a device-neutral
 * YapDeviceSupportedFileTypes value into a YapDigiSM5500SupportedFileTypes value, and GetDecodeJob
 * or GetEncodeJob turns that value plus a device into a new decode or encode job. The methods keep
 * no state, so each call builds a fresh job bound to the device passed in. The maps are not
 * symmetric: Resolve returns Unknown for an unmapped type instead of throwing, while both job
 * factories throw YapDeviceFileNotSupportedException for any type they lack.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device
{
   public class YapDigiSM5500FileTypeResolve : SupportedFileTypeResolver
   {
      /// <summary>
      /// A one-to-one mapping in which most targets add a File suffix to the source name, so PLU2
      /// becomes PLU2File, but BarcodeLookup keeps its name. Nothing here yields SystemFile, so
      /// that type reaches the job factories only when a caller passes it directly.
      /// </summary>
      public YapDigiSM5500SupportedFileTypes Resolve(YapDeviceSupportedFileTypes supportedFileType)
      {
         switch (supportedFileType)
         {
            case YapDeviceSupportedFileTypes.ContainerTable: return YapDigiSM5500SupportedFileTypes.ContainerTableFile;
            case YapDeviceSupportedFileTypes.InfomatData: return YapDigiSM5500SupportedFileTypes.InfomatFile;
            case YapDeviceSupportedFileTypes.Playlist: return YapDigiSM5500SupportedFileTypes.PlaylistFile;
            case YapDeviceSupportedFileTypes.PlaylistHeader: return YapDigiSM5500SupportedFileTypes.PlaylistHeaderFile;
            case YapDeviceSupportedFileTypes.PlaylistLog: return YapDigiSM5500SupportedFileTypes.PlaylistLogFile;
            case YapDeviceSupportedFileTypes.PresetGroupName:
               return YapDigiSM5500SupportedFileTypes.PresetGroupNameFile;
            case YapDeviceSupportedFileTypes.PresetKey: return YapDigiSM5500SupportedFileTypes.PresetKeyFile;
            case YapDeviceSupportedFileTypes.PLU2: return YapDigiSM5500SupportedFileTypes.PLU2File;
            case YapDeviceSupportedFileTypes.PLU3: return YapDigiSM5500SupportedFileTypes.PLU3File;
            case YapDeviceSupportedFileTypes.RTReceiptBuffer:
               return YapDigiSM5500SupportedFileTypes.RTReceiptBufferFile;
            case YapDeviceSupportedFileTypes.RTTotalReceiptBuffer:
               return YapDigiSM5500SupportedFileTypes.RTTotalReceiptBufferFile;
            case YapDeviceSupportedFileTypes.PrintFormat2: return YapDigiSM5500SupportedFileTypes.PrintFormat2File;
            case YapDeviceSupportedFileTypes.PrintFormat3: return YapDigiSM5500SupportedFileTypes.PrintFormat3File;
            case YapDeviceSupportedFileTypes.TagInfo: return YapDigiSM5500SupportedFileTypes.TagInfoFile;
            case YapDeviceSupportedFileTypes.TagRunState: return YapDigiSM5500SupportedFileTypes.TagRunStateFile;
            case YapDeviceSupportedFileTypes.PLU4: return YapDigiSM5500SupportedFileTypes.PLU4File;
            case YapDeviceSupportedFileTypes.Image: return YapDigiSM5500SupportedFileTypes.ImageFile;
            // BarcodeLookup resolves normally but has no case in GetDecodeJob or GetEncodeJob, so
            // asking for a job for it throws.
            case YapDeviceSupportedFileTypes.BarcodeLookup: return YapDigiSM5500SupportedFileTypes.BarcodeLookup;
            // Unmapped inputs become Unknown instead of throwing. The error surfaces later, when
            // Unknown is passed to either job factory and falls to its default branch.
            default:
               return YapDigiSM5500SupportedFileTypes.Unknown;
         }
      }

      /// <summary>
      /// The decode side covers 18 types: every type Resolve can return except BarcodeLookup, plus
      /// SystemFile. Each case passes the same device to the job's constructor, and callers receive
      /// one return type, YapDigiAbstractDecodeJob, whichever job was built.
      /// </summary>
      public YapDigiAbstractDecodeJob GetDecodeJob(
         YapDigiSM5500Device device,
         YapDigiSM5500SupportedFileTypes smSupportedFileType)
      {
         switch (smSupportedFileType)
         {
            case YapDigiSM5500SupportedFileTypes.ContainerTableFile:
               return new YapDigiSm5500DecodeContainerTableTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.ImageFile:
               return new YapDigiSm5500DecodeImageTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.InfomatFile:
               return new YapDigiSm5500DecodeInfomatTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PlaylistFile:
               return new YapDigiSm5500DecodePlaylistTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PlaylistHeaderFile:
               return new YapDigiSm5500DecodePlaylistHeaderTcpJob(device);
            // Playlist logs are decode-only, because GetEncodeJob has no PlaylistLogFile case.
            case YapDigiSM5500SupportedFileTypes.PlaylistLogFile:
               return new YapDigiSm5500DecodePlaylistLogTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PresetGroupNameFile:
               return new YapDigiSm5500DecodePresetGroupNameTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PresetKeyFile:
               return new YapDigiSm5500DecodePresetKeyTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PLU2File:
               return new YapDigiSm5500DecodePlu2TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PLU3File:
               return new YapDigiSm5500DecodePlu3TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PrintFormat2File:
               return new YapDigiSm5500DecodePrintFormat2TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PrintFormat3File:
               return new YapDigiSm5500DecodePrintFormat3TcpJob(device);
            // This is the only job here not named in the YapDigiSm5500Decode pattern. Its
            // qualified name Receipts.Jobs is resolved starting from the enclosing namespace. Like
            // RTTotalReceiptBufferFile below, it has no encode counterpart.
            case YapDigiSM5500SupportedFileTypes.RTReceiptBufferFile:
               return new Receipts.Jobs.ReceiptBufferJob(device);
            case YapDigiSM5500SupportedFileTypes.RTTotalReceiptBufferFile:
               return new YapDigiSm5500DecodeRealTimeTotalReceiptBufferTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.SystemFile:
               return new YapDigiSm5500DecodeSystemFileTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.TagInfoFile:
               return new YapDigiSm5500DecodeTagInfoFileTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.TagRunStateFile:
               return new YapDigiSm5500DecodeTagRunStateFileTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PLU4File:
               return new YapDigiSm5500DecodePlu4TcpJob(device);
            
            // Reached by Unknown, by BarcodeLookup and by any other value without a case, with the
            // enum name as the exception message.
            default:
               throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
         }
      }

      /// <summary>
      /// The encode side covers 15 types: the decode set minus PlaylistLogFile, RTReceiptBufferFile
      /// and RTTotalReceiptBufferFile. Asking to encode one of those three throws just as an
      /// unknown type does.
      /// </summary>
      public YapDigiAbstractEncodeJob GetEncodeJob(
         YapDigiSM5500Device device,
         YapDigiSM5500SupportedFileTypes smSupportedFileType)
      {
         switch (smSupportedFileType)
         {
            case YapDigiSM5500SupportedFileTypes.ContainerTableFile:
               return new YapDigiSm5500EncodeContainerTableTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.ImageFile:
               return new YapDigiSm5500EncodeImageTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.InfomatFile:
               return new YapDigiSm5500EncodeInfomatTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PlaylistFile:
               return new YapDigiSm5500EncodePlaylistTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PlaylistHeaderFile:
               return new YapDigiSm5500EncodePlaylistHeaderTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PresetGroupNameFile:
               return new YapDigiSm5500EncodePresetGroupNameTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PresetKeyFile:
               return new YapDigiSm5500EncodePresetKeyTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PLU2File:
               return new YapDigiSm5500EncodePlu2TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PLU3File:
               return new YapDigiSm5500EncodePlu3TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PrintFormat2File:
               return new YapDigiSm5500EncodePrintFormat2TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.PrintFormat3File:
               return new YapDigiSm5500EncodePrintFormat3TcpJob(device);
            case YapDigiSM5500SupportedFileTypes.SystemFile:
               return new YapDigiSm5500EncodeSystemFileTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.TagInfoFile:
               return new YapDigiSm5500EncodeTagInfoFileTcpJob(device);
            case YapDigiSM5500SupportedFileTypes.TagRunStateFile:
               return new YapDigiSM5500EncodeTagRunStateFileTCPJob(device);
            case YapDigiSM5500SupportedFileTypes.PLU4File:
               return new YapDigiSm5500EncodePlu4TcpJob(device);
            
            // The same failure as in GetDecodeJob, with the enum name as the message.
            default:
               throw new YapDeviceFileNotSupportedException(smSupportedFileType.ToString());
         }
      }
   }
}
