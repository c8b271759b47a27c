/*
 * Writes a YapDigiTraceabilityCategoryFile as one CSV line: number, delete flag, and the category
 * name in quotes. The name is cut to 16 characters after its quotes are doubled.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTraceabilityCategoryCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTraceabilityCategoryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var categoryFile = (YapDigiTraceabilityCategoryFile)supportedFile;
            var dataString = string.Empty;

            dataString += categoryFile.CategoryNumber.ToString() + ",";
            dataString += Convert.ToByte(categoryFile.FlagForDeleting).ToString() + ",";

            var maxLength = 16;

            // A null CategoryName or Text throws here, and nothing in this method catches it.
            var trimmedCategoryText = categoryFile.CategoryName.Text;
            trimmedCategoryText = trimmedCategoryText.Replace(@"""", @""""""); //parse quotes by CSV rules

            var length = trimmedCategoryText.Length;
            // If cutting at 16 leaves an odd number of quote characters, the last one is half of a
            // doubled pair, so the length drops to 15 to keep the quoted field valid.
            if (length > maxLength)
            {
                length = maxLength;
                if (trimmedCategoryText.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }
            dataString += "\"";
            for (var trimIndex = 0; trimIndex < length; trimIndex++)
            {
                dataString += trimmedCategoryText[trimIndex];
                maxLength--;
            }
            dataString += "\"";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
