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
            string returns = string.Empty;

            returns += DateTime.Now.ToString("yyyyMMdd") + ",";
            returns += "," + "0,";
            returns += ingredientFile.IngredientNumber + ",";
            returns += Convert.ToByte(ingredientFile.FlagForDeleting) + ",";
            // Always writes 18 pairs to match the decoder's fixed loop; names beyond the
            // eighteenth are dropped.
            int maxIngredientTexts = 18;
            int anzahl = ingredientFile.IngredientNames.Count();
            for (int i2 = 0; i2 < maxIngredientTexts; i2++)
            {
                if (i2 < anzahl)
                {
                    int len = 100;
                    YapDigiDeviceString temp = ingredientFile.IngredientNames[i2];
                    string text = temp.Text.Replace("\"", "\"\"");
                    int counter = text.Length;
                    // On the DPS3600 the degree sign is replaced by an apostrophe. The replacement
                    // happens after counter is taken, but it maps one character to one, so the
                    // length is unchanged.
                    if (this.Device.DeviceType == "DPS3600")
                    {
                        text = text.Replace('°', '\'');
                    }

                    if (counter > len)
                    {
                        counter = len;
                        if (text.Substring(0, counter).Split('"').Length % 2 == 0) counter--;
                    }
                    // Each slot is written as font,"text", and an unused slot as two empty fields,
                    // which the decoder skips because the text is empty.
                    returns += (int)this.GetFontSize(temp.FontSize) + ",";
                    returns += "\"";
                    for (int l = 0; l < counter; l++, len--)
                    {
                        returns += text[l];
                    }
                    returns += "\",";
                }
                else
                {
                    returns += ",,";
                }
            }
            // Shop group and shop code are always written empty, so the decoder leaves both unset.
            returns += ","; // shopgroup  
            returns += ","; // shopcode  
            StreamWriter writer = new StreamWriter(output, Encoding.GetEncoding((int)this.Device.EncodingCharacters));
            writer.WriteLine(returns);
            writer.Flush();
        }
    }
}
