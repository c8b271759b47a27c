/*
 * Decodes one password CSV record into a password file. It takes the password code from the first
 * column, skips a flag column, then reads thirteen integer passwords in the fixed order the
 * password encoder writes them. Any missing or non-numeric column is caught and recorded on the
 * file instead of thrown.
 */
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiRM5800Device.Jobs;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    using Synenia.Driver.YapDigiDevice;

    internal sealed class YapDigiRM5800DecodePasswordCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePasswordCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var supportedFile = new YapDigiPasswordFile();

            var i = 0;
            try
            {
                supportedFile.PasswordCode = int.Parse(fields[i++]);
                i++; // Skip Flag

                // Columns 2 to 14 map one-to-one to the properties below, so reordering them
                // breaks round-tripping with the encoder.
                supportedFile.XModePassword = int.Parse(fields[i++]);
                supportedFile.SModePassword = int.Parse(fields[i++]);
                supportedFile.ZModePassword = int.Parse(fields[i++]);
                supportedFile.PModePassword = int.Parse(fields[i++]);
                supportedFile.UModePassword = int.Parse(fields[i++]);
                supportedFile.RModePassword = int.Parse(fields[i++]);
                supportedFile.RModeFunctionPassword = int.Parse(fields[i++]);
                supportedFile.SModeFunctionPassword = int.Parse(fields[i++]);
                supportedFile.AdvancePassword = int.Parse(fields[i++]);
                supportedFile.LockPassword = int.Parse(fields[i++]);
                supportedFile.ExtraExitPassword = int.Parse(fields[i++]);
                supportedFile.MainMenuPassword = int.Parse(fields[i++]);
                supportedFile.TurnOffPassword = int.Parse(fields[i++]);

            }
            catch (Exception ex)
            {
                supportedFile.IsCorrupted = true;
                // Because the index advances before each lookup, a bad X mode password reports i:
                // 3.
                supportedFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return supportedFile;
        }
    }
}
