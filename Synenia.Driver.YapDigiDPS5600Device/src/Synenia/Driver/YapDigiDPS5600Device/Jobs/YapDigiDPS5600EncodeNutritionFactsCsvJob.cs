/*
 * Writes a nutrition facts record as one CSV line in the layout the nutrition facts decoder reads.
 * After the header come five flag and quoted-text pairs: serving size, serving container and three
 * fixed literal texts. Then 49 nutrient slots follow in name order, each four filled or four empty
 * columns, with the TransatGrams nutrient taking a second group of four when a matching second
 * field exists.
 */
using System;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodeNutritionFactsCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodeNutritionFactsCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      YapDigiNutritionFile item = supportedFile as YapDigiNutritionFile;
      string line = string.Empty;
      line += DateTime.Now.ToString("yyyyMMdd") + ",";
      line += ",";
      line += 0 + ",";
      line += item.NutritionNumber.ToString() + ",";
      line += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
      // The decoder skips this empty column and checks the 0 after it as the serving size flag.
      line += ",";
      line += 0 + ",";
      // Each text is cut to 40 characters after its quotes are doubled; the flag before it is
      // always 0, so the decoder reads all five texts.
      int maxLength = 40;
      string servingSize = item.ServingSize;
      servingSize = servingSize.Replace("\"", "\"\"");
      int servingSizeLength = servingSize.Length;
      if (servingSizeLength > maxLength)
        servingSizeLength = maxLength;
      line += "\"";
      for (int i = 0; i < servingSizeLength; i++)
      {
        line += servingSize[i].ToString();
        maxLength--;
      }
      line += "\",";
      line += 0 + ",";
      maxLength = 40;
      string servingContainer = item.ServingContainer;
      servingContainer = servingContainer.Replace("\"", "\"\"");
      int servingContainerLength = servingContainer.Length;
      if (servingContainerLength > maxLength)
        servingContainerLength = maxLength;
      line += "\"";
      for (int i = 0; i < servingContainerLength; i++)
      {
        line += servingContainer[i].ToString();
        maxLength--;
      }
      line += "\",";
      line += 0 + ",";
      maxLength = 40;
      // These three slots carry the literal texts shown; the decoder reads them but stores nothing
      // from them.
      string customField1 = "aa";
      customField1 = customField1.Replace("\"", "\"\"");
      int customField1Length = customField1.Length;
      if (customField1Length > maxLength)
        customField1Length = maxLength;
      line += "\"";
      for (int i = 0; i < customField1Length; i++)
      {
        line += customField1[i].ToString();
        maxLength--;
      }
      line += "\",";
      line += 0 + ",";
      maxLength = 40;
      string customField2 = "bb";
      customField2 = customField2.Replace("\"", "\"\"");
      int customField2Length = customField2.Length;
      if (customField2Length > maxLength)
        customField2Length = maxLength;
      line += "\"";
      for (int i = 0; i < customField2Length; i++)
      {
        line += customField2[i].ToString();
        maxLength--;
      }
      line += "\",";
      line += 0 + ",";
      maxLength = 40;
      string customField3 = "cc";
      customField3 = customField3.Replace("\"", "\"\"");
      int customField3Length = customField3.Length;
      if (customField3Length > maxLength)
        customField3Length = maxLength;
      line += "\"";
      for (int i = 0; i < customField3Length; i++)
      {
        line += customField3[i].ToString();
        maxLength--;
      }
      line += "\",";
      for (int i = 0; i < 49; i++)
      {
        // Slot i matches the field whose name has the integer value i + 1, the same numbering the
        // decoder uses; if several fields share that name, FirstOrDefault takes the first in the
        // list.
        YapDigiNutritionField field = item.Fields.FirstOrDefault(x => (int)x.FieldName == i + 1);
        if (field != null)
        {
          line += 0 + ",";
          // Values are quoted with their prefix and suffix around them and formatted by the
          // current culture; the percentage gets a "%" that the decoder removes before parsing.
          line += "\"" + field.PrefixNumericValue + field.NumericValue.ToString() + field.SuffixNumericValue + "\",";
          line += 0 + ",";
          line += "\"" + field.PrefixPercentageValue + field.PercentageValue.ToString() + field.SuffixPercentageValue + "%\",";
          if (field.FieldName == YapNutritionFieldNames.TransatGrams)
          {
            // The second TransatGrams group is the field with the same name but a different unit
            // symbol; when there is none, nothing more is written for this slot.
            field = item.Fields.FirstOrDefault(x => x.FieldName == field.FieldName && x.NumericValueUnitSymbol != field.NumericValueUnitSymbol);
            if (field != null)
            {
              line += 0 + ",";
              line += "\"" + field.PrefixNumericValue + field.NumericValue.ToString() + field.SuffixNumericValue + "\",";
              line += 0 + ",";
              line += "\"" + field.PrefixPercentageValue + field.PercentageValue.ToString() + field.SuffixPercentageValue + "%\",";
            }
          }
        }
        else
        {
          // An absent nutrient writes four empty columns; its empty flag is not "0", so the
          // decoder steps over them.
          line += ",,,,";
        }
      }
      // Flushing pushes the line into dataStream; the writer is left open because disposing it
      // also closes dataStream.
      StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
      sw.WriteLine(line);
      sw.Flush();
    }
  }
}
