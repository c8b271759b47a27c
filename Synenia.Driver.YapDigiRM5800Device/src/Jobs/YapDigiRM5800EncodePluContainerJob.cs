/*
 * Writes a PLU container record through CsvBuilder in the column order the decode job reads, with
 * the delete flag as a byte in the third column. The writer is flushed and left undisposed, so
 * dataStream stays open.
 */
using System;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;


namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRM5800EncodePluContainerJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodePluContainerJob(
            YapDigiAbstractDevice device)
            : base(device)
        { }


        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPluContainerFile file = supportedFile as YapDigiPluContainerFile;
            CsvBuilder csvRecord = new CsvBuilder();
            csvRecord.AppendCell(file.MainGroupCode);
            csvRecord.AppendCell(file.PluCode);
            csvRecord.AppendCell(Convert.ToByte(file.FlagForDeleting));
            csvRecord.AppendCell(file.ContainerCode);
            // ShortName is passed through Truncate(99) before it is appended.
            csvRecord.AppendCell(file.ShortName.Truncate(99));

            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(csvRecord.ToString());
            sw.Flush();
        }
    }
}
