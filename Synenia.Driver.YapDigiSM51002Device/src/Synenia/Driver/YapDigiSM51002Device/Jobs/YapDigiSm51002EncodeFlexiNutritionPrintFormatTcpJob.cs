/*
 * Serializes a YapDigiFlexiNutritionPrintFormatFile into a caller-supplied buffer, starting at the
 * caller's index and moving that index past the record. The record is a 4-byte BCD print format
 * number, a 2-byte length plus two more reserved bytes, 74 fixed 8-byte field slots looked up by
 * name, and an 80-byte tail, 680 bytes in all. The length is only known after every slot is
 * placed, so it is patched into its reserved position last. Bytes the code skips rather than
 * writes keep whatever the buffer already held.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.InternalExceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using System.Linq;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Encode job for the flexible nutrition print format; its field slots rely on the base class
    /// field converter and on the device's dot resolution.
    /// </summary>
    internal sealed class YapDigiSm51002EncodeFlexiNutritionPrintFormatTcpJob : YapDigiSM51002AbstractEncodeJob
    {
        public YapDigiSm51002EncodeFlexiNutritionPrintFormatTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// The buffer must have room for 680 bytes from i, or an index exception escapes; a
        /// supportedFile of another type yields a null item and fails at the first property read.
        /// </summary>
        override public void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // Record start, kept so the length written at the end covers the whole record,
            // including the number and length bytes.
            int length = i;
            var item = supportedFile as YapDigiFlexiNutritionPrintFormatFile;

            byte[] pluNumber = EncodeHelper.IntToBCD(item.PrintFormatNumber, 4);
            buffer[i++] = pluNumber[0];
            buffer[i++] = pluNumber[1];
            buffer[i++] = pluNumber[2];
            buffer[i++] = pluNumber[3];

            // Offset start+4 is remembered for the length patch; the two length bytes and the two
            // after them are only skipped here.
            int lenPoz = i;
            i++;//messLenHigh
            i++;//messLenLow
            i++;
            i++;

            
            // Slot order sets the wire position: ADDREV is at start+8, ADDREV2 at start+16 and
            // CDATAn at start+16+8n, so CDATA71 sits at start+584. Inserting or reordering a call
            // moves every later slot.
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.ADDREV);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.ADDREV2);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA01);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA02);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA03);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA04);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA05);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA06);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA07);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA08);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA09);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA10);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA11);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA12);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA13);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA14);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA15);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA16);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA17);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA18);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA19);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA20);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA21);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA22);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA23);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA24);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA25);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA26);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA27);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA28);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA29);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA30);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA31);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA32);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA33);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA34);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA35);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA36);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA37);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA38);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA39);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA40);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA41);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA42);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA43);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA44);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA45);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA46);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA47);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA48);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA49);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA50);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA51);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA52);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA53);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA54);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA55);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA56);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA57);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA58);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA59);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA60);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA61);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA62);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA63);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA64);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA65);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA66);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA67);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA68);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA69);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA70);
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.CDATA71);
            // DATE01 is the last slot, at start+592, leaving i at start+600.
            PrintFormatFieldToBytes(ref buffer, ref i,item,YapFieldNames.DATE01);



            
            // The 80-byte tail is skipped without being written, bringing the record to 680 bytes
            // from its start.
            i += 80;

            // Computed after the tail skip so the length counts it: 4 + 4 + 74×8 + 80 = 680.
            byte[] messLen = EncodeHelper.IntToHexBigEndian(i - length, 2);
            // The two length bytes go back at start+4 and start+5 in the order IntToHexBigEndian
            // returned them.
            buffer[lenPoz++] = messLen[0];
            buffer[lenPoz] = messLen[1];
        }

        /// <summary>
        /// Writes one 8-byte slot for the named field and moves i by exactly 8 on both branches, so
        /// later slots keep their offsets whether or not the field exists.
        /// </summary>
        private void PrintFormatFieldToBytes(ref byte[] buffer, ref int i,YapDigiFlexiNutritionPrintFormatFile printFormat, YapFieldNames fieldName)
        {
            // Only the first field with this name is used; any duplicates in Fields are ignored.
            var field = printFormat.Fields.FirstOrDefault(x=>x.Fieldname==fieldName);
            if (field != null)
            {
                // Every slot is converted as STPF_TEXT with the device's horizontal and vertical
                // dot counts; only the first 8 bytes of the result are copied, so the converter
                // must return at least 8.
                var binary = PrintFormatFieldToBytes(field, YapDigiSMTCPPrintFormatFieldTypes.STPF_TEXT, Device.DotsHorizontal, Device.DotsVertical);
                for (int j =0;j<8;j++)
                {
                    buffer[i++] = binary[j];
                }
            }
            else
                i += 8;
        }
    }

}
