/*
 * Writes a tray file as one comma-separated line: date, empty, 0, tray number, deletion flag as 0
 * or 1, quoted name, tray tare and wrap tare, each followed by a comma. The tray decoder reads the
 * number, name and tares from columns 3, 5, 6 and 7.
 */
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Tray CSV
    /// </summary>
    sealed class YapDigiDPS5600EncodeTrayCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTrayCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTrayFile file = supportedFile as YapDigiTrayFile;

            string dataRow = string.Empty;
            dataRow += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            dataRow += ",";
            dataRow += "0,";
            dataRow += file.TrayNumber + ",";
            dataRow += System.Convert.ToByte(file.FlagForDeleting) + ",";

            int charToFill = 10;
            string stringCharField = file.TrayName;
            // Quotes are doubled before the 10-character cut, so doubled quotes count toward the
            // limit. For example, ab"cdefghij becomes ab""cdefghij and is cut to ab""cdefgh inside
            // the surrounding quotes.
            stringCharField = stringCharField.Replace("\"", "\"\"");
            int CharNumber = stringCharField.Length;
            if (CharNumber > charToFill)
            {
                CharNumber = charToFill;
            }
            dataRow += "\"";
            for (int i = 0; i < CharNumber; i++)
            {
                dataRow += stringCharField[i];
                charToFill--;
            }
            dataRow += "\",";

            // A null tray tare leaves its column empty, while WrapTare is written as it is.
            if(file.TrayTare is null)
            {
                dataRow += ",";
            }
            else
            {
                dataRow += file.TrayTare + ",";
            }                      
            dataRow += file.WrapTare + ",";

            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(dataRow);
            writer.Flush();
        }

    }
}
