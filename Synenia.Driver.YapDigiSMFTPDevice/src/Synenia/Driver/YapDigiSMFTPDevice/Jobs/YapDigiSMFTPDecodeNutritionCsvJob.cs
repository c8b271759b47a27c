/*
 * Decodes one nutrition record, given as an array of column strings, into a YapDigiNutritionFile
 * by reading the columns in a fixed order through a single running index. The first seven columns
 * fill the file's header properties. The next five give the calorie value in kcal and in kJ plus
 * one shared percentage. Every later nutrient takes a block of four columns: an integer mantissa,
 * a power-of-ten exponent, a unit code and an integer percentage. Each decoded entry is appended
 * to file.Fields in the order it is read, and any exception stops decoding, marks the file as
 * corrupted with the running index and the exception text, and the partly filled file is still
 * returned.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>
    /// Job type that adds only a constructor and ProcessJob to YapDigiSMFTPAbstractDecodeCsvJob;
    /// any other job plumbing comes from that base class.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeNutritionCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {

        #region constructors

        /// <summary>
        /// Keeps no state of its own. The device is passed unchanged to the base constructor, and
        /// ProcessJob works only on its argument and locals, so one instance can decode many
        /// records in turn.
        /// </summary>
        public YapDigiSMFTPDecodeNutritionCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion //constructors

        #region public methods

        /// <summary>
        /// Consumes 144 columns in total: indexes 0 to 11 for the header and calories, then 33
        /// four-column nutrient blocks at indexes 12 to 143. Block k starts at 12 + 4 * (k - 1), so
        /// choline, the 33rd, starts at 140. Extra trailing columns are ignored. A shorter array
        /// ends in an IndexOutOfRangeException, and a null array fails at the first read; the catch
        /// reports both cases like any other failure.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            // Created before the try so that the catch can mark it and it can be returned even
            // when decoding fails at the very first column.
            var file = new YapDigiNutritionFile();
            // Running column cursor shared by every read below. Each read uses
            // fields[fieldNumber++], so the cursor moves past a column before that column is
            // accessed or parsed. When a read throws, the cursor already points one past the
            // failing column, so a bad value in column 0 is reported as i: 1.
            var fieldNumber = 0;
            try
            {
                // int.Parse uses the current culture and throws on null, empty, non-numeric or
                // out-of-Int32-range text. This is how every malformed numeric column reaches the
                // catch.
                file.NutritionNumber = int.Parse(fields[fieldNumber++]);
                // Column 1 is stepped over without being read, so any content is accepted there.
                // The increment must stay, or every later column would be read one position too
                // early.
                fieldNumber++; //reserved
                // Columns 2 and 3 are kept as raw strings with no parsing, so they can only fail
                // by lying past the end of the array.
                file.ServingSize = fields[fieldNumber++];
                file.ServingContainer = fields[fieldNumber++];
                // Casting a parsed int to an enum does no range check, so a code with no matching
                // member is stored as it is rather than causing a failure. The same holds for
                // every unit-code cast below.
                file.SelectionOf100 = (YapNutritionSelectionOf100Types) int.Parse(fields[fieldNumber++]);
                file.UnitWeightPortion = int.Parse(fields[fieldNumber++]);
                file.NumberOfPortfions = int.Parse(fields[fieldNumber++]);
                // Columns 7 to 11 form the calorie group: value and exponent in kcal, value and
                // exponent in kJ, then one percentage shared by both. The unit symbol is set in
                // code here rather than read from a column, unlike in the nutrient blocks.
                var field = new YapDigiNutritionField {FieldName = YapNutritionFieldNames.SERVING_TOTAL_CALORIES};
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                var exponent = int.Parse(fields[fieldNumber++]);
                // Divides the integer mantissa by ten to the power read from the next column. For
                // example, value 2345 with exponent 1 gives 234.5, exponent 0 leaves the value
                // unchanged, and a negative exponent multiplies instead, so -2 multiplies by 100.
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.kcal;
                file.Fields.Add(field);
                // The kJ entry reuses the SERVING_TOTAL_CALORIES name, so the two energy entries
                // differ only in NumericValueUnitSymbol. Both must be added before the percentage
                // is read, because the loop below finds them by name in file.Fields.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.SERVING_TOTAL_CALORIES };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.kJ;
                file.Fields.Add(field);
                // Column 11 holds a single integer percentage, which is not scaled by any
                // exponent.
                var percentageValue = int.Parse(fields[fieldNumber++]);
                // Sets that percentage on every entry in file.Fields named SERVING_TOTAL_CALORIES,
                // which includes the kcal and kJ entries just added. The filter runs over the
                // whole list, not just the last two items.
                foreach (var element in file.Fields.Where(x=>x.FieldName == YapNutritionFieldNames.SERVING_TOTAL_CALORIES))
                    element.PercentageValue = (double) percentageValue;
                // From here on, every nutrient uses the same four-column block: mantissa,
                // exponent, unit code and percentage. Fat occupies columns 12 to 15. Inserting,
                // dropping or reordering a block shifts the columns of every block after it, so
                // the order of these blocks must match the record layout exactly.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.TOTAL_FAT_CONTENT };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                // Unlike the calorie entries, each nutrient reads its unit from the data as an
                // integer code that is cast to YapNutritionUnitSymbolTypes.
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                // The percentage is a plain integer converted to double with no exponent, so "15"
                // stores 15. A fractional text such as "12.5" fails int.Parse and marks the whole
                // file as corrupted.
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Saturated fat block, columns 16 to 19.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.TOTAL_SATURATED_FAT };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Trans fat block, columns 20 to 23.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.TOTAL_TRANS_FAT };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Polyunsaturated fat block, columns 24 to 27.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.TOTAL_POLYUNSATURATED_FAT };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Monounsaturated fat block, columns 28 to 31.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.TOTAL_MONOUNSATURATED_FAT };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Omega-3 block, columns 32 to 35; the omega blocks follow in the order 3, 6, 9,
                // 5.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.SERVING_OMEGA_3 };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.SERVING_OMEGA_6 };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Omega-9 block, columns 40 to 43, read before omega-5 at columns 44 to 47.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.OMEGA_9 };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.OMEGA_5 };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Vitamin A block, columns 48 to 51, which is the first of the vitamin and mineral
                // blocks that run to the end of the record.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.VITAMIN_A };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.VITAMIN_D };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.VITAMIN_B12 };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.VITAMIN_B6 };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes) int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double) int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                // Niacin block, columns 64 to 67.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.NIACIN };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);  
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.FOLATE };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.PANTOTHENIC_ACID };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);  
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.RIBOFLAVIN };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
                // Thiamin block, columns 80 to 83.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.THIAMIN };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);  
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.IODINE };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.MANGANESE };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.MOLYBDENIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
                // Chromium block, columns 96 to 99.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.CHROMIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);                  
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.COPPER };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);                  
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.FLUORIDE };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.SELENIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);  
                file.Fields.Add(field);
                // Zinc block, columns 112 to 115.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.ZINC };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);   
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.PHOSPHORUS };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);    
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.MAGNESIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);    
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.POTASSIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);                    
                file.Fields.Add(field);
                // Calcium block, columns 128 to 131.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.CALCIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]);  
                file.Fields.Add(field);
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.SODIUM };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
                // Iron block, columns 136 to 139.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.IRON };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
                // Last block, columns 140 to 143. A fully decoded record has made 35 Fields.Add
                // calls: the two calorie entries and 33 nutrient entries.
                field = new YapDigiNutritionField { FieldName = YapNutritionFieldNames.CHOLINE };
                field.NumericValue = int.Parse(fields[fieldNumber++]);
                exponent = int.Parse(fields[fieldNumber++]);
                field.NumericValue /= Math.Pow(10, exponent);
                field.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)int.Parse(fields[fieldNumber++]);
                field.PercentageValue = (double)int.Parse(fields[fieldNumber++]); 
                file.Fields.Add(field);
            }
            catch (Exception e)
            {
                // Every failure lands here after earlier assignments and Fields.Add calls have
                // already taken effect. A corrupted file therefore still carries every value
                // decoded before the failing column, and only IsCorrupted tells a caller that the
                // contents are incomplete.
                file.IsCorrupted = true;
                // The reported index is the cursor after its increment, so it is one past the
                // column that failed. For example, a non-numeric exponent in column 13 gives i:
                // 14, and an array of only 100 columns gives i: 101 from the read at index 100.
                // e.ToString() adds the exception type, message and stack trace.
                file.CorruptedInfo = "i: " + fieldNumber.ToString() + " - " + e.ToString();
            }            
            // Reached on both the success path and the failure path, because exceptions raised
            // inside the try are caught above and never passed on to the caller.
            return file;
        }

        #endregion //public methods
    }
}
