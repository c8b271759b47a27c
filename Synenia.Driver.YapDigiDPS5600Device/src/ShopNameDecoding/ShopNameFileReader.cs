/*
 * Parses one comma-separated shop-name line into a YapDigiShopNameFile, matching the layout
 * ShopNameFileSerializer writes. It skips three leading fields, reads the shop number, skips the
 * deletion flag, then examines 18 font-size/text pairs and keeps the filled ones. Exceptions are
 * caught and reported by flagging the result as corrupted. Fields set before the failure are kept.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace ShopNameDecoding
{
    internal sealed class ShopNameFileReader :
        Dps5600FormatJob
    {
        public ShopNameFileReader(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string lineFromFile)
        {
            YapDigiShopNameFile resultFile = new
                YapDigiShopNameFile();
            int i = 0;
            string[] tab = YapCSVKontroler.Interpretuj(lineFromFile,
                Convert.ToChar(",")).ToArray();
            try
            {
                // omit
                i++;
                //omit
                i++;
                //omit
                i++;
                //(uint) ShopNumber
                resultFile.ShopNumber = Int32.Parse(tab[i++]);
                //omit
                i++;

                //text (for now SN names max 18 items)
                for (int j = 0; j < 18; j++)
                {
                    // Pairs with font size "0" or empty text are skipped; this covers the ",,"
                    // slots the serializer writes for unused entries. Neither index is checked
                    // against tab.Length. A line with fewer than 18 pairs therefore throws
                    // IndexOutOfRangeException and is marked corrupted.
                    if (tab[i] != "0" && tab[i + 1] != String.Empty)
                    {
                        YapDigiDeviceString name =
                            new YapDigiDeviceString();
                        // Int32.Parse throws on a non-numeric size, while the enum cast accepts
                        // any integer without checking it.
                        name.FontSize = ToFontSizeType(
                            (YapDigiDPS5600FontSizeTypes)(Int32.Parse(
                            tab[i++])));
                        name.Text = tab[i++];
                        resultFile.Names.Add(name);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception exc)
            {
                // CorruptedInfo records the index i reached. Because tab[i++] increments before
                // Int32.Parse runs, a bad shop number in field 3 is reported as "i: 4".
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i.ToString() +
                    " - " + exc.ToString();
            }
            return resultFile;
        }
    }
}
