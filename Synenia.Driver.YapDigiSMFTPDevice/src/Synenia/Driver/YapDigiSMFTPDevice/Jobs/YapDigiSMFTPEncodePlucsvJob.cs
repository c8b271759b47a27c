/*
 * Serialises a YapDigiPLUFile into one CSV line for the device, appending column by column.
 * Columns the model does not cover get fixed placeholders. Values of -1 or below mark unset
 * optional fields: the enable flags and date columns are derived from them, and the linked-record
 * numbers fall back to the PLU number. Device codes come from the base class mapping helpers.
 * Commodity texts are quoted, quote-escaped and capped at 100 characters. The line is written with
 * CharacterEncoding and flushed, and the stream is left open.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPEncodePlucsvJob : YapDigiSMFTPAbstractEncodeJob
	{
		public YapDigiSMFTPEncodePlucsvJob(YapDigiAbstractDevice device) : base(device) { }

		/// <summary>
		/// The caller must pass a YapDigiPLUFile; otherwise the cast gives null and the first
		/// access throws.
		/// </summary>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
			YapDigiPLUFile supportedPluFile = supportedFile as YapDigiPLUFile;

			string data = string.Empty;

			data += supportedPluFile.PLUNumber + ",";
			data += System.Convert.ToByte(supportedPluFile.FlagForDeleting) + ",";
			data += System.Convert.ToByte(!supportedPluFile.IsWeighted) + ",";
			data += "0,"; //IsConsommationManagement

			// The enable flags are derived from the stored values: a SellByDate of 0 or more
			// writes "1", and -1 writes "0".
			if (supportedPluFile.SellByDate > -1)
				data += "1,";
			else
				data += "0,";

			if (supportedPluFile.UsedByDate > -1)
				data += "1,";
			else
				data += "0,";

			if (supportedPluFile.PackedDate > -1)
				data += "1,";
			else
				data += "0,";

			if (supportedPluFile.SellByTimeEnabled)
				data += "1,";
			else
				data += "0,";

			if (supportedPluFile.PackedTimeEnabled)
				data += "1,";
			else
				data += "0,";

			data += "0,"; //UseProductionDate
			data += "0,"; //UseCPUTare
			data += "0,"; //UseInputLL
			data += "0,"; //UseCPU
			data += "1,"; //UseUnit
			data += "0,"; //UseNamaPrinted
			data += "0,"; //UseSubDep
			data += "0,"; //UseRoom

			if (supportedPluFile.UseTraceability)
				data += "1,";
			else
				data += "0,";

			data += "0,"; //Ding

			data += supportedPluFile.UnitPrice + ",";
			data += ((int)GetLabelType(supportedPluFile.Label1Format)) + ",";

			// This reverses the decoder's +16 offset, so label type 19 becomes 3. None is written
			// as "0".
			if (supportedPluFile.Label2Format != YapLabelTypes.None)
				data += ((int)GetLabelType(supportedPluFile.Label2Format) - 16) + ",";
			else
				data += "0,";

			data += ((int)GetBarcodeFormatType(supportedPluFile.BarcodeFormat)) + ",";

			// EAN data shorter than 2 or 12 characters writes an empty column in place of the
			// missing part.
			if (supportedPluFile.EANData.Length > 1)
				data += supportedPluFile.EANData.Substring(0, 2) + ",";
			else
				data += ",";
			// Only the first twelve characters are sent: "021234567890" is split into "02" and
			// "1234567890", and anything past index 11 is dropped.
			if (supportedPluFile.EANData.Length > 11)
				data += supportedPluFile.EANData.Substring(2, 10) + ",";
			else
				data += ",";
			data += ","; //Internal Code
			data += "0,"; //secNo
			data += ((int)supportedPluFile.BarcodeRightSide) + ",";
			data += supportedPluFile.MainGroupCode + ",";

			// A cost of zero or below is written as "0".
			if (supportedPluFile.Cost > 0)
				data += supportedPluFile.Cost + ",";
			else
				data += "0,";

			// Unset dates write "0" in the value column, matching the "0" already written in their
			// flag column.
			if (supportedPluFile.SellByDate > -1)
				data += supportedPluFile.SellByDate + ",";
			else
				data += "0,";

			// Hours is negative only for a negative TimeSpan, so 00:30 is still written, as
			// "0030". 9:05 becomes "0905".
			if (supportedPluFile.SellByTime.Hours > -1)
			{
				TimeSpan value = supportedPluFile.SellByTime;

				data += string.Format("{0:00}{1:00}", value.Hours, value.Minutes) + ",";
			}
			else
				data += "0,";

			if (supportedPluFile.UsedByDate > -1)
				data += supportedPluFile.UsedByDate + ",";
			else
				data += "0,";
			if (supportedPluFile.PackedDate > -1)
				data += supportedPluFile.PackedDate + ",";
			else
				data += "0,";

			if (supportedPluFile.PackedTime.Hours > -1)
			{
				TimeSpan value = supportedPluFile.PackedTime;

				data += string.Format("{0:00}{1:00}", value.Hours, value.Minutes) + ",";
			}
			else
				data += "0,";

			// The production date is always written as six digits, whatever its value.
			data += supportedPluFile.ProductionDate.ToString("yyMMdd") + ",";
			data += supportedPluFile.PLUTare + ",";
			data += supportedPluFile.Quantity + ",";
			data += ((int)GetQuantitySymbolType(supportedPluFile.QuantitySymbolType)) + ",";
			data += ",";
			data += supportedPluFile.PercentageTare + ",";

			// The first ten images are written, and missing slots are filled with "0". Entries
			// after the tenth are not sent.
			int count = supportedPluFile.Images.Count;

			for (int i = 0; i < 10; i++)
			{
				if (i < count)
					data += supportedPluFile.Images[i] + ",";
				else
					data += "0,";
			}

			// An unset link falls back to the PLU number, so PLU 42 with no special message writes
			// 42.
			if (supportedPluFile.LinkedSpecialMessageNumber > -1)
				data += supportedPluFile.LinkedSpecialMessageNumber + ",";
			else
				data += supportedPluFile.PLUNumber + ",";

			if (supportedPluFile.LinkedIngredientNumber > -1)
				data += supportedPluFile.LinkedIngredientNumber + ",";
			else
				data += supportedPluFile.PLUNumber + ",";

			data += supportedPluFile.ProductionPlaceNumber + ",";

			data += supportedPluFile.SecondPrice + ",";
			data += ",";
			data += ",";

			data += supportedPluFile.TraceabilityNumber + ",";

			if (supportedPluFile.LinkedStorageTemperatureNumber > -1)
				data += supportedPluFile.LinkedStorageTemperatureNumber + ",";
			else
				data += supportedPluFile.PLUNumber + ",";

			// Sixteen linked-text columns are always written; extra entries are dropped and
			// missing ones become "0".
			count = supportedPluFile.LinkedTexts.Count;

			for (int index = 0; index < 16; index++)
			{
				if (index < count)
				{
					data += supportedPluFile.LinkedTexts[index] + ",";
				}
				else
				{
					data += "0,";
				}
			}

			if (supportedPluFile.Discount.DiscountType != Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes.None)
			{
				data += supportedPluFile.Discount.StartDate.ToString("yyMMdd") + ",";
				data += supportedPluFile.Discount.StartDate.ToString("HHmm") + ",";
				data += supportedPluFile.Discount.EndDate.ToString("yyMMdd") + ",";
				data += supportedPluFile.Discount.EndDate.ToString("HHmm") + ",";
				data += supportedPluFile.Discount.FirstLimit + ",";
				// Percentages are scaled back to hundredths with the invariant culture, so 0.5 is
				// written as "50".
				data += Convert.ToString(supportedPluFile.Discount.DiscountForFirstLimit * 100, System.Globalization.CultureInfo.InvariantCulture) + ",";
				data += supportedPluFile.Discount.SecondLimit + ",";
				data += Convert.ToString(supportedPluFile.Discount.DiscountForSecondLimit * 100, System.Globalization.CultureInfo.InvariantCulture) + ",";
			}
			else
			{
				// Eight empty columns keep the discount type at the same position when there is no
				// discount.
				data += ",,,,,,,,";
			}

			data += ((int)supportedPluFile.Discount.DiscountType) + ",";
			data += ((int)supportedPluFile.Discount.MarkdownType) + ",";

			// The day flags are inverted: an included day writes "0". For example, Monday|Friday
			// produces 0,1,1,1,0,1,1.
			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Monday) ==
				(int)YapDiscountDays.Monday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Tuesday) ==
				(int)YapDiscountDays.Tuesday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Wednesday) ==
				(int)YapDiscountDays.Wednesday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Thursday) ==
				(int)YapDiscountDays.Thursday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Friday) ==
				(int)YapDiscountDays.Friday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Saturday) ==
				(int)YapDiscountDays.Saturday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			if (((int)supportedPluFile.Discount.DiscountDays & (int)YapDiscountDays.Sunday) ==
				(int)YapDiscountDays.Sunday)
			{
				data += "0,";
			}
			else
			{
				data += "1,";
			}

			//Unit
			data += ",";
			// Ten fixed columns follow. Only the sixth carries a value.
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += "1,";
			data += ",";
			data += ",";
			data += ",";
			data += ",";

			count = supportedPluFile.CommodityTexts.Count;

			// Four commodity-text column pairs are always written, each pair being a font code and
			// a quoted text.
			for (int i = 0; i < 4; i++)
			{
				if (i < count)
				{
					int length = 100;

					YapDigiDeviceString deviceString = supportedPluFile.CommodityTexts[i];
					// Quotes are doubled for CSV escaping before the 100-character cap is applied,
					// so the cap counts escaped characters; the stored text is left unchanged.
					string text = deviceString.Text.Replace("\"", "\"\"");

					int textLength = text.Length;

					if (textLength > length)
						textLength = length;
					// An odd number of quotes in the capped prefix (an even number of Split parts)
					// means a doubled quote was cut in half, so one character is dropped. For
					// example, 99 letters followed by an escaped quote cap at 100 with one quote,
					// and the length becomes 99.
					if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;

					data += ((int)GetFontSize(deviceString.FontSize)) + ",";

					data += "\"";
					for (int j = 0; j < textLength; j++)
					{
						data += text[j];
						length--;
					}
					data += "\",";
				}
				else
				{
					// A missing text still produces its two empty columns, keeping later columns
					// aligned.
					data += ",,";
				}
			}

			// Unset advertisement and nutrition links fall back to the PLU number, like the
			// earlier links.
			if (supportedPluFile.LinkedAdvertisementNumber > -1)
				data += supportedPluFile.LinkedAdvertisementNumber + ",";
			else
				data += supportedPluFile.PLUNumber + ",";

			if (supportedPluFile.LinkedNutritionNumber > -1)
				data += supportedPluFile.LinkedNutritionNumber + ",";
			else
				data += supportedPluFile.PLUNumber + ",";

			// Thirteen empty columns come before the weight limits.
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";
			data += ",";

			data += supportedPluFile.MinWeight + ",";
			data += supportedPluFile.MaxWeight + ",";
			data += ",";
			data += ",";

			// The writer is flushed but not disposed, so dataStream stays open for the caller.
			StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
			streamWriter.WriteLine(data);
			streamWriter.Flush();
		}
	}
}
