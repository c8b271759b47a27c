/*
 * Decodes a print format record into a YapDigiPrintFormatFile: a 12-byte header with the label
 * type, length, size and two status bytes, then fixed-width fields read in index order. The second
 * status byte sets how many field indices are read: 104, 136 or 155. Each index has its own byte
 * width and field type, so a field's position depends on the widths of all fields before it.
 * BytesToPrintFormatField parses each field, and the field is kept only when its status is not
 * NotImportant. Any exception marks the file corrupted and returns what was parsed so far.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpPrintFormatDecoding
{
	internal sealed class PrintFormatDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public PrintFormatDecodeJob(YapDigiAbstractDevice device) : base(device) { }

		public override YapDigiAbstractFile ProcessJob(byte[] job)
		{
			YapDigiPrintFormatFile LocalFile = new YapDigiPrintFormatFile();

			int offset = 0;
			try
			{
				byte[] t = new byte[4];

				t[0] = job[offset++];
				t[1] = job[offset++];
				t[2] = job[offset++];
				t[3] = job[offset++];
				// The BCD label number is shifted by 16 to reach the matching enum value; BCD
				// bytes 00 00 00 02 give 2 and select value 18.
				LocalFile.LabelType = GetLabelType((YapDigiSMTCPLabelTypes)(16 + BCDToInt(t)));

				int length = ((int)job[offset++] << 8) + job[offset++];

				t = new byte[2];
				t[0] = job[offset++];
				t[1] = job[offset++];
				// Width arrives in dots, big-endian, and integer division by the device's
				// horizontal dot density turns it into units, dropping any remainder. A density of
				// zero throws and leads to the corrupted path.
				LocalFile.PrintFormatWidth = this.HexBigEndianToInt(t) / Device.DotsHorizontal;

				t = new byte[2];
				t[0] = job[offset++];
				t[1] = job[offset++];
				// Height is converted the same way, using the vertical dot density.
				LocalFile.PrintFormatHeight = this.HexBigEndianToInt(t) / Device.DotsVertical;

				YapPrintFormatStatus_1stByte status1 = (YapPrintFormatStatus_1stByte)job[offset++];
				YapPrintFormatStatus_2ndByte status2 = (YapPrintFormatStatus_2ndByte)job[offset++];

				// Without an extension flag, indices 0 to 103 are read. The L check runs after the
				// K check, so when both flags are set the 155-field layout wins.
				int max_field_offset = 104;

				if ((status2 & YapPrintFormatStatus_2ndByte.FileKLabelDetailsNotNull) == YapPrintFormatStatus_2ndByte.FileKLabelDetailsNotNull)
				{
					max_field_offset = 136;
				}

				if ((status2 & YapPrintFormatStatus_2ndByte.FileLLabelDetailsNotNull) == YapPrintFormatStatus_2ndByte.FileLLabelDetailsNotNull)
				{
					max_field_offset = 155;
				}

				#region Fields processing

				// Every index from 0 to 154 has a case, so each iteration advances offset. After
				// the 12-byte header, field 0 starts at offset 12, and field 7 starts at 68, after
				// seven 8-byte N1 fields.
				for (int i = 0; i < max_field_offset; i++)
				{
					switch (i)
					{
						#region N1 - Numeric fields
						case 0:
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 8:
						case 9:
						case 10:
						case 13:
						case 14:
						case 16:
						case 17:
						case 18:
						case 21:
						case 22:
						case 23:
						case 34:
						case 35:
						case 46:
						case 47:
						case 48:
						case 49:
						case 50:
						case 51:
						case 52:
						case 53:
						case 54:
						case 55:
						case 56:
						case 57:
						case 58:
						case 59:
						case 61:
						case 92:
						case 93:
						case 100:
						case 101:
						case 102:
						case 103:
						case 104:
						case 105:
						case 106:
						case 107:
						case 108:
						case 109:
						case 110:
						case 111:
						case 112:
						case 113:
						case 114:
						case 115:
						case 116:
						case 117:
						case 118:
						case 119:
						case 120:
						case 121:
						case 122:
						case 123:
						case 124:
						case 129:
						case 130:
						case 131:
						case 132:
						case 133:
						case 134:
						case 136:
						case 137:
						case 138:
						case 139:
						case 140:
						case 141:
						case 142:
						case 143:
						case 144:
						case 145:
						case 146:
						case 147:
						case 148:
						case 149:
						case 150:
						case 151:
						case 152:
						case 153:
							{
								byte[] temp = new byte[8];

								// Array.Copy throws when fewer bytes remain than the field needs,
								// which sends a truncated record to the corrupted path.
								Array.Copy(job, offset, temp, 0, 8);
								offset += 8;

								// The loop index is cast straight to the field name, so the case
								// lists must stay in step with the YapFieldNames values.
								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.N1);

								// A NotImportant field is not added, but its bytes have already
								// been consumed, so later fields keep their positions.
								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region B1 - Time sincronization fields.
						case 11:
						case 60:
							{
								// B1 fields take 12 bytes, as do B2 to B5 and C2; among these
								// groups only the type passed to the parser differs.
								byte[] temp = new byte[12];

								Array.Copy(job, offset, temp, 0, 12);
								offset += 12;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B1);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region B2 - Hexa fields.
						case 15:
							{
								byte[] temp = new byte[12];

								Array.Copy(job, offset, temp, 0, 12);
								offset += 12;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B2);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region B3 - Hexa fields.
						case 24:
						case 25:
						case 26:
						case 27:
						case 28:
						case 29:
						case 30:
						case 31:
						case 32:
						case 33:
						case 62:
						case 63:
						case 64:
						case 65:
						case 66:
						case 67:
						case 68:
						case 69:
						case 70:
						case 71:
							{
								byte[] temp = new byte[12];

								Array.Copy(job, offset, temp, 0, 12);
								offset += 12;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B3);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region B4 - Hexa fields.
						case 36:
						case 37:
						case 38:
						case 39:
						case 40:
						case 41:
						case 42:
						case 43:
						case 44:
						case 45:
						case 95:
						case 96:
						case 97:
						case 98:
						case 99:
							{
								byte[] temp = new byte[12];

								Array.Copy(job, offset, temp, 0, 12);
								offset += 12;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B4);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region B5 - Hexa fields.
						case 125:
						case 126:
						case 127:
						case 128:
							{
								byte[] temp = new byte[12];

								Array.Copy(job, offset, temp, 0, 12);
								offset += 12;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B5);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region C1 - Character fields.
						case 7:
							{

								// Index 7 is the only 14-byte field.
								byte[] temp = new byte[14];

								Array.Copy(job, offset, temp, 0, 14);
								offset += 14;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.C1);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region C2 - Character fields.
						case 12:
						case 72:
						case 73:
						case 74:
						case 75:
						case 76:
						case 77:
						case 78:
						case 79:
						case 80:
						case 81:
						case 82:
						case 83:
						case 84:
						case 85:
						case 86:
						case 87:
						case 88:
						case 89:
						case 90:
						case 91:
						case 94:
							{

								byte[] temp = new byte[12];

								Array.Copy(job, offset, temp, 0, 12);
								offset += 12;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.C2);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region C3 - Character fields.
						case 19:
							{

								// Index 19 takes 26 bytes, the widest parsed field.
								byte[] temp = new byte[26];

								Array.Copy(job, offset, temp, 0, 26);
								offset += 26;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.C3);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region C4 - Character fields.
						case 20:
							{

								// Index 20 takes 18 bytes.
								byte[] temp = new byte[18];

								Array.Copy(job, offset, temp, 0, 18);
								offset += 18;

								YapDigiPrintFormatField field = new YapDigiPrintFormatField((YapFieldNames)i);
								this.BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.C4);

								if (field.Status != YapPrintFormatFieldStatus.NotImportant)
								{
									LocalFile.Fields.Add(field);
								}
								break;
							}
						#endregion
						#region Skipped 18-byte field
						case 135:
							{
								// Index 135 is reached only with the K or L flag and is stepped
								// over without parsing.
								offset += 18;
								break;	
							}
						#endregion
						#region Skipped 120-byte field
						case 154:
							{
								// Index 154 is reached only with the L flag; it is the final
								// 120-byte block and is stepped over.
								offset += 120;
								break;
							}
						#endregion
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				// The offset shows how far decoding got before the failure.
				LocalFile.IsCorrupted = true;
				LocalFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}

			return LocalFile;
		}
	}
}
