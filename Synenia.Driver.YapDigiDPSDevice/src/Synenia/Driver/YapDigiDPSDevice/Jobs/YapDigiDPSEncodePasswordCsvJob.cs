/*
 * Writes a YapDigiPasswordFile as one CSV line. It starts with today's date, an empty field, "0",
 * the password code and the delete flag. Then come six password values, each passed to
 * EncodeHelper.IntNumberToSpecialFormat with 4. Their order matches fields 5 to 10 as
 * YapDigiDPSDecodePasswordCsvJob reads them. The writer is flushed but not disposed, leaving the
 * stream open.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование кодов доступа
    /// </summary>
    internal sealed class YapDigiDPSEncodePasswordCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodePasswordCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            YapDigiPasswordFile file = supportedFile as YapDigiPasswordFile;

            string dataString = string.Empty;

            dataString += DateTime.Now.ToString("yyyyMMdd") + ",";
            dataString += "" + ",";
            dataString += "0" + ",";
            // PasswordCode is written as a plain number. The decoder also accepts an empty field
            // here, but this job always writes the value.
            dataString += file.PasswordCode.ToString() + ",";
            dataString += Convert.ToByte(file.FlagForDeleting).ToString() + ",";

            dataString += EncodeHelper.IntNumberToSpecialFormat(file.SModePassword, 4) + ",";
            dataString += EncodeHelper.IntNumberToSpecialFormat(file.SchedulePassword, 4) + ",";
            dataString += EncodeHelper.IntNumberToSpecialFormat(file.SModePassword, 4) + ",";
            dataString += EncodeHelper.IntNumberToSpecialFormat(file.XModePassword, 4) + ",";
            dataString += EncodeHelper.IntNumberToSpecialFormat(file.PModePassword, 4) + ",";
            dataString += EncodeHelper.IntNumberToSpecialFormat(file.PModePassword, 4) + ",";

            System.IO.StreamWriter sw = new System.IO.StreamWriter(dataStream, base.CharacterEncoding);
            sw.WriteLine(dataString);
            sw.Flush();
        }
    }
}
