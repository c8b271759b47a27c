/*
 * Turns one already-split CSV record of a PLU entry into a YapDigiPluFile by walking a single
 * running index through the fields in a fixed order, reading the mapped ones and stepping over the
 * rest. The positions follow the layout that YapDigiDPS5600EncodePluCsvJob writes, so a field
 * added or dropped on one side shifts every later read unless both change together. Device codes
 * become model values through base class helpers such as GetBarcodeFormatType, GetFontSize and
 * GetLabelType. A parse failure outside the few guarded reads stops decoding, and the partly
 * filled object is returned marked as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600DecodePluCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
  {
    public YapDigiDPS5600DecodePluCsvJob(YapDigiAbstractDevice device)
      : base(device)
    {
    }

    /// <summary>
    /// Each read is fields[indexer++], so the index moves past a field before Int32.Parse runs on
    /// it, and a skipped field is a bare increment; if the array is shorter than the reads reach,
    /// the access throws and the record is flagged corrupted.
    /// </summary>
    public override YapDigiAbstractFile ProcessJob(string[] fields)
    {
      var plu = new YapDigiPluFile();

      // Position of the next field; it is also reported in CorruptedInfo, where after a failed
      // fields[indexer++] read it points one past the failing field.
      var indexer = 0;

      try
      {
        indexer++; //yyyymmdd
        indexer++; //NULL (hhmmss)
        indexer++;

        //PLU Information
        plu.PLUNumber = Int32.Parse(fields[indexer++]);
        // The encoder writes FlagForDeleting at this position as 0 or 1; decoding never sets that
        // flag.
        indexer++;

        plu.EANData = fields[indexer++];
        // The device format code yields a pair: Item1 is the barcode format and Item2 the
        // right-side setting.
        var tupleBarcode = GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes) Int32.Parse(fields[indexer++]));
        plu.BarcodeFormat = tupleBarcode.Item1;
        plu.BarcodeRightSide = tupleBarcode.Item2;

        // Five fixed (font size, text) slots; a slot is kept only when the size is not "0" and the
        // text is not empty, otherwise both fields are skipped, so empty slots are dropped rather
        // than kept as placeholders.
        for (var z = 0; z < 5; z++)
          if (fields[indexer] != "0" && fields[indexer + 1] != string.Empty)
          {
            var deviceString = new YapDigiDeviceString();
            deviceString.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes) Int32.Parse(fields[indexer++]));
            deviceString.Text = fields[indexer++];
            plu.CommodityTexts.Add(deviceString);
          }
          else
            indexer += 2;

        //PLU Group Information
        plu.MainGroupCode = Int32.Parse(fields[indexer++]);

        // A code of 0 means weighted and any other value means not weighted; the encoder writes 0
        // or 4.
        if (Int32.Parse(fields[indexer++]) == 0)
          plu.IsWeighted = true;
        else
          plu.IsWeighted = false;

        indexer++; //Unknown
        plu.UnitPrice = Int32.Parse(fields[indexer++]);
        indexer++; //Unknown value
        indexer++; //Unknown value - parts of the choosable currency for the price

        //Unit price information
        plu.QuantitySymbolType = GetQuantitySymbolType((YapDigiDPSQuantitySymbolTypes) Int32.Parse(fields[indexer++]));
        plu.Quantity = Int32.Parse(fields[indexer++]);

        //Tare section
        plu.PLUTare = Int32.Parse(fields[indexer++]);

        //date information section
        if (Int32.Parse(fields[indexer++]) > 0 && fields[indexer] != string.Empty)
          plu.PackedDate = Int32.Parse(fields[indexer++]);
        else indexer++;

        // Each date is a flag then a value, read only when the flag is positive and the value is
        // not empty; the else branch steps over the value so the index stays aligned. Any positive
        // flag is accepted, so a flag of 2 also stores its value as SellByDate.
        if (Int32.Parse(fields[indexer++]) > 0 && fields[indexer] != string.Empty)
          plu.SellByDate = Int32.Parse(fields[indexer++]);
        else indexer++;

        if (Int32.Parse(fields[indexer++]) > 0 && fields[indexer] != string.Empty)
          plu.UsedByDate = Int32.Parse(fields[indexer++]);
        else indexer++;

        plu.PackedTimeEnabled = Int32.Parse(fields[indexer++]) > 0;
        // The time is stored as hhmm digits and a colon goes before the last two, so "0930"
        // becomes "09:30", which parses to 9 h 30 min. The receiver fields[indexer] is evaluated
        // before the argument's increment, so both refer to the same field. A value shorter than
        // two characters makes Insert throw and flags the record corrupted.
        if (plu.PackedTimeEnabled && fields[indexer] != string.Empty)
          plu.PackedTime = TimeSpan.Parse(fields[indexer].Insert(fields[indexer++].Length - 2, ":"));
        else indexer++;

        indexer++; //Unknown
        indexer++; //Unknown

        //labeler
        plu.Labeler = (YapDPSLabelerTypes) Convert.ToInt32(fields[indexer++]);

        //yes!! finally...
        try
        {
          // A failed parse here leaves the property unchanged, and since the increment runs before
          // Int32.Parse the index still moves on; the other guarded reads below work the same way.
          plu.LinkedAdvertisementNumber = Int32.Parse(fields[indexer++]);
        }
        catch
        {
        }

        plu.ProductionPlaceNumber = Int32.Parse(fields[indexer++]);

        // A zero or negative image number leaves the slot of plu.Images as it was.
        var tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[0] = tempImage;

        indexer++; //Unknown
        indexer++; //Unknown

        // The first five linked texts are appended as read, zeros included; entries 5 to 15 follow
        // much later.
        for (var z = 0; z < 5; z++)
          plu.LinkedTexts.Add(Int32.Parse(fields[indexer++]));

        // Label codes are stored 49 below the YapDigiDPSLabelTypes values, so 49 is added before
        // mapping: a code of 1 becomes 50.
        plu.Label1Format = GetLabelType((YapDigiDPSLabelTypes) (Int32.Parse(fields[indexer++]) + 49));

        // This value can be replaced by the later second-label field when that one is filled.
        if (fields[indexer] != string.Empty)
          plu.Label2Format = GetLabelType((YapDigiDPSLabelTypes) (Int32.Parse(fields[indexer++]) + 49));
        else
          indexer++;

        //hopefully this is the last one :P
        try
        {
          plu.LinkedIngredientNumber = Int32.Parse(fields[indexer++]);
        }
        catch
        {
        }

        indexer++; //Unknown
        try
        {
          plu.MaxWeight = Int32.Parse(fields[indexer++]);
        }
        catch
        {
        }

        try
        {
          plu.MinWeight = Int32.Parse(fields[indexer++]);
        }
        catch
        {
        }

        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown      

        //barcode freecodes
        plu.AdditionalBarcodeData.FreeCode1 = fields[indexer++];
        plu.AdditionalBarcodeData.FreeCode2 = fields[indexer++];
        plu.AdditionalBarcodeData.FreeCode3 = fields[indexer++];

        // Cost is stored in hundredths: "1250" becomes 12.5.
        if (fields[indexer] != string.Empty)
          plu.Cost = Double.Parse(fields[indexer++]) / 100;
        else indexer++;


        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown     

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[7] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[8] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[4] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[5] = tempImage;

        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown

        try
        {
          plu.LinkedSpecialMessageNumber = Int32.Parse(fields[indexer++]);
        }
        catch
        {
        }
        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[9] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[6] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[1] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[2] = tempImage;

        tempImage = Int32.Parse(fields[indexer++]);
        if (tempImage > 0)
          plu.Images[3] = tempImage;

        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown

        plu.TraceabilityNumber = Int32.Parse(fields[indexer++]);
        plu.BeefLabeling = Convert.ToBoolean(Int32.Parse(fields[indexer++]));

        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++; //Unknown

        // Sell-by time is a flag and an hhmm value like the packed time; an empty flag skips both
        // fields, and the five fields after them are always skipped.
        if (fields[indexer] != string.Empty)
        {
          plu.SellByTimeEnabled = Int32.Parse(fields[indexer++]) > 0;
          if (plu.SellByTimeEnabled && fields[indexer] != string.Empty)
            plu.SellByTime = TimeSpan.Parse(fields[indexer].Insert(fields[indexer++].Length - 2, ":"));
          else indexer++;
        }
        else
          indexer += 2;
        indexer += 5; //Unknown    

        try
        {
          plu.LinkedStorageTemperatureNumber = Int32.Parse(fields[indexer++]);
        }
        catch
        {
        }

        indexer++;//Unknown
        indexer++; //Unknown
        indexer++; //Unknown
        indexer++;//Unknown
        plu.AdditionalBarcodeData.FreeCode4 = fields[indexer++];
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown

        // When filled, this second-label field overwrites the value read earlier; the encoder
        // writes a 1 just before it, among the skipped fields.
        if (fields[indexer] != string.Empty)
          plu.Label2Format = GetLabelType((YapDigiDPSLabelTypes) (Int32.Parse(fields[indexer++]) + 49));
        else indexer++;

        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown

        //additional barcodes
        for (var z = 0; z < 6; z++)
        {
          // Six (data, type) pairs; an empty data field skips the pair, while "0" counts as
          // filled.
          if (fields[indexer] != string.Empty)
          {
            var barcode = new YapDigiAdditionalBarcodeFormat();
            var field = fields[indexer++];
            var type = Int32.Parse(fields[indexer++]);
            // Types 94 and 95 hold a barcode number in the data field; any other type is read as
            // EAN data, with its code passed to GetBarcodeFormatType.
            if (type == 95 || type == 94)
            {
              barcode.BarcodeNumber = Int32.Parse(field);
              barcode.BarcodeType = GetBarcodeType((YapDigiDPS5600BarcodeTypes) type);
            }
            else
            {
              barcode.BarcodeType = YapBarcodeTypes.YapEanBarcodeData;
              barcode.EAN13Data = field;
              var ean13Type = GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes) type);
              barcode.EAN13Type = ean13Type.Item1;
              barcode.EAN13RightSide = ean13Type.Item2;
            }

            plu.AdditionalBarcodeFormats.Add(barcode);
          }
          else
            indexer += 2;
        }

        if (fields[indexer] != string.Empty)
          plu.LabelSubTotalFormat = GetLabelType((YapDigiDPSLabelTypes) (Int32.Parse(fields[indexer++]) + 49));
        else
          indexer++;

        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown

        // Only a positive value is added; the field is parsed before the check, so an empty field
        // throws and flags the record corrupted.
        if (Int32.Parse(fields[indexer]) > 0)
          plu.LinkedSecondTexts.Add(Int32.Parse(fields[indexer++]));
        else
          indexer++;

        indexer++; //Unknown
        //10 undocumented stuff
        indexer += 10;

        for (var z = 5; z < 16; z++)
          plu.LinkedTexts.Add(Int32.Parse(fields[indexer++]));

        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown


        // Images 0 and 1 are read again; a non-empty field overwrites the earlier value, even with
        // 0.
        if (fields[indexer] != string.Empty)
          plu.Images[0] = Int32.Parse(fields[indexer++]);
        else indexer++;
        if (fields[indexer] != string.Empty)
          plu.Images[1] = Int32.Parse(fields[indexer++]);
        else indexer++;

        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown

        // Together with the increments around it, 39 fields are passed over here; the encoder
        // writes the first label format among them, and it is not read back from there.
        indexer += 12;

        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown
        indexer++;//Unknown

        if (fields[indexer] != string.Empty)
          plu.LabelGrandTotalFormat = GetLabelType((YapDigiDPSLabelTypes) (Int32.Parse(fields[indexer++]) + 49));
        else indexer++;

        indexer++; //Param cancel

        indexer++; //Unknown-should be last
      }
      catch (Exception ex)
      {
        // The partly filled object is still returned; IsCorrupted tells the cases apart, and
        // CorruptedInfo holds the index and the full exception text.
        plu.IsCorrupted = true;
        plu.CorruptedInfo = "i: " + indexer + " - " + ex;
      }

      return plu;
    }
  }
}
