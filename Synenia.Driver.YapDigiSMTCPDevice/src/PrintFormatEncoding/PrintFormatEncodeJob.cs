/*
 * Serializes a print format file into the scale's SMTCP byte layout at the caller's position in a
 * shared buffer, and moves that position past everything written. The record opens with a 4-byte
 * BCD label style, a 2-byte length placeholder, the format width and height in dots, and two
 * status bytes. A loop then walks field slot numbers in ascending order and writes each slot at
 * its fixed width, using the file field whose Fieldname has that number. A slot with no matching
 * field is skipped over rather than written. The length placeholder is filled only at the end,
 * once the final position is known.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpPrintFormatEncoding
{
    internal sealed class PrintFormatEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrintFormatEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice deviceDriver) : base(deviceDriver)
        {
        }

        /// <summary>
        /// Preconditions: iFile must be a YapDigiPrintFormatFile, because the `as` cast yields null
        /// for other types and the first property read then throws NullReferenceException. iBytes
        /// must already be long enough for the whole record from iBytePos on, because bytes are
        /// stored by index and the array is never reassigned or grown here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile iFile, ref byte[] iBytes, ref int iBytePos)
        {
            var aFile = iFile as YapDigiPrintFormatFile;

            // Kept so the final length can be measured from the record's first byte, which makes
            // that length include the 4 label-style bytes and the 2 length bytes themselves.
            var aStartCurPos = iBytePos;

            // Number of field slots the loop visits: 104 covers slots 0 to 103, and the status
            // checks below may raise it to 136 or 155.
            var aTotalPrintFormatDataBytes = 104;
            YapDigiPrintFormatField aField;

            var aPrintFormatStatus_1stByte = YapPrintFormatStatus_1stByte.OperationSettings_2_2;
            var aPrintFormatStatus_2ndByte = YapPrintFormatStatus_2ndByte.LabelTextPrint;

            //Label Style
            var aBytes = IntToBCD((int) GetLabelType(aFile.LabelType) - 16, 4);
            // The label type is shifted down by 16 before BCD packing, so an enum value of 17 is
            // encoded as 1.
            iBytes[iBytePos++] = aBytes[0];
            iBytes[iBytePos++] = aBytes[1];
            iBytes[iBytePos++] = aBytes[2];
            iBytes[iBytePos++] = aBytes[3];

            //Length of PrintFormat Data
            var aLengthInBytesPos = iBytePos;
            // Reserves two bytes for the record length. They stay unwritten until the loop has
            // finished and are filled in at the end through aLengthInBytesPos.
            iBytePos += 2;

            //PrintFormat Width & Height
            aBytes = IntToHexBigEndian(
                (int) (aFile.PrintFormatWidth*Device.DotsHorizontal), 2);
            // The width is the file's width times the device's horizontal dot density, cast to int
            // so that any fraction is dropped, and sent as a 2-byte value.
            iBytes[iBytePos++] = aBytes[0];
            iBytes[iBytePos++] = aBytes[1];

            aBytes = IntToHexBigEndian(
                (int) (aFile.PrintFormatHeight*Device.DotsVertical), 2);
            // The height uses the vertical dot density in the same way.
            iBytes[iBytePos++] = aBytes[0];
            iBytes[iBytePos++] = aBytes[1];

            //Operation
            aPrintFormatStatus_1stByte = YapPrintFormatStatus_1stByte.OperationSettings_2_2;
            aPrintFormatStatus_2ndByte = YapPrintFormatStatus_2ndByte.LabelTextPrint;
            // Both status bytes are fixed values that do not depend on the file's contents. The
            // second one also decides, through its flag bits, how many field slots follow.
            iBytes[iBytePos++] = (byte) aPrintFormatStatus_1stByte;
            iBytes[iBytePos++] = (byte) aPrintFormatStatus_2ndByte;

            // A set BarCodePrint bit extends the range to 136 slots (0 to 135). Only when that bit
            // is clear does a set GraphicPrint bit extend it to 155 slots (0 to 154), so the
            // barcode check wins when both bits are set.
            if ((aPrintFormatStatus_2ndByte & YapPrintFormatStatus_2ndByte.BarCodePrint) ==
                YapPrintFormatStatus_2ndByte.BarCodePrint)
            {
                aTotalPrintFormatDataBytes = 136;
            }
            else if ((aPrintFormatStatus_2ndByte & YapPrintFormatStatus_2ndByte.GraphicPrint) ==
                     YapPrintFormatStatus_2ndByte.GraphicPrint)
            {
                aTotalPrintFormatDataBytes = 155;
            }

            // Each slot's byte offset is the sum of the widths of all slots before it. Every
            // number from 0 to 154 belongs to exactly one case, so each visited slot has a width.
            // With the default 104 slots the loop adds 1106 bytes, which together with the 12
            // header bytes gives a stored length of 1118.
            for (var i = 0; i < aTotalPrintFormatDataBytes; i++)
            {
                // This is a linear search over all fields for every slot. When two fields share a
                // Fieldname, only the first in list order is encoded, and a field whose number
                // lies outside the visited range is never written.
                aField = aFile.Fields.FirstOrDefault(r => (int) r.Fieldname == i);
                switch (i)
                {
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
                        // N1 slots take 8 bytes. Only the first 8 bytes returned by
                        // PrintFormatFieldToBytes are copied, so that call must return at least
                        // that many or the copy throws IndexOutOfRangeException. A missing field
                        // only moves the position on, leaving whatever the buffer already held in
                        // those 8 bytes.
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.N1);
                            for (var j = 0; j < 8; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 8;
                        }
                        break;

                    // B1 slots are 12 bytes wide, copied or skipped the same way as the N1 slots.
                    case 11:
                    case 60:
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.B1);
                            for (var j = 0; j < 12; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 12;
                        }
                        break;

                    // Slot 15 alone uses the B2 encoding, also 12 bytes.
                    case 15:
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.B2);
                            for (var j = 0; j < 12; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 12;
                        }
                        break;

                    // B3 slots take 12 bytes each.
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
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.B3);
                            for (var j = 0; j < 12; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 12;
                        }
                        break;

                    // B4 slots take 12 bytes each.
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
                        if (aField != null)
                        {
                            aBytes =
                                PrintFormatFieldToBytes(
                                    aField, YapDigiSMTCPPrintFormatFieldTypes.B4);
                            for (var j = 0; j < 12; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 12;
                        }
                        break;

                    // B5 slots take 12 bytes each.
                    case 125:
                    case 126:
                    case 127:
                    case 128:
                        if (aField != null)
                        {
                            aBytes =
                                PrintFormatFieldToBytes(
                                    aField, YapDigiSMTCPPrintFormatFieldTypes.B5);
                            for (var j = 0; j < 12; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 12;
                        }
                        break;

                    // Slot 7 is the only 14-byte slot, encoded as C1.
                    case 7:
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.C1);
                            for (var j = 0; j < 14; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 14;
                        }
                        break;

                    // C2 slots take 12 bytes each, the same width as the B slots.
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
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.C2);
                            for (var j = 0; j < 12; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 12;
                        }

                        break;

                    // Slot 19 is the widest field slot at 26 bytes, encoded as C3.
                    case 19:
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.C3);
                            for (var j = 0; j < 26; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 26;
                        }
                        break;

                    // Slot 20 takes 18 bytes in the C4 encoding.
                    case 20:
                        if (aField != null)
                        {
                            aBytes = PrintFormatFieldToBytes(aField, YapDigiSMTCPPrintFormatFieldTypes.C4);
                            for (var j = 0; j < 18; j++)
                            {
                                iBytes[iBytePos++] = aBytes[j];
                            }
                        }
                        else
                        {
                            iBytePos += 18;
                        }
                        break;

                    // Slots 135 and 154 are never written, even when a matching field exists; they
                    // only advance the position by 18 and 120 bytes. They are reached only when
                    // the slot count is raised above 104.
                    case 135:
                        iBytePos += 18;
                        break;

                    case 154:
                        iBytePos += 120;
                        break;
                }
            }

            //Length
            var aLength = iBytePos - aStartCurPos;
            // The stored length spans from the first label-style byte to the last slot byte. It is
            // written back into the two reserved bytes, while iBytePos stays at the record end for
            // the caller.
            aBytes = IntToHexBigEndian(aLength, 2);
            iBytes[aLengthInBytesPos++] = aBytes[0];
            iBytes[aLengthInBytesPos] = aBytes[1];
        }
    }
}
