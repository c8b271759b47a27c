/*
 * Rebuilds a cutting hall file from one comma-separated line by reading fields at fixed positions:
 * the number at index 3, the linked country at 5, the font code at 6 and the name text at 7. This
 * is the layout CuttingHallEncodeJob writes, and indexes 0 to 2 and 4 are skipped. Any failure
 * marks the returned file corrupted instead of throwing.
 */
namespace CuttingHallDecoding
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

    internal sealed class CuttingHallDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public CuttingHallDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiCuttingHallFile returns = new YapDigiCuttingHallFile();
            int n = 0;
            string[] parts = YapCSVKontroler.Interpretuj(line, ',').ToArray();

            try
            {
                n++; // 0
                n++; // 1
                n++; // 2

                returns.CuttingHallNumber = int.Parse(parts[n++]);
                n++; // 4
                returns.LinkedCuttingHallCountry = int.Parse(parts[n++]);
                YapDigiDeviceString temp = new YapDigiDeviceString();
                temp.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(parts[n++]));
                temp.Text = parts[n++];
                returns.CuttingHallName = temp;
            }
            catch (Exception c)
            {
                returns.IsCorrupted = true;
                // When parts[n++] or its parse throws, n has already moved past the failing field,
                // so a line with only five fields reports i: 6.
                returns.CorruptedInfo = "i: " + n + " - " + c;
            }
            return returns;
        }
    }
}
