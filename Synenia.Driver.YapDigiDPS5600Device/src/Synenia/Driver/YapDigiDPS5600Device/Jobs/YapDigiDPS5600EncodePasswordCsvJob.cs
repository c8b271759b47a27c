/*
 * Writes a password file as one comma-terminated CSV line: today's date, an empty field, 0, the
 * password code and the delete flag as 0 or 1. Six password fields follow, each formatted by
 * EncodeHelper.IntNumberToSpecialFormat with argument 6. These are the positions the password
 * decode job reads from index 3 on.
 */
#region Using Directives

using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

#endregion

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodePasswordCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        #region Construction

        public YapDigiDPS5600EncodePasswordCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The as-cast yields null for any other file type, and the first member access then
            // throws NullReferenceException.
            YapDigiPasswordFile file = supportedFile as YapDigiPasswordFile;
            string data = string.Empty;

            data += DateTime.Now.ToString("yyyyMMdd") + ",";
            data += ",";
            data += "0,";
            data += file.PasswordCode + ",";
            data += Convert.ToByte(file.FlagForDeleting) + ",";
            data += EncodeHelper.IntNumberToSpecialFormat(file.SModePassword, 6) + ",";
            data += EncodeHelper.IntNumberToSpecialFormat(file.SchedulePassword, 6) + ",";
            data += EncodeHelper.IntNumberToSpecialFormat(file.SModePassword, 6) + ",";
            data += EncodeHelper.IntNumberToSpecialFormat(file.XModePassword, 6) + ",";
            data += EncodeHelper.IntNumberToSpecialFormat(file.PModePassword, 6) + ",";
            data += EncodeHelper.IntNumberToSpecialFormat(file.PModePassword, 6) + ",";

            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(data);
            writer.Flush();
        }
    }
}
