/*
 * Decodes a PLU container record into main group code, PLU code, container code and short name,
 * skipping the third column, which the encode job fills with the delete flag. A parse or length
 * failure marks the returned object as corrupted rather than throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRM5800DecodePluContainerJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePluContainerJob(
           YapDigiAbstractDevice device)
            : base(device)
        { }


        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPluContainerFile supportedFile = new YapDigiPluContainerFile();
            int iterator = 0;

            try {
                supportedFile.MainGroupCode = int.Parse(fields[iterator++]);
                supportedFile.PluCode = int.Parse(fields[iterator++]);
                iterator++;
                supportedFile.ContainerCode = int.Parse(fields[iterator++]);
                // ShortName is stored exactly as read, with no trimming.
                supportedFile.ShortName = fields[iterator++];
            }
            catch (Exception ex) {
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + iterator + " - " + ex;
            }



            return supportedFile;
        }

    }
}
