/*
 * Decodes one PLU transaction record into a YapDigiPLUTransactionFile by reading fixed-width
 * fields in order while a single offset i moves through the buffer. Most numeric fields are BCD
 * and converted by EncodeHelper, the item code is read as a fixed seven-byte string, and the item
 * name comes last as a font-size byte and a length-prefixed text. Any exception, such as a buffer
 * that is too short or a timestamp that cannot be parsed, is caught, and the partly filled file is
 * returned marked corrupted.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Implements Decode Pludan - Pluakvedan Syllommue Unshim Hedebe
    /// </summary>
    sealed class YapDigiSMTCPDecodePluTransactionTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Implements constructor from super class
        /// </summary>
        /// <param name="device"></param>
        public YapDigiSMTCPDecodePluTransactionTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Implements method from super class
        /// </summary>
        /// <param name="bytes"></param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Created before the try block so the catch can flag it and the method can still
            // return it with the fields decoded so far.
            YapDigiPLUTransactionFile plusyllommues = new YapDigiPLUTransactionFile();
            // Running read offset shared by every field. It is reported in CorruptedInfo, so it
            // shows how far decoding got.
            int i = 0;
            try
            {
                byte[] outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.TransactionNumber = EncodeHelper.BCDToInt(outtt);

                // These two bytes, at offsets 4 and 5, are read only to advance the offset. The
                // PLU number then starts at offset 6.
                byte dept = bytes[i++];
                byte sect = bytes[i++];

                outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.PluNumber = EncodeHelper.BCDToInt(outtt);

                outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.UnitPrice = EncodeHelper.BCDToDouble(outtt);

                outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.Weight = EncodeHelper.BCDToInt(outtt);

                outtt = new byte[2];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];

                plusyllommues.Quantity = EncodeHelper.BCDToInt(outtt);

                outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.TotalPrice = EncodeHelper.BCDToDouble(outtt);

                outtt = new byte[3];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];

                // The three date bytes and the two time bytes below are joined into one string. It
                // must have exactly ten digits matching ddMMyyHHmm, or ParseExact throws and the
                // record is marked corrupted.
                string sarr1 = EncodeHelper.BCDToString(outtt);

                try
                {
                    DateTime.Parse(sarr1);
                }
                catch
                {
                }
                outtt = new byte[2];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];

                string sarr = EncodeHelper.BCDToString(outtt);

                plusyllommues.DateTime = DateTime.ParseExact(sarr1 + sarr, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);

                // Skips the ten bytes at offsets 29 to 38, so the scale number is read at offset
                // 39.
                i += 10;

                plusyllommues.ScaleNumber = bytes[i++];

                outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.BeforePrice = EncodeHelper.BCDToDouble(outtt);

                outtt = new byte[4];
                outtt[0] = bytes[i++];
                outtt[1] = bytes[i++];
                outtt[2] = bytes[i++];
                outtt[3] = bytes[i++];

                plusyllommues.AfterPrice = EncodeHelper.BCDToDouble(outtt);


                // The item code is the fixed seven bytes at offsets 48 to 54. Any NUL characters
                // in the decoded string are removed.
                string stttr = string.Empty;
                outtt = new byte[7];
                for (int qwe = 0; qwe < 7; qwe++)
                {
                    outtt[qwe] = bytes[i++];
                }

                stttr = EncodeHelper.HexLittleEndianToString(outtt);

                plusyllommues.ItemCode = stttr.Replace("\0", string.Empty);

                byte varis = 0;
                YapDigiDeviceString za = new YapDigiDeviceString();

                stttr = string.Empty;

                za.FontSize = this.GetFontSize((Enums.YapDigiSMTCPFontSizeTypes)bytes[i++]);

                // The one-byte length at offset 56 allows a name of 0 to 255 bytes. A zero gives
                // empty text.
                varis = bytes[i++];
                outtt = new byte[varis];

                for (int qwe = 0; qwe < varis; qwe++)
                {
                    outtt[qwe] = bytes[i++];
                }


                // The name bytes start at offset 57 and are decoded with the device's configured
                // character encoding.
                stttr = EncodeHelper.BytesToString(outtt, this.CharacterEncoding);

                za.Text = stttr;


                plusyllommues.ItemName = za;



            }
            catch (Exception sss)
            {
                ((YapDigiAbstractFile)plusyllommues).IsCorrupted = true;
                ((YapDigiAbstractFile)plusyllommues).CorruptedInfo = "i: " + i.ToString() + " - " + sss.ToString();
            }

            return plusyllommues;
        }
    }
}
