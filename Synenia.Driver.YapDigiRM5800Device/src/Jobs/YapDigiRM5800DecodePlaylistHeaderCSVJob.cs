/*
 * Reads a split playlist header CSV record into a playlist header file, taking the playlist number
 * from the first column and the name from the third. A non-numeric number or a short record marks
 * the file corrupted, with the column counter and exception text in CorruptedInfo.
 */
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiRM5800Device.Jobs;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    using System;

    using Synenia.Driver.YapDigiDevice;

    internal sealed class YapDigiRM5800DecodePlaylistHeaderCSVJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePlaylistHeaderCSVJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var supportedFile = new YapDigiPlaylistHeaderFile();

            var i = 0;
            try
            {
                supportedFile.PlaylistNumber = int.Parse(fields[i++]);
                i++; // Skip Flag
                supportedFile.PlaylistName = fields[i++];
            }
            catch (Exception ex)
            {
                supportedFile.IsCorrupted = true;
                // The index moves before each lookup, so a record missing its name column reports
                // i: 3.
                supportedFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return supportedFile;
        }
    }
}
