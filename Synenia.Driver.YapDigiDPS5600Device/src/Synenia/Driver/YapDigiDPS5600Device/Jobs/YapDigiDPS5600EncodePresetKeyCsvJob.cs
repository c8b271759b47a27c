/*
 * Writes one CSV line for a YapDigiPresetKeyFile: header, entry type 1, delete flag, page and grid
 * position, status, color and switch, then flushes it. A page, column or row of 0 is derived from
 * PresetNumber, which is not written itself.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodePresetKeyCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodePresetKeyCsvJob(YapDigiAbstractDevice device)
      : base(device)
    {
    }

    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      var plu = supportedFile as YapDigiPresetKeyFile;

      int pageNumber = 0, positionX = 0, positionY = 0;
      // Page is PresetNumber divided by 50, rounded up: 50 gives 1, 51 gives 2.
      if (plu.PageNumber == 0)
        pageNumber = plu.PresetNumber%50 == 0 ? plu.PresetNumber/50 : 1 + (plu.PresetNumber/50);
      else
        pageNumber = plu.PageNumber;

      // Column is PresetNumber modulo 10, with 0 mapped to 10: 23 gives 3, 30 gives 10.
      if (plu.PositionX == 0)
        positionX = plu.PresetNumber%10 == 0 ? 10 : plu.PresetNumber%10;
      else
        positionX = plu.PositionX;

      // Row within the page uses the page above, given or derived: 23 on page 1 gives 1 + 22/10 =
      // 3.
      if (plu.PositionY == 0)
        positionY = 1 + (plu.PresetNumber - 1 - ((pageNumber - 1)*50))/10;
      else
        positionY = plu.PositionY;

      var toWrite = string.Empty;

      //Yyyymmdd
      toWrite += DateTime.Now.ToString("yyyyMMdd") + ",";
      //hhmmss
      toWrite += ",";
      //Unknown
      toWrite += "0,";

      //Entry type - presetkey entry
      toWrite += "1,";
      //Flag for deleting
      toWrite += Convert.ToByte(plu.FlagForDeleting) + ",";
      //Unknown
      toWrite += "0,";

      //Preset key Info
      toWrite += pageNumber + ",";
      toWrite += positionX + ",";
      toWrite += positionY + ",";

      toWrite += (int) GetPresetStatusType(plu.PresetStatus) + ",";
      toWrite += (int) plu.PresetColor + ",";
      toWrite += plu.PresetKeySwitch + ",";

      toWrite += "0,"; //Unknown
      toWrite += "0,"; //Unknown
      toWrite += "1,"; //Unknown

      var file = new StreamWriter(dataStream, CharacterEncoding);
      file.WriteLine(toWrite);
      file.Flush();
    }
  }
}
