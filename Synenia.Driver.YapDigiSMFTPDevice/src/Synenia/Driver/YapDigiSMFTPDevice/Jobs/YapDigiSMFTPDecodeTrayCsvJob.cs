/*
 * Decodes one tray row into a YapDigiTrayFile from four columns: number, the skipped delete flag,
 * name and tare. A failure marks the file as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTrayCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTrayCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var trayFile = new YapDigiTrayFile();
            var i = 0;
            try
            {
                trayFile.TrayNumber = int.Parse(fields[i++]);
                i++;
                trayFile.TrayName = fields[i++];

                #region preprocess_tray_tare_depends_on_base_device
                // The encoder appends .0000 to the tare, so that suffix is removed before
                // int.Parse; "250.0000" becomes 250, while "250.5000" keeps its point and fails,
                // which marks the file corrupted.
                var tare = fields[i++].Replace(".0000", "");
                trayFile.TrayTare = int.Parse(tare);
                #endregion preprocess_tray_tare_depends_on_base_device
            }
            catch (Exception e)
            {
                trayFile.IsCorrupted = true;
                trayFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return trayFile;
        }
    }
}
