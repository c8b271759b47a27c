/*
 * Turns one already split CSV record from the DPS5600 into a YapDigiShopNameFile, which holds a
 * shop number and a list of name strings with their font sizes. Any parse or index error is
 * caught. The returned file is then marked corrupted and keeps the names read before the failure.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeShopNameCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeShopNameCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiShopNameFile file = new YapDigiShopNameFile();
            int i = 0;
            try
            {
                // Fields 0 to 2 are passed over without reading. Field 3 is the shop number, and
                // field 4 is also passed over, so the name pairs start at index 5.
                i++;
                i++;
                i++;
                file.ShopNumber = int.Parse(fields[i++]);
                i++;
                YapDigiDeviceString tmp;
                for (int j = 0; j < YapDigiDPS5600CSVFile.Max18NameStrings; j++)
                {
                    // Each slot is a font-size field followed by a text field. A pair "1","ABC"
                    // adds a name, while "0","ABC" or "1","" adds nothing but still moves i by
                    // two.
                    if (fields[i] != "0" && fields[i + 1] != string.Empty)
                    {
                        tmp = new YapDigiDeviceString();
                        tmp.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                        tmp.Text = fields[i++];
                        file.Names.Add(tmp);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception ex)
            {
                // The i++ inside fields[i++] runs before int.Parse or the array read can throw, so
                // the reported i is one past the failing field. A bad shop number in field 3
                // reports "i: 4".
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
