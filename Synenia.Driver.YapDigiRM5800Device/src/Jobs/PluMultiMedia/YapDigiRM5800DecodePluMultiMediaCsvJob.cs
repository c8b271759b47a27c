/*
 * Reads one PLU multimedia record into a YapDigiPluMultiMediaFile from the PLU code, image name
 * and video name columns. A failure marks the file corrupted with the cursor position instead of
 * throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.PluMultiMedia
{
    internal class YapDigiRM5800DecodePluMultiMediaCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePluMultiMediaCsvJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPluMultiMediaFile file = new YapDigiPluMultiMediaFile();

            int i = 0;

            try
            {
                file.PluCode = int.Parse(fields[i++]);

                // Column 1 holds the delete flag written by the encoder; it is not read back.
                i++;

                file.ImageName = fields[i++];

                file.VideoName = fields[i++];
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }

            return file;
        }
    }
}
