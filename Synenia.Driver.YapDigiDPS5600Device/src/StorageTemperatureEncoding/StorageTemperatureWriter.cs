/*
 * Encodes a YapDigiStorageTemperatureFile as one comma-separated line. The line starts with the
 * date, an empty type, line number 0, the record number and the delete flag. Eighteen
 * font-size/text pairs follow. Names are written in list order, and slots past the list's end are
 * written empty. The line goes to the stream in the device's code page.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using Dps5600Labels;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDevice;

namespace StorageTemperatureEncoding
{
    internal sealed class StorageTemperatureWriter : Dps5600EncodeJobBase
    {
        public StorageTemperatureWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiStorageTemperatureFile temperatureFile = file as YapDigiStorageTemperatureFile;
            string line = string.Empty;
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ","; //Type of file
            line += "0" + ","; //Line number
            line += temperatureFile.TemperatureNumber + ",";
            // Convert.ToByte on the bool writes 1 for true and 0 for false.
            line += Convert.ToByte(temperatureFile.FlagForDeleting) + ",";
            int nameCount = temperatureFile.TemperatureNames.Count();
            // The pair count is fixed at eighteen: names beyond the eighteenth are dropped, and a
            // list of two names yields two filled pairs and sixteen ",," pairs.
            for (int i = 0; i < 18; i++)
            {
                if (i < nameCount)
                {
                    // The 110 limit applies to the text after quotes are doubled.
                    int correctLength = 110; //The maximum length of text.
                    YapDigiDeviceString temperatureName = temperatureFile.TemperatureNames[i];
                    // The escaped text is a copy, so the record itself keeps its quotes as they are.
                    string text = temperatureName.Text.Replace("\"", "\"\"");
                    int textLength = text.Length;
                    if (textLength > correctLength) textLength = correctLength;
                    // An odd number of quotes in the kept prefix makes Split return an even count,
                    // meaning the cut split a doubled quote; e.g. 110 characters ending in a quote
                    // escape to 111, cut to 110, leaving a lone quote that this drops to 109.
                    // Empty text gives one part and keeps length 0.
                    if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;
                    line += (int)ToDps5600FontSizeType(temperatureName.FontSize) + ",";
                    line += "\"";
                    // Only the first textLength characters go between the surrounding quotes.
                    for (int j = 0; j < textLength; j++, correctLength--) line += text[j];
                    line += "\",";
                }
                else
                    line += ",,"; //Line of text - font size and text
            }

            // The StreamWriter buffers, so Flush is what puts the line into the stream; it isn't
            // disposed, leaving the caller's stream open.
            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }

    }
}
