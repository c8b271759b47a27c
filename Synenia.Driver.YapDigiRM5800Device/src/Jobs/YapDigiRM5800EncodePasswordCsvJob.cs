/*
 * Writes a password file as one CSV line: password code, the deletion flag as 0 or 1, then
 * thirteen password values. The values follow the order in which the password decoder reads them
 * after its skipped flag column. Every value, the last included, is followed by a comma, so the
 * line ends in a trailing comma before the newline.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRM5800EncodePasswordCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodePasswordCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var spPasswordFile = supportedFile as YapDigiPasswordFile;

            // Data writing
            var data = string.Empty;

            data += spPasswordFile.PasswordCode + ",";
            // Convert.ToByte on a bool yields 1 for true and 0 for false.
            data += Convert.ToByte(spPasswordFile.FlagForDeleting) + ",";
            data += spPasswordFile.XModePassword + ",";
            data += spPasswordFile.SModePassword + ",";
            data += spPasswordFile.ZModePassword + ",";
            data += spPasswordFile.PModePassword + ",";
            data += spPasswordFile.UModePassword + ",";
            data += spPasswordFile.RModePassword + ",";
            data += spPasswordFile.RModeFunctionPassword + ",";
            data += spPasswordFile.SModeFunctionPassword + ",";
            data += spPasswordFile.AdvancePassword + ",";
            data += spPasswordFile.LockPassword + ",";
            data += spPasswordFile.ExtraExitPassword + ",";
            data += spPasswordFile.MainMenuPassword + ",";
            data += spPasswordFile.TurnOffPassword + ",";

            // The writer is flushed but left undisposed so dataStream stays open for the caller.
            var sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(data);
            sw.Flush();
        }
    }
}
