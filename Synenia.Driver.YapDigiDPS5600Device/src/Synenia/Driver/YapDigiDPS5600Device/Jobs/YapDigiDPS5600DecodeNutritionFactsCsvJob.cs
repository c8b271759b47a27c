/*
 * Decodes a nutrition facts CSV record into a YapDigiNutritionFile. Each value column is preceded
 * by a flag column, and the value is read only when the flag is "0"; otherwise the value column is
 * stepped over so every later index stays aligned with the layout the nutrition facts encoder
 * writes.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
  internal sealed class YapDigiDPS5600DecodeNutritionFactsCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
  {
    public YapDigiDPS5600DecodeNutritionFactsCsvJob(YapDigiAbstractDevice device) : base(device)
    {
    }
    public override YapDigiAbstractFile ProcessJob(string[] fields)
    {
      int i = 0; 
      YapDigiNutritionFile result = new YapDigiNutritionFile();
      try
      {
        i++;
        i++;
        i++;
        result.NutritionNumber = int.Parse(fields[i++]);
        i++;
        i++;
        // Index 6 is the serving size flag; the three leading fields, the number at 3 and fields 4
        // and 5 come before it.
        if (fields[i++] == "0")
        {
          result.ServingSize = fields[i++];
        }
        else
        {
          i++;
        }
        if (fields[i++] == "0")
        {
          result.ServingContainer = fields[i++];
        }
        else
        {
          i++;
        }
        // Three more flag and text pairs follow; they are consumed without being stored so the 49
        // nutrient slots start at the right index.
        if (fields[i++] == "0")
        {
          string abc = fields[i++];
        }
        else
        {
          i++;
        }
        if (fields[i++] == "0")
        {
          string abc = fields[i++];
        }
        else
        {
          i++;
        }
        if (fields[i++] == "0")
        {
          string abc = fields[i++];
        }
        else
        {
          i++;
        }
        // Each nutrient takes four columns: flag, value, a skipped column and a percentage whose
        // "%" sign is removed before parsing; the name is the loop position plus one, and parsing
        // follows the current culture.
        for (int j = 0; j < 49; j++)
        {
          YapDigiNutritionField nutritionField = new YapDigiNutritionField();
          if (fields[i++] == "0")
          {
            nutritionField.FieldName = (YapNutritionFieldNames)(j+1);
            nutritionField.NumericValue=Double.Parse(fields[i++]);
            i++;
            nutritionField.PercentageValue=Double.Parse(fields[i++].Replace("%",""));
            result.Fields.Add(nutritionField);
            // The TransatGrams nutrient has a second group of four columns, stored as another
            // field with the same name but the SaturatyFatGrams unit symbol; that group's flag is
            // skipped unread.
            if (nutritionField.FieldName == YapNutritionFieldNames.TransatGrams)
            {
              nutritionField.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.TransatGrams;
              nutritionField = new YapDigiNutritionField();
              nutritionField.FieldName = (YapNutritionFieldNames)(j+1);
              i++;
              nutritionField.NumericValue=Double.Parse(fields[i++]);
              i++;
              nutritionField.PercentageValue=Double.Parse(fields[i++].Replace("%",""));
              nutritionField.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.SaturatyFatGrams;
              result.Fields.Add(nutritionField);
            }
          }
          else
          {
            // The flag was consumed by the check above, so three more steps cover the slot.
            i+=3;
          }
        }
      }
      catch (Exception e)
      {
        result.IsCorrupted = true;
        result.CorruptedInfo ="i: " +   i.ToString() + " - "+  e.ToString();
      }
      return result;
    }
  }
}
