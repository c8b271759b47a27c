/*
 * Serializes an ingredient file into one comma-separated line in the device's code page. The line
 * holds the date, an empty field, 0, the number and the delete flag as 0 or 1, then 18 font and
 * quoted text pairs, then empty shop group and shop code fields. This matches the index layout
 * IngredientDecodeJob reads.
 */
namespace IngredientEncoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Tools;
    using Synenia.Driver.YapDigiDPSDevice.Enums;
    using Synenia.Driver.YapDigiDPSDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Text;

    internal sealed class IngredientEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public IngredientEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream output)
        {
            YapDigiIngredientFile ingredientFile = file as YapDigiIngredientFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "," + "0,";
            line += ingredientFile.IngredientNumber + ",";
            line += Convert.ToByte(ingredientFile.FlagForDeleting) + ",";
            int maxIngredientTexts = 18;
            int nameCount = ingredientFile.IngredientNames.Count();
            // Exactly 18 slots are written: names past the 18th are dropped and missing ones
            // become two empty fields, so the field count stays fixed.
            for (int slot = 0; slot < maxIngredientTexts; slot++)
            {
                if (slot < nameCount)
                {
                    int len = 100;
                    YapDigiDeviceString name = ingredientFile.IngredientNames[slot];
                    string text = name.Text.Replace("\"", "\"\"");
                    int counter = text.Length;
                    // On a DPS3600 device each degree sign becomes an apostrophe. The swap is one
                    // character for one, so counter, taken just before, still matches the text
                    // length.
                    if (this.Device.DeviceType == "DPS3600")
                    {
                        text = text.Replace('°', '\'');
                    }

                    if (counter > len)
                    {
                        counter = len;
                        // Drops the 100th character when it opens a doubled quote pair, which
                        // shows up as an odd quote count in the first 100 characters.
                        if (text.Substring(0, counter).Split('"').Length % 2 == 0) counter--;
                    }
                    line += (int)this.GetFontSize(name.FontSize) + ",";
                    line += "\"";
                    for (int l = 0; l < counter; l++, len--)
                    {
                        line += text[l];
                    }
                    line += "\",";
                }
                else
                {
                    line += ",,";
                }
            }
            line += ","; // shopgroup  
            line += ","; // shopcode  
            StreamWriter writer = new StreamWriter(output, Encoding.GetEncoding((int)this.Device.EncodingCharacters));
            writer.WriteLine(line);
            writer.Flush();
        }
    }
}
