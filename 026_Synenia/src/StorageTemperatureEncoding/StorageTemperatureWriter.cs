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
    /// <summary>
    /// Writes a storage temperature record as one line with exactly 18 font-size and text pairs
    /// after the header fields.
    /// </summary>
    internal sealed class StorageTemperatureWriter : Dps5600EncodeJobBase
    {
        public StorageTemperatureWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiStorageTemperatureFile rfile = file as YapDigiStorageTemperatureFile;
            string ejsstr = string.Empty;
            // The date written is today's date, not a value taken from the record.
            ejsstr += DateTime.Now.ToString("yyyyMMdd") + ",";
            ejsstr += "" + ","; //Type of file
            ejsstr += "0" + ","; //Line number
            ejsstr += rfile.TemperatureNumber + ",";
            ejsstr += Convert.ToByte(rfile.FlagForDeleting) + ",";
            int filescount = rfile.TemperatureNames.Count();
            // Always 18 slots, matching the reader; items past the eighteenth are dropped and
            // missing ones become empty pairs so the column count stays fixed.
            for (int i = 0; i < 18; i++)
            {
                if (i < filescount)
                {
                    int correctLength = 110; //The maximum length of text.
                    YapDigiDeviceString rstr = rfile.TemperatureNames[i];
                    // The escaped text is a copy, so the record itself keeps its quotes as they are.
                    string text = rstr.Text.Replace("\"", "\"\"");
                    int textLength = text.Length;
                    // The 110 limit applies to the escaped text; 109 characters plus one quote
                    // become 111 and are cut to 110.
                    if (textLength > correctLength) textLength = correctLength;
                    if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;
                    ejsstr += (int)ToDps5600FontSizeType(rstr.FontSize) + ",";
                    ejsstr += "\"";
                    for (int j = 0; j < textLength; j++, correctLength--) ejsstr += text[j];
                    ejsstr += "\",";
                }
                else
                    ejsstr += ",,"; //Line of text - font size and text
            }

            // The text encoding comes from the device, so characters outside its code page are not
            // kept as they are.
            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(ejsstr);
            sw.Flush();
        }

    }
}
