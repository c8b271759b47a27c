/*
 * Decodes a system-file record from an SMTCP byte buffer into a YapDigiSystemFile holding a system
 * code and a date-time. ProcessJob walks the buffer from offset 0 with one cursor, reading
 * fixed-size fields and skipping padding bytes in the layout that SystemFileEncodeJob writes. Any
 * failure while reading or parsing is caught, and a file flagged as corrupted is returned instead
 * of an exception.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SystemFileDecoding
{
    internal sealed class SystemFileDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        public SystemFileDecodeJob(YapDigiAbstractDevice deviceHandler)
            : base(deviceHandler)
        {

        }

        public override YapDigiAbstractFile ProcessJob(byte[] buffer)
        {
            YapDigiSystemFile currentFile = new YapDigiSystemFile();
            int bufferPosition = 0;
            try
            {
                /* Get System Number */
                byte[] SystemNumber = new byte[4];
                SystemNumber[0] = buffer[bufferPosition++];
                SystemNumber[1] = buffer[bufferPosition++];
                SystemNumber[2] = buffer[bufferPosition++];
                SystemNumber[3] = buffer[bufferPosition++];
                currentFile.SystemCode = BCDToInt(SystemNumber);

                /* Get Next Offset */
                int nextOffset = (buffer[bufferPosition++] << 8) + buffer[bufferPosition++];
                // Skips the byte after the offset field, which the encoder writes as 0x00.
                bufferPosition++;

                /* Get System Date/Time */
                byte[] DateTime = new byte[3];
                DateTime[0] = buffer[bufferPosition++];
                DateTime[1] = buffer[bufferPosition++];
                DateTime[2] = buffer[bufferPosition++];
                string dateString = BCDToString(DateTime);
                // Skips the two bytes between the date field and the time field.
                bufferPosition++;
                bufferPosition++;
                DateTime = new byte[2];
                DateTime[0] = buffer[bufferPosition++];
                DateTime[1] = buffer[bufferPosition++];
                string timeString = BCDToString(DateTime);
                string dateTimeString = dateString + timeString;
                // The joined string must match ddMMyyHHmm exactly, so the date bytes must give six
                // digits and the time bytes four, or ParseExact throws and the file is marked
                // corrupted.
                currentFile.SystemDateTime = System.DateTime.ParseExact(dateTimeString, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ep)
            {
                currentFile.IsCorrupted = true;
                // The cursor value in the message shows how far reading got before the failure.
                currentFile.CorruptedInfo = "i: " + bufferPosition.ToString() + " - " + ep.ToString();
            }

            return currentFile;
        }
    }
}
