/*
 * Decodes a playlist record: playlist number, a skipped delete flag, file number, video file name,
 * delay, then start and end dates (yyMMdd) and start and end times (HHmm). Each date is first
 * parsed on its own and then replaced by a combined date-and-time parse, so the stored values
 * carry the hours and minutes from the time columns. Bad date or time text never marks the record
 * corrupted; it falls back to DateTime.MinValue for the start and DateTime.MaxValue for the end. A
 * missing column or a bad number still does mark it corrupted.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRM5800DecodePlayListCSVJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePlayListCSVJob(
           YapDigiAbstractDevice device)
            : base(device)
        { }


        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPlaylistFile supportedFile = new YapDigiPlaylistFile();
            int iterator = 0;

            try {
                supportedFile.PlaylistNumber = int.Parse(fields[iterator++]);
                // бит удаления
                iterator++;
                supportedFile.FileNumber = int.Parse(fields[iterator++]);
                supportedFile.VideoFile = fields[iterator++];
                supportedFile.Delay = int.Parse(fields[iterator++]);

                // дата старта  ( yyMMdd)
                string startDate = fields[iterator++];
                DateTime tmpDateTime;
                try
                {
                    supportedFile.StartDateTime = DateTime.ParseExact(
                        startDate, "yyMMdd",
                        CultureInfo.InvariantCulture);

                }
                catch
                {
                    // An unparsable start date is replaced by DateTime.MinValue formatted as
                    // yyMMdd, so the combined parse at the start time still gets six date digits.
                    tmpDateTime = DateTime.MinValue;
                    startDate = tmpDateTime.ToString("yyMMdd");
                }

                // дата окончания ( yyMMdd)
                string endDate = fields[iterator++];
                try
                {
                    supportedFile.EndDateTime = DateTime.ParseExact(
                        endDate, "yyMMdd",
                        CultureInfo.InvariantCulture);

                }
                catch
                {
                    // An unparsable end date leaves no date text, so the combined parse below
                    // fails and the end falls back to DateTime.MaxValue.
                    endDate = null;
                }



                // время старта ( без секунд HHmm)
                string startTime = fields[iterator++];
                try
                {
                    // This overwrites the date-only value set above; the ten-character yyMMdd plus
                    // HHmm text must match exactly under the invariant culture, and any mismatch
                    // falls back to DateTime.MinValue.
                    supportedFile.StartDateTime = DateTime.ParseExact(
                        startDate + startTime, "yyMMddHHmm",
                        CultureInfo.InvariantCulture);

                }
                catch
                {
                    supportedFile.StartDateTime = DateTime.MinValue;
                }

                // время окончания ( без секунд HHmm)
                string endTime = fields[iterator++];
                try
                {
                    supportedFile.EndDateTime = DateTime.ParseExact(
                        endDate + endTime, "yyMMddHHmm",
                        CultureInfo.InvariantCulture);

                }
                catch
                {
                    supportedFile.EndDateTime = DateTime.MaxValue;
                }
            }
            catch (Exception ex) {
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + iterator + " - " + ex;
            }



            return supportedFile;
        }

    }
}
