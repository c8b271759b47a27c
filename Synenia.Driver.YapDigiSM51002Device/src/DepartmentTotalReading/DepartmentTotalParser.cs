/*
 * Decodes one department-total record from a scale byte stream into a YapDigiDepartmentTotalFile.
 * ProcessJob reads a fixed 105-byte layout from offset 0. It holds a 4-byte BCD department code, a
 * 2-byte record number, four blocks of six 4-byte counters (daily, monthly, term, last month) and
 * a 3-byte BCD date. The offset i is the only running state, so fields must be read in exactly
 * this order. Any read or conversion failure is caught, and the partly filled object is returned
 * flagged as corrupted rather than thrown.
 */
using System;
using PluJobBases;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentTotalReading
{
  sealed class DepartmentTotalParser : AbstractFileParser
  {
    public DepartmentTotalParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice IDevice) : base(IDevice)
    {
        
    }
    /// <summary>
    /// Every field is taken by a post-incremented offset, so the whole record must be at least 105
    /// bytes long. Offsets 0-3 are the department, 4-5 the record number, 6-29 daily, 30-53
    /// monthly, 54-77 term, 78-101 last month and 102-104 the date. A shorter stream raises
    /// IndexOutOfRangeException at the first missing byte, and the outer catch handles it.
    /// </summary>
    public override YapDigiAbstractFile ProcessJob(Byte[] ByteStream)
    {
      Int32 i = 0;
      YapDigiDepartmentTotalFile DepartmentTotals = new YapDigiDepartmentTotalFile();
      Byte[] data;


      try
      {
        // Each 4-byte field gets a fresh array, and the bytes are copied in stream order before
        // they are handed to the base-class decoder.
        data = new Byte[sizeof(Int32)];

        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        // The department code is BCD-decoded, not read as binary, unlike the counters that follow.
        DepartmentTotals.DepartmentCode = (Convert.ToInt32(BCDToInt(data)));

        // This is a 16-bit big-endian value: bytes 0x01, 0x2C give (1 << 8) + 44 = 300. It is read
        // to move i past offsets 4-5, so that the daily block starts at offset 6.
        Int32 RecordNumber = ((ByteStream[i++]  << 8)
                                              + (ByteStream[i++]));

        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        // The first block of six holds customer count, pieces, actual price, planned price, weight
        // and profit. The monthly, term and last-month blocks repeat the same order.
        DepartmentTotals.DailyTotalCustomer = HexBigEndianToInt(data);
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.DailyTotalPcs = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        // Money fields are whole hundredths on the wire. A raw value of 12345 becomes 123.45, and
        // the Double cast keeps the division from truncating.
        DepartmentTotals.DailyTotalActualPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.DailyTotalPlannedPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        // Weight is stored as the raw integer, with no scaling, unlike the price and profit
        // fields.
        DepartmentTotals.DailyTotalWeight = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.DailyTotalProfit = (Double)(HexBigEndianToInt(data)) / 100;

        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.MonthlyTotalCustomer = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.MonthlyTotalPcs = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.MonthlyTotalActualPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.MonthlyTotalPlannedPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.MonthlyTotalWeight = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.MonthlyTotalProfit = (Double)(HexBigEndianToInt(data)) / 100;


        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.TermTotalCustomer = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.TermTotalPcs = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.TermTotalActualPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.TermTotalPlannedPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.TermTotalWeight = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.TermTotalProfit = (Double)(HexBigEndianToInt(data)) / 100;

        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.LastMonthTotalCustomer = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.LastMonthTotalPcs = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.LastMonthTotalActualPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.LastMonthTotalPlannedPrice = (Double)(HexBigEndianToInt(data)) / 100;
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.LastMonthTotalWeight = (HexBigEndianToInt(data));
        data = new Byte[sizeof(Int32)];
        data[0] = ByteStream[i++];
        data[1] = ByteStream[i++];
        data[2] = ByteStream[i++];
        data[3] = ByteStream[i++];
        DepartmentTotals.LastMonthTotalProfit = (Double)(HexBigEndianToInt(data)) / 100;

        // The date is three BCD bytes, decoded to a digit string and then parsed as day, month and
        // two-digit year.
        Byte[] dateBytes = new Byte[3];
        dateBytes[0] = ByteStream[i++];
        dateBytes[1] = ByteStream[i++];
        dateBytes[2] = ByteStream[i++];
        String TransactionDateTime = BCDToString(dateBytes);
        // A bad date string is swallowed here so the counters already read are kept, and the
        // record is not marked corrupted. LastActualizationDate is then simply not set by this
        // method.
        try
        {
            DepartmentTotals.LastActualizationDate =
                DateTime.ParseExact(
                    TransactionDateTime,
                    "ddMMyy",
                    System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
        }
       
      }
      catch (Exception ex)
      {
        // Fields read before the failure keep their values and later ones stay at their defaults.
        // Callers must check IsCorrupted before trusting any total.
        DepartmentTotals.IsCorrupted = true;
        // By C# evaluation order, i has already been incremented when the bad index throws. A
        // 100-byte stream fails reading index 100 and reports "i: 101".
        DepartmentTotals.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
      }

      return DepartmentTotals;
    }
  }
}
