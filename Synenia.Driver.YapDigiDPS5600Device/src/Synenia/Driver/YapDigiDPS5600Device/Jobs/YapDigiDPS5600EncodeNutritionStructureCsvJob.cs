/*
 * Writes a nutrition structure as one CSV line: the date header with the record number and delete
 * flag, then three columns for each StructureDetails entry.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodeNutritionStructureCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodeNutritionStructureCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      YapDigiNutritionStructure item = supportedFile as YapDigiNutritionStructure;
      string line = string.Empty;
      line += DateTime.Now.ToString("yyyyMMdd") + ",";
      line += ",";
      line += 0 + ",";
      line += item.RecordNumber.ToString() + ",";
      line += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
      // Each entry is followed by two 0 columns, so entries printing as 3 and 5 add
      // "3,0,0,5,0,0,"; an empty list writes only the header.
      item.StructureDetails.ForEach(x => { line += x.ToString() + ","; line += 0 + ","; line += 0 + ","; });
      StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
      sw.WriteLine(line);
      sw.Flush();
    }
  }
}
