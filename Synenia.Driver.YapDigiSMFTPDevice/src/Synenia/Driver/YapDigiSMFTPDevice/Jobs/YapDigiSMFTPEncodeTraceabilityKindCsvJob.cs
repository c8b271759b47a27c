/*
 * Writes a YapDigiTraceabilityKindFile as one CSV line: number, delete flag, and the kind name in
 * quotes. The name is cut to 16 characters after its quotes are doubled.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTraceabilityKindCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTraceabilityKindCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var kindFile = (YapDigiTraceabilityKindFile)supportedFile;
            var dataString = string.Empty;

            dataString += kindFile.KindNumber.ToString() + ",";
            dataString += Convert.ToByte(kindFile.FlagForDeleting).ToString() + ",";

            var maxLength = 16;

            // A null KindName or Text throws here, and nothing in this method catches it.
            var trimmedKindText = kindFile.KindName.Text;
            trimmedKindText = trimmedKindText.Replace(@"""", @""""""); //parse quotes by CSV rules

            var length = trimmedKindText.Length;
            // If cutting at 16 leaves an odd number of quote characters, the last one is half of a
            // doubled pair, so the length drops to 15 to keep the quoted field valid.
            if (length > maxLength)
            {
                length = maxLength;
                if (trimmedKindText.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }
            dataString += "\"";
            for (var trimIndex = 0; trimIndex < length; trimIndex++)
            {
                dataString += trimmedKindText[trimIndex];
                maxLength--;
            }
            dataString += "\"";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
