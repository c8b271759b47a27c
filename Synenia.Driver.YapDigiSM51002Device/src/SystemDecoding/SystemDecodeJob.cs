/*
 * Decodes the system record, a BCD system code plus the scale's clock, into a YapDigiSystemFile.
 * After the code and a 2-byte length, offsets 6-7 hold the time as HHmm and offsets 8-10 hold the
 * date as yyMMdd, both BCD. Any short input or unparsable clock value marks the file corrupted
 * instead of throwing.
 */
namespace SystemDecoding
{
    using System;
    using System.Globalization;

    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    
    internal sealed class SystemDecodeJob : DecodeJobs.DecodeJobBase
    {
        public SystemDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiSystemFile file = new YapDigiSystemFile();

            int index = 0;

            try
            {
                int length;
                byte[] buffer = new byte[4];

                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.SystemCode = BCDToInt(buffer);

                length = (data[index++] << 8) + data[index++];

                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];

                string timeText = BCDToString(buffer);

                buffer = new byte[3];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];

                string dateText = BCDToString(buffer);

                // The time arrives on the wire before the date, so the strings are swapped here to
                // give the ten-character order "yyMMddHHmm" that ParseExact expects.
                string dateTimeText = dateText + timeText;

                file.SystemDateTime =
                    DateTime.ParseExact(dateTimeText, "yyMMddHHmm", CultureInfo.InvariantCulture);
            }
            catch (Exception exception)
            {
                file.IsCorrupted    = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + exception.ToString();
            }

            return file;
        }
    }
}
