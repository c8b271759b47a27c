/*
 * Parses one comma-separated PLU record into a YapDigiPLUFile by walking a single index through
 * the split columns. Fields are read in a fixed order, and many columns are passed over by bare
 * increments. Every read or skip must stay in place, because adding or removing one shifts all
 * later fields. Any exception, from a bad number or a line too short, stops the walk and marks the
 * file corrupted with the index reached. The partly filled file is still returned. A few optional
 * reads have their own empty catch, so a bad value there leaves that property unset without
 * stopping the walk.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Dps5600Printing;

namespace PLUDecoding
{
	internal sealed class PluFileReader : Dps5600FormatJob
	{
		public PluFileReader(YapDigiAbstractDevice device) : base(device)
		{
		}

        public override YapDigiAbstractFile ProcessJob(string line)
		{
			YapDigiPLUFile yapDigiPLUFile = new YapDigiPLUFile();
			int index = 0;
			string[] values = YapCSVKontroler.Interpretuj(line, ',').ToArray<string>();
			try
			{
				// The first three columns are skipped; the fourth holds the PLU number.
				index++;
				index++;
				index++;
				yapDigiPLUFile.PLUNumber = int.Parse(values[index++]);
				index++;
				yapDigiPLUFile.EANData = values[index++];
				YapBarcodeRightSideTypes barcodeRightSide;
				// One barcode format code yields both the format and, through the out parameter,
				// the right-side type.
				yapDigiPLUFile.BarcodeFormat = base.GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)int.Parse(values[index++]), out barcodeRightSide);
				yapDigiPLUFile.BarcodeRightSide = barcodeRightSide;
				// Five commodity text slots of two columns each, font size then text. A slot is
				// kept only when the size is not "0" and the text is not empty. Otherwise both
				// columns are skipped so the next slot stays aligned.
				for (int i = 0; i < 5; i++)
				{
					if (values[index] != "0" && values[index + 1] != string.Empty)
					{
						YapDigiDeviceString item = new YapDigiDeviceString
						{
							FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(values[index++])),
							Text = values[index++]
						};
						yapDigiPLUFile.CommodityTexts.Add(item);
					}
					else
					{
						index += 2;
					}
				}
				yapDigiPLUFile.MainGroupCode = int.Parse(values[index++]);
				// The stored flag is inverted: 0 gives a weighted item, and any other number gives
				// an item that is not weighted.
				yapDigiPLUFile.IsWeighted = !Convert.ToBoolean(int.Parse(values[index++]));
				index++;
				// Prices are stored in hundredths, so "1250" becomes 12.5.
				yapDigiPLUFile.UnitPrice = double.Parse(values[index++]) / 100.0;
				index++;
				index++;
				yapDigiPLUFile.QuantitySymbolType = base.GetQuantitySymbolType((YapDigiDPSQuantitySymbolTypes)int.Parse(values[index++]));
				yapDigiPLUFile.Quantity = int.Parse(values[index++]);
				yapDigiPLUFile.PLUTare = int.Parse(values[index++]);
				// Each date is a flag column followed by a value column. The value is read only
				// when the flag is above zero and the value is not empty; otherwise the value
				// column is skipped. For example, "1,3" sets PackedDate to 3, while "0,3" leaves
				// it unset.
				if (int.Parse(values[index++]) > 0 && values[index] != string.Empty)
				{
					yapDigiPLUFile.PackedDate = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
				if (int.Parse(values[index++]) > 0 && values[index] != string.Empty)
				{
					yapDigiPLUFile.SellByDate = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
				if (int.Parse(values[index++]) > 0 && values[index] != string.Empty)
				{
					yapDigiPLUFile.UsedByDate = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
				if (int.Parse(values[index++]) > 0 && values[index] != string.Empty)
				{
					// The value is padded to four digits and a colon is put before the minutes, so
					// "930" becomes "09:30".
					yapDigiPLUFile.PackedTime = TimeSpan.Parse(values[index++].PadLeft(4, '0').Insert(2, ":"));
				}
				else
				{
					index++;
				}
				index++;
				index++;
				yapDigiPLUFile.Labeler = (YapDPSLabelerTypes)int.Parse(values[index++]);
				try
				{
					// Because the index is advanced before int.Parse runs, a bad value here still
					// moves past its column.
					yapDigiPLUFile.LinkedAdvertisementNumber = int.Parse(values[index++]);
				}
				catch
				{
				}
				yapDigiPLUFile.ProductionPlaceNumber = int.Parse(values[index++]);
				// Image numbers are spread over the record, and each positive one fills a fixed
				// Images slot. Later columns fill slots 7, 8, 4, 5, then 9, 6, 1, 2, 3, which is
				// not column order.
				int imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[0] = imageNumber;
				}
				index++;
				index++;
				// These are the first five linked text numbers; a later run of eleven columns
				// appends the rest.
				for (int j = 0; j < 5; j++)
				{
					yapDigiPLUFile.LinkedTexts.Add(int.Parse(values[index++]));
				}
				// The stored label code is raised by 49 before the enum lookup, so a stored 1 is
				// looked up as 50.
				yapDigiPLUFile.Label1Format = base.GetLabelType((YapDigiDPSLabelTypes)(int.Parse(values[index++]) + 49));
				if (values[index] != string.Empty)
				{
					// Label2Format can be set again by a later column, and the last non-empty one
					// wins.
					yapDigiPLUFile.Label2Format = base.GetLabelType((YapDigiDPSLabelTypes)(int.Parse(values[index++]) + 49));
				}
				else
				{
					index++;
				}
				try
				{
					yapDigiPLUFile.LinkedIngredientNumber = int.Parse(values[index++]);
				}
				catch
				{
				}
				index++;
				try
				{
					yapDigiPLUFile.MaxWeight = int.Parse(values[index++]);
				}
				catch
				{
				}
				try
				{
					yapDigiPLUFile.MinWeight = int.Parse(values[index++]);
				}
				catch
				{
				}
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				if (values[index] != string.Empty)
				{
					// Cost, like the unit price, is stored in hundredths.
					yapDigiPLUFile.Cost = double.Parse(values[index++]) / 100.0;
				}
				else
				{
					index++;
				}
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
				index++;
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[7] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[8] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[4] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[5] = imageNumber;
				}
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
				index++;
				try
				{
					yapDigiPLUFile.LinkedSpecialMessageNumber = int.Parse(values[index++]);
				}
				catch
				{
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[9] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[6] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[1] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[2] = imageNumber;
				}
				imageNumber = int.Parse(values[index++]);
				if (imageNumber > 0)
				{
					yapDigiPLUFile.Images[3] = imageNumber;
				}
				index++;
				index++;
				index++;
				index++;
				index++;
				yapDigiPLUFile.TraceabilityNumber = int.Parse(values[index++]);
				yapDigiPLUFile.BeefLabeling = Convert.ToBoolean(int.Parse(values[index++]));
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
				// An empty flag column skips both sell-by time columns. Otherwise the same
				// flag-and-value rule applies, and the value is padded and given a colon as for
				// the packed time.
				if (values[index] != string.Empty)
				{
					if (int.Parse(values[index++]) > 0 && values[index] != string.Empty)
					{
						yapDigiPLUFile.SellByTime = TimeSpan.Parse(values[index++].PadLeft(4, '0').Insert(2, ":"));
					}
					else
					{
						index++;
					}
				}
				else
				{
					index += 2;
				}
				index += 5;
				try
				{
					yapDigiPLUFile.LinkedStorageTemperatureNumber = int.Parse(values[index++]);
				}
				catch
				{
				}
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
				index++;
				index++;
				index++;
				index++;
				index++;
				if (values[index] != string.Empty)
				{
					yapDigiPLUFile.Label2Format = base.GetLabelType((YapDigiDPSLabelTypes)(int.Parse(values[index++]) + 49));
				}
				else
				{
					index++;
				}
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				// Six additional barcode slots of two columns each, data then code. Codes 95 and
				// 94 read the data as a barcode number typed by ToBarcodeType. Any other code
				// treats the data as EAN-13, with format and right side taken from the code. Empty
				// data skips both columns.
				for (int k = 0; k < 6; k++)
				{
					if (values[index] != string.Empty)
					{
						YapDigiAdditionalBarcodeFormat yapDigiAdditionalBarcodeFormat = new YapDigiAdditionalBarcodeFormat();
						string barcodeData = values[index++];
						int barcodeCode = int.Parse(values[index++]);
						if (barcodeCode == 95 || barcodeCode == 94)
						{
							yapDigiAdditionalBarcodeFormat.BarcodeNumber = int.Parse(barcodeData);
							yapDigiAdditionalBarcodeFormat.BarcodeType = ToBarcodeType((YapDigiDPS5600BarcodeTypes)barcodeCode);
						}
						else
						{
							yapDigiAdditionalBarcodeFormat.BarcodeType = YapBarcodeTypes.EAN13;
							yapDigiAdditionalBarcodeFormat.EAN13Data = barcodeData;
							yapDigiAdditionalBarcodeFormat.EAN13Type = base.GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)barcodeCode, out barcodeRightSide);
							yapDigiAdditionalBarcodeFormat.EAN13RightSide = barcodeRightSide;
						}
						yapDigiPLUFile.AdditionalBarcodeFormats.Add(yapDigiAdditionalBarcodeFormat);
					}
					else
					{
						index += 2;
					}
				}
				if (values[index] != string.Empty)
				{
					yapDigiPLUFile.LabelSubTotalFormat = base.GetLabelType((YapDigiDPSLabelTypes)(int.Parse(values[index++]) + 49));
				}
				else
				{
					index++;
				}
				index++;
				index++;
				index++;
				index++;
				index++;
				index++;
				// Only a positive value adds a second linked text. This column has no empty check,
				// so an empty value ends the walk and marks the record corrupted.
				if (int.Parse(values[index]) > 0)
				{
					yapDigiPLUFile.LinkedSecondTexts.Add(int.Parse(values[index++]));
				}
				else
				{
					index++;
				}
				index++;
				index += 10;
				// Eleven more linked text numbers are appended, so a complete record leaves
				// LinkedTexts with sixteen entries.
				for (int l = 5; l < 16; l++)
				{
					yapDigiPLUFile.LinkedTexts.Add(int.Parse(values[index++]));
				}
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
				index++;
				index++;
				index++;
				index++;
				if (values[index] != string.Empty)
				{
					// Images 0 and 1 are set again here, replacing earlier values whenever these
					// columns are not empty, even with zero.
					yapDigiPLUFile.Images[0] = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
				if (values[index] != string.Empty)
				{
					yapDigiPLUFile.Images[1] = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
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
				index++;
				index++;
				index++;
				index += 12;
				index++;
				index++;
				index++;
				index++;
				if (values[index] != string.Empty)
				{
					yapDigiPLUFile.LabelGrantTotalFormat = base.GetLabelType((YapDigiDPSLabelTypes)(int.Parse(values[index++]) + 49));
				}
				else
				{
					index++;
				}
				index++;
				index++;
			}
			catch (Exception ex)
			{
				// For reads written as values[index++], the recorded index is one past the column
				// that failed.
				yapDigiPLUFile.IsCorrupted = true;
				yapDigiPLUFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			return yapDigiPLUFile;
		}
	}
}
