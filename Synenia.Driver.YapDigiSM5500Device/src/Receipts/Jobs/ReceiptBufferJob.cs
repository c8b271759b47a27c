/*
 * Decodes one receipt buffer record from a raw device byte array into a
 * YapDigiRTReceiptBufferFile. A single cursor i walks through fixed-width fields in order, each
 * read with the base class helpers for BCD, little-endian integers and text. A variable-length
 * block of item-name lines sits in a 412-byte area, and the cursor then jumps past that area to
 * the fixed fields after it. Date fields that fail to parse fall back to DateTime.MinValue. Any
 * other exception marks the returned record as corrupted rather than escaping.
 */
using System;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Receipts.Jobs
{
  /// <summary>
  /// Device-specific decode job whose only member beyond the constructor is the byte-level parser
  /// below; the device is handed straight to the base class.
  /// </summary>
  internal sealed class ReceiptBufferJob : YapDigiSM5500AbstractDecodeJob
  {
    public ReceiptBufferJob(YapDigiAbstractDevice clienti)
      : base(clienti)
    {
    }

    /// <summary>
    /// Reads the record strictly in order, so every field's offset depends on the bytes consumed
    /// before it; inserting, removing or resizing any read shifts every later field.
    /// </summary>
    public override YapDigiAbstractFile ProcessJob(byte[] job)
    {
      YapDigiRTReceiptBufferFile ret = new YapDigiRTReceiptBufferFile();
      // Shared read cursor for the whole record; it is also reported in CorruptedInfo to show
      // where decoding stopped.
      int i = 0;
      try
      {
        int lenght;
        byte[] bytes;
        // The record index is the only leading field stored as four BCD bytes, not as a binary
        // integer.
        ret.RecordIndex = this.BCDToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        // Unlike the little-endian fields, this value is big-endian: bytes 0x01, 0x2C give 300. It
        // is then used as an absolute bound on i for the item-name loop, not as a relative size.
        lenght = job[i++] << 8 | job[i++];
        ret.ItemStatus = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.PluNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.MainGroupNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.Quantity = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.Weight = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        // Money fields carry two implied decimals, so a raw value of 1250 becomes 12.5; the same
        // division by 100.0 applies to every price, tax, point and discount amount below.
        ret.UnitPrice = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.UnitPriceAfterDiscount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.UnitPriceDiscountAmount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.NominalPrice = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.ActualPrice = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.PriceAfterDiscountAndTax = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.PriceAfterSubtotalDiscount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.PriceAfterUpOverride = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.TotalPriceDiscountAmount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.ItemPriceAfterTotalRounding = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.TaxRateNumber = job[i++];
        ret.StatusB = job[i++];
        ret.TaxRate = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] }) / 100.0;
        ret.TaxValue = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.TaxValueAfterSubtotalDiscount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.SpecialPriceNumber = job[i++];
        // One byte between SpecialPriceNumber and ScaleNumber is skipped without being read into
        // any field.
        i++;
        ret.ScaleNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.ValueOfPoint1 = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.PriceOfPoint1 = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.ValueOfPoint2 = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.PriceOfPoint2 = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.TareValue = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.StepPointDiscountStatus = job[i++];
        ret.MarkdownStatus = job[i++];
        // Six bytes after MarkdownStatus are passed over before the publicity fields.
        i += 6;
        ret.PublicityFreeWeight = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.PublicityBonusPoint = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.PublicityFreeQuantity = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });

        //Traceability Data
        ret.TraceabilityBornCountry = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilityFattenCountry = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilitySlaughterhouse = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilitySlaughterCountry = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilityCuttingHall = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilityCuttingCountry = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        // The date is four BCD bytes, expected to give an eight-digit yyyyMMdd string.
        string date = this.BCDToString(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        try
        {
          ret.TraceabilityReferenceDate = DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          // An unparsable date does not corrupt the record; the field is set to DateTime.MinValue
          // and decoding goes on.
          ret.TraceabilityReferenceDate = DateTime.MinValue;
        }
        ret.TraceabilityOriginCountry = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        string trackibility = string.Empty;
        bytes = new byte[20];
        for (int it = 0; it < 20; it++)
          bytes[it] = job[i++];
        trackibility = this.BytesToString(bytes);
        // Text fields are fixed-width and padded with NUL characters, which are trimmed from the
        // end only.
        ret.TraceabilityReferenceCode = trackibility.TrimEnd('\0');
        ret.TraceabilityReferenceType = job[i++];
        // One padding byte after the reference type is skipped.
        i++;

        ret.DepartmentNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.StoreNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.ClerkNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        date = this.BCDToString(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        try
        {
          // The transaction date is only validated here; its string is kept so it can be joined
          // with the time below.
          DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          // On a bad date the string becomes the MinValue date in yyyyMMdd form, so the combined
          // parse below can still succeed with the real time.
          date = DateTime.MinValue.ToString("yyyyMMdd");
        }
        // Characters 4 to 7 of the eight-digit BCD string are taken as HHmm. A shorter string
        // makes Substring throw, which the outer catch turns into a corrupted record.
        string time = this.BCDToString(new byte[] { job[i++], job[i++], job[i++], job[i++] }).Substring(4, 4);
        try
        {
          // Joins the twelve characters as yyyyMMddHHmm, for example "20240131" plus "0945" gives
          // 31 January at 09:45.
          ret.TransactionDateTime = DateTime.ParseExact(date + time, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          ret.TransactionDateTime = DateTime.MinValue;
        }
        // The address is stored as the decimal text of the four-byte integer, not in dotted form.
        ret.IPAddress = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }).ToString();
        ret.Profit = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.ItemCode = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.ItemId = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.ReceiptOrLabel = job[i++];
        ret.TaxGroup = job[i++];
        // Four bytes are skipped before the item-name area starts.
        i += 4;
        // Counts the text bytes of the name lines read so far.
        int lenght1 = 0;
        // Starts at 0 and counts the 3 bytes of structure per line (font size, length and
        // trailing byte) added in the loop.
        int lenght2 = 0;
        // Each line is a font-size byte, a length byte, that many text bytes and one trailing
        // byte. The loop ends when the cursor nears the bound from the record header or when a
        // trailing byte is 0x0c.
        while (i < lenght - 1)
        {
          YapDigiDeviceString s = new YapDigiDeviceString();
          trackibility = string.Empty;
          s.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)job[i++]);
          byte btemp = job[i++];
          // Each line's length byte is added here, so the total text can exceed 412 only if the
          // data is malformed.
          lenght1 += btemp;
          lenght2 += 3;
          bytes = new byte[btemp];
          for (int it = 0; it < btemp; it++)
            bytes[it] = job[i++];
          trackibility = this.BytesToString(bytes);
          s.Text = trackibility;
          ret.ItemNames.Add(s);
          // The trailing byte is always consumed; a value of 0x0c ends the list after the current
          // line.
          if (job[i++] == 0x0c)
            break;
        }
        // Skips to the fixed offset that follows the name area, which takes 412 bytes whatever the
        // number of lines. lenght1 counts the text bytes read and lenght2 counts the bytes of
        // structure. Example: two lines of 10 and 8 chars give lenght1 = 18 and lenght2 = 3 + 3
        // = 6, so i moves on by 388.
        i += 412 - lenght1 - lenght2;
        // Fields from here on are again at fixed offsets, after the cursor was realigned past the
        // name area.
        ret.Cost = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.ColliContentNumber = job[i++];
        // One byte between the colli content number and the multilevel number is skipped.
        i++;
        ret.SpecialSalesMultilevelNumber = job[i++];
        ret.SpecialSalesAppliedBreakpoint = job[i++];
        date = this.BCDToString(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        try
        {
          ret.SellByDate = DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          ret.SellByDate = DateTime.MinValue;
        }
        date = this.BCDToString(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        try
        {
          ret.UsedByDate = DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          ret.UsedByDate = DateTime.MinValue;
        }

        bytes = new byte[7];
        for (int it = 0; it < 7; it++)
          bytes[it] = job[i++];
        // Seven BCD bytes give fourteen digits, of which only the first thirteen are kept as the
        // EAN.
        string eanCode = this.BCDToString(bytes);
        ret.EANData = eanCode.Substring(0, 13);

        trackibility = string.Empty;
        bytes = new byte[14];
        for (int it = 0; it < 14; it++)
          bytes[it] = job[i++];
        trackibility = this.BytesToString(bytes);
        // GTIN is a 14-byte NUL-padded text field.
        ret.TraceabilityGTIN = trackibility.TrimEnd('\0');
        //Traceability Data
        ret.TraceabilityKind = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilityCategory = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.TraceabilityBreed = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        trackibility = string.Empty;
        bytes = new byte[30];
        for (int it = 0; it < 30; it++)
          bytes[it] = job[i++];
        trackibility = this.BytesToString(bytes);
        ret.TraceabilityLotNumber = trackibility.TrimEnd('\0');

        trackibility = string.Empty;
        bytes = new byte[10];
        for (int it = 0; it < 10; it++)
          bytes[it] = job[i++];
        trackibility = this.BytesToString(bytes);
        ret.TraceabilityContactRef = trackibility.TrimEnd('\0');

        // This date is kept as a BCD integer, for example 20240131, not parsed into a DateTime
        // like the other dates.
        ret.TraceabilityEatDate = this.BCDToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.TraceabilityWeight = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.TraceabilityId = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.SubTotal = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.CouponNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++] });
        ret.NumberOfCouponPrinted = job[i++];
        ret.PrintingClerkNumber = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        date = this.BCDToString(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        try
        {
          ret.PrintingDate = DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          ret.PrintingDate = DateTime.MinValue;
        }
        ret.TotalClearStatus = job[i++];
        ret.StatusC = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.Level6DiscountType = job[i++];
        ret.Level6DiscountAmount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        ret.AuxiliaryCode = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.SavedCount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        ret.GroupTotalAmount = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] }) / 100.0;
        // Twelve bytes are converted as a single little-endian value into a string, unlike the
        // four-byte integer fields.
        ret.SpecialCode = this.HexLittleEndianToString(new byte[] { job[i++], job[i++], job[i++], job[i++], job[i++], job[i++], job[i++], job[i++], job[i++], job[i++], job[i++], job[i++] });
        ret.CustomerCode = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
        trackibility = string.Empty;
        bytes = new byte[8];
        for (int it = 0; it < 8; it++)
          bytes[it] = job[i++];
        trackibility = this.BytesToString(bytes);
        ret.FreeCodeFromPLURecord = trackibility.TrimEnd('\0');
        // The change date is stored as a raw little-endian integer with no date parsing.
        ret.TraceabilityChangeDate = this.HexLittleEndianToInt(new byte[] { job[i++], job[i++], job[i++], job[i++] });
      }
      catch (Exception exc)
      {
        // Catches any failure, such as an index past the end of a short array; fields decoded
        // before the failure stay set on the returned object.
        ret.IsCorrupted = true;
        // Records the cursor position and the exception text so the failing offset can be found.
        ret.CorruptedInfo = "i: " + i + " - " + exc;
      }

      // Returns the object in both outcomes; callers must check IsCorrupted to tell a full decode
      // from a partial one.
      return ret;
    }
  }
}
