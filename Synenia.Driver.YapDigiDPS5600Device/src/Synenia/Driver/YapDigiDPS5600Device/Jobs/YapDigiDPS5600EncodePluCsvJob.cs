/*
 * Builds one CSV line for a YapDigiPluFile in the positional layout that the PLU decode job reads,
 * writes it to the given stream and flushes it. Fields are appended in fixed order, each closed by
 * a comma, with empty or zero fields at positions the code does not fill, so a field added or
 * dropped shifts everything after it. Many properties use -1 for absent, which becomes a flag of 0
 * and an empty or 0 value. Enums are mapped back to device codes through base class helpers, and
 * IsInHoursMode and GetSellByHours can turn the sell-by date and time into one hour count.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodePluCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodePluCsvJob(YapDigiAbstractDevice device)
      : base(device)
    {
    }

    /// <summary>
    /// supportedFile must be a YapDigiPluFile: the as cast gives null for any other type, and the
    /// first member access then throws NullReferenceException.
    /// </summary>
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      var plu = supportedFile as YapDigiPluFile;

      // A non-zero label format is shifted 20 enum steps before GetLabelType maps it; 0 stays 0.
      var yapLabel1Format = plu.Label1Format > 0 ? plu.Label1Format + 20 : 0;
      var yapLabel2Format = plu.Label2Format > 0 ? plu.Label2Format + 20 : 0;
      var yapGrandTotalFormat = plu.LabelGrandTotalFormat > 0 ? plu.LabelGrandTotalFormat + 20 : 0;
      var yapSubTotalFormat = plu.LabelSubTotalFormat > 0 ? plu.LabelSubTotalFormat + 20 : 0;

      var toWrite = string.Empty;

      //Yyyymmdd
      toWrite += DateTime.Now.ToString("yyyyMMdd") + ",";
      //hhmmss
      toWrite += ",";
      //Unknown
      toWrite += "0,";

      //PLU Info
      toWrite += plu.PLUNumber + ",";
      // Convert.ToByte turns the bool into 0 or 1.
      toWrite += Convert.ToByte(plu.FlagForDeleting) + ",";
      var tupleBarcode = GetBarcodeFormatType(plu.BarcodeFormat, plu.BarcodeRightSide);
      toWrite += GetEanData(plu.EANData, tupleBarcode) + ",";
      // With no barcode format the type field is left empty rather than written as 0.
      if (plu.BarcodeFormat != YapBarcodeFormatTypes.YapBarcodeFormatNone)
        toWrite += (int) tupleBarcode + ",";
      else
        toWrite += ",";

      int maxCommodityLength, commodityLength;
      var commodityStringCount = plu.CommodityTexts.Count;
      for (var z = 0; z < 5; z++)
        if (z < commodityStringCount)
        {
          // Texts are limited to 110 characters after quotes are doubled; a cut that would split
          // a doubled quote is moved one character back.
          maxCommodityLength = 55 * 2;
          var item = plu.CommodityTexts[z];
          // The doubling is done on a local copy, so the passed object keeps its text.
          var escapedText = item.Text.Replace("\"", "\"\"");
          commodityLength = escapedText.Length;
          if (commodityLength > maxCommodityLength)
          {
            commodityLength = maxCommodityLength;
            // An odd count of quote characters in the cut prefix means a doubled quote was split;
            // Split then gives an even number of parts and one character is dropped. Example: 109
            // letters plus one quote split into 2 parts, so 109 characters are kept.
            if (escapedText.Substring(0, commodityLength).Split('"').Length % 2 == 0) commodityLength--;
          }

          toWrite += (int) GetFontSize(item.FontSize) + ",";
          toWrite += "\"";
          for (var i = 0; i < commodityLength; i++)
          {
            toWrite += escapedText[i];
            maxCommodityLength--;
          }
          toWrite += "\",";
        }
        else
          toWrite += ",,";

      //PLU Group Information
      toWrite += plu.MainGroupCode + ",";
      if (plu.IsWeighted)
        toWrite += "0,";
      else
        toWrite += "4,";
      toWrite += "0,";
      toWrite += plu.UnitPrice + ",";
      toWrite += "0,"; //Unknown value?
      toWrite += "0,"; //Unknown value?

      //Unit price information
      toWrite += (int) GetQuantitySymbolType(plu.QuantitySymbolType) + ",";
      toWrite += plu.Quantity + ",";


      //Tare section
      toWrite += plu.PLUTare + ",";

      //Date information section
      if (plu.PackedDate > -1)
      {
        // A PackedDate of -1 means none, and then both flag and value are 0.
        toWrite += "1,";
        toWrite += plu.PackedDate + ",";
      }
      else
      {
        toWrite += "0,";
        toWrite += "0,";
      }

      // Sell-by takes one of three forms: flag 2 with a total hour count in hours mode, flag 1
      // with the day count, or flag 0 with an empty value.
      if (IsInHoursMode(plu))
      {
        toWrite += "2,";
        toWrite += GetSellByHours(plu) + ",";
      }
      else if (plu.SellByDate > -1)
      {
        toWrite += "1,";
        toWrite += plu.SellByDate + ",";
      }
      else
      {
        toWrite += "0,";
        toWrite += ",";
      }

      if (plu.UsedByDate > -1)
      {
        toWrite += "1,";
        toWrite += plu.UsedByDate + ",";
      }
      else
      {
        toWrite += "0,";
        toWrite += "0,";
      }

      if (plu.PackedTimeEnabled)
        toWrite += "1,";
      else
        toWrite += "0,";
      // Times go out as four hhmm digits, so 9:05 becomes "0905"; seconds are dropped and a null
      // time becomes "0".
      if (plu.PackedTime != null)
        toWrite += string.Format("{0:00}{1:00}", plu.PackedTime.Value.Hours, plu.PackedTime.Value.Minutes) + ",";
      else
        toWrite += "0,";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      //labeler
      toWrite += ((int) plu.Labeler) + ",";

      //yes!! finally...
      if (plu.LinkedAdvertisementNumber > -1)
        toWrite += plu.LinkedAdvertisementNumber + ",";
      else
        toWrite += "0,";

      if (plu.ProductionPlaceNumber > -1)
        toWrite += plu.ProductionPlaceNumber + ",";
      else
        toWrite += "0,";

      // Image numbers are written with no zero check, in the same slot order the decode job reads.
      toWrite += "" + plu.Images[0] + ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      int linkedTextsCount = plu.LinkedTexts.Count;
      for (var z = 0; z < 5; z++)
        if (z < linkedTextsCount)
          toWrite += plu.LinkedTexts[z] + ",";
        else
          toWrite += "0,";

      // Label codes go out 49 below the value GetLabelType returns, the counterpart of the +49
      // added when decoding.
      if (yapLabel1Format != YapLabelTypes.YapLabelNoFormat)
        toWrite += ((int) GetLabelType(yapLabel1Format) - 49) + ",";
      else
        toWrite += ",";

      if (yapLabel2Format != YapLabelTypes.YapLabelNoFormat)
        toWrite += ((int) GetLabelType(yapLabel2Format) - 49) + ",";
      else
        toWrite += ",";

      //hopefully this is the last one :P
      if (plu.LinkedIngredientNumber > -1)
        toWrite += plu.LinkedIngredientNumber + ",";
      else
        toWrite += "0,";
      toWrite += ","; //Unknown
      toWrite += plu.MaxWeight + ",";
      toWrite += plu.MinWeight + ",";
      toWrite += "0,"; //Unknown?
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      //barcode freecodes
      toWrite += plu.AdditionalBarcodeData?.FreeCode1 + ",";
      toWrite += plu.AdditionalBarcodeData?.FreeCode2 + ",";
      toWrite += plu.AdditionalBarcodeData?.FreeCode3 + ",";
      // Cost goes out in hundredths, rounded to the nearest integer by Convert.ToInt64: 12.5
      // becomes 1250.
      toWrite += Convert.ToInt64(plu.Cost*100) + ",";

      toWrite += "0,"; //Global Barcode(FreeCode)
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      toWrite += "" + plu.Images[7] + ",";
      toWrite += "" + plu.Images[8] + ",";
      toWrite += "" + plu.Images[4] + ",";
      toWrite += "" + plu.Images[5] + ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      if (plu.LinkedSpecialMessageNumber > -1)
        toWrite += plu.LinkedSpecialMessageNumber + ",";
      else
        toWrite += "0,";

      toWrite += "" + plu.Images[9] + ",";
      toWrite += "" + plu.Images[6] + ",";
      toWrite += "" + plu.Images[1] + ",";
      toWrite += "" + plu.Images[2] + ",";
      toWrite += "" + plu.Images[3] + ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += "0,"; //Unknown
      toWrite += ","; //Unknown

      toWrite += "0,"; //Unknown        
      toWrite += plu.TraceabilityNumber + ",";
      toWrite += Convert.ToInt32(plu.BeefLabeling) + ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      // A ShopCode of -1 leaves the field empty; the decode job skips this position.
      if (plu.ShopCode != -1)
        toWrite += plu.ShopCode + ",";
      else
        toWrite += ",";

      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      if (plu.SellByTimeEnabled)
        toWrite += "1,";
      else
        toWrite += "0,";
      if (plu.SellByTime != null)
        toWrite += string.Format("{0:00}{1:00}", plu.SellByTime.Value.Hours, plu.SellByTime.Value.Minutes) + ",";
      else
        toWrite += "0,";
      toWrite += ",,,,,";

      if (plu.LinkedStorageTemperatureNumber > -1)
        toWrite += plu.LinkedStorageTemperatureNumber + ",";
      else
        toWrite += "0,";

      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      toWrite += plu.AdditionalBarcodeData?.FreeCode4 + ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      // The second label format is written again here after a flag of 1, or as two empty fields
      // when there is none.
      if (yapLabel2Format != YapLabelTypes.YapLabelNoFormat)
      {
        toWrite += "1,";
        toWrite += ((int) GetLabelType(yapLabel2Format) - 49) + ",";
      }
      else
      {
        toWrite += ",";
        toWrite += ",";
      }


      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      //additional barcode section
      int barcodeFormatCount = plu.AdditionalBarcodeFormats.Count;
      // Six (data, type) pairs are always written: C and D barcodes carry their number and mapped
      // type, others go through GetEanData with their format code, and missing or null entries
      // become "0,0".
      for (var z = 0; z < 6; z++)
      {
        if (z < barcodeFormatCount && plu.AdditionalBarcodeFormats[z] != null)
        {
          var barcode = plu.AdditionalBarcodeFormats[z];
          if (barcode.BarcodeType == YapBarcodeTypes.YapCBarcodeData ||
              barcode.BarcodeType == YapBarcodeTypes.YapDBarcodeData)
          {
            toWrite += barcode.BarcodeNumber + ",";
            toWrite += (int) GetBarcodeType(barcode.BarcodeType) + ",";
          }
          else
          {
            tupleBarcode = GetBarcodeFormatType(barcode.EAN13Type, barcode.EAN13RightSide);
            toWrite += GetEanData(barcode.EAN13Data, tupleBarcode) + ",";
            if (barcode.EAN13Type != YapBarcodeFormatTypes.YapBarcodeFormatNone)
              toWrite += (int) tupleBarcode + ",";
            else
              toWrite += ",";
          }
        }
        else
        {
          toWrite += "0,";
          toWrite += "0,";
        }
      }

      if (yapSubTotalFormat != YapLabelTypes.YapLabelNoFormat)
        toWrite += ((int) GetLabelType(yapSubTotalFormat) - 49) + ",";
      else
        toWrite += ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      // Only the first of LinkedSecondTexts is written; an empty list leaves the field empty.
      if (plu.LinkedSecondTexts.Count > 0)
        toWrite += plu.LinkedSecondTexts[0] + ",";
      else
        toWrite += ",";
      toWrite += ","; //Unknown
      //10 undocumented stuff
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      // Linked texts 5 to 15 follow the first five, with missing ones padded as 0.
      for (var z = 5; z < 16; z++)
        if (z < linkedTextsCount)
          toWrite += plu.LinkedTexts[z] + ",";
        else
          toWrite += "0,";

      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += "" + plu.Images[0] + ",";
      toWrite += "" + plu.Images[1] + ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown

      if (yapLabel1Format != YapLabelTypes.YapLabelNoFormat)
        toWrite += ((int) GetLabelType(yapLabel1Format) - 49) + ",";
      else
        toWrite += ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ",,,,,,,,,,,,"; //Unknown        
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      toWrite += ","; //Unknown
      if (yapGrandTotalFormat != YapLabelTypes.YapLabelNoFormat)
        toWrite += ((int) GetLabelType(yapGrandTotalFormat) - 49) + ",";
      else
        toWrite += ",";
      toWrite += ","; //Unknown
      toWrite += ","; //Param cancel

      // The writer is flushed but not disposed, which would also close dataStream, so the stream
      // stays with the caller; WriteLine ends the record with a newline.
      var file = new StreamWriter(dataStream, CharacterEncoding);
      file.WriteLine(toWrite);
      file.Flush();
    }

    /// <summary>
    /// Hours mode needs sell-by time enabled and set, a non-zero hour part and a total of at most
    /// 999 hours. Example: SellByDate 41 with 1 h gives 985 and qualifies; SellByDate 42 with 1 h
    /// gives 1009, so the date form is used.
    /// </summary>
    private static bool IsInHoursMode(YapDigiPluFile plu)
    {
      return plu.SellByTimeEnabled && plu.SellByTime != null && (plu.SellByTime.Value.Hours > 0 && GetSellByHours(plu) <= 999);
    }

    /// <summary>
    /// Negative sell-by days count as 0; days times 24 plus the hours of SellByTime, minutes
    /// ignored. Without SellByTime the nullable sum is null and the result is 0. Example: 2 days
    /// and 5 h 30 min give 53.
    /// </summary>
    private static int GetSellByHours(YapDigiPluFile plu)
    {
      var dateMinutes = Math.Max(plu.SellByDate, 0)*24;
      int? hoursMinutes = plu.SellByTime?.Hours;
      int? tempMinutes = dateMinutes + hoursMinutes;
      return tempMinutes ?? 0;
    }
  }
}
