/*
 * Writes a job batch schedule as one CSV line of 107 columns, each ending in a comma, in the order
 * the job batch decoder reads them. Numbers are written as decimal text, enums as their integers
 * and booleans as 1 or 0; columns the record does not carry stay empty.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDps5600EncodeJobBatchScheduleCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDps5600EncodeJobBatchScheduleCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      YapDigiJobBatchScheduleFile item = supportedFile as YapDigiJobBatchScheduleFile;
      string line = string.Empty;
      line += DateTime.Now.ToString("yyyyMMdd") + ",";
      // Both columns after the date are empty here, unlike the 0 the other encoders write second;
      // the decoder skips them either way.
      line += ",";
      line += ",";
      line += item.BatchNumber.ToString() + ",";
      line += item.JobNumber.ToString() + ",";
      line += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
      // The name is written unquoted, so commas in it are replaced with spaces to keep every later column in place.
      line += (item.Name ?? string.Empty).Replace(',', ' ') + ",";
      line += item.NumberReservedPackage.ToString() + ",";
      line += item.NumberCompletedPackage.ToString() + ",";
      line += ((int)item.BatchStatus).ToString() + ",";
      line += ((int)item.JobStatus).ToString() + ",";
      line += item.PluNumber.ToString() + ",";
      line += item.SubCodeNumber.ToString() + ",";
      line += item.ShopCode.ToString() + ",";
      line += Convert.ToByte(item.Weighted).ToString() + ",";
      line += item.UnitPrice.ToString() + ",";
      line += ",";
      line += ",";
      // The file's quantity symbol is mapped to the device type by GetQuantitySymbolType before
      // its integer is written.
      line += ((int)base.GetQuantitySymbolType(item.QuantitySymbolType)).ToString() + ",";
      line += item.Quantity.ToString() + ",";
      line += ((int)item.FlagForReserve).ToString() + ",";
      line += item.NumberOfReservedTargetWeight.ToString() + ",";
      line += item.NumberOfCompletedTargetWeight.ToString() + ",";
      line += item.AdvertisingNumber.ToString() + ",";
      line += item.PlaceOfOrigin.ToString() + ",";
      // These 19 empty columns keep the max weight at column 44, where the decoder expects it.
      for (int j = 0; j < 19; j++)
      {
        line += ",";
      }
      // If reading one of these three values throws, an empty column is written in its place so
      // the column count does not change.
      try
      {
        line += item.MaxWeight.ToString() + ",";
      }
      catch
      {
          line += ",";
      }
      try
      {
        line += item.MinWeight.ToString() + ",";
      }
      catch
      {
          line += ",";
      }
      try
      {
        line += item.LabelSizeNumber.ToString() + ",";
      }
      catch
      {
          line += ",";
      }
      // 57 empty columns and then 3 more complete the record; the decoder counts past them without
      // reading.
      for (int j = 0; j < 19; j++)
      {
        line += ",";
        line += ",";
        line += ",";
      }
      line += ",";
      line += ",";
      line += ",";
      // The writer is flushed and left undisposed, since disposing a StreamWriter also closes
      // dataStream.
      StreamWriter sw = new StreamWriter(dataStream, base.CharacterEncoding);
      sw.WriteLine(line);
      sw.Flush();
    }
  }
}
