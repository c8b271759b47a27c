/*
 * Parses one comma-separated slaughterhouse line into a YapDigiSlaughterhouseFile, following
 * SlaughterhouseFileSerializer's layout. It skips three fields, reads the number at index 3, skips
 * the deletion flag, reads the linked country index at 5, then the name's font size and text at 6
 * and 7. Any exception flags the result as corrupted, and values read before the failure are kept.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SlaughterhouseDecoding
{
    internal sealed class
        SlaughterhouseFileReader :
        Dps5600FormatJob
    {
        public SlaughterhouseFileReader(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string lineFromFile)
        {
            YapDigiSlaughterhouseFile resultFile =
                new YapDigiSlaughterhouseFile();
            // i walks the field array. It is left at the failing position so the catch block can
            // report it.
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
                //(uint)Slaughterhouse_Number

                resultFile.SlaughterhouseNumber =
                    Int32.Parse(tab[i++]);
                //omit
                i++;
                //(uint)Link_z_ubojnia (indeks kraju)
                resultFile.LinkedSlaughterhouseCountry =
                    Int32.Parse(tab[i++]);

                //(string)nazwa

                YapDigiDeviceString slaughterhouseName =
                    new YapDigiDeviceString();
                // Int32.Parse throws on a non-numeric size. The enum cast itself accepts any
                // integer.
                slaughterhouseName.FontSize = ToFontSizeType(
                    (YapDigiDPS5600FontSizeTypes)(Int32.Parse(tab[i++])));
                // Index 7 is read without a length check. A line with fewer than 8 fields throws
                // IndexOutOfRangeException here, and the file is marked corrupted with the number
                // and link already set.
                slaughterhouseName.Text = tab[i++];
                resultFile.SlaughterhouseName = slaughterhouseName;
            }
            catch (Exception exc)
            {
                // Because tab[i++] increments before parsing, the reported i is one past the
                // failing field. For example, a non-numeric country index at field 5 is reported
                // as "i: 6".
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i.ToString() +
                    " - " + exc.ToString();
            }
            return resultFile;
        }
    }
}
