/*
 * Writes one nutrition field's custom name as a CSV line: header, record number, delete flag, the
 * device code for the Normal font size and the quoted name cut to 110 escaped characters.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600EncodeNutritionNameCsvJob : YapDigiDPS5600AbstractEncodeJob
  {
    public YapDigiDPS5600EncodeNutritionNameCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
    {
      // supportedFile must be a YapDigiNutritionField; for any other type the as cast gives null
      // and the first member access throws.
      YapDigiNutritionField item = supportedFile as YapDigiNutritionField;
      string line = string.Empty;
      line += DateTime.Now.ToString("yyyyMMdd") + ",";
      line += ",";
      line += 0 + ",";
      // Only the TransatGrams entry whose unit symbol is also TransatGrams writes its RecordNumber
      // unchanged; every other field writes RecordNumber plus one, so RecordNumber 7 is written as
      // 8.
      if (item.FieldName == YapNutritionFieldNames.TransatGrams && item.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.TransatGrams)
      {
        line += item.RecordNumber.ToString() + ",";
      }
      else
      {
        line += (item.RecordNumber + 1).ToString() + ",";
      }
      line += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
      line += ((int)GetFontSize(YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.Normal)).ToString() + ",";
      int maxLength = 110;
      string nutritionName = item.CustomFieldName;
      // Quotes are doubled first, so the 110-character cut applies to the escaped name.
      nutritionName = nutritionName.Replace("\"", "\"\"");
      int nutritionNameLength = nutritionName.Length;
      if (nutritionNameLength > maxLength)
        nutritionNameLength = maxLength;
      line += "\"";
      for (int i = 0; i < nutritionNameLength; i++)
      {
        line += nutritionName[i].ToString();
        maxLength--;
      }
      line += "\",";
      StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
      sw.WriteLine(line);
      sw.Flush();
    }
  }
}
