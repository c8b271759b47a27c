using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600DecodeMainGroupCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
  {
    public YapDigiDPS5600DecodeMainGroupCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    /// <summary>
    /// Layout: three skipped fields, group code, delete flag, name, two skipped fields, code type,
    /// linked department.
    /// </summary>
    public override YapDigiAbstractFile ProcessJob(string[] fields)
    {
      int i = 0;
      YapDigiMainGroupFile result = new YapDigiMainGroupFile();
      try
      {
        i++;
        i++;
        i++;
        result.MainGroupCode = int.Parse(fields[i++]);
        i++;
        result.MainGroupName.Text = fields[i++];
        i++;
        i++;
        // The code type field is consumed either way; it is read only when it is not empty.
        if (fields[i++] != string.Empty)
        {
          result.CodeType = (YapCodeTypes)int.Parse(fields[i - 1]);
        }
        result.LinkedDepartmentCode = int.Parse(fields[i++]);
      }
      catch (Exception e)
      {
        result.IsCorrupted = true;
        result.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
      }
      return result;
    }
  }
}
