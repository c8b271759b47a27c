/*
 * Decodes a print format record into a YapDigiPrintFormatFile. The header holds a BCD label style,
 * two skipped length bytes, the width and height in dots and a flag byte. A run of field records
 * follows, and each record's size and decoding type are chosen by its field index. Width, height
 * and field geometry are divided by per-axis values taken from the device dot counts, or a fixed 8
 * for some format numbers. Each record goes through the base job's BytesToPrintFormatField, and
 * fields whose status stays at the default are dropped. If the data runs short, the file is marked
 * corrupted and whatever was decoded is returned.
 */
using System;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodePrintFormatTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodePrintFormatTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // When this specification entry equals 1, text fields use the LegacyText layout
            // instead of T1-T4; the record sizes stay the same either way.
            var useMM = Device.Specifications.HasValue("141B058", 1);

            var f = new YapDigiPrintFormatFile();
            var i = 0;
            // Number of field slots to read; it stays 104 unless the flag byte below enlarges it.
            var k = 104;
            var divx = Device.DotsHorizontal;
            var divy = Device.DotsVertical;
            // The format number is the BCD label style in the record's first four bytes; it is
            // read here because the width and height below are divided by the dot counts.
            var formatNumber = EncodeHelper.BCDToInt(bytes, 0, 4);
            // Formats 1002 to 1100 (both bounds exclusive) ignore the device dot counts and divide
            // by 8 on both axes; for example, a raw width of 400 in format 1050 becomes 50.
            if (formatNumber > 1001 && formatNumber < 1101)
            {
                divx = 8;
                divy = 8;
            }
            try
            {
                var temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                // The BCD label number is shifted by 16 before the cast, so a stored 1 selects
                // enum value 17, which GetLabelType then maps to the generic label type.
                f.LabelType = GetLabelType((YapDigiSMTCPLabelTypes)(EncodeHelper.BCDToInt(temp) + 16));
                i += 2; // Length
                temp = new byte[2];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                // Width (offsets 6-7) and height (offsets 8-9) are big-endian values divided with
                // integer division, so any remainder is dropped.
                f.PrintFormatWidth = EncodeHelper.HexBigEndianToInt(temp) / divx;
                temp = new byte[2];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                f.PrintFormatHeight = EncodeHelper.HexBigEndianToInt(temp) / divy;
                // Offset 10 is skipped; offset 11 is the flag byte that sets how many field slots
                // follow.
                i++;
                var temp2 = bytes[i++];
                if ((temp2 & 0x02) == 0x02)
                {
                    k = 136; // 104+16+8+8
                }
                // This is tested after the 0x02 bit, so when both bits are set the count of 155
                // wins.
                if ((temp2 & 0x04) == 0x04)
                {
                    k = 155; // 104+16+8+13+13+1
                }
                // Field records start at offset 12. Every index from 0 to 154 has a case, so each
                // pass moves i forward by that slot's fixed size. A wrong size in any case shifts
                // every later field to the wrong offset.
                for (var u = 0; u < k; u++) // u is the field's index
                {
                    switch (u)
                    {
                        case 0: // vertical lines
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6: // Barcode Checkdigit
                        case 8: // ArrayPrint checkdigit
                        case 9:
                        case 10:
                        case 13:
                        case 14:
                        case 16:
                        case 17: // new since v3
                        case 18:
                        case 21:
                        case 22:
                        case 23:
                        case 34:
                        case 35: // MAC Address: used since v1
                        case 46: // Generic Shape
                        case 47:
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52: // use since v1
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                        case 58:
                        case 59: // new since v3 and until v4 (return to home label), also for preset counter
                        case 61: // starting number for counting printfield / printobject (but not arrayprinter...) (since v2)
                        case 92:
                        case 93:
                        case 100: // BB Decoration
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
                        case 113: // BB Symbol each: 8 bytes
                        case 114: // used for barcode RIGHT, CENTER, LEFT justification
                        case 115:
                        case 116:
                        case 117:
                        case 118:
                        case 119:
                        case 120:
                        case 121:
                        case 122:
                        case 123:
                        case 124: // BB Symbol last(10th) : 8 bytes
                        case 129:
                        case 130: // motion detector regions
                        case 131:
                        case 132:
                        case 133:
                        case 134:
                        case 136: // PresetDependent(new since 1.5)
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
                                // These are 8-byte N1 records. The bytes are consumed even when
                                // the field is dropped, which keeps the offset aligned for the
                                // next index.
                                temp = new byte[8];
                                // If fewer than 8 bytes remain, Array.Copy throws before i moves,
                                // so CorruptedInfo points at the start of the short record.
                                Array.Copy(bytes, i, temp, 0, 8);
                                i += 8;
                                var field = new YapDigiPrintFormatField((YapFieldNames)u);
                                BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.N1, divx, divy);
                                // A status left at its default value marks an unused slot, so the
                                // field is not added.
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 11: // Bar Code HRI (12bytes)
                        case 60: // Generic format (12bytes)
                            {
                                // Indices 11 and 60 are 12-byte records in the B1 layout.
                                temp = new byte[12];
                                Array.Copy(bytes, i, temp, 0, 12);
                                i += 12;
                                var field = new YapDigiPrintFormatField((YapFieldNames)u);
                                BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B1, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 15: // Bar Code NARROW BAR (12bytes)
                            {
                                // Index 15 alone uses the B2 layout.
                                temp = new byte[12];
                                Array.Copy(bytes, i, temp, 0, 12);
                                i += 12;
                                var field = new YapDigiPrintFormatField((YapFieldNames)u);
                                BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B2, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 24: // bar codes //RATIO(default: 2)
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                        case 32:
                        case 33: // bar codes
                        case 62: // Generic Format (12bytes)
                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                        case 70:
                        case 71: // Generic Format (12bytes)
                            {
                                // Indices 24-33 and 62-71 use the B3 layout.
                                temp = new byte[12];
                                Array.Copy(bytes, i, temp, 0, 12);
                                i += 12;
                                var field = new YapDigiPrintFormatField((YapFieldNames)u);
                                BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B3, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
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
                        case 99: // arrayItems
                            {
                                // Indices 36-45 and 95-99 use the B4 layout.
                                temp = new byte[12];
                                Array.Copy(bytes, i, temp, 0, 12);
                                i += 12;
                                var field = new YapDigiPrintFormatField((YapFieldNames)u);
                                BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B4, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 125:
                        case 126:
                        case 127:
                        case 128:
                            {
                                // Indices 125-128 use the B5 layout.
                                temp = new byte[12];
                                Array.Copy(bytes, i, temp, 0, 12);
                                i += 12;
                                var field = new YapDigiPrintFormatField((YapFieldNames)u);
                                BytesToPrintFormatField(temp, ref field, YapDigiSMTCPPrintFormatFieldTypes.B5, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 7: // text + Dc
                            {
                                // Index 7 is the only 14-byte text record; the specification flag
                                // picks LegacyText or T1, but the size is 14 in both cases.
                                temp = new byte[14];
                                Array.Copy(bytes, i, temp, 0, 14);
                                i += 14;
                                var field = new YapDigiPrintFormatField((YapFieldNames) u);
                                BytesToPrintFormatField(temp, ref field,
                                                        useMM
                                                            ? YapDigiSMTCPPrintFormatFieldTypes.LegacyText
                                                            : YapDigiSMTCPPrintFormatFieldTypes.T1, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 12: // Text 02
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
                                // These 12-byte text records use T2 unless the legacy flag is set.
                                temp = new byte[12];
                                Array.Copy(bytes, i, temp, 0, 12);
                                i += 12;
                                var field = new YapDigiPrintFormatField((YapFieldNames) u);
                                BytesToPrintFormatField(temp, ref field,
                                                        useMM
                                                            ? YapDigiSMTCPPrintFormatFieldTypes.LegacyText
                                                            : YapDigiSMTCPPrintFormatFieldTypes.T2, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 19: // Text 03
                            {
                                // Index 19 is a 26-byte text record, decoded as T3 or LegacyText.
                                temp = new byte[26];
                                Array.Copy(bytes, i, temp, 0, 26);
                                i += 26;
                                var field = new YapDigiPrintFormatField((YapFieldNames) u);
                                BytesToPrintFormatField(temp, ref field,
                                                        useMM
                                                            ? YapDigiSMTCPPrintFormatFieldTypes.LegacyText
                                                            : YapDigiSMTCPPrintFormatFieldTypes.T3, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 20: // Text 04
                            {
                                // Index 20 is an 18-byte text record, decoded as T4 or LegacyText.
                                temp = new byte[18];
                                Array.Copy(bytes, i, temp, 0, 18);
                                i += 18;
                                var field = new YapDigiPrintFormatField((YapFieldNames) u);
                                BytesToPrintFormatField(temp, ref field,
                                                        useMM
                                                            ? YapDigiSMTCPPrintFormatFieldTypes.LegacyText
                                                            : YapDigiSMTCPPrintFormatFieldTypes.T4, divx, divy);
                                if (field.Status == default(YapStatusTypes))
                                    continue;
                                f.Fields.Add(field);
                                continue;
                            }
                        case 135: // Text FC reserve
                            // No field is created; only the offset advances by 18.
                            i += 18;
                            continue;
                        case 154: // Library font ID
                            // This slot is reached only when the 0x04 flag raised the count to
                            // 155, and it is passed over the same way.
                            i += 120;
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Array.Copy or index failures on short data stop decoding here; fields already
                // added stay in f.Fields, and the offset reached is recorded.
                f.IsCorrupted = true;
                f.CorruptedInfo = "i: " + i + " - " + ex;
            }
            return f;
        }
    }
}
