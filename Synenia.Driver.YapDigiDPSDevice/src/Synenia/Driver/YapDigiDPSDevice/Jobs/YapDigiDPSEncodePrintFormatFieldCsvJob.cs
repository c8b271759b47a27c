/*
 * Encodes one print-format field as a single line of fifteen pipe-terminated columns. Positions
 * and sizes are converted to device dots, and each column after Y is filled or left empty
 * depending on the field type. The Stream overload builds the line and writes it. The string
 * overload runs it through a temporary MemoryStream and appends the result, without its line
 * break, to the caller's string.
 */
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
	internal sealed class YapDigiDPSEncodePrintFormatFieldCsvJob : YapDigiDPSAbstractEncodeJob
	{
		public YapDigiDPSEncodePrintFormatFieldCsvJob (YapDigiAbstractDevice device) : base (device)
		{ }

		/// <summary>
		/// Lets callers build one string from many fields by calling this repeatedly with the same
		/// ref string.
		/// </summary>
		public override void ProcessJob (YapDigiAbstractFile supportedFile, ref string dataString)
		{
			MemoryStream msTemp = new MemoryStream ();
			ProcessJob (supportedFile, msTemp);
			// The writer leaves the position at the end, so it must be rewound or ReadToEnd
			// returns nothing.
			msTemp.Seek (0, SeekOrigin.Begin);

			StreamReader srTemp = new StreamReader (msTemp, CharacterEncoding);
			dataString +=
				srTemp.ReadToEnd().TrimEnd (new char[] {'\r','\n'});
			msTemp.Close ();
		}

		public override void ProcessJob (YapDigiAbstractFile supportedFile, Stream dataStream)
		{
			// supportedFile must be a YapDigiPrintFormatField; any other type gives null here and
			// the first member access throws.
			YapDigiPrintFormatField file = supportedFile as YapDigiPrintFormatField;
			string data = string.Empty;

			// fieldnames
			data += (int)GetFieldName (file.Fieldname) + "|";

			// fieldnames coordinates
			data += (int)(file.X * Device.DotsHorizontal) + "|";
			// Coordinates are truncated, not rounded. For example, Y = 2.3 with DotsVertical 8
			// gives 18.4, written as 18. The width column after this is left empty for
			// Picturedata.
			data += (int)(file.Y * Device.DotsVertical) + "|";

			// field width
			if (file.Fieldname == YapFieldNames.Picturedata)
				data += "|";
			else
				data += (int)(file.Width * Device.DotsHorizontal) + "|";

			// fieldnames height
			switch (file.Fieldname)
			{
			// Date fields always write height 1, whatever their stored Height.
			case YapFieldNames.Date1:
			case YapFieldNames.Date2:
			case YapFieldNames.Date3:
			case YapFieldNames.Date4:
				data += "1|";
				break;
			default:
				data += (int)(file.Height * Device.DotsVertical) + "|";
				break;
			}

			// character size
			switch (file.Fieldname)
			{
			// Text, date and number fields write their size through GetFontSize.
			case YapFieldNames.Letter1:
			case YapFieldNames.Letter2:
			case YapFieldNames.Letter3:
			case YapFieldNames.BStr1:
			case YapFieldNames.BStr2:
			case YapFieldNames.Date1:
			case YapFieldNames.TimeLetter1:

			case YapFieldNames.Date2:
			case YapFieldNames.TimeLetter2:
			case YapFieldNames.FreeText:
			case YapFieldNames.Date3:
			case YapFieldNames.Postalcode:

			case YapFieldNames.Prefix:
			case YapFieldNames.Division:
			case YapFieldNames.Month:
			case YapFieldNames.Year:
			case YapFieldNames.StampBelt:
			case YapFieldNames.AmountOfMoney:
			case YapFieldNames.InternationalNumber:
			case YapFieldNames.Date4:
				data += (int)GetFontSize (file.CharacterSize) + "|";
				break;

			// Boxes, cubes and 2D codes use the same CharacterSize column but map it through
			// GetLetter2Size.
			case YapFieldNames.OctagonalFrame:
			case YapFieldNames.Box1:
			case YapFieldNames.Box2:
			case YapFieldNames.Box3:
			case YapFieldNames.Box4:
			case YapFieldNames.Box5:
			case YapFieldNames.Box6:
			case YapFieldNames.Frame:
			case YapFieldNames.Cube1:
			case YapFieldNames.Cube2:
			case YapFieldNames.Cube3:
			case YapFieldNames.Cube4:

			case YapFieldNames.QRCode:
			case YapFieldNames.AztecCode:
				data += (int)GetLetter2Size (file.CharacterSize) + "|";
				break;

			case YapFieldNames.FrameRounded:
			case YapFieldNames.FrameRoundedExtension:
			case YapFieldNames.FrameOval:
			case YapFieldNames.FrameOvalExtension:
			case YapFieldNames.FrameRegularTriangle:
			case YapFieldNames.FrameRegularTriangleExtension:
			case YapFieldNames.FrameInvertedTriangle:
			case YapFieldNames.FrameInvertedTriangleExtension:
			case YapFieldNames.FrameRegularSquare:
			case YapFieldNames.FrameRegularSquareExtension:
			case YapFieldNames.FrameRectangle:
			case YapFieldNames.FrameRectangleExtension:
			case YapFieldNames.FrameRounded2:
			case YapFieldNames.FrameRounded2Extension:
			case YapFieldNames.FrameOval2:
			case YapFieldNames.FrameOval2Extension:
			case YapFieldNames.FrameRegularTriangle2:
			case YapFieldNames.FrameRegularTriangle2Extension:
			case YapFieldNames.FrameInvertedTriangle2:
			case YapFieldNames.FrameInvertedTriangle2Extension:
			case YapFieldNames.FrameRegularSquare2:
			case YapFieldNames.FrameRegularSquare2Extension:
			case YapFieldNames.FrameRectangle2:
			case YapFieldNames.FrameRectangle2Extension:
			case YapFieldNames.FrameBold:
			case YapFieldNames.Frame3D:
			case YapFieldNames.FrameOctagon:
			case YapFieldNames.FrameEvideClassical:
			case YapFieldNames.FrameOctagonExtension:
			case YapFieldNames.FrameEvideClassicalExtension:
				{
					// For these frames the column holds a status code: Fix gives 1, Outside,
					// Inside and Overwrite give 2, and Infinity gives 3. Any other status,
					// including normal, leaves it empty.
					switch (file.Status)
					{
					case YapStatusTypes.Fix:
						data += "1|";
						break;
					case YapStatusTypes.Outside:
					case YapStatusTypes.Inside:
					case YapStatusTypes.Overwrite:
						data += "2|";
						break;
					case YapStatusTypes.Infinity:
						data += "3|";
						break;
					default:       // normal
						data += "|";
						break;
					}
				}
				break;

			case YapFieldNames.HorizontalLineExtension:
			case YapFieldNames.FrameBarcode:
				{
					// Any status other than Normal writes 1.
					if (file.Status != YapStatusTypes.Normal)
						data += "1|";
					else
						data += "|";
				}
				break;

			case YapFieldNames.FrameCircle:
			case YapFieldNames.FrameCircleExtension:
			case YapFieldNames.FrameCircle2:
			case YapFieldNames.FrameCircle2Extension:
			case YapFieldNames.FrameCircle22:
			case YapFieldNames.FrameCircle22Extension:
			case YapFieldNames.FrameCircle23:
			case YapFieldNames.FrameCircle23Extension:
			case YapFieldNames.FrameCircle24:
			case YapFieldNames.FrameCircle24Extension:
				{
					// Circle frames put their frame thickness in this column.
					data += (int)file.ThicknessFrame + "|";
				}
				break;

			default:
				data += "|";
				break;
			}

			// Special Height
			data += "|";

			// This and the pipe above leave two empty columns. Every branch adds exactly one pipe,
			// so the column count never changes.
			data += "|";

			// angle type
			data += (int)GetAngleType (file.Angle) + "|";

			data += "|";

			// number digit
			switch(file.Fieldname)
			{
			case YapFieldNames.Letter1:
			case YapFieldNames.Letter2:
			case YapFieldNames.Letter3:
			case YapFieldNames.BStr1:
			case YapFieldNames.BStr2:
			case YapFieldNames.FreeText:
			case YapFieldNames.Postalcode:

			case YapFieldNames.Prefix:
			case YapFieldNames.Division:
			case YapFieldNames.Month:
			case YapFieldNames.Year:
			case YapFieldNames.StampBelt:
			case YapFieldNames.AmountOfMoney:
			case YapFieldNames.InternationalNumber:
				// NumberDigits is written only for these text and number fields.
				data += file.NumberDigits + "|";
				break;
			default:
				data += "|";
				break;
			}

			data += "|";

			// constant
			switch (file.Fieldname)
			{
			case YapFieldNames.Picturedata:
				data += "1|";
				break;

			case YapFieldNames.FrameOctagon:
			case YapFieldNames.FrameEvideClassical:
			case YapFieldNames.FrameOctagonExtension:
			case YapFieldNames.FrameEvideClassicalExtension:
				// For these four frames the column holds the field code minus 107.
				data += ((int)GetFieldName (file.Fieldname) - 107) + "|";
				break;

			default:
				data += "|";
				break;
			}

			// font
			switch (file.Fieldname)
			{
			case YapFieldNames.Date1:
			case YapFieldNames.Date2:
			case YapFieldNames.Date3:
			case YapFieldNames.Date4:
				{
					// Dates with more than three digits select font 1, others font 0.
					if (file.NumberDigits > 3)
						data += "1|";
					else
						data += "0|";
				}
				break;
			case YapFieldNames.TimeLetter1:
			case YapFieldNames.TimeLetter2:
				data += "1|";
				break;
			default:
				data += "|";
				break;
			}

			// The last column is always the GetLetter1Size mapping, for every field type.
			data += (int)GetLetter1Size (file.CharacterSize) + "|";

			// The writer is flushed and not disposed, so the caller's stream stays open and its
			// bytes are complete before the string overload rewinds it.
			StreamWriter swTemp = new StreamWriter (dataStream, CharacterEncoding);
			swTemp.WriteLine (data);
			swTemp.Flush();
		}
	}
}
