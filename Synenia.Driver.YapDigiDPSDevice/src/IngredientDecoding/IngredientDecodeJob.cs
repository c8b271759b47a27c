/*
 * Rebuilds an ingredient file from one comma-separated line: the number at index 3, then 18 font
 * and text pairs at indexes 5 to 40, then an optional shop group and shop code at 41 and 42.
 * Fields filled before a failure keep their values, and any exception marks the file corrupted and
 * records the index n reached.
 */
namespace IngredientDecoding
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

    internal sealed class IngredientDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public IngredientDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiIngredientFile returns = new YapDigiIngredientFile();
            int n = 0;
            string[] parts = YapCSVKontroler.Interpretuj(line, ',').ToArray();

            try
            {
                n++; // 0
                n++; // 1
                n++; // 2

                returns.IngredientNumber = int.Parse(parts[n++]);
                n++; // 4
                // Each slot always consumes two fields. A name is added only when its font field
                // is not "0" and its text is not empty, so "0","Salt" and "2","" are both skipped
                // without leaving a gap in IngredientNames.
                for (int l = 0; l < 18; l++)
                {
                    if (parts[n] != "0" && parts[n + 1] != string.Empty)
                    {
                        YapDigiDeviceString temp = new YapDigiDeviceString();
                        temp.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(parts[n++]));
                        temp.Text = parts[n++];
                        returns.IngredientNames.Add(temp);
                    }
                    else
                    {
                        n += 2;
                    }
                }

                // Shop group and shop code are optional. n advances past the shop group field
                // whether or not it holds a value, so the shop code check reads its own field.
                if (parts[n] != string.Empty)
                {
                    // A non-numeric shop group throws here and marks the file corrupted.
                    returns.ShopGroup = int.Parse(parts[n]);
                }
                n++;
                if (parts[n] != string.Empty)
                {
                    returns.ShopCode = int.Parse(parts[n++]);
                }
            }
            catch (Exception ex)
            {
                returns.IsCorrupted = true;
                returns.CorruptedInfo = "i: " + n + " - " + ex;
            }

            return returns;
        }
    }
}
