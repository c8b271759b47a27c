/*
 * Encodes a YapDigiTextFile as a single comma-separated line. The header is the date, an empty
 * type, line number 0, the text number and the delete flag. Forty font-size/text pairs follow.
 * Each name's quotes are doubled and the result is cut to 110 characters without splitting a
 * doubled quote. Unused slots are written as empty pairs.
 */
using System;
using System.IO;
using System.Text;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace TextEncoding
{
    internal sealed class TextWriter : Dps5600EncodeJobBase
    {
        public TextWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiTextFile textFile = file as YapDigiTextFile;
            string line = string.Empty;
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ","; //Type of file
            line += "0" + ","; //Line number
            line += textFile.TextNumber + ","; //Text number
            line += Convert.ToByte(textFile.FlagForDeleting) + ","; //Flag for deleting
            // Only the first forty names are written; a longer list loses the rest.
            int nameCount = textFile.TextNames.Count;
            for (int i = 0; i < 40; i++)
            {
                if (i < nameCount)
                {
                    // The limit counts escaped characters, so a name with quotes keeps fewer
                    // visible characters.
                    int correctLength = 110; //Maximum length of line text.
                    YapDigiDeviceString textName = textFile.TextNames[i];
                    // The escaped text is a copy, so the record itself keeps its quotes as they are.
                    string text = textName.Text.Replace("\"", "\"\"");
                    int textLength = text.Length;
                    if (textLength > correctLength) textLength = correctLength;
                    // Split on a prefix with an odd quote count yields an even number of parts,
                    // which shows the cut split a doubled quote; dropping one character restores
                    // the pair.
                    if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;
                    // Each slot writes the numeric font-size code first, then the quoted text.
                    line += (int)ToDps5600FontSizeType(textName.FontSize) + ",";
                    line += "\"";
                    for (int j = 0; j < textLength; j++, correctLength--) line += text[j];
                    line += "\",";
                }
                else
                    line += ",,"; //Line of text - font size and text
            }

            // The line is encoded with the code page held by Device.EncodingCharacters, and Flush
            // empties the writer's buffer into the stream.
            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }

    }
}
