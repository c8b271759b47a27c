/*
 * Writes a YapDigiTrayFile as one CSV line: number, delete flag, name and tare, each followed by a
 * comma.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTrayCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTrayCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var trayFile = (YapDigiTrayFile)supportedFile;
            var dataString = string.Empty;

            dataString += trayFile.TrayNumber + ",";
            dataString += Convert.ToByte(trayFile.FlagForDeleting) + ",";
            dataString += trayFile.TrayName + ",";
            // The tare is written as a whole number plus .0000, so 250 becomes 250.0000; the tray
            // decoder strips that suffix before parsing.
            dataString += trayFile.TrayTare + ".0000,";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
