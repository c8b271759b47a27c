/*
 * Decodes one fixed-layout PLU totals record into a YapDigiPLUTotalFile by reading the byte array
 * in a single forward pass from offset 0. The layout is a 4-byte PLU number, a 7-byte EAN field, a
 * 2-byte main group code and six 18-byte total blocks. After the fifth block come a 3-byte date
 * and one skipped byte, then the sixth block, for 128 bytes in all. Any failure is recorded on the
 * returned file instead of being thrown, so callers check IsCorrupted rather than catching.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe que decodifica a mensagem pluda do protocolo TCPIP da YapDigi SM510.02. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal sealed class YapDigiSm51002DecodePluTotalTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        /// <summary>
        /// Construtor padrão da classe YapDigiSm51002DecodePluTotalTcpJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device">Dispositivo.</param>
        public YapDigiSm51002DecodePluTotalTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Decodifica o processo.
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Read cursor shared by every field; each bytes[i++] moves it one byte forward, and
            // the catch reports its value so a truncated record can be located.
            var i = 0;
            var file = new YapDigiPLUTotalFile();

            // Every read sits inside this try, so a short array, a null array or a parse failure
            // ends decoding with the fields read so far kept on the file.
            try
            {
                byte[] aux1 = new byte[4];

                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // Offsets 0 to 3 hold the PLU number, passed as four bytes to
                // EncodeHelper.BCDToInt.
                file.PLUNumber = EncodeHelper.BCDToInt(aux1);

                // Offsets 4 and 5 are read only to advance the cursor, so the EAN field starts at
                // offset 6.
                byte skip = bytes[i++];
                skip = bytes[i++];

                aux1 = new byte[7];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                aux1[4] = bytes[i++];
                aux1[5] = bytes[i++];
                aux1[6] = bytes[i++];
                var eanData = EncodeHelper.BCDToString(aux1);
                // Only the first 13 characters of the decoded 7-byte field are kept; a decoded
                // string shorter than 13 makes Substring throw and marks the file corrupted.
                file.EANData = eanData.Substring(0, 13);

                // Offset 13 is passed over, so the main group code comes from offsets 14 and 15.
                i++;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];

                file.MainGroupCode = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // First of six 18-byte blocks, each in the same order: actual price (4), planned
                // price (4), pieces (2), weight (4) and profit (4). Prices and profits are divided
                // by 100, so a raw value of 12345 becomes 123.45. This daily block spans offsets
                // 16 to 33.
                file.DailyTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.DailyTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                file.DailyTotalPcs = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // Weights and piece counts are stored as read, without the division by 100 applied
                // to money fields.
                file.DailyTotalWeight = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.DailyTotalProfit = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // The term totals block starts at offset 34 and has the same 18-byte shape as the
                // daily block.
                file.TermTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.TermTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                file.TermTotalPcs = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.TermTotalWeight = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.TermTotalProfit = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // The prepack daily block starts at offset 52.
                file.PrepackDailyTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.PrepackDailyTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                file.PrepackDailyTotalPcs = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.PrepackDailyTotalWeight = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.PrepackDailyTotalProfit = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // The prepack term block starts at offset 70.
                file.PrepackTermTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.PrepackTermTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                file.PrepackTermTotalPcs = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.PrepackTermTotalWeight = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.PrepackTermTotalProfit = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // The discount block starts at offset 88 and ends at offset 105, just before the
                // date.
                file.DiscountTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.DiscountTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                file.DiscountTotalPcs = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.DiscountTotalWeight = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.DiscountTotalProfit = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[3];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                // Offsets 106 to 108 give the date string that is parsed as ddMMyy below.
                string dateRaw = EncodeHelper.BCDToString(aux1);

                // A date that fails to parse only leaves LastActualizationDate unassigned by this
                // method; decoding continues with the remaining fields instead of marking the file
                // corrupted.
                try
                {
                    file.LastActualizationDate = DateTime.ParseExact(dateRaw, "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {

                }

                // Offset 109 is passed over, so the term discount block starts at offset 110.
                i++;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // The last block spans offsets 110 to 127, so the input needs at least 128 bytes;
                // any bytes after that are ignored.
                file.TermDiscountTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.TermDiscountTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                file.TermDiscountTotalPcs = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.TermDiscountTotalWeight = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.TermDiscountTotalProfit = (double)EncodeHelper.HexBigEndianToInt(aux1) / 100;
            }
            catch (Exception ex)
            {
                // When an index read fails, the i++ has already run, so the reported i is one past
                // the missing byte. For example, with a 10-byte input the EAN read at offset 10
                // fails and the message shows "i: 11".
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            // The file is returned whether or not decoding succeeded.
            return file;
        }
    }
}
