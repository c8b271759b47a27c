/*
 * Writes one playlist record as a comma-terminated CSV line in the column order the decode job
 * reads: number, delete flag, file number, file name, delay, start and end dates as yyMMdd, then
 * start and end times as HHmm. The writer is flushed but not disposed, so dataStream stays open
 * for further records.
 */
using System;
using System.IO;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;


namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRM5800EncodePlaylistCSVJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRM5800EncodePlaylistCSVJob(
            YapDigiAbstractDevice device)
            : base(device)
        { }


        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPlaylistFile file = supportedFile as YapDigiPlaylistFile;

            string csvRecord = string.Empty;
            csvRecord = csvRecord + file.PlaylistNumber.ToString() + ",";
            csvRecord = csvRecord + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            csvRecord = csvRecord + file.FileNumber.ToString() + ",";
            // A non-empty HtmlFile is written in place of VideoFile, and only the name part of
            // either path is sent, without directories.
            if (file.HtmlFile != string.Empty || file.HtmlFile != "")
            {
                csvRecord = csvRecord + Path.GetFileName(file.HtmlFile) + ",";
            }
            else
            {
                csvRecord = csvRecord + Path.GetFileName(file.VideoFile) + ",";
            }
            csvRecord = csvRecord + file.Delay.ToString() + ",";
            // Date and time go into separate columns, so seconds and the century are dropped.
            csvRecord = csvRecord + file.StartDateTime.ToString("yyMMdd") + ",";
            csvRecord = csvRecord + file.EndDateTime.ToString("yyMMdd") + ",";
            csvRecord = csvRecord + file.StartDateTime.ToString("HHmm") + ",";
            csvRecord = csvRecord + file.EndDateTime.ToString("HHmm") + ",";



            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(csvRecord);
            sw.Flush();
        }
    }
}
