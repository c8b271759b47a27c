/*
 * Writes a YapDigiSystemFile to the given stream as one CSV line: a fixed 255, the delete flag,
 * then year, month, day, hour and minute in separate numeric columns, followed by two empty
 * columns.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeSystemFileCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeSystemFileCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var systemFile = (YapDigiSystemFile)supportedFile;
            var dataString = string.Empty;

            dataString += "255,";
            dataString += Convert.ToByte(systemFile.FlagForDeleting) + ",";
            // Substring(2) keeps the last two digits of a four-digit year. Month, day, hour and
            // minute are written without zero padding, so 5 stays 5.
            dataString += systemFile.SystemDateTime.Year.ToString().Substring(2) + ",";
            dataString += systemFile.SystemDateTime.Month + ",";
            dataString += systemFile.SystemDateTime.Day + ",";
            dataString += systemFile.SystemDateTime.Hour + ",";
            dataString += systemFile.SystemDateTime.Minute + ",";
            dataString += ",";
            dataString += ",";

            // The writer is flushed but not disposed, because disposing it would close dataStream;
            // without Flush the buffered text may not reach the stream.
            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
