/*
 * Turns one nutrition record into a single comma-separated text line and writes it to the given
 * stream. ProcessJob casts the file to YapDigiNutritionFile and builds the whole line in one
 * string. Only then does it write the line through a StreamWriter that uses the base job's
 * CharacterEncoding. The line starts with the record number and a deletion flag, and a record
 * flagged for deletion stops there. Otherwise two quoted text fields, three portion values and the
 * nutrient groups follow, each group a value, a scale, a rounding column and mostly a percentage.
 * The order of the blocks alone fixes where each column sits in the line.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using System.IO;
using System.Linq;
using System;
using System.Globalization;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>	A yap digi smftp encode nutrition CSV job. </summary>
    internal sealed class YapDigiSMFTPEncodeNutritionCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        /// <summary>
        /// Only hands the device to the base encode job. This job keeps no fields of its own, so
        /// each record is encoded from the arguments of ProcessJob plus the base's
        /// CharacterEncoding.
        /// </summary>
        public YapDigiSMFTPEncodeNutritionCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>	Process this object. </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            /*
             * Head: "CLANG.V1","reserved",...,"reserved";<nl>
             * Body: <nutrition_number>,<deleted_flag>,<serving_size>,<serving_container>,<py>,<unit_weight_portion>,    <num_portions>,<calories_value>,<calories_scale>,<calories_rounding>,<fat_value>,              <fat_scale>,<fat_rounding>,<calories_from_fat_value>,<calories_from_fat_scale>,<calories_from_fat_rounding>,     <fat_percentage>,<saturated_fat_value>,<saturated_fat_scale>,<saturated_fat_rounding>,<saturated_fat_percentage>              ,<polyunsaturated_fat_value>,<polyunsaturated_fat_scale>,<polyunsaturated_fat_rounding>,<polyunsaturated_fat_percentage>,<monounsaturated_fat_value>,<monounsaturated_fat_scale>,<monounsaturated_fat_rounding>,<monounsaturated_fat_percentage>,<cholesterol_value>,<cholesterol_scale>,           <cholesterol_rounding>,<cholesterol_percentage>,<sodium_value>,<sodium_scale>,<sodium_rounding>,<sodium_percentage>,<potassium_value>,<potassium_scale>,<potassium_rounding>,               <potassium_percentage>,<carb_value>,<carb_scale>,<carb_rounding>,<carb_percentage>,<dietry_fiber_value>,<dietry_fiber_scale>,<dietry_fiber_rounding>,<dietry_fiber_percentage>,<soluble_fiber_value>,<soluble_fiber_scale>,<soluble_fiber_rounding>,<soluble_fiber_percentage>,   <insoluble_fiber_value>,<insoluble_fiber_scale>,<insoluble_fiber_rounding>,<insoluble_fiber_percentage>,<sugar_alcohol_value>,<sugar_alcohol_scale>,<sugar_alcohol_rounding>,<sugar_alcohol_percentage>,             <sugar_value>,<sugar_scale>,<sugar_rounding>,<sugar_percentage>,<other_carb_value>,<other_carb_scale>,<other_carb_rounding>,<other_carb_percentage>   ,<protein_value>,<protein_scale>,<protein_rounding>,<protein_percentage>, <vitamin_a_value>,<vitamin_a_scale>,<vitamin_a_rounding>,<vitamin_a_percentage>,<vitamin_c_value>,<vitamin_c_scale>,<vitamin_c_rounding>,<vitamin_c_percentage>,<vitamin_d_value>,<vitamin_d_scale>,<vitamin_d_rounding>,<vitamin_d_percentage>,<vitamin_e_value>,<vitamin_e_scale>,<vitamin_e_rounding>,<vitamin_e_percentage>,<vitaminb6_value>,<vitaminb6_scale>,<vitaminb6_rounding>,<vitaminb6_percentage>,<vitaminb12_value>,<vitaminb12_scale>,<vitaminb12_rounding>,<vitaminb12_percentage>,<calcium_value>,<calcium_scale>,<calcium_rounding>,              <calcium_percentage>,<iron_value>,<iron_scale>,<iron_rounding>,<iron_percentage>,<copper_value>,<copper_scale>,<copper_rounding>,<copper_percentage>,<zinc_value>,<zinc_scale>,         <zinc_rounding>,<zinc_percentage>,<iodine_value>,<iodine_scale>,<iodine_rounding>,<iodine_percentage>,<vitamin_b1_value>,<vitamin_b1_scale>,<vitamin_b1_rounding>,<vitamin_b1_percentage>,<vitamin_b2_value>,<vitamin_b2_scale>,<vitamin_b2_rounding>,<vitamin_b2_percentage>,<folate_value>,<folate_scale>,<folate_rounding>,<folate_percentage>,<niacinb3_value>,     <niacinb3_scale>,<niacinb3_rounding>,<niacinb3_percentage>,<vitamin_k_value>,<vitamin_k_scale>,<vitamin_k_rounding>,<vitamin_k_percentage>,<pantothenic_acid_value>,<pantothenic_acid_scale>,      <pantothenic_acid_rounding>,<pantothenic_acid_percentage>,<biotin_value>,<biotin_scale>,<biotin_rounding>,<biotin_percentage>,<magnisium_value>,<magnisium_scale>,                <magnisium_rounding>,<magnisium_percentage>,<phosphourus_value>,<phosphourus_scale>,<phosphourus_rounding>,<phosphourus_percentage><nl>
             * Foot: "!"<eof>
             * */
            YapDigiNutritionFile item = supportedFile as YapDigiNutritionFile;
            // The whole record is collected in this string and written once at the end, so nothing
            // reaches dataStream if a field throws while being formatted. The as-cast above gives
            // null for any other file type, so callers must pass a YapDigiNutritionFile or the
            // first property read below throws NullReferenceException.
            string body = string.Empty;

            #region Body

            // Each column is appended together with its own trailing comma rather than with
            // separators between columns, so every record written here ends in a comma.
            body += item.NutritionNumber.ToString() + ",";
            // Convert.ToByte turns the flag into 1 for true and 0 for false. For a deleted record
            // this is the last column, so record 42 flagged for deletion is written as "42,1,"
            // with its trailing comma kept.
            body += Convert.ToByte(item.FlagForDeleting).ToString() + ",";
            // For a deletion all text, portion and nutrient columns are skipped, so the line holds
            // only the number and the flag and is much shorter than a normal record.
            if (!item.FlagForDeleting)
            {
                // Cap for the serving size text, counted in characters of the escaped string; the
                // two enclosing quotes are added separately and do not count toward it.
                Int32 count = 20;
                // ServingSize must not be null, because Replace is called on it next without any
                // check.
                string toCharacters = item.ServingSize;
                // Quotes are doubled before the length is capped, so the 20-character limit counts
                // the escaped text. A cut never lands between the two halves of a doubled quote.
                toCharacters = toCharacters.Replace("\"", "\"\""); // Only for the string that should be enclosed in " i.e. for string type data
                // By default the whole escaped text is copied. This count is only lowered when the
                // text is longer than the cap.
                Int32 charactersCount = toCharacters.Length;
                // Escaped texts of up to 20 characters pass unchanged; for example, a 12-character
                // name without quotes is written in full between the quotes.
                if (charactersCount > count)
                {
                    charactersCount = count;
                    // Split on a quote gives one more piece than there are quotes, so an even
                    // piece count means an odd number of quotes in the cut prefix. After escaping,
                    // quotes only occur in adjacent pairs, so this happens only when the cut
                    // separated a pair. Example: 19 letters and then one quote escape to 21
                    // characters. The first 20 hold a single quote, Split gives 2 pieces, and so
                    // only the 19 letters are written.
                    if (toCharacters.Substring(0, charactersCount).Split('"').Length % 2 == 0) charactersCount--;
                }
                // The text column is wrapped in double quotes, which is why embedded quotes had to
                // be doubled first; numeric columns below are written without quotes.
                body += "\"";
                // Copies the escaped text one character at a time up to the chosen count: at most
                // 20, or 19 when a split pair was backed off.
                for (int i = 0; i < charactersCount; i++)
                {
                    body += toCharacters[i].ToString();
                    count--;
                }
                // Closes the quoted serving size and adds its column separator before the
                // container text starts.
                body += "\",";

                // The serving container uses the same escape, cap and pair rule as the serving
                // size, but with a 10-character cap. An escaped value of 14 characters is cut to
                // its first 10, or to 9 when the tenth character is the first half of a doubled
                // quote.
                count = 10;
                // ServingContainer must also be non-null, for the same reason: Replace is called
                // on it without a check.
                toCharacters = item.ServingContainer;
                toCharacters = toCharacters.Replace("\"", "\"\""); // Only for the string that should be enclosed in " i.e. for string type data
                charactersCount = toCharacters.Length;
                if (charactersCount > count)
                {
                    charactersCount = count;
                    // Same odd-quote test as for the serving size, applied here to the first 10
                    // escaped characters.
                    if (toCharacters.Substring(0, charactersCount).Split('"').Length % 2 == 0) charactersCount--;
                }
                body += "\"";
                for (int i = 0; i < charactersCount; i++)
                {
                    body += toCharacters[i].ToString();
                    count--;
                }
                // Closing quote and separator; from here on every column is numeric and unquoted.
                body += "\",";
                // The enum is written as its underlying integer value, not its name, so
                // renumbering the enum members changes the file content.
                body += ((int)item.SelectionOf100).ToString() + ",";
                // These two values use a parameterless ToString, so their text is their type's
                // default formatting, whereas the nutrient values below pass InvariantCulture
                // explicitly.
                body += item.UnitWeightPortion.ToString() + ",";
                body += item.NumberOfPortfions.ToString() + ",";

                // Field: Calories
                int scale = 0;
                // Only a Calories entry whose unit is kcal fills this first group; a Calories
                // entry in any other unit leaves these three columns at zero. FirstOrDefault takes
                // the first match, so a second kcal entry is never written.
                YapDigiNutritionField fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Calories && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.kcal);
                if (fieldValue != null)
                {
                    // The scale is the number of fractional digits. It is read from the text of
                    // the fraction rounded to three places, minus the two characters of the
                    // leading zero and separator. Example: 1.5 gives a fraction of 0.5, text
                    // "0.5", length 3, so the scale is 1.
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    // A whole number gives a fraction of 0, text "0", length 1 and so a scale of
                    // -1, which this clamp raises to 0. The same happens when the fraction rounds
                    // up to 1: 2.9996 ends with scale 0.
                    scale = scale > 0 ? scale : 0;
                    // The value stays unrounded unless its text is too long. The final
                    // multiply-and-round below still turns it into an integer in every case.
                    double value = fieldValue.NumericValue;
                    // Length of the full value's text, with its digits, separator and any sign.
                    // This is the figure compared with the five-character limit.
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        // Each character over five removes one decimal place. Example: 123.25 has
                        // scale 2 and text length 6, so the scale drops to 1.
                        scale = scale - (lenght - 5);
                        // Once no decimals remain, the scale stays 0. A whole number like 123456
                        // is therefore still written in full even though its text is longer than
                        // five characters.
                        scale = scale > 0 ? scale : 0;
                        // Rounds away the dropped decimals before scaling, with ties going to the
                        // even digit, so 123.25 at one place becomes 123.2, not 123.3.
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    // The value is shifted left by the scale and rounded to an integer, so the
                    // column holds digits without a decimal point: 123.2 with scale 1 becomes
                    // 1232, and 1.5 becomes 15. InvariantCulture keeps this text the same whatever
                    // the current culture is.
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    // The scale column lets the reader put the decimal point back: 1232 with scale
                    // 1 means 123.2, and 15 with scale 1 means 1.5.
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                }
                else
                {
                    // With no kcal entry, the value, scale and rounding columns are all 0. The
                    // line keeps the same column count as when the field exists.
                    body += "0,0,0,";
                }

                // Field: Calories from fat
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Calories && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.KJ);
                // The query above picks the Calories entry with the KJ unit symbol and matches no
                // other field name. A calorie value given in kilojoules therefore lands in these
                // three columns.
                if (fieldValue != null)
                {
                    // The scale is computed again from scratch here, so a value left over from the
                    // kcal group has no effect on this one.
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                }
                else
                {
                    // Same three-column placeholder as for kcal. Neither calorie group has a
                    // percentage column of its own; the one shared percentage follows.
                    body += "0,0,0,";
                }

                // Field: Calories
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Calories);
                // The shared percentage comes from the first Calories entry of any unit. It is
                // filled even when only a KJ entry exists, and when both units exist it comes from
                // whichever entry appears first in Fields.
                if (fieldValue != null)
                {
                    // The cast to int drops the fraction toward zero, so 12.9 percent is written
                    // as 12 and 0.5 percent as 0.
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    // A single zero stands in for the one calories percentage column.
                    body += "0,";
                }

                // Field: Fat
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Fat);
                // From fat on, each nutrient has four columns: value, scale, rounding and
                // percentage. The entry is found by field name only, with no unit filter, so
                // whatever unit the entry carries is written as is.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    // This ToString uses the current culture, while the written value uses
                    // InvariantCulture. Only the length of this text is used, as the trigger for
                    // trimming decimals.
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    // The rounding column is a fixed 0 for every nutrient that is present; only
                    // the value, scale and percentage come from the data.
                    body += "0,"; // Rounding place
                    // Same truncating int cast as the calories percentage: 7.99 percent becomes 7.
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    // Four zeros replace the four columns of a missing nutrient, so every later
                    // column keeps its position.
                    body += "0,0,0,0,";
                }

                // Field: Saturated Fat
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SaturatedFat);
                // Traced example: saturated fat 2.5 with percentage 12.7 has fraction 0.5 and
                // scale 1. Its text length is 3, so nothing is trimmed, and it is written as
                // "25,1,0,12,".
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Polyunsaturated Fat
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.PolyunsaturatedFat);
                if (fieldValue != null)
                {
                    // The three-place rounding of the fraction caps the scale at 3. For 0.12345
                    // the fraction becomes 0.123, so the scale is 3; the text length of 7 then
                    // drops it to 1. The value rounds to 0.1 and is written as 1 with scale 1.
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Monounsaturated Fat
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.MonounsaturatedFat);
                // A missing entry gives "0,0,0,0,", exactly what a present entry with value 0 and
                // percentage 0 produces. Value 0 gives scale -1 clamped to 0 and writes 0, so the
                // reader cannot tell the two cases apart.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Cholesterol
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Cholesterol);
                // Traced example: 1234.5 has scale 1 and text length 6, so the scale drops to 0.
                // Ties go to even, so it rounds to 1234, giving "1234,0,0," before the percentage.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Sodium
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Sodium);
                // As with each lookup here, only the first matching entry in Fields is used; a
                // later entry with the same field name never reaches the file.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Potassium
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Potassium);
                // Traced example: 99.9996 rounds its fraction to 1 at three places, which gives
                // scale 0. Its text length of 7 keeps the scale at 0, and the value rounds to 100,
                // written as "100,0,0,".
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Total carbs
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TotalCarb);
                // The column order comes only from the order of these blocks. Moving, adding or
                // removing a block shifts every later column in the line.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Dietry Fiber
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.DietryFiber);
                // A value whose text has exactly five characters, such as 12.75, is not trimmed.
                // It is written as 1275 with scale 2.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Soluble fiber
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SolubleFiber);
                // The scale comes from the fraction alone. The trim step then lowers it only as
                // far as 0, never below.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Insoluble fiber
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.InsolubleFiber);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Sugar alcohol
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SugarAlcohol);
                // A present entry writes four columns and a missing one writes four zeros, so the
                // group count, not the data, fixes the line length.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Sugar
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Sugar);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Other carbs
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.OtherCarb);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Protein
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Protein);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: VitaminA
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_A);
                // Tiny amounts can vanish: 0.0004 rounds its fraction to 0 at three places, giving
                // scale 0. Its text length of 6 keeps the scale at 0, and the value rounds to 0,
                // so the column is written as 0.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: VitaminC
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_C);
                // Traced example: 60.25 has scale 2 and text length 5, which is not over the
                // limit. It is written as 6025 with scale 2.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }
                
                // Field: VitaminD
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_D);
                // Traced example: 1.2345 has its fraction rounded to 0.123, so the scale is 3. Its
                // text length of 6 drops the scale to 2, so the value rounds to 1.23 and is
                // written as 123 with scale 2.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }
                // Field: VitaminE
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_E);
                // scale is reassigned at the start of every present block, so a scale from an
                // earlier nutrient never carries into this one. In the missing case it is not
                // written at all.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: VitaminB6
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_B6);
                // The value and the percentage are read from the same entry, so both columns of a
                // nutrient always come from one field object.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: VitaminB12
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_B12);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Calcium
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Calcium);
                // Large amounts lose their decimals first: 1250.75 has scale 2 and text length 7,
                // so the scale becomes 0 and the value rounds to 1251.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Iron
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Iron);
                // Traced example: 18.125 keeps scale 3 from its fraction, but its text length of 6
                // trims one place. Ties go to even, so it rounds to 18.12 and is written as 1812
                // with scale 2.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Copper
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Copper);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Zinc
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Zinc);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Iodine
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Iodine);
                // Nutrients are never left out of the line: iodine without an entry still takes
                // its four zero columns at this position.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Vitamin_B1
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_B1);
                // Vitamin B1 and B2 come after iodine here, not next to the other B vitamins.
                // Their place in the line is set by this block position, not by their names.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Vitamin_B2
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_B2);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Folate
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Folate);
                // Folate follows the same four-column rules. A value such as 400 has no fraction
                // and a three-character text, so it is written as "400,0,0,".
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: NiacinB3
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.NiacinB3);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Vitamin_K
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Vitamin_K);
                // Vitamin K sits between niacin and pantothenic acid, an order that any change to
                // these blocks has to keep.
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: PantothenicAcid
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.PantothenicAcid);
                if (fieldValue != null)
                {
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Field: Biotin
                fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Biotin);
                // Biotin uses the same four-column rules.
                if (fieldValue != null)
                {
                    // As in every present block, a negative value's sign is part of the fraction
                    // text and the value text, so it also counts toward both length measures.
                    scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                    scale = scale > 0 ? scale : 0;
                    double value = fieldValue.NumericValue;
                    int lenght = value.ToString().Length;
                    if (lenght > 5)
                    {
                        scale = scale - (lenght - 5);
                        scale = scale > 0 ? scale : 0;
                        value = Math.Round(value, scale, MidpointRounding.ToEven);
                    }
                    // Biotin's value column is written exactly like every other nutrient's: an
                    // integer of the value times ten to the scale.
                    body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                    body += scale.ToString() + ",";
                    body += "0,"; // Rounding place
                    body += ((int)fieldValue.PercentageValue).ToString() + ",";
                }
                else
                {
                    body += "0,0,0,0,";
                }

                // Fields: Magnesium, then Phosphorus, the last nutrients written here, with the same
                // four-column rules; the last percentage column also ends with a trailing comma.
                foreach (YapNutritionFieldNames fieldName in new[] { YapNutritionFieldNames.Magnesium, YapNutritionFieldNames.Phosphorus })
                {
                    // The loop runs Magnesium first and then Phosphorus, so the array order is the
                    // column order. FirstOrDefault runs at once in each pass, so the lambda always
                    // sees the field name of the current pass.
                    fieldValue = item.Fields.FirstOrDefault(x => x.FieldName == fieldName);
                    if (fieldValue != null)
                    {
                        // Same scale derivation as the single blocks above, run once per loop
                        // pass.
                        scale = Math.Round(fieldValue.NumericValue % 1, 3).ToString().Length - 2;
                        scale = scale > 0 ? scale : 0;
                        double value = fieldValue.NumericValue;
                        int lenght = value.ToString().Length;
                        if (lenght > 5)
                        {
                            scale = scale - (lenght - 5);
                            scale = scale > 0 ? scale : 0;
                            value = Math.Round(value, scale, MidpointRounding.ToEven);
                        }
                        // Same scaled-integer column as above: for example, 700.5 has scale 1 and
                        // text length 5 and is written as 7005.
                        body += Math.Round(value * Math.Pow(10, scale)).ToString(CultureInfo.InvariantCulture) + ",";
                        body += scale.ToString() + ",";
                        body += "0,"; // Rounding place
                        body += ((int)fieldValue.PercentageValue).ToString() + ",";
                    }
                    else
                    {
                        // A missing magnesium or phosphorus entry still writes its four zeros,
                        // keeping the two final groups in place.
                        body += "0,0,0,0,";
                    }
                }
            }

            #endregion

            #region Files Body

            // The writer uses the encoding supplied by the base job and is neither closed nor
            // disposed here, so dataStream stays open and remains with the caller.
            StreamWriter bodyWriter = new StreamWriter(dataStream, base.CharacterEncoding);
            // WriteLine appends the writer's newline, which by default is Environment.NewLine, so
            // the record ends with a line break right after its trailing comma.
            bodyWriter.WriteLine(body);
            // Flush pushes the buffered text into dataStream. Because the writer is not disposed,
            // without this call the bytes could stay in its buffer and never reach the stream.
            bodyWriter.Flush();

            #endregion

        } // End of method ProcessJob
    } // End of class YapDigiSMFTPEncodeNutritionCsvJob
}
