/*
 * Translates a print-format field name into the placeholder token the SM5500 uses for it: "%%"
 * followed by a three-digit number. Only the 23 names listed are supported, and any other name is
 * rejected with an exception.
 */
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiSM5500Device
{
   internal class Sm5500FieldNameHelper
   {
      /// <summary>
      /// Tokens do not follow enum order. 102 to 109 are consecutive and 110 and 111 are skipped.
      /// InfomatData7 and 8 take 112 and 113, ahead of InfomatData5 and 6 at 114 and 115.
      /// </summary>
      public string GetValue(YapFieldNames fieldName)
      {
         switch (fieldName)
         {
            case YapFieldNames.InfomatData3: return "%%102";
            case YapFieldNames.InfomatData4: return "%%103";
            case YapFieldNames.IndicatorPlu1: return "%%104";
            case YapFieldNames.IndicatorPlu2: return "%%105";
            case YapFieldNames.VideoPlu1: return "%%106";
            case YapFieldNames.VideoPlu2: return "%%107";
            case YapFieldNames.VideoPlu3: return "%%108";
            case YapFieldNames.VideoPlu4: return "%%109";
            case YapFieldNames.InfomatData7: return "%%112";
            case YapFieldNames.InfomatData8: return "%%113";
            case YapFieldNames.InfomatData5: return "%%114";
            case YapFieldNames.InfomatData6: return "%%115";
            case YapFieldNames.DynamicReceipt1: return "%%116";
            case YapFieldNames.DynamicReceipt2: return "%%117";
            case YapFieldNames.InfomatData9: return "%%118";
            case YapFieldNames.InfomatData10: return "%%119";
            case YapFieldNames.InfomatData11: return "%%120";
            case YapFieldNames.MasterReceiptData7: return "%%121";
            case YapFieldNames.VideoData7: return "%%122";
            case YapFieldNames.VideoData8Barcode: return "%%123";
            case YapFieldNames.MasterReceiptData8: return "%%124";
            case YapFieldNames.MasterReceiptData9: return "%%125";
            case YapFieldNames.MasterReceiptData10: return "%%126";
            // The exception carries the enum name from ToString, so the caller can see which field
            // was refused.
            default:
               throw new YapDeviceFileNotSupportedException(fieldName.ToString());
         }
      }
   }
}
