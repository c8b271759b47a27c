/*
 * Parses a received print format 4 record into a YapDigiPrintFormat4File by reading fixed offsets
 * from the start of the byte array. It reads a 4-byte BCD format number and passes over a 2-byte
 * slot and 192 bytes of barcode position and font setting blocks. It then turns two 8-byte blocks
 * into print format fields, using the device's horizontal and vertical dot counts. Any exception
 * while reading marks the file as corrupted instead of propagating, so the caller gets whatever
 * was filled in before the failure.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    using System;

    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    public class YapDigiSM5500DecodePrintFormat4TCPJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSM5500DecodePrintFormat4TCPJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var result = new YapDigiPrintFormat4File();
            var i = 0;

            YapDigiPrintFormatField field;
            var dotsHorizontal = Device.DotsHorizontal;
            var dotsVertical = Device.DotsVertical;

            try
            {
                // The format number takes four BCD bytes, the same width the encoder writes with
                // IntToBCD.
                var tmpBytes = new byte[4];
                tmpBytes[0] = bytes[i++];
                tmpBytes[1] = bytes[i++];
                tmpBytes[2] = bytes[i++];
                tmpBytes[3] = bytes[i++];
                result.PrintFormatNumber = EncodeHelper.BCDToInt(tmpBytes);
                // These two bytes are where the encoder stores the record length; reading them
                // only advances i, but it still throws if the array is too short.
                _ = bytes[i++];
                _ = bytes[i++];

                // Ten 12-byte barcode position blocks and nine 8-byte font blocks are skipped
                // unread, 120 + 72 bytes, so the first price field starts at offset 198.
                i += 12; // LINE 1 BARCODE POSITION
                i += 12; // LINE 2 BARCODE POSITION
                i += 12; // LINE 3 BARCODE POSITION
                i += 12; // LINE 4 BARCODE POSITION
                i += 12; // LINE 5 BARCODE POSITION
                i += 12; // LINE 6 BARCODE POSITION
                i += 12; // LINE 7 BARCODE POSITION
                i += 12; // LINE 8 BARCODE POSITION
                i += 12; // LINE 9 BARCODE POSITION
                i += 12; // LINE 10 BARCODE POSITION

                i += 8; // Font Setting
                i += 8;
                i += 8;
                i += 8;
                i += 8;
                i += 8;
                i += 8;
                i += 8;
                i += 8;

                // BytesToPrintFormatField fills field through ref; if it reports Unavailable, the
                // property keeps the default from the new file object.
                tmpBytes = new byte[8];
                Array.Copy(bytes, i, tmpBytes, 0, 8);
                i += 8;
                field = new YapDigiPrintFormatField(YapFieldNames.OriginalMemberUnitPrice);
                BytesToPrintFormatField(tmpBytes, ref field, YapDigiSMTCPPrintFormatFieldTypes.Extra, dotsHorizontal, dotsVertical);
                if (field.Status != YapStatusTypes.Unavailable)
                {
                    result.OriginalMemberUnitPrice = field;
                }

                tmpBytes = new byte[8];
                Array.Copy(bytes, i, tmpBytes, 0, 8);
                i += 8;
                field = new YapDigiPrintFormatField(YapFieldNames.MemberUnitPrice);
                BytesToPrintFormatField(tmpBytes, ref field, YapDigiSMTCPPrintFormatFieldTypes.Extra, dotsHorizontal, dotsVertical);
                if (field.Status != YapStatusTypes.Unavailable)
                {
                    result.MemberUnitPrice = field;
                }
            }
            catch (Exception ex)
            {
                // i shows how far parsing got, for example 206 if the second field block was cut
                // short.
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return result;
        }
    }
}
