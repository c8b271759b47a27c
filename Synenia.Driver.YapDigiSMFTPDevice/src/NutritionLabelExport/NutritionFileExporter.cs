/*
 * Builds one comma-separated text record from a nutrition file and writes it as a single line to
 * the given stream, in the character encoding the device reports. ProcessJob first appends the
 * record number, deletion flag, two quoted and length-limited text fields and three portion
 * values. It then looks up nutrients in the file's Fields list in a fixed order. For each one it
 * appends either a scaled integer value, its decimal exponent, a literal 0 and usually a
 * percentage, or zeros when the nutrient is absent. The whole line is built in memory and written
 * once at the end. A value is identified only by its column position, so the order of the blocks
 * is the record layout.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SmftpEncoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace NutritionLabelExport
{
	/// <summary>
	/// Declares no fields of its own. Apart from its arguments, ProcessJob reads only the Device it
	/// inherits from SmftpEncodeJobBase, and only to choose the output encoding.
	/// </summary>
	internal sealed class NutritionFileExporter: SmftpEncodeJobBase
	{
		/// <summary>
		/// The device goes to the base constructor; ProcessJob later reads Device from there to
		/// pick the code page for the written text.
		/// </summary>
		public NutritionFileExporter(YapDigiAbstractDevice device)
			: base(device)
		{}

		/// <summary>
		/// Appends every value to the string data and touches fs only after the last nutrient
		/// block. So if any step throws, nothing is written for this record. The finished line has
		/// 146 values, each followed by a comma, so it always ends with a comma before the newline.
		/// </summary>
		public override void ProcessJob(YapDigiAbstractFile file, Stream fs)
 		{
			// The file must be a YapDigiNutritionFile. For any other type the as-cast gives null,
			// and the member access on the next statement throws NullReferenceException.
			YapDigiNutritionFile nutValue = file as YapDigiNutritionFile;
			String data = String.Empty;

			data += nutValue.NutritionNumber + ",";
			// Column 2. Convert.ToByte turns a bool into 1 for true and 0 for false, so the flag
			// is written as a digit rather than as True or False.
			data += Convert.ToByte(nutValue.FlagForDeleting) + ",";

			// Column 3 holds the serving size in quotes, limited to 20 characters inside the
			// quotes, with the doubled quotes counted in that limit. ServingSize must not be null
			// because Replace is called on it.
			int len = 20;
			String servingSize = nutValue.ServingSize;
			// Every quote is doubled before the cut. Inside the field, quotes therefore only ever
			// appear as adjacent pairs, which keeps them apart from the closing quote.
			servingSize = servingSize.Replace("\"", "\"\"");
			int strLen = servingSize.Length;
			if (strLen > len)
				strLen = len;
			// Split returns one more piece than there are quotes, so an even piece count means an
			// odd number of quotes in the prefix. Since quotes come only in pairs, that happens
			// only when the cut lands between the two halves of a pair, and the lone half is
			// dropped. Example: 19 letters then one quote become 21 characters; the 20-character
			// prefix holds one quote, Split gives 2 pieces, and strLen drops to 19.
			if (servingSize.Substring(0, strLen).Split('"').Length % 2 == 0) strLen--;

			// Copies the first strLen characters between quotes. An empty serving size gives one
			// Split piece, no decrement, and an empty quoted field.
			data += "\"";
			for (int i = 0; i < strLen; i++, len--)
				data += servingSize[i];
			data += "\",";

			// Column 4 holds the serving container, handled exactly like the serving size but cut
			// at 10 characters. Example: nine letters and a quote double to 11 characters; the
			// 10-character prefix ends on half a pair, so only the nine letters are kept.
			len = 10;
			String servingContainer = nutValue.ServingContainer;
			servingContainer = servingContainer.Replace("\"", "\"\"");
			strLen = servingContainer.Length;
			if (strLen > len)
				strLen = len;
			if (servingContainer.Substring(0, strLen).Split('"').Length % 2 == 0) strLen--;

			data += "\"";
			for (int i = 0; i < strLen; i++, len--)
				data += servingContainer[i];
			data += "\",";

			// Columns 5 to 7. SelectionOf100 is cast to its numeric value; unit weight and portion
			// count use ToString, which follows the current culture.
			data += (int)nutValue.SelectionOf100 + ",";
			data += nutValue.UnitWeightPortion.ToString() + ",";
			data += nutValue.NumberOfPortfions.ToString() + ",";

			// All nutrient blocks share exponent, but every block that finds its field assigns it
			// again before reading it. A value from one block never carries into the next, and the
			// else branches do not read it.
			int exponent = 0;
			// Columns 8 to 10 hold energy in kcal, matched by name and unit symbol. If Fields
			// holds several matches, FirstOrDefault takes the first and ignores the rest.
			YapDigiNutritionField fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.kcal_value && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.kcal);

			if (fld != null)
			{
				// Counts the decimal places of the fraction after rounding it to three places: the
				// length of its text minus the two characters of "0.". Examples: 12.5 gives "0.5"
				// and 1; 3.14159 gives "0.142" and 3; 2.1 % 1 is 0.10000000000000009, which rounds
				// to "0.1" and 1. A whole number gives "0", so -1, clamped to 0 below; 0.9996 also
				// rounds to "1" and ends at 0.
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				// When the value's text is longer than five characters, each extra character
				// removes one decimal place, never going below zero. The value is then rounded to
				// the places left with MidpointRounding.ToEven. Example: 1234.56 starts with
				// exponent 2 and length 7, so the exponent becomes 0 and the value 1235. Whole
				// numbers keep every digit, so 123456 stays 123456 with exponent 0.
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				// Writes an integer mantissa, then its exponent, so value = mantissa /
				// 10^exponent. The inner Math.Round absorbs products such as 0.29 × 100 =
				// 28.999999999999996, which a bare cast to long would cut to 28. Example: 12.5
				// with exponent 1 writes 125 then 1.
				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				// The third value of every energy and nutrient group is this literal 0.
				data += 0 + ",";
			}
			else
			{
				// Three zeros stand in for a missing kcal entry, so every later column keeps its
				// position. Each else branch below does the same for its own group.
				data += 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 11 to 13 hold energy in kJ. It uses the same field name as the kcal group
			// and differs only by unit symbol, so a kcal_value field with any other unit lands in
			// neither triple.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.kcal_value && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.kJ);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + ",";
			}


			// Column 14 is a single energy percentage, taken from the first kcal_value field
			// whatever its unit. The order of Fields therefore decides whether it comes from the
			// kcal or the kJ entry. The energy groups are triples, and this one value follows both
			// of them.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.kcal_value);

			if (fld != null)
			{
				// If PercentageValue carries a fraction, the int cast drops it toward zero, so
				// 12.7 is written as 12, not 13.
				data += (int)fld.PercentageValue + ",";
			}	
			else
			{
				data += 0 + ",";
			}


			// Columns 15 to 18 hold fat, the first of 33 four-value groups. Each group is the
			// mantissa, the exponent, 0 and the field's percentage, found by field name alone
			// whatever the unit.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.fat_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				// Unlike the energy groups, each nutrient group carries its own percentage as its
				// fourth value.
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				// Four zeros for a missing fat entry keep the 32 groups after it in their columns;
				// the later else branches follow the same rule.
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}

			
			// Columns 19 to 22 hold saturates, scaled exactly like fat.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.saturates_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 23 to 26 hold polyol.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.polyol_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 27 to 30 hold carbohydrate. Example: 45.678 has fraction "0.678", so
			// exponent 3, but its text is 6 long. The exponent drops to 2, the value rounds to
			// 45.68, and the group reads 4568,2,0 followed by the percentage.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.carb_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 31 to 34 hold sugar.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.sugar_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}
			
			
			// Columns 35 to 38 hold fibre. Soluble and insoluble fibre have their own groups near
			// the end and are not folded into this one.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.fibre_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 39 to 42 hold protein.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.protein_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 43 to 46 hold salt. Example: 0.25 gives exponent 2 and text length 4, so
			// there is no trimming and the mantissa is 25.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.salt_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 47 to 50 hold sodium. It is written separately from salt, and neither value
			// is derived from the other here.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.sodium_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 51 to 54 hold calcium. Example: 120.5 has text length exactly 5, which is
			// not trimmed, so it is written as 1205 with exponent 1.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.calcium_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 55 to 58 hold iron. Example: 2.1 gives exponent 1 despite binary noise in
			// its fraction, and the mantissa 21.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.iron_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 59 to 62 hold folate. Example: 200.25 starts at exponent 2 with length 6, so
			// the exponent becomes 1. The exact midpoint rounds to even as 200.2, giving mantissa
			// 2002.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.folate_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 63 to 66 hold alpha-linolenic acid.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.alpha_linolenic_acid_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 67 to 70 hold arachidonic acid.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.arachidonic_acid_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 71 to 74 hold docosahexaenoic acid.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.docosahexaenoic_acid_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 75 to 78 hold eicosapentaenoic acid.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.eicosapentaenoic_acid_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 79 to 82 hold linoleic acid.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.linoleic_acid_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 83 to 86 hold gamma-linolenic acid.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.gamma_linolenic_acid_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 87 to 90 hold monounsaturates.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.monounsaturates_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 91 to 94 hold omega-3. This group is independent of the individual
			// fatty-acid groups above; no sum is formed here.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.omega3_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 95 to 98 hold omega-6.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.omega6_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 99 to 102 hold polyunsaturates.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.polyunsaturates_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 103 to 106 hold water.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.water_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 107 to 110 hold starch.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.starch_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 111 to 114 hold sulphur.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.sulphur_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 115 to 118 hold phosphorus.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.phosphorus_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 119 to 122 hold calories from fat. Although this is an energy value, it uses
			// the four-value nutrient layout, and the unit is not checked.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.calories_from_fat_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 123 to 126 hold saturated-fat energy, also in the four-value layout.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.saturated_fat_kcal_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 127 to 130 hold iodine.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.iodine_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 131 to 134 hold lactose.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.lactose_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 135 to 138 hold soluble fibre.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.soluble_fibre_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 139 to 142 hold insoluble fibre.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.insoluble_fibre_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// Columns 143 to 146 hold cholesterol, the last group. Its percentage and comma end
			// the record, so a new nutrient has to be added after it to keep the existing columns
			// stable.
			fld = nutValue.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.cholesterol_value);

			if (fld != null)
			{
				exponent = Math.Round(fld.NumericValue % 1, 3).ToString().Length - 2;
				exponent = (exponent > 0) ? exponent : 0;

				double value = fld.NumericValue;
				int stringLength = value.ToString().Length;
				if (stringLength > 5)
				{
					exponent = exponent - (stringLength - 5);
					exponent = (exponent > 0) ? exponent : 0;

					value = Math.Round(value, exponent, MidpointRounding.ToEven);
				}

				data += ((long)Math.Round(value * Math.Pow(10, exponent))) + ",";
				data += exponent + ",";
				data += 0 + ",";
				data += (int)fld.PercentageValue + ",";
			}
			else
			{
				data += 0 + "," + 0 + "," + 0 + "," + 0 + ",";
			}


			// The encoding comes from the code page number in Device.EncodingCharacters, so the
			// bytes of the two quoted text fields depend on it. Encoding.GetEncoding throws if the
			// number is not a supported code page, and in that case nothing is written.
			StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding((int)Device.EncodingCharacters));
			// WriteLine appends the writer's NewLine, by default Environment.NewLine, after the
			// trailing comma. For an encoding with a preamble, such as UTF-8, StreamWriter may
			// also write that preamble first when fs is at its start.
			sw.WriteLine(data);
			// Flush pushes the buffered text into fs. The writer is not disposed, since disposing
			// it would also close fs, so the stream stays open for the caller.
			sw.Flush();
		}
	}
}
