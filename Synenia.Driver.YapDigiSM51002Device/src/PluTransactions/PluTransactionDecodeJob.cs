/*
 * Decodes one PLU transaction record into a YapDigiPLUTransactionFile. The record is 57 fixed
 * bytes followed by an item name whose length is given inside the record. Fields are read in order
 * through one running index and converted with inherited helpers (BCDToInt, HexBigEndianToInt,
 * BCDToDouble, BCDToString, HexLittleEndianToString, BytesToString) and GetFontSize. Any failure
 * is caught, including a date or time that will not parse; it marks the file corrupted with the
 * failing index and leaves the later fields unassigned.
 */
namespace PluTransactions
{
    using System;
    using System.Globalization;

    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;

    internal sealed class PluTransactionDecodeJob : DecodeJobs.DecodeJobBase
    {
        public PluTransactionDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiPLUTransactionFile file = new YapDigiPLUTransactionFile();

            int index = 0;

            try
            {
                int length;
                byte[] buffer = new byte[4];

                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TransactionNumber = BCDToInt(buffer);

                // Offsets 4-5: big-endian 16-bit count, e.g. 0x01,0x2C gives 256 + 44 = 300.
                length = (data[index++] << 8) + data[index++];

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // The PLU number here is binary big-endian at offsets 6-9, whereas the transaction
                // number before it is BCD.
                file.PluNumber = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Unit price at 10-13 and total price at 20-23 are BCD-encoded, unlike the binary
                // weight at 14-17 and quantity at 18-19.
                file.UnitPrice = BCDToDouble(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.Weight = HexBigEndianToInt(buffer);

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                file.Quantity = HexBigEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.TotalPrice = BCDToDouble(buffer);

                buffer = new byte[3];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];

                string dateText, timeText;

                // Offsets 24-26 give the date digits (ddMMyy) and offsets 27-28 give the time
                // digits (HHmm).
                dateText = BCDToString(buffer);

                try
                {
                    DateTime.Parse(dateText);
                }
                catch
                {
                }

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                timeText = BCDToString(buffer);

                // The joined text must match "ddMMyyHHmm" exactly; this call is not guarded on its
                // own, so a bad date or time aborts the whole record through the outer catch.
                file.DateTime =
                    DateTime.ParseExact(dateText + timeText, "ddMMyyHHmm", CultureInfo.InvariantCulture);

                buffer = new byte[5];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                buffer[4] = data[index++];

                // Offsets 29-33 carry the traceability code, kept as text.
                file.TraceabilityCode = BCDToString(buffer);

                // Skips offsets 34-38; the scale number is then the single raw byte at offset 39.
                index += 5;

                file.ScaleNumber = data[index++];

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                // Before and after prices fill offsets 40-47, both BCD-encoded.
                file.BeforePrice = BCDToDouble(buffer);

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.AfterPrice = BCDToDouble(buffer);

                string text = string.Empty;

                buffer = new byte[7];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                buffer[4] = data[index++];
                buffer[5] = data[index++];
                buffer[6] = data[index++];

                text = HexLittleEndianToString(buffer);

                // Offsets 48-54 hold the item code; embedded NUL characters from padding are
                // removed.
                file.ItemCode = text.Replace("\0", string.Empty);

                YapDigiDeviceString yapDigiDeviceString = new YapDigiDeviceString();

                text = string.Empty;

                // Offset 55 is cast straight to the font-size enum, so any byte value is accepted
                // here and interpreted by GetFontSize.
                yapDigiDeviceString.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)data[index++]);

                // Offset 56 gives the name length (0-255), and the name bytes start at offset 57.
                // With a length of 0 the loop reads nothing, and data must hold at least 57 +
                // nameLength bytes.
                byte nameLength = data[index++];

                buffer = new byte[nameLength];

                for (int i = 0; i < nameLength; i++)
                {
                    buffer[i] = data[index++];
                }

                text = BytesToString(buffer);

                yapDigiDeviceString.Text = text;

                file.ItemName = yapDigiDeviceString;
            }
            catch (Exception exception)
            {
                // index points one past the byte whose read failed, or past the last field
                // consumed when a conversion throws.
                file.IsCorrupted    = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + exception.ToString();
            }

            return file;
        }
    }
}
