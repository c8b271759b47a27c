/*
 * Writes one PLU multimedia file as a single CSV line of PLU code, delete flag, image name and
 * video name, the column order the matching decoder reads.
 */
using System;
using System.IO;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.PluMultiMedia
{
    internal class YapDigiRM5800EncodePluMultiMediaCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodePluMultiMediaCsvJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPluMultiMediaFile file = supportedFile as YapDigiPluMultiMediaFile;
            CsvBuilder csvBuilder = new CsvBuilder();

            csvBuilder.AppendCell(file.PluCode);
            // The flag is written as 1 or 0.
            csvBuilder.AppendCell(Convert.ToByte(file.FlagForDeleting));
            csvBuilder.AppendCell(file.ImageName);
            csvBuilder.AppendCell(file.VideoName);

            // The writer is flushed but not disposed, leaving dataStream open for the caller;
            // without Flush the line could remain in the writer's buffer.
            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(csvBuilder.ToString());
            writer.Flush();
        }
    }
}
