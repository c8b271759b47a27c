/*
 * Turns one print-format field's layout into a fixed 10-byte record for the device, and wraps the
 * stream-writing ProcessJob overload so its output can be returned as a byte array or as text.
 * BuildFieldData works on a clone of the field, lets the device recompute its size when the
 * field's text file has a record number above zero, and then picks a pair of writers by field
 * name. Each writer adds bytes at a shared ref offset into the same buffer, so the order of calls
 * fixes the record layout. Positions and sizes are turned into dots using the device's horizontal
 * and vertical dot counts, and most Y values are shifted by 200 dots.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPS3600Device.Enums;
using YapDigiDPS3600LabelTypes = Synenia.Driver.YapDigiDPSDevice.Enums.YapDigiDPSLabelTypes;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
namespace DpsLabelEncoding
{
	/// <summary>
	/// Abstract base that derived encode jobs extend; it holds the shared field-record writers and
	/// the two ProcessJob adapters.
	/// </summary>
	abstract class DpsFieldEncodeJob: YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public DpsFieldEncodeJob(YapDigiAbstractDevice device): base (device)
		{
		}
		#region implemented abstract members of YapDigiAbstractEncodeJob
		/// <summary>
		/// Runs the stream overload into a fresh MemoryStream and hands back the bytes through
		/// data.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void ProcessJob (YapDigiAbstractFile file, ref byte[] data, ref int length)
		{
			var mem = new MemoryStream ();
			ProcessJob (file, mem);
			// MemoryStream.ToArray copies the whole buffer whatever the current position is, so no
			// rewind is needed before this call.
			data = mem.ToArray ();
			mem.Close ();
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void ProcessJob (YapDigiAbstractFile file, ref string text)
		{
			// Same pattern as the byte overload, but the stream contents are decoded to a string
			// with the device's code page.
			var stream = new MemoryStream ();
			ProcessJob (file, stream);
			// Writing leaves the position at the end of the stream, so without this rewind
			// ReadToEnd would return an empty string.
			stream.Position = 0;
			// Device.EncodingCharacters is cast to an int and used as a code page number to select
			// the encoding that decodes the bytes.
			var sr = new StreamReader (stream, Encoding.GetEncoding ((int)Device.EncodingCharacters));
			text = sr.ReadToEnd ();
			stream.Close ();
		}
		#endregion
		/// <summary>
		/// Maps the generic font size enum to the device's font size enum case by case; any value
		/// not listed falls through the default label to S1.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected YapDigiDPS3600FontSizeTypes ConvertFontSize (YapFontSizeTypes fontSize)
		{
			switch (fontSize) {
			default:
			case YapFontSizeTypes.S1:
				return YapDigiDPS3600FontSizeTypes.S1;
			case YapFontSizeTypes.S2:
				return YapDigiDPS3600FontSizeTypes.S2;
			case YapFontSizeTypes.S3:
				return YapDigiDPS3600FontSizeTypes.S3;
			case YapFontSizeTypes.S4:
				return YapDigiDPS3600FontSizeTypes.S4;
			case YapFontSizeTypes.S5:
				return YapDigiDPS3600FontSizeTypes.S5;
			case YapFontSizeTypes.M1:
				return YapDigiDPS3600FontSizeTypes.M1;
			case YapFontSizeTypes.M2:
				return YapDigiDPS3600FontSizeTypes.M2;
			case YapFontSizeTypes.M3:
				return YapDigiDPS3600FontSizeTypes.M3;
			case YapFontSizeTypes.M4:
				return YapDigiDPS3600FontSizeTypes.M4;
			case YapFontSizeTypes.M5:
				return YapDigiDPS3600FontSizeTypes.M4;
			}
		}
		/// <summary>
		/// Maps the generic label type to the label type enum imported under the
		/// YapDigiDPS3600LabelTypes alias, which names the DPS device enum; values with no case
		/// take the default label and become F1.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected YapDigiDPS3600LabelTypes ConvertLabelType (YapLabelTypes labelType)
		{
			switch (labelType) {
			case YapLabelTypes.T1:
				return YapDigiDPS3600LabelTypes.T1;
			case YapLabelTypes.T2:
				return YapDigiDPS3600LabelTypes.T2;
			case YapLabelTypes.T3:
				return YapDigiDPS3600LabelTypes.T3;
			case YapLabelTypes.T4:
				return YapDigiDPS3600LabelTypes.T4;
			case YapLabelTypes.T5:
				return YapDigiDPS3600LabelTypes.T5;
			case YapLabelTypes.T6:
				return YapDigiDPS3600LabelTypes.T6;
			case YapLabelTypes.T7:
				return YapDigiDPS3600LabelTypes.T7;
			case YapLabelTypes.T8:
				return YapDigiDPS3600LabelTypes.T8;
			case YapLabelTypes.T9:
				return YapDigiDPS3600LabelTypes.T9;
			case YapLabelTypes.T10:
				return YapDigiDPS3600LabelTypes.T10;
			case YapLabelTypes.T11:
				return YapDigiDPS3600LabelTypes.T11;
			case YapLabelTypes.T12:
				return YapDigiDPS3600LabelTypes.T12;
			case YapLabelTypes.S:
				return YapDigiDPS3600LabelTypes.S;
			case YapLabelTypes.A:
				return YapDigiDPS3600LabelTypes.A;
			case YapLabelTypes.B:
				return YapDigiDPS3600LabelTypes.B;
			case YapLabelTypes.C:
				return YapDigiDPS3600LabelTypes.C;
			default:
			case YapLabelTypes.F1:
				return YapDigiDPS3600LabelTypes.F1;
			case YapLabelTypes.F2:
				return YapDigiDPS3600LabelTypes.F2;
			case YapLabelTypes.F3:
				return YapDigiDPS3600LabelTypes.F3;
			case YapLabelTypes.F4:
				return YapDigiDPS3600LabelTypes.F4;
			case YapLabelTypes.F5:
				return YapDigiDPS3600LabelTypes.F5;
			case YapLabelTypes.F6:
				return YapDigiDPS3600LabelTypes.F6;
			case YapLabelTypes.F7:
				return YapDigiDPS3600LabelTypes.F7;
			case YapLabelTypes.F8:
				return YapDigiDPS3600LabelTypes.F8;
			case YapLabelTypes.F9:
				return YapDigiDPS3600LabelTypes.F9;
			case YapLabelTypes.F10:
				return YapDigiDPS3600LabelTypes.F10;
			case YapLabelTypes.F11:
				return YapDigiDPS3600LabelTypes.F11;
			case YapLabelTypes.F12:
				return YapDigiDPS3600LabelTypes.F12;
			case YapLabelTypes.F13:
				return YapDigiDPS3600LabelTypes.F13;
			case YapLabelTypes.F14:
				return YapDigiDPS3600LabelTypes.F14;
			case YapLabelTypes.F15:
				return YapDigiDPS3600LabelTypes.F15;
			case YapLabelTypes.F16:
				return YapDigiDPS3600LabelTypes.F16;
			case YapLabelTypes.F17:
				return YapDigiDPS3600LabelTypes.F17;
			case YapLabelTypes.F18:
				return YapDigiDPS3600LabelTypes.F18;
			case YapLabelTypes.F19:
				return YapDigiDPS3600LabelTypes.F19;
			case YapLabelTypes.F20:
				return YapDigiDPS3600LabelTypes.F20;
			case YapLabelTypes.F21:
				return YapDigiDPS3600LabelTypes.F21;
			case YapLabelTypes.F22:
				return YapDigiDPS3600LabelTypes.F22;
			case YapLabelTypes.F23:
				return YapDigiDPS3600LabelTypes.F23;
			case YapLabelTypes.F24:
				return YapDigiDPS3600LabelTypes.F24;
			case YapLabelTypes.F25:
				return YapDigiDPS3600LabelTypes.F25;
			case YapLabelTypes.F26:
				return YapDigiDPS3600LabelTypes.F26;
			case YapLabelTypes.F27:
				return YapDigiDPS3600LabelTypes.F27;
			case YapLabelTypes.F28:
				return YapDigiDPS3600LabelTypes.F28;
			case YapLabelTypes.F29:
				return YapDigiDPS3600LabelTypes.F29;
			case YapLabelTypes.F30:
				return YapDigiDPS3600LabelTypes.F30;
			case YapLabelTypes.F31:
				return YapDigiDPS3600LabelTypes.F31;
			case YapLabelTypes.F32:
				return YapDigiDPS3600LabelTypes.F32;
			case YapLabelTypes.F33:
				return YapDigiDPS3600LabelTypes.F33;
			case YapLabelTypes.F34:
				return YapDigiDPS3600LabelTypes.F34;
			case YapLabelTypes.F35:
				return YapDigiDPS3600LabelTypes.F35;
			case YapLabelTypes.F36:
				return YapDigiDPS3600LabelTypes.F36;
			case YapLabelTypes.F37:
				return YapDigiDPS3600LabelTypes.F37;
			case YapLabelTypes.F38:
				return YapDigiDPS3600LabelTypes.F38;
			case YapLabelTypes.F39:
				return YapDigiDPS3600LabelTypes.F39;
			case YapLabelTypes.F40:
				return YapDigiDPS3600LabelTypes.F40;
			case YapLabelTypes.F41:
				return YapDigiDPS3600LabelTypes.F41;
			case YapLabelTypes.F42:
				return YapDigiDPS3600LabelTypes.F42;
			case YapLabelTypes.F43:
				return YapDigiDPS3600LabelTypes.F43;
			case YapLabelTypes.F44:
				return YapDigiDPS3600LabelTypes.F44;
			case YapLabelTypes.F45:
				return YapDigiDPS3600LabelTypes.F45;
			case YapLabelTypes.F46:
				return YapDigiDPS3600LabelTypes.F46;
			case YapLabelTypes.F47:
				return YapDigiDPS3600LabelTypes.F47;
			case YapLabelTypes.F48:
				return YapDigiDPS3600LabelTypes.F48;
			case YapLabelTypes.F49:
				return YapDigiDPS3600LabelTypes.F49;
			case YapLabelTypes.F50:
				return YapDigiDPS3600LabelTypes.F50;
			}
		}
		/// <summary>
		/// Builds the 10-byte record for one field. The buffer starts zeroed, so any bytes a writer
		/// skips or never reaches are sent as zero. Every case below writes at most 10 bytes: 6+4
		/// for NAME, 4+4 for font-size fields, and 4+6 for start/end fields. Field names with no
		/// case return all zeros.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected byte[] BuildFieldData (YapDigiPrintFormatField original)
		{
			var data = new byte[10];
			var offset = 0;
			var savedHeight = 0d;
			// Work on a clone so the size recalculation and the temporary height change below
			// never change the caller's field.
			var field = original.Clone ();
			// Only fields whose text file has a record number above zero get their size recomputed
			// by the device, and only on the clone.
			if (original.TextFile.RecordNumber > 0) {
				Device.CalculateFieldSize (field, field.TextFile);
			}
			// The default case breaks out of the switch and returns the untouched all-zero buffer
			// at the end of the method.
			switch (original.Fieldname) {
			default:
				break;
			case YapFieldNames.NAME:
				// Writes 6 bytes of angle, height and width, then 4 bytes of position, which fills
				// the buffer exactly.
				WriteHeightWidth (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.SUBCODE:
				WriteHeightWidth (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.SUBGROUP:
				WriteHeightWidth (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.SCOUNT:
				WriteHeightWidth (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_15:
			case YapFieldNames.UNKNOWN_36:
			case YapFieldNames.UNKNOWN_37:
			case YapFieldNames.UNKNOWN_38:
			case YapFieldNames.UNKNOWN_39:
			case YapFieldNames.UNKNOWN_40:
			case YapFieldNames.UNKNOWN_41:
			case YapFieldNames.UNKNOWN_42:
			case YapFieldNames.UNKNOWN_43:
			case YapFieldNames.UNKNOWN_44:
			case YapFieldNames.UNKNOWN_45:
				// These fields write angle and status, then a position computed with Height forced
				// to 0. Bytes 8 and 9 stay zero.
				WriteAngleAndStatus (field, ref data, ref offset);
				savedHeight = field.Height;
				// With Height at 0, the rotated offsets ignore height. For example, at 90° with
				// X=10, Height=5 and 8 dots per unit, X is written as 80 instead of 120.
				field.Height = 0;
				WritePosition (field, ref data, ref offset);
				// Height is put back so the clone still has its real height after the position is
				// written.
				field.Height = savedHeight;
				return data;
			case YapFieldNames.BARCODE:
				// Barcodes use the width header (angle, a constant 1, width) in place of height
				// and width.
				WriteWidthHeader (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_0:
				// Font-size fields write angle and size in 4 bytes and position in 4 bytes,
				// leaving bytes 8 and 9 zero.
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_1:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_2:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_13:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_3:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_34:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_4:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_8:
				WriteFontSize (field, ref data, ref offset);
				// This case takes its font size from the clone but its position from the original
				// field, so the position ignores any size computed by CalculateFieldSize.
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_5:
				// From here on, several cases read both the font size and the position from the
				// original field rather than the clone.
				WriteFontSize (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_9:
				WriteFontSize (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_14:
				WriteFontSize (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_152:
				WriteFontSize (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_6:
				WriteFontSize (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_10:
				WriteFontSize (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_11:
			case YapFieldNames.UNKNOWN_278:
			case YapFieldNames.UNKNOWN_279:
			case YapFieldNames.UNKNOWN_280:
			case YapFieldNames.UNKNOWN_281:
				// Height-based fields write angle and height from the original field, then its
				// position.
				WriteHeight (original, ref data, ref offset);
				WritePosition (original, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_72:
			case YapFieldNames.UNKNOWN_73:
			case YapFieldNames.UNKNOWN_74:
			case YapFieldNames.UNKNOWN_75:
			case YapFieldNames.UNKNOWN_76:
			case YapFieldNames.UNKNOWN_77:
			case YapFieldNames.UNKNOWN_78:
			case YapFieldNames.UNKNOWN_79:
			case YapFieldNames.UNKNOWN_80:
			case YapFieldNames.UNKNOWN_81:
			case YapFieldNames.UNKNOWN_82:
			case YapFieldNames.UNKNOWN_83:
			case YapFieldNames.UNKNOWN_84:
			case YapFieldNames.UNKNOWN_85:
			case YapFieldNames.UNKNOWN_86:
			case YapFieldNames.UNKNOWN_87:
			case YapFieldNames.UNKNOWN_88:
			case YapFieldNames.UNKNOWN_89:
			case YapFieldNames.UNKNOWN_90:
			case YapFieldNames.UNKNOWN_91:
			case YapFieldNames.UNKNOWN_258:
			case YapFieldNames.UNKNOWN_259:
			case YapFieldNames.UNKNOWN_260:
			case YapFieldNames.UNKNOWN_261:
			case YapFieldNames.UNKNOWN_262:
			case YapFieldNames.UNKNOWN_263:
			case YapFieldNames.UNKNOWN_264:
			case YapFieldNames.UNKNOWN_265:
			case YapFieldNames.UNKNOWN_266:
			case YapFieldNames.UNKNOWN_267:
			case YapFieldNames.UNKNOWN_268:
			case YapFieldNames.UNKNOWN_269:
			case YapFieldNames.UNKNOWN_270:
			case YapFieldNames.UNKNOWN_271:
			case YapFieldNames.UNKNOWN_272:
			case YapFieldNames.UNKNOWN_273:
				WriteAngleAndStatus (field, ref data, ref offset);
				savedHeight = field.Height;
				field.Height = 0;
				WritePosition (field, ref data, ref offset);
				field.Height = savedHeight;
				return data;
			case YapFieldNames.UNKNOWN_24:
			case YapFieldNames.UNKNOWN_25:
			case YapFieldNames.UNKNOWN_26:
			case YapFieldNames.UNKNOWN_27:
			case YapFieldNames.UNKNOWN_28:
			case YapFieldNames.UNKNOWN_29:
			case YapFieldNames.UNKNOWN_30:
			case YapFieldNames.UNKNOWN_31:
			case YapFieldNames.UNKNOWN_32:
			case YapFieldNames.UNKNOWN_33:
				// These fields write a start point, then an end point and thickness, which fills
				// all 10 bytes.
				WritePosition (field, ref data, ref offset);
				WriteEndPosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_48:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_116:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_282:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_114:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_115:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_283:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_117:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_112:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_113:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			case YapFieldNames.UNKNOWN_54:
			case YapFieldNames.UNKNOWN_55:
			case YapFieldNames.UNKNOWN_57:
				WriteFontSize (field, ref data, ref offset);
				WritePosition (field, ref data, ref offset);
				return data;
			}
			// Reached only through the default case; the record is all zeros.
			return data;
		}
		/// <summary>
		/// Writes 4 bytes: X dots, then Y dots, each as a 2-byte value from IntToHexLittleEndian.
		/// Units are multiplied by the dot count and truncated toward zero by the int cast. With
		/// angle 0, X=12.5, Y=30 and 8 dots both ways, X becomes 100 and Y becomes 240+200=440. For
		/// 90°, 180° and 270°, the point is moved by the field's width or height, depending on the
		/// angle and the field name.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WritePosition (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			byte[] bytes;
			// Angles that GetAngleType does not report as 90°, 180° or 270° use the unrotated
			// default branch.
			switch (GetAngleType (field.Angle)) {
			// At 90° the X value moves right by the height and the Y value moves up by the height,
			// and 200 is added to Y after truncation.
			case YapDigiDPSAngleTypes._90D:
				// x + height
				bytes = IntToHexLittleEndian ((int)((field.X + field.Height) * Device.DotsHorizontal), 2);
				data [offset++] = bytes [0];
				data [offset++] = bytes [1];
				// y - height
				bytes = IntToHexLittleEndian ((int)((field.Y - field.Height) * Device.DotsVertical) + 200, 2);
				data [offset++] = bytes [0];
				data [offset++] = bytes [1];
				break;
			case YapDigiDPSAngleTypes._180D:
				// At 180° these listed fields are moved back by width and height. Unlike every
				// other branch here, their Y value does not get the 200-dot shift.
				switch (field.Fieldname) {
				case YapFieldNames.NAME:
				case YapFieldNames.SUBCODE:
				case YapFieldNames.SUBGROUP:
				case YapFieldNames.UNKNOWN_117:
				case YapFieldNames.UNKNOWN_155:
					// x - width
					bytes = IntToHexLittleEndian ((int)((field.X - field.Width) * Device.DotsHorizontal), 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					// y - height
					bytes = IntToHexLittleEndian ((int)((field.Y - field.Height) * Device.DotsVertical), 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					break;
				// All other fields at 180° are moved forward by width and height, and Y gets the
				// 200 shift.
				default:
					// x + width
					bytes = IntToHexLittleEndian ((int)((field.X + field.Width) * Device.DotsHorizontal), 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					// y + height
					bytes = IntToHexLittleEndian ((int)((field.Y + field.Height) * Device.DotsVertical) + 200, 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					break;
				}
				break;
			case YapDigiDPSAngleTypes._270D:
				// At 270° X is not changed, and Y is moved by the width: back for the listed
				// fields and forward for the rest.
				switch (field.Fieldname) {
				case YapFieldNames.NAME:
				case YapFieldNames.SUBCODE:
				case YapFieldNames.SUBGROUP:
				case YapFieldNames.UNKNOWN_117:
				case YapFieldNames.UNKNOWN_155:
					// x
					bytes = IntToHexLittleEndian ((int)(field.X * Device.DotsHorizontal), 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					// y - width
					bytes = IntToHexLittleEndian ((int)((field.Y - field.Width) * Device.DotsVertical) + 200, 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					break;
				default:
					// x
					bytes = IntToHexLittleEndian ((int)(field.X * Device.DotsHorizontal), 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					// y + width
					bytes = IntToHexLittleEndian ((int)((field.Y + field.Width) * Device.DotsVertical) + 200, 2);
					data [offset++] = bytes [0];
					data [offset++] = bytes [1];
					break;
				}
				break;
			default:
				// x
				bytes = IntToHexLittleEndian ((int)(field.X * Device.DotsHorizontal), 2);
				data [offset++] = bytes [0];
				data [offset++] = bytes [1];
				// y
				bytes = IntToHexLittleEndian ((int)(field.Y * Device.DotsVertical + 200), 2);
				data [offset++] = bytes [0];
				data [offset++] = bytes [1];
				break;
			}
		}
		/// <summary>
		/// Writes 6 bytes: the angle code, a zero byte, height in vertical dots, then width in
		/// horizontal dots.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteHeightWidth (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			// The angle enum value is stored in one byte, so it must fit in 0–255.
			data[offset++] = (byte)GetAngleType (field.Angle);
			data[offset++] = 0;
			// Height
			byte[] bytes = IntToHexLittleEndian ((int)(field.Height * Device.DotsVertical), 2);
			data[offset++] = bytes[0];
			data[offset++] = bytes[1];
			// Width
			bytes = IntToHexLittleEndian ((int)(field.Width * Device.DotsHorizontal), 2);
			data[offset++] = bytes[0];
			data[offset++] = bytes[1];
		}
		/// <summary>
		/// Writes 6 bytes: the angle code, a zero byte, the fixed value 1 as two bytes, then the
		/// width scaled by Device.DotsVertical.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteWidthHeader (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			data[offset++] = (byte)GetAngleType (field.Angle);
			data[offset++] = 0;
			// 1
			data[offset++] = 1;
			data[offset++] = 0;
			// Width
			var bytes = IntToHexLittleEndian ((int)(field.Width * Device.DotsVertical), 2);
			data[offset++] = bytes[0];
			data[offset++] = bytes[1];
		}
		/// <summary>
		/// Writes 4 bytes: the angle code and a zero byte, then the converted font size only when
		/// the status is ON.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteFontSize (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			data[offset++] = (byte)GetAngleType(field.Angle);
			data[offset++] = 0;
			// When the status is OFF the size bytes are skipped rather than written, so they keep
			// the buffer's zeros and the offset still moves by 2.
			if (GetStatusType (field.Status) == YapDigiDPSStatusTypes.ON) {
				var bytes = IntToHexLittleEndian ((int)ConvertFontSize(field.CharacterSize), 2);
				data[offset++] = bytes [0];
				data[offset++] = bytes [1];
			} else {
				offset += 2;
			}
		}
		/// <summary>
		/// Writes 4 bytes: the angle code, a zero byte, then height in vertical dots.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteHeight (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			data[offset++] = (byte)GetAngleType (field.Angle);
			data[offset++] = 0;
			// Height
			var bytes = IntToHexLittleEndian ((int)(field.Height * Device.DotsVertical), 2);
			data[offset++] = bytes[0];
			data[offset++] = bytes[1];
		}
		/// <summary>
		/// Writes 4 bytes: the angle code, a zero byte, the status code as one byte, and a zero
		/// byte.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteAngleAndStatus (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			data[offset++] = (byte)GetAngleType (field.Angle);
			data[offset++] = 0;
			// ON or OFF
			data[offset++] = (byte)GetStatusType (field.Status);
			data[offset++] = 0;
		}
		/// <summary>
		/// Writes 6 bytes: end X (X+Width), end Y (Y+Height), and the frame thickness. The end Y
		/// gets no 200-dot shift, unlike the start Y from WritePosition.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteEndPosition (YapDigiPrintFormatField field, ref byte[] data, ref int offset)
		{
			// x + width
			byte[] bytes = IntToHexLittleEndian ((int)((field.X + field.Width) * Device.DotsHorizontal), 2);
			data[offset++] = bytes[0];
			data[offset++] = bytes[1];
			// y + height
			bytes = IntToHexLittleEndian ((int)((field.Y + field.Height) * Device.DotsVertical), 2);
			data[offset++] = bytes[0];
			data[offset++] = bytes[1];
			// thickness
			if (GetStatusType (field.Status) == YapDigiDPSStatusTypes.ON) {
				bytes = IntToHexLittleEndian (field.ThicknessFrame, 2);
				data [offset++] = bytes [0];
				data [offset++] = bytes [1];
			} else {
				offset += 2;
			}
		}
	}
}
