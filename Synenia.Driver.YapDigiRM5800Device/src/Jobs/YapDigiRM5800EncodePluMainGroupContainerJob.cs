/*
 * Writes a main group container record through CsvBuilder in the column order the decode job
 * reads. ButtonPosition is always written as the last cell, even though the decode job treats it
 * as optional. Flushing without disposing keeps dataStream open.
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
    internal sealed class YapDigiRM5800EncodePluMainGroupContainerJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodePluMainGroupContainerJob(
            YapDigiAbstractDevice device)
            : base(device)
        { }


        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPluMainGroupContainerFile file = supportedFile as YapDigiPluMainGroupContainerFile;
            CsvBuilder csvRecord = new CsvBuilder();

            csvRecord.AppendCell(file.MainGroupCode);
            csvRecord.AppendCell(file.ObjectCode);
            // Convert.ToByte turns the enum into its numeric value and throws OverflowException if
            // that value is negative or above 255.
            csvRecord.AppendCell(Convert.ToByte(file.ObjectType));
            csvRecord.AppendCell(Convert.ToByte(file.FlagForDeleting));
            csvRecord.AppendCell(file.ContainerCode);
            csvRecord.AppendCell(file.ShortName.Truncate(99));
            csvRecord.AppendCell(file.ButtonPosition);


            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(csvRecord.ToString());
            sw.Flush();
        }
    }
}
