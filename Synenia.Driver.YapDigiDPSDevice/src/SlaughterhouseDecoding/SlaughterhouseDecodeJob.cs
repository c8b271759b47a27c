/*
 * Rebuilds a slaughterhouse file from one comma-separated line by fixed positions: the number at
 * 3, the linked country at 5, the font code at 6 and the name text at 7, as
 * SlaughterhouseEncodeJob writes them. Indexes 0 to 2 and 4 are skipped.
 */
namespace SlaughterhouseDecoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Tools;
    using Synenia.Driver.YapDigiDPSDevice.Enums;
    using Synenia.Driver.YapDigiDPSDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using System;
    using System.Drawing.Imaging;
    using System.Linq;

    internal sealed class SlaughterhouseDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public SlaughterhouseDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiSlaughterhouseFile returns = new YapDigiSlaughterhouseFile();
            int n = 0;
            string[] parts = YapCSVKontroler.Interpretuj(line, ',').ToArray();

            try
            {
                n++; // 0
                n++; // 1
                n++; // 2

                returns.SlaughterhouseNumber = int.Parse(parts[n++]);
                n++; // 4
                returns.LinkedSlaughterhouseCountry = int.Parse(parts[n++]);
                YapDigiDeviceString temp = new YapDigiDeviceString();
                // The font code is parsed as an int and cast to the DPS font enum before
                // GetFontSize maps it.
                temp.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(parts[n++]));
                temp.Text = parts[n++];
                returns.SlaughterhouseName = temp;
            }
            catch (Exception c)
            {
                // Any parse error or missing field lands here. Values read before the failure stay
                // set, and CorruptedInfo keeps n and the exception text.
                returns.IsCorrupted = true;
                returns.CorruptedInfo = "i: " + n + " - " + c;
            }
            return returns;
        }
    }
}
