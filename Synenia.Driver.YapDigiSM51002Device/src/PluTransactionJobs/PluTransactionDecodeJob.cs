/*
 * Decodes one PLU transaction record from a raw byte buffer into a YapDigiPLUTransactionFile. A
 * single cursor walks fixed-size fields in order and ends with a variable-length item name whose
 * length comes from the buffer itself. Fields use a mix of BCD, big-endian binary and
 * little-endian hex conversions from the inherited helpers. Errors are caught and recorded on the
 * returned object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using System.Globalization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using PluJobBases;

namespace PluTransactionJobs
{
    sealed class PluTransactionDecodeJob : AbstractFileParser
    {
        public PluTransactionDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        /// <summary>
        /// The fixed offsets are: transaction number 0, pack size 4, PLU 6, unit price 10, weight
        /// 14, pieces 18, total price 20, date 24, time 27, traceability 29, five skipped bytes 34,
        /// scale number 39, before price 40, after price 44, item code 48, font size 55 and name
        /// length 56. The name text starts at 57, so a name of n bytes gives a record of 57 + n
        /// bytes.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] buffer)
        {
            YapDigiPLUTransactionFile item = new YapDigiPLUTransactionFile();
            int i = 0;

            try
            {
                int packSize = 0;
                byte[] data = new byte[4];

                // Transaction number - 4
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                item.TransactionNumber = BCDToInt(data);

                // Pack size
                packSize = (buffer[i++] << 8) + (buffer[i++]);

                // PLU - 4
                data = new byte[4];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                // The PLU is read as a big-endian binary number here, whereas the totals record
                // decodes it as BCD.
                item.PluNumber = HexBigEndianToInt(data);

                // Price - 4
                data = new byte[4];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                item.UnitPrice = BCDToDouble(data);

                // Weight - 4
                data = new byte[4];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                item.Weight = HexBigEndianToInt(data);

                // Pcs - 2
                data = new byte[2];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                item.Quantity = HexBigEndianToInt(data);

                // Total price - 4
                data = new byte[4];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                item.TotalPrice = BCDToDouble(data);

                // Date - 3
                data = new byte[3];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                string strtime1 = BCDToString(data);
                try
                {
                    DateTime dt5 = DateTime.Parse(strtime1);
                }
                catch
                {
                }

                // Time - 2
                data = new byte[2];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                string strtime2 = BCDToString(data);
                // This joins the three date bytes and two time bytes into day, month, two-digit
                // year, hour and minute. A parse failure is not caught locally, so the outer catch
                // marks the record corrupted and every field from the traceability code onward
                // stays unset.
                item.DateTime = DateTime.ParseExact(strtime1 + strtime2, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);

                // Traceability code - 5
                data = new byte[5];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                data[4] = (byte)buffer[i++];
                item.TraceabilityCode = BCDToString(data);
                // Five bytes after the traceability code are skipped without decoding, so the
                // scale number sits at offset 39.
                i += 5; // FullToBinProduced

                // Scale number - 1
                item.ScaleNumber = (int)buffer[i++];

                // Before price - 4
                data = new byte[4];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                item.BeforePrice = BCDToDouble(data);

                // After price - 4
                data = new byte[4];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                item.AfterPrice = BCDToDouble(data);

                // Item code - 7
                string itemCode = String.Empty;
                data = new byte[7];
                data[0] = (byte)buffer[i++];
                data[1] = (byte)buffer[i++];
                data[2] = (byte)buffer[i++];
                data[3] = (byte)buffer[i++];
                data[4] = (byte)buffer[i++];
                data[5] = (byte)buffer[i++];
                data[6] = (byte)buffer[i++];
                itemCode = HexLittleEndianToString(data);
                // Every NUL character the seven bytes decode to is removed, so zero bytes leave no
                // trace in ItemCode.
                item.ItemCode = itemCode.Replace("\0", String.Empty);

                // Item name
                YapDigiDeviceString item_Name = new YapDigiDeviceString();
                string itemName = String.Empty;
                // The font-size byte at offset 55 is cast to YapDigiSMTCPFontSizeTypes and mapped
                // by GetFontSize before the length is read.
                item_Name.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)buffer[i++]);
                // This is a one-byte length prefix, so a name is at most 255 bytes; a length of
                // zero yields an empty array and the loop reads nothing.
                byte nameLength = buffer[i++];
                data = new byte[nameLength];
                // The loop reads exactly nameLength bytes; if the buffer ends first, the
                // out-of-range read lands in the catch and ItemName is never assigned.
                for (int iname = 0; iname < nameLength; iname++)
                {
                    data[iname] = (byte)buffer[i++];
                }
                itemName = BytesToString(data);
                item_Name.Text = itemName;
                item.ItemName = item_Name;
            }
            catch (Exception ex)
            {
                item.IsCorrupted = true;
                // The reported i already includes the increment of a failed buffer[i++], so it is
                // one past the missing byte.
                item.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return item;
        }
    }
}
