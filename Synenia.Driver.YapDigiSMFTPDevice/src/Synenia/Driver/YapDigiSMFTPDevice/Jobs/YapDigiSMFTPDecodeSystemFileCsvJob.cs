/*
 * Turns one parsed CSV row of the device's system record into a YapDigiSystemFile: the code comes
 * from the first column and the timestamp is built from five date and time parts, each passed
 * through EncodeHelper.StringNumberToSpecialFormat with width argument 2. Any exception while
 * reading marks the result as corrupted instead of propagating, so the caller gets an object back
 * rather than an exception.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapFtpClient.Enums;
using System.Globalization;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeSystemFileCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeSystemFileCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var systemFile = new YapDigiSystemFile();
            var i = 0;
            try
            {
                systemFile.SystemCode = int.Parse(fields[i++]);
                // Column 1 is skipped; the matching encoder writes the delete flag there.
                i++;
                var dateTimeStringD = EncodeHelper.StringNumberToSpecialFormat(fields[i++], 2);
                var dateTimeStringM = EncodeHelper.StringNumberToSpecialFormat(fields[i++], 2);
                var dateTimeStringY = EncodeHelper.StringNumberToSpecialFormat(fields[i++], 2);
                var dateTimeStringh = EncodeHelper.StringNumberToSpecialFormat(fields[i++], 2);
                var dateTimeStringm = EncodeHelper.StringNumberToSpecialFormat(fields[i++], 2);
                systemFile.SystemDateTime = DateTime.ParseExact(dateTimeStringY + dateTimeStringM + dateTimeStringD + dateTimeStringh + dateTimeStringm,
                    "ddMMyyHHmm",
                    CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                systemFile.IsCorrupted = true;
                // Every read uses i++, so i is already one past the failing column; a non-numeric
                // first column reports i: 1.
                systemFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return systemFile;
        }
    }
}
