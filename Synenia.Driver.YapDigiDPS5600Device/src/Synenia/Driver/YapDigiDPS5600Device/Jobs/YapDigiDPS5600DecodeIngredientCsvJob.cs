/*
 * Decodes one ingredient CSV record into a YapDigiIngredientFile holding the ingredient number and
 * up to 40 font-size and text pairs; a parse or index failure is stored on the result as
 * corruption.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600DecodeIngredientCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
  {
    public YapDigiDPS5600DecodeIngredientCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }

    public override YapDigiAbstractFile ProcessJob(string[] fields)
    {
      int i = 0;
      YapDigiIngredientFile result = new YapDigiIngredientFile();
      try
      {
        // Fields 0 to 2 are skipped, the number is at 3, the delete flag at 4 is skipped, and
        // pairs start at index 5, so a full record needs 85 fields.
        i++;
        i++;
        i++;
        result.IngredientNumber = int.Parse(fields[i++]);
        i++;
        for (int j = 0; j < 40; j++)
        {
          YapDigiDeviceString ingredientName;
          // An empty encoded slot ",," has an empty font, which is not "0", but also an empty
          // text, so it is still stepped over two fields at a time.
          if (fields[i] != "0" && fields[i + 1] != String.Empty)
          {
            ingredientName = new YapDigiDeviceString();
            ingredientName.FontSize=GetFontSize((YapDigiDPS5600FontSizeTypes) int.Parse(fields[i++]));
            ingredientName.Text = fields[i++];
            result.IngredientNames.Add(ingredientName);
          }
          else
          {
            i += 2;
          }
        }
      }
          catch ( Exception e)
      {
        result.IsCorrupted = true;
        result.CorruptedInfo ="i: " +  i.ToString() + " - "+  e.ToString();
      }
      return result;
    }
  }
}
