/*
 * Decodes one PLU master record into a YapDigiPLUFile by walking the columns in a fixed order.
 * Flag columns near the start decide whether the later date and time columns are parsed or only
 * stepped over; in both cases every optional column takes exactly one position. Device codes for
 * label, barcode, quantity symbol and font size are mapped through the base class helpers. The
 * discount block is decided by a type column read ahead of its position. PLU numbers above 999996
 * give null; any other failure returns the partial file marked as corrupted.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodePlucsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodePlucsvJob(YapDigiAbstractDevice device) : base(device) { }

		/// <summary>
		/// Turns an "HHmm" or "Hmm" column into a TimeSpan by putting a colon before the last two
		/// digits: "930" becomes "9:30" (09:30) and "1545" becomes 15:45. A one-character value
		/// makes Insert throw, and ProcessJob's catch handles it.
		/// </summary>
		private static TimeSpan ParseTime(string value)
		{
			return TimeSpan.Parse(value.Insert(value.Length - 2, ":"));
		}

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			YapDigiPLUFile supportedFile = new YapDigiPLUFile();

			int index = 0;
			try
			{
				int pluNumber = int.Parse(fields[index++]);
				// Callers get null for these numbers, not a corrupted file.
				if (pluNumber > 999996)
					return null;
				supportedFile.PLUNumber = pluNumber;
				index++;

				// The device column holds 1 for items that are not weighed, so the value is
				// inverted. The encoder writes !IsWeighted to match.
				supportedFile.IsWeighted = !(System.Convert.ToBoolean(int.Parse(fields[index++])));


				// The value is discarded, but a non-numeric column still throws and marks the file
				// as corrupted.
				System.Convert.ToBoolean(int.Parse(fields[index++]));

				// These three flags decide later whether the sell-by, used-by and packed date
				// columns are parsed.
				bool useSellByDate = (System.Convert.ToBoolean(int.Parse(fields[index++])));
				bool useUsedByDate = (System.Convert.ToBoolean(int.Parse(fields[index++])));
				bool usePackedDate = (System.Convert.ToBoolean(int.Parse(fields[index++])));

				bool useSellByTime =
					(System.Convert.ToBoolean(int.Parse(fields[index++])));
				supportedFile.SellByTimeEnabled = useSellByTime;

				bool usePackedTime =
					(System.Convert.ToBoolean(int.Parse(fields[index++])));
				supportedFile.PackedTimeEnabled = usePackedTime;

				System.Convert.ToBoolean(int.Parse(fields[index++]));
				System.Convert.ToBoolean(int.Parse(fields[index++]));
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;

				supportedFile.UnitPrice = int.Parse(fields[index++]);
				supportedFile.Label1Format = GetLabelType((YapDigiSMFTPLabelTypes)(int.Parse(fields[index++])));
				// "0" means there is no second label. Any other code is offset by 16 before
				// mapping, so 3 becomes label type 19; the encoder subtracts the 16 again.
				if (fields[index] != "0")
					supportedFile.Label2Format = GetLabelType((YapDigiSMFTPLabelTypes)(int.Parse(fields[index++]) + 16));
				else
					index++;

				supportedFile.BarcodeFormat = GetBarcodeFormatType((YapDigiSMFTPBarcodeFormatTypes)(int.Parse(fields[index++])));

				// EANData is built from three columns, and the first is padded to two digits: "2",
				// "1234" and "567890" give "021234567890".
				supportedFile.EANData = int.Parse(fields[index++]).ToString("00");
				supportedFile.EANData += fields[index++];
				supportedFile.EANData += fields[index++];
				index++;
				supportedFile.BarcodeRightSide = (YapBarcodeRightSideTypes)(int.Parse(fields[index++]));
				supportedFile.MainGroupCode = int.Parse(fields[index++]);

				// An empty cost leaves Cost untouched. Otherwise the value is in hundredths, so
				// "250" becomes 2.5.
				if (fields[index] != string.Empty)
					supportedFile.Cost = double.Parse(fields[index++]) / 100.0;
				else
					index++;

				// A disabled field still occupies its column, so the index is advanced to keep
				// later columns aligned.
				if (useSellByDate)
					supportedFile.SellByDate = (int.Parse(fields[index++]));
				else
					index++;

				if (useSellByTime)
				{
					// Even when the time is enabled, "0" means no time is set, and SellByTime
					// keeps its default.
					if (fields[index] != "0")
						supportedFile.SellByTime = ParseTime(fields[index++]);
					else
						index++;
				}
				else
					index++;

				if (useUsedByDate)
					supportedFile.UsedByDate = (int.Parse(fields[index++]));
				else
					index++;

				if (usePackedDate)
					supportedFile.PackedDate = (int.Parse(fields[index++]));
				else
					index++;

				if (usePackedTime)
				{
					if (fields[index] != "0")
						supportedFile.PackedTime = ParseTime(fields[index++]);
					else
						index++;
				}
				else
					index++;

				index++;

				supportedFile.PLUTare = int.Parse(fields[index++]);
				supportedFile.Quantity = int.Parse(fields[index++]);
				supportedFile.QuantitySymbolType =
					GetQuantitySymbolType((YapDigiSMFTPQuantitySymbolTypes)(int.Parse(fields[index++])));
				index++;
				supportedFile.PercentageTare = int.Parse(fields[index++]);

				// Ten image columns map to Images slots 0 to 9 by position. A value of zero or
				// less leaves that slot unchanged.
				for (int i = 0; i < 10; i++)
				{
					int imageIndex = int.Parse(fields[index++]);

					if (imageIndex > 0)
						supportedFile.Images[i] = imageIndex;
				}

				supportedFile.LinkedSpecialMessageNumber = int.Parse(fields[index++]);
				supportedFile.LinkedIngredientNumber = int.Parse(fields[index++]);

				supportedFile.ProductionPlaceNumber = int.Parse(fields[index++]);
				supportedFile.SecondPrice = int.Parse(fields[index++]);

				index++;
				index++;
				supportedFile.TraceabilityNumber = int.Parse(fields[index++]);

				supportedFile.LinkedStorageTemperatureNumber = int.Parse(fields[index++]);

				// Only positive values among the sixteen columns are added, so LinkedTexts keeps
				// their order but not their column positions.
				for (int i = 0; i < 16; i++)
				{
					int linkedText = int.Parse(fields[index++]);

					if (linkedText > 0)
						supportedFile.LinkedTexts.Add(linkedText);
				}

				// The discount type sits eight columns ahead, after the two date/time pairs and
				// the two limit/percent pairs, and it decides whether those eight are parsed. Both
				// branches leave the index at the type column, and the next step moves past it.
				YapDiscountTypes discType = ((YapDiscountTypes)(int.Parse(fields[index + 8])));
				if (discType != YapDiscountTypes.None)
				{
					string stringValue = fields[index++];
					string timeValue = fields[index++];
					supportedFile.Discount.StartDate = DateTime.ParseExact(stringValue + timeValue, "yyMMddHHmm",
					                                                       CultureInfo.InvariantCulture);

					stringValue = fields[index++];
					timeValue = fields[index++];
					supportedFile.Discount.EndDate = DateTime.ParseExact(stringValue + timeValue, "yyMMddHHmm",
					                                                     CultureInfo.InvariantCulture);

					supportedFile.Discount.FirstLimit = int.Parse(fields[index++]);
					// Discount percentages are sent in hundredths, so "1500" becomes 15.0.
					supportedFile.Discount.DiscountForFirstLimit = double.Parse(fields[index++])/100.0;

					supportedFile.Discount.SecondLimit = int.Parse(fields[index++]);
					supportedFile.Discount.DiscountForSecondLimit = double.Parse(fields[index++])/100.0;
				}
				else
				{
					index += 8;
				}

				index++;
				// The type is stored even when it is None, so the file reflects the record either
				// way.
				supportedFile.Discount.DiscountType = discType;
				supportedFile.Discount.MarkdownType = (YapMarkdownTypes)(int.Parse(fields[index++]));

				// Each day column uses 0 to mean that the day is included; any other value leaves
				// the day out of DiscountDays.
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Monday;
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Tuesday;
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Wednesday;
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Thursday;
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Friday;
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Saturday;
				if (int.Parse(fields[index++]) == 0)
					supportedFile.Discount.DiscountDays |= YapDiscountDays.Sunday;

				// Ten columns after the day flags are not decoded.
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;

				// There are four pairs of font-size code and text. A pair is kept only if both
				// columns are non-empty, and empty pairs still consume two columns.
				for (int i = 0; i < 4; i++)
				{
					if (fields[index] != string.Empty && fields[index + 1] != string.Empty)
					{
						YapDigiDeviceString yapDigiDeviceString = new YapDigiDeviceString();
						yapDigiDeviceString.FontSize = GetFontSize((YapDigiSMFTPFontSizeTypes)(int.Parse(fields[index++])));
						yapDigiDeviceString.Text = fields[index++];

						supportedFile.CommodityTexts.Add(yapDigiDeviceString);
					}
					else
					{
						index += 2;
					}
				}

				// The advertisement and nutrition links are the last columns read. Anything after
				// them is ignored.
				supportedFile.LinkedAdvertisementNumber = int.Parse(fields[index++]);
				supportedFile.LinkedNutritionNumber 	= int.Parse(fields[index++]);
			}
			catch (Exception ex)
			{
				// Reports the index one past the column that failed, together with the full
				// exception text.
				supportedFile.IsCorrupted = true;
				supportedFile.CorruptedInfo = "i: " + index + " - " + ex.ToString();
			}

			return supportedFile;
		}
	}
}
