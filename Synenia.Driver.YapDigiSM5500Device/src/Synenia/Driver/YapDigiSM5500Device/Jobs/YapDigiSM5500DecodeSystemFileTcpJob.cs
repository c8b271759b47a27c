/*
 * Decodes the scale's 12-byte system block into a YapDigiSystemFile. The block holds a 4-byte BCD
 * system code, then a BCD date and a BCD time separated by filler bytes that are skipped. The date
 * and time digits are joined and parsed as ddMMyyHHmm with the invariant culture. Any failure,
 * including a block that is too short or an invalid date, marks the file corrupted and records the
 * offset reached.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500DecodeSystemFileTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeSystemFileTcpJob(YapDigiAbstractDevice device) 
            : base(device)
        {    
        }

        /// <summary>
        /// Process the supported file
        /// </summary>
        /// <param name="bytes">Bytes to process</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var systemFile = new YapDigiSystemFile();
            var i = 0;
            try
            {
                var bytesTmp = new byte[4];
                for (var j = 0; j < 4; j++)
                    bytesTmp[j] = bytes[i++];
                systemFile.SystemCode = EncodeHelper.BCDToInt(bytesTmp);

                //00
                i += 1;

                //ddMMyy
                bytesTmp = new byte[3];
                for (var j = 0; j < 3; j++)
                    bytesTmp[j] = (bytes[i++]);
                // The date is read from offsets 5 to 7; offset 4 before it is skipped.
                var yearMonthDay = EncodeHelper.BCDToString(bytesTmp);

                //00
                i += 1;

                //00
                i += 1;

                //HHmm
                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                // The time is read from offsets 10 and 11 after skipping 8 and 9, so the block
                // ends at offset 12.
                var hourMinute = EncodeHelper.BCDToString(bytesTmp);

                var strDateTime = yearMonthDay + hourMinute;

                // The joined text must be exactly ten digits in day, month, two-digit year, hour,
                // minute order. Otherwise ParseExact throws and the catch below marks the file
                // corrupted.
                systemFile.SystemDateTime = DateTime.ParseExact(strDateTime, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                systemFile.IsCorrupted = true;
                systemFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return systemFile;
        }
    }
}
