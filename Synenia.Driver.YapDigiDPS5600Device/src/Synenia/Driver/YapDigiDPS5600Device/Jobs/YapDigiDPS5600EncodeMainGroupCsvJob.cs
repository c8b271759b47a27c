/*
 * Writes one main group record as a CSV line in the column order the main group decoder reads:
 * header, delete flag, the quoted name, a 0 and an empty column, the code type as a number and the
 * linked department code.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodeMainGroupCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodeMainGroupCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      YapDigiMainGroupFile item = supportedFile as YapDigiMainGroupFile;
      string line = string.Empty;
      line += DateTime.Now.ToString("yyyyMMdd") + ",";
      line += ",";
      line += 0 + ",";
      line += item.MainGroupCode.ToString() + ",";
      line += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
      int maxLength = 110;
      string mainGroupName = item.MainGroupName.Text;
      // Doubling quotes lengthens the name, so He said "hi" grows from 12 to 14 characters before
      // the 110-character limit is applied.
      mainGroupName = mainGroupName.Replace("\"", "\"\"");
      int mainGroupNameLength = mainGroupName.Length;
      if (mainGroupNameLength > maxLength)
        mainGroupNameLength = maxLength;
      line += "\"";
      for (int i = 0; i < mainGroupNameLength; i++)
      {
        line += mainGroupName[i].ToString();
        maxLength--;
      }
      line += "\",";
      line += 0 + ",";
      line += ",";
      line += ((int)item.CodeType).ToString() + ",";
      line += item.LinkedDepartmentCode.ToString() + ",";
      StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
      sw.WriteLine(line);
      sw.Flush();
    }
  }
}
