/*
 * Decodes one split CSV record of a preset key into a YapDigiPresetKeyFile by reading fixed
 * positions with a running index: preset number, page, X and Y position, status, color and key
 * switch, skipping the other fields. A parse failure or missing field marks the returned object
 * corrupted, with the index in CorruptedInfo.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600DecodePresetKeyCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
  {
    public YapDigiDPS5600DecodePresetKeyCsvJob(YapDigiAbstractDevice device)
      : base(device)
    {
    }

    public override YapDigiAbstractFile ProcessJob(string[] fields)
    {
      var plu = new YapDigiPresetKeyFile();

      var indexer = 0;

      try
      {
        indexer++;
        indexer++;
        indexer++;

        plu.PresetNumber = Int32.Parse(fields[indexer++]);
        indexer++;
        indexer++;

        plu.PageNumber = Int32.Parse(fields[indexer++]);
        plu.PositionX = Int32.Parse(fields[indexer++]);
        plu.PositionY = Int32.Parse(fields[indexer++]);
        // The status goes through GetPresetStatusType, while the color below is cast straight to
        // its enum.
        plu.PresetStatus = GetPresetStatusType((YapDigiDPSPresetStatusTypes) Int32.Parse(fields[indexer++]));
        plu.PresetColor = (YapPresetColorTypes) Int32.Parse(fields[indexer++]);
        plu.PresetKeySwitch = Int32.Parse(fields[indexer++]);
        indexer++;
        indexer++;
        indexer++;
      }
      catch (Exception ex)
      {
        plu.IsCorrupted = true;
        plu.CorruptedInfo = "i: " + indexer + " - " + ex;
      }

      return plu;
    }
  }
}
