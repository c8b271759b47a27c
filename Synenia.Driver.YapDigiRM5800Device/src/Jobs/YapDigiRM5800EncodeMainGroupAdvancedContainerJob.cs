/*
 * Writes one main-group advanced container file as a single CSV line through CsvBuilder. The
 * columns follow the order the matching decoder reads, with the deletion flag in the fourth
 * column.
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
    internal sealed class YapDigiRM5800EncodeMainGroupAdvancedContainerJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodeMainGroupAdvancedContainerJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var spFlagFile = supportedFile as YapDigiMainGroupAdvancedContainerFile;

            var data = new CsvBuilder();

            data.AppendCell(spFlagFile.DepartmentCode);
            data.AppendCell(spFlagFile.ObjectCode);
            // The enum and the bool go out as numbers, so a deleted record writes 1 in the flag
            // cell.
            data.AppendCell(Convert.ToByte(spFlagFile.ObjectType));
            data.AppendCell(Convert.ToByte(spFlagFile.FlagForDeleting));

            data.AppendCell(spFlagFile.ContainerCode);
            data.AppendCell(spFlagFile.ShortName.Truncate(99));


            // Flush pushes the text into dataStream; the writer is not disposed, because disposing
            // a StreamWriter would close the caller's stream.
            var sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(data);
            sw.Flush();
        }
    }
}
