/*
 * Turns one pipe-separated field record into a YapDigiPrintFormatField by walking the split
 * columns with a single running index. The field type decoded from the first column decides,
 * column by column, whether a value is read into a property or skipped by advancing the index.
 * Because some branches consume more than one column, the path taken decides which column every
 * later read lands on. Coordinates and sizes are divided by the device's dot counts from the base
 * class, and any parse or range failure is caught and recorded on the returned field rather than
 * thrown.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Concurrent;
using System.Linq;

namespace PrintJobFields {
	using Dps5600Printing;
	using Synenia.Driver.YapDevice;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiDevice.Tools;
	using Synenia.Driver.YapDigiDPSDevice.Enums;
	using Synenia.Driver.YapDigiDPS5600Device.Enums;
	using Synenia.Driver.YapDigiFiles;
	using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
	using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
	
	
	/// <summary>
	/// Format-job handler for the DPS5600 that builds a field object from one text record, using
	/// the base class for the device, field-name mapping and angle mapping.
	/// </summary>
	internal sealed class PrintFormatFieldParser : Dps5600FormatJob {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public
		PrintFormatFieldParser(YapDigiAbstractDevice device) : base (device) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public
		override YapDigiAbstractFile ProcessJob(string g) {
			var field = new YapDigiPrintFormatField();
			int index = 0;
			// A record with fewer columns than the chosen path reads makes a later parts[index++]
			// throw, which the catch below records.
			string[] parts = YapCSVKontroler.Interpretuj(g, '|').ToArray();
			try {
				field.Fieldname = base.GetFieldName((YapDigiDPSFieldNames)
				int.Parse(parts[index++]));
				// Positions and sizes arrive in dots and are divided by the device's dot counts,
				// e.g. 240 dots with 8 dots horizontal gives 30.
				field.X = int.Parse(parts[index++]) / base.Device.DotsHorizontal;
				field.Y = int.Parse(parts[index++]) / base.Device.DotsVertical;
				// HRI records carry a width column that is stepped over without being read.
				if (field.Fieldname == YapFieldNames.HRI) {
					index++;
				} else
					field.Width = int.Parse(parts[index++]) / base.Device.DotsHorizontal;
				// The four plain barcode types have a height column that is skipped, so their
				// Height stays unset.
				switch (field.Fieldname) {
					case YapFieldNames.Barcode1D:
					case YapFieldNames.BarcodeGS1DataBar:
					case YapFieldNames.Barcode2D:
					case YapFieldNames.BarcodeRSS:
						index++;
						break;
					default:
						field.Height = int.Parse(parts[index++]) / base.Device.DotsVertical;
						break;
				}
				// The next column means a font size, a second letter size, a status code or a
				// frame thickness, depending on the field type, and is skipped for all other
				// types.
				switch (field.Fieldname) {
					case YapFieldNames.Character:
					case YapFieldNames.Time:
					case YapFieldNames.Date1:
					case YapFieldNames.Date2:
					case YapFieldNames.HAIW:
					case YapFieldNames.Barcode1D:
					case YapFieldNames.SerialNumber:
					case YapFieldNames.BarcodeGS1DataBar:
					case YapFieldNames.SerialNumberAscii:
					case YapFieldNames.Time1:
					case YapFieldNames.Barcode2D:
					case YapFieldNames.Date:
					case YapFieldNames.Weight:
					case YapFieldNames.PriceWeight:
					case YapFieldNames.PriceQuantity:
					case YapFieldNames.Price:
					case YapFieldNames.PriceRequired:
					case YapFieldNames.PriceRequired2:
					case YapFieldNames.TotalPrice:
					case YapFieldNames.BarcodeRSS:
						field.CharacterSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(parts[index++]));
						break;
					case YapFieldNames.Barcode1Dh:
					case YapFieldNames.BarcodeGS1DataBarh:
					case YapFieldNames.Barcode2Dh:
					case YapFieldNames.HAIL:
					case YapFieldNames.BarcodeRSSh:
					case YapFieldNames.Weight2:
					case YapFieldNames.PriceWeight2:
					case YapFieldNames.PriceQuantity2:
					case YapFieldNames.Price2:
					case YapFieldNames.Weight2Required2:
					case YapFieldNames.NumberOfPieces:
					case YapFieldNames.TotalWeight:
					case YapFieldNames.TotalPricePriceWeight:
					case YapFieldNames.TotalPricePriceQuantity:
						field.CharacterSize = GetLetter2Size(int.Parse(parts[index++]));
						break;
					case YapFieldNames.Barcode2DPdf417:
					case YapFieldNames.Barcode2DMaxiCode:
					case YapFieldNames.Barcode2DDataMatrix:
					case YapFieldNames.Barcode2DQRCode:
					case YapFieldNames.Barcode2DAztec:
					case YapFieldNames.OverlayPictureRam:
					case YapFieldNames.OverlayPictureRamFile:
					case YapFieldNames.OverlayPictureFlash:
					case YapFieldNames.OverlayFileFuture:
					case YapFieldNames.PreloadedFormatFile:
					case YapFieldNames.OverlayFirmware:
					case YapFieldNames.OverlayImage:
					case YapFieldNames.OverlayFile:
					case YapFieldNames.OverlayPictureFile:
					case YapFieldNames.OverlayFieldReference:
					case YapFieldNames.QrCodeExternal:
					case YapFieldNames.OverlayPicture:
					case YapFieldNames.Ellipse:
					case YapFieldNames.PreloadedFirmware:
					case YapFieldNames.PictureFromFile:
					case YapFieldNames.ProgrammableCode128Carton:
					case YapFieldNames.ProgrammableCode128CartonText:
					case YapFieldNames.RotationPolygon:
					case YapFieldNames.Picture:
					case YapFieldNames.Ean8:
					case YapFieldNames.Circle:
					case YapFieldNames.Logo:
					case YapFieldNames.OverlayFormat:
					case YapFieldNames.Box:
					case YapFieldNames.Line:
						var statusCode = 0;
						statusCode = int.Parse(parts[index++]);
						// Codes 1 to 3 set a status; any other code also skips the following
						// column, e.g. a 0 read at index 5 leaves the index at 7.
						switch (statusCode) {
							case 1:
								field.Status = YapStatusTypes.ArisAll;
								break;
							case 2:
								field.Status = YapStatusTypes.DigiAll;
								break;
							case 3:
								field.Status = YapStatusTypes.VetAll;
								break;
							default:
								++index;
								break;
						}
						break;
					// These two types recognise only status code 1, and any other value skips an
					// extra column as above.
					case YapFieldNames.ArisOnly:
					case YapFieldNames.ArisSerialNumber:
						statusCode = int.Parse(parts[index++]);
						if (statusCode == 1) {
							field.Status = YapStatusTypes.ArisAll;
						} else
							++index;
						break;
					case YapFieldNames.Frame1:
					case YapFieldNames.Frame2:
					case YapFieldNames.Frame3:
					case YapFieldNames.Hline:
					case YapFieldNames.Vline:
					case YapFieldNames.TopHline:
					case YapFieldNames.BottomVline:
					case YapFieldNames.LeftVline:
					case YapFieldNames.RightVline:
					case YapFieldNames.BottomHline:
						field.ThicknessFrame = int.Parse(parts[index++]);
						break;
					default:
						++index;
						break;
				}
				// Two columns are ignored before the angle column.
				++index;
				++index;
				field.Angle = base.GetAngleType((YapDigiDPSAngleTypes)
				int.Parse(parts[index++]));
				++index;
				// Only text, date, time, weight and price types read a digit count here.
				switch (field.Fieldname) {
					case YapFieldNames.Character:
					case YapFieldNames.Time:
					case YapFieldNames.Date1:
					case YapFieldNames.Date2:
					case YapFieldNames.HAIW:
					case YapFieldNames.Time1:
					case YapFieldNames.Date:
					case YapFieldNames.Weight:
					case YapFieldNames.PriceWeight:
					case YapFieldNames.PriceQuantity:
					case YapFieldNames.Price:
					case YapFieldNames.PriceRequired:
					case YapFieldNames.PriceRequired2:
					case YapFieldNames.TotalPrice:
						field.NumberDigits = int.Parse(parts[index++]);
						break;
					default:
						++index;
						break;
				}
				++index;
				// Logo, overlay-format, box and line fields read a text number; every other type
				// skips this column.
				switch (field.Fieldname) {
					case YapFieldNames.HRI:
						index++;
						break;
					case YapFieldNames.Logo:
					case YapFieldNames.OverlayFormat:
					case YapFieldNames.Box:
					case YapFieldNames.Line:
						field.TextNumber = int.Parse(parts[index++]);
						break;
					default:
						index++;
						break;
				}
				// For the four plain barcode types a flag of 1 means 4 digits and any other value
				// means 2.
				switch (field.Fieldname) {
					case YapFieldNames.Barcode1D:
					case YapFieldNames.BarcodeGS1DataBar:
					case YapFieldNames.Barcode2D:
					case YapFieldNames.BarcodeRSS:
						var digitsFlag = int.Parse(parts[index++]);
						if (digitsFlag == 1) {
							field.NumberDigits = 4;
						} else
							field.NumberDigits = 2;
						break;
					case YapFieldNames.SerialNumber:
					case YapFieldNames.SerialNumberAscii:
						++index;
						break;
					default:
						++index;
						break;
				}
				// The last column always sets CharacterSize, replacing any size assigned by the
				// earlier switch.
				field.CharacterSize = GetLetter1Size(int.Parse(parts[index++]));
			} catch (Exception ex) {
				// The recorded index is usually one past the failing column, because the postfix
				// increment runs before the lookup or parse throws.
				field.IsCorrupted = true;
				field.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			// The field is returned even on failure, holding whatever properties were set before
			// the exception.
			return field;
		}
	}
}
