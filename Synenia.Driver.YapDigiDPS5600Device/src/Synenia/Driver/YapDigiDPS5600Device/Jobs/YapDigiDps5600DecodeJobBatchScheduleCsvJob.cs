/*
 * Decodes one job batch schedule CSV record into a YapDigiJobBatchScheduleFile by moving an index
 * through the fields in the fixed order the matching encoder writes them. Every read field is
 * optional: an empty or null field leaves its property at its initial value and only advances the
 * index. A non-numeric value or too short a record stops decoding and marks the result as
 * corrupted, with the index in CorruptedInfo.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDps5600DecodeJobBatchScheduleCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
  {
    public YapDigiDps5600DecodeJobBatchScheduleCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override YapDigiAbstractFile ProcessJob(string[] fields)
    {
      int i = 0;
      YapDigiJobBatchScheduleFile result = new YapDigiJobBatchScheduleFile();
      try
      {
        // Fields 0 to 2 are the date and two empty columns; the batch number is at 3 and the job
        // number at 4.
        i++;
        i++;
        i++;
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.BatchNumber = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.JobNumber = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        // Field 5 is the delete flag and is not read; the name at 6 is taken as text without
        // parsing.
        i++;
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.Name = fields[i++];
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.NumberReservedPackage = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.NumberCompletedPackage = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        // Status numbers are cast to the enums without a range check, so any integer is accepted
        // even when no member has that value.
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.BatchStatus = (YapDpsBatchStatus)int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.JobStatus = (YapDpsJobStatus)int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.PluNumber = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.SubCodeNumber = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.ShopCode = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          // Any nonzero number counts as true, so both "1" and "2" set Weighted.
          result.Weighted = Convert.ToBoolean(int.Parse(fields[i++]));
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.UnitPrice = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        // Fields 16 and 17 are empty columns in the encoder's output.
        i++;
        i++;
        if (!string.IsNullOrEmpty(fields[i]))
        {
          // The device's quantity symbol number is mapped to the file's type by the base class's
          // GetQuantitySymbolType; the encoder maps it back the same way.
          result.QuantitySymbolType = base.GetQuantitySymbolType((YapDigiDPSQuantitySymbolTypes)int.Parse(fields[i++]));
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.Quantity = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.FlagForReserve = (YapDpsFlagForReserve)int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.NumberOfReservedTargetWeight = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.NumberOfCompletedTargetWeight = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.AdvertisingNumber = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.PlaceOfOrigin = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        // The 19 columns from 25 to 43 are skipped, which puts the max weight at 44, the min
        // weight at 45 and the label size at 46.
        for (int j = 0; j < 19; j++)
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.MaxWeight = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.MinWeight = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        if (!string.IsNullOrEmpty(fields[i]))
        {
          result.LabelSizeNumber = int.Parse(fields[i++]);
        }
        else
        {
          i++;
        }
        // The remaining 57 plus 3 columns are only counted, never read, so a record with 47 fields
        // decodes fully, while one with fewer throws an index error and is marked corrupted.
        for (int j = 0; j < 19; j++)
        {
          i++;
          i++;
          i++;
        }
        i++;
        i++;
        i++;
      }
      catch (Exception e)
      {
        result.IsCorrupted = true;
        // Because fields[i++] moves i before int.Parse runs, i is one past the failing field: a
        // bad job number at index 4 is reported as i: 5.
        result.CorruptedInfo = string.Concat("i: ", i.ToString(), " - ", e.ToString());
      }
      return result;
    }
  }
}
