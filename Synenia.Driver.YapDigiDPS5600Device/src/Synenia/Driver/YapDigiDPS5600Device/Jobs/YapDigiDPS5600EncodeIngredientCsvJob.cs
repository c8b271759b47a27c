/*
 * Builds one CSV line for an ingredient: a header of today's local date as yyyyMMdd, an empty
 * column, 0, the ingredient number and the delete flag as 1 or 0, then exactly 40 font-size and
 * quoted text pairs. The line is written to dataStream with the base class's CharacterEncoding.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodeIngredientCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodeIngredientCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      YapDigiIngredientFile item = supportedFile as YapDigiIngredientFile;
      string line = string.Empty;
      line += DateTime.Now.ToString("yyyyMMdd") + ",";
      line += ",";
      line += 0 + ",";
      line += item.IngredientNumber.ToString() + ",";
      line += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
      int maxLength;
      int i;
      int textLength;
      int ingredientNameCount = item.IngredientNames.Count;
      // Names past the 40th are dropped and missing ones become an empty pair, so 3 names give 3
      // filled pairs followed by 37 ",," pairs.
      for (int j = 0; j < 40; j++)
      {
        if (j < ingredientNameCount)
        {
          maxLength = 110;
          YapDigiDeviceString text = item.IngredientNames[j];
          // Quotes are doubled before the cut, so the 110-character limit counts the escaped text.
          string escapedText = text.Text.Replace("\"", "\"\"");
          textLength = escapedText.Length;
          if (textLength > maxLength)
            textLength = maxLength;
          line += ((int)GetFontSize(text.FontSize)).ToString() + ",";
          line += "\"";
          for (i = 0; i < textLength; i++)
          {
            line += escapedText[i].ToString();
            maxLength--;
          }
          line += "\",";
        }
        else
        {
          line += ",,";
        }
      }
      // The writer is flushed so the line reaches dataStream; disposing it would also close
      // dataStream.
      StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
      sw.WriteLine(line);
      sw.Flush();
    }
  }
}
