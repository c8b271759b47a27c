/*
 * Builds one comma-separated record from a nutrition file and writes it as a single line to the
 * stream, using the device's code page. The line starts with today's date as yyyyMMdd, an empty
 * column, a zero, the record number and the delete flag as 0 or 1. Five quoted text columns
 * follow, each preceded by a "0," column. Then come four columns for each field number from 1 to
 * 49, plus four more when an energy field has a second entry. The writer is flushed but not
 * disposed, so it does not close the caller's stream.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using System;
using Synenia.Driver.YapDigiFiles;
using System.Text;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice.Tools;
using Dps5600Labels;
using System.IO;
namespace NutritionEncoding
{
	internal sealed class NutritionRecordWriter : Dps5600EncodeJobBase
	{
		public NutritionRecordWriter(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiNutritionFile yapDigiNutritionFile = file as YapDigiNutritionFile;
			string line = string.Empty;
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			line += ",";
			line += "0,";
			line = line + yapDigiNutritionFile.NutritionNumber + ",";
			line = line + Convert.ToByte(yapDigiNutritionFile.FlagForDeleting) + ",";
			line += ",";
			line += "0,";
			int maxLength = 40;
			string value = yapDigiNutritionFile.ServingSize;
			// Quotes inside the text are doubled so the value can sit inside a quoted column,
			// which is closed by the quote appended after the copy loop.
			value = value.Replace("\"", "\"\"");
			int length = value.Length;
			// The limit is applied after the quotes are doubled, so a text full of quotes keeps
			// fewer than 40 source characters; a cut that would split a pair drops its first quote.
			if (length > maxLength)
			{
				length = maxLength;
				// Splitting on quotes gives one piece more than the number of quotes, so an even
				// piece count means an odd quote count at the cut. Example: 39 plain characters
				// then "" makes 41 characters; the first 40 split into 2 pieces, so length becomes
				// 39.
				if (value.Substring(0, length).Split('"').Length % 2 == 0)
				{
					length--;
				}
			}
			line += "\"";
			for (int i = 0; i < length; i++)
			{
				line += value[i];
			}
			line += "\",";
			line += "0,";
			maxLength = 40;
			// The container text gets the same quote doubling, 40-character limit and pair check
			// as the serving size.
			value = yapDigiNutritionFile.ServingContainer;
			value = value.Replace("\"", "\"\"");
			length = value.Length;
			if (length > maxLength)
			{
				length = maxLength;
				if (value.Substring(0, length).Split('"').Length % 2 == 0)
				{
					length--;
				}
			}
			line += "\"";
			for (int j = 0; j < length; j++)
			{
				line += value[j];
			}
			line += "\",";
			line += "0,";
			maxLength = 40;
			// The three fixed texts pass through the same steps; at two characters each they stay
			// under the limit, so these blocks carry no pair check.
			value = "aa";
			value = value.Replace("\"", "\"\"");
			length = value.Length;
			if (length > maxLength)
			{
				length = maxLength;
			}
			line += "\"";
			for (int k = 0; k < length; k++)
			{
				line += value[k];
			}
			line += "\",";
			line += "0,";
			maxLength = 40;
			value = "bb";
			value = value.Replace("\"", "\"\"");
			length = value.Length;
			if (length > maxLength)
			{
				length = maxLength;
			}
			line += "\"";
			for (int l = 0; l < length; l++)
			{
				line += value[l];
			}
			line += "\",";
			line += "0,";
			maxLength = 40;
			value = "cc";
			value = value.Replace("\"", "\"\"");
			length = value.Length;
			if (length > maxLength)
			{
				length = maxLength;
			}
			line += "\"";
			for (int m = 0; m < length; m++)
			{
				line += value[m];
			}
			line += "\",";
			// Slots are matched by casting the field name to int and comparing it with n + 1. Each
			// slot gives four columns: "0", the quoted prefix, numeric value and suffix, "0", then
			// the quoted prefix, percentage, suffix and a percent sign. The invariant culture
			// keeps the decimal separator a dot.
			for (int n = 0; n < 49; n++)
			{
				// Only the first field with a matching number is used; any later ones with the
				// same number are ignored, apart from the energy case below.
				YapDigiNutritionField field = (from x in yapDigiNutritionFile.Fields
				where (int)x.FieldName == n + 1
				select x).FirstOrDefault<YapDigiNutritionField>();
				if (field != null)
				{
					line += "0,";
					line = string.Concat(new string[]
					{
						line,
						"\"",
						field.PrefixNumericValue,
						field.NumericValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
						field.SuffixNumericValue,
						"\","
					});
					line += "0,";
					line = string.Concat(new string[]
					{
						line,
						"\"",
						field.PrefixPercentageValue,
						field.PercentageValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
						field.SuffixPercentageValue,
						"%\","
					});
					// A second energy entry with a different unit symbol adds four more columns
					// right after the first. If there is none, nothing is added.
					if (field.FieldName == YapNutritionFieldNames.Energia)
					{
						field = (from x in yapDigiNutritionFile.Fields
						where x.FieldName == field.FieldName && x.NumericValueUnitSymbol != field.NumericValueUnitSymbol
						select x).FirstOrDefault<YapDigiNutritionField>();
						if (field != null)
						{
							line += "0,";
							line = string.Concat(new string[]
							{
								line,
								"\"",
								field.PrefixNumericValue,
								field.NumericValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
								field.SuffixNumericValue,
								"\","
							});
							line += "0,";
							line = string.Concat(new string[]
							{
								line,
								"\"",
								field.PrefixPercentageValue,
								field.PercentageValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
								field.SuffixPercentageValue,
								"%\","
							});
						}
					}
				}
				else
				{
					// A missing field still emits four empty columns so later slots keep their
					// positions.
					line += ",,,,";
				}
			}
			// The encoding is looked up from the device's numeric code page; flushing writes the
			// line without closing the stream.
			StreamWriter streamWriter = new StreamWriter(stream, Encoding.GetEncoding((int)base.Device.EncodingCharacters));
			streamWriter.WriteLine(line);
			streamWriter.Flush();
		}
	}
}
