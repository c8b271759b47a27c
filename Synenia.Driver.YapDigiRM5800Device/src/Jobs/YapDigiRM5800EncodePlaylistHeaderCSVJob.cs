/*
 * Writes a playlist header file as one CSV line of playlist number, deletion flag as 0 or 1, and
 * name, each followed by a comma. For example, an active playlist 7 named Fruit gives 7,0,Fruit,
 * as the line.
 */
using System.IO;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    using System;

    using Synenia.Driver.YapDigiDevice;

    internal sealed class YapDigiRM5800EncodePlaylistHeaderCSVJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodePlaylistHeaderCSVJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var spPlaylistHFile = supportedFile as YapDigiPlaylistHeaderFile;
            var data = string.Empty;

            data += spPlaylistHFile.PlaylistNumber + ",";
            data += Convert.ToByte(spPlaylistHFile.FlagForDeleting) + ",";
            data += spPlaylistHFile.PlaylistName + ",";

            // Flushing without disposing keeps dataStream open for the caller.
            var sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(data);
            sw.Flush();
        }
    }
}
