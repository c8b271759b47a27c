/*
 * Writes a YapDigiTraceabilityBreedFile as one CSV line: number, delete flag, and the breed name
 * in quotes. The name is cut to 16 characters after its quotes are doubled.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTraceabilityBreedCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTraceabilityBreedCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var breedFile = (YapDigiTraceabilityBreedFile)supportedFile;
            var dataString = string.Empty;

            dataString += breedFile.BreedNumber.ToString() + ",";
            dataString += Convert.ToByte(breedFile.FlagForDeleting).ToString() + ",";

            var maxLength = 16;

            // A null BreedName or Text throws here, and nothing in this method catches it.
            var trimmedBreedText = breedFile.BreedName.Text;
            trimmedBreedText = trimmedBreedText.Replace(@"""", @""""""); //parse quotes by CSV rules

            var length = trimmedBreedText.Length;
            // If cutting at 16 leaves an odd number of quote characters, the last one is half of a
            // doubled pair, so the length drops to 15 to keep the quoted field valid.
            if (length > maxLength)
            {
                length = maxLength;
                if (trimmedBreedText.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }
            dataString += "\"";
            for (var trimIndex = 0; trimIndex < length; trimIndex++)
            {
                dataString += trimmedBreedText[trimIndex];
                maxLength--;
            }
            dataString += "\"";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
