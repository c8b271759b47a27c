/*
 * Parses one comma-separated record into a new YapDigiCountryFile. The country number comes from
 * field 3 and the font size and text from fields 5 and 6, the same positions CountryFileExporter
 * writes them to. Fields 0 to 2 and field 4 are stepped over by advancing the index without
 * reading them. A failed parse or a missing field marks the file as corrupted and still returns
 * it.
 */
using System;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace CountryDecoding
{
    internal sealed class CountryFileImporter : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public CountryFileImporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani textu - tedy konverze z textu do YapDigiAbstractFile
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override YapDigiAbstractFile ProcessJob(string text)
        {
            YapDigiCountryFile jobFile = new YapDigiCountryFile();

            int i = 0;

            // The split runs outside the try, so an exception thrown here reaches the caller
            // instead of marking the file corrupted.
            string[] items = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(text, ',').ToArray();
            try
            {
                i++;

                // jmeno stylu
                i++;

                // cislo formatu
                i++;

                jobFile.CountryNumber = int.Parse(items[i++]);

                // OV tabulka - HEADER

                // cislo noveho formatu
                i++;

                // The initializer object is assigned to CountryName only after both fields are
                // read, so a failure in either one leaves CountryName as the new file had it.
                jobFile.CountryName = new YapDigiDeviceString()
                {
                    FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(items[i++])),
                    Text = (items[i++])
                };
            }
            catch (Exception ex)
            {
                jobFile.IsCorrupted = true;
                // items[i++] advances i before the element is read, so i is one past the failing
                // field here. For example, with three items, reading items[3] throws and the
                // message reports "i: 4".
                jobFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return jobFile;
        }
    }
}
