/*
 * Writes a YapDigiSystemFile to the stream as one DPS5600 CSV line. The line has the usual date,
 * empty-field and "0" header, a fixed record number of "1" and the delete flag, then the file's
 * SystemDateTime split into year, month, day, hour, minute and second. There are no text fields,
 * so no quoting or length cap is applied. The as-cast needs a YapDigiSystemFile, or the flag line
 * throws on a null file.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeSystemFileCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeSystemFileCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiSystemFile file = supportedFile as YapDigiSystemFile;
            string info = string.Empty;
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            // The number field is the constant "1" rather than a value taken from the file.
            info += "1" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // Each date part is written with a plain ToString and no padding, so month 3 is
            // written as "3", not "03". Every part, including seconds, is followed by a separator.
            info += file.SystemDateTime.Year.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SystemDateTime.Month.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SystemDateTime.Day.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SystemDateTime.Hour.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SystemDateTime.Minute.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SystemDateTime.Second.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;

            // The writer uses CharacterEncoding, and Flush hands the line to dataStream without
            // closing it.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
