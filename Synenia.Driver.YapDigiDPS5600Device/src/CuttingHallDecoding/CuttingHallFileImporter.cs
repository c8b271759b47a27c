/*
 * Parses one comma-separated record into a new YapDigiCuttingHallFile. It reads the hall number
 * from field 3, the linked country from field 5, and the font size and name from fields 6 and 7.
 * This matches the order CuttingHallFileExporter writes. Fields 0 to 2 and field 4 are skipped by
 * advancing the index. Any parse or index failure is recorded on the returned file instead of
 * being thrown.
 */
using System;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace CuttingHallDecoding
{
    internal sealed class CuttingHallFileImporter : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public CuttingHallFileImporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani textu - tedy konverze z textu do YapDigiAbstractFile
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override YapDigiAbstractFile ProcessJob(string text)
        {
            var jobFile = new YapDigiCuttingHallFile();

            int i = 0;
            string[] items = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(text, ',').ToArray();
            try
            {
                i++;

                // jmeno stylu
                i++;

                // c. formatu
                i++;

                jobFile.CuttingHallNumber = int.Parse(items[i++]);

                // OV tabulka - HEADER

                // cislo noveho formatu
                i++;

                // Field 5 must be a whole number in int range. Otherwise int.Parse throws, and the
                // hall name after it is never read.
                jobFile.LinkedCuttingHallCountry = int.Parse(items[i++]);

                // The name object is built completely before it is assigned, so a bad font size or
                // a missing text field leaves CuttingHallName unset.
                jobFile.CuttingHallName = new YapDigiDeviceString()
                {
                    FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(items[i++])),
                    Text = (items[i++])
                };
            }
            catch (Exception ex)
            {
                jobFile.IsCorrupted = true;
                // i has already moved past the field being read when the exception occurs. For
                // example, a non-numeric field 3 is reported as "i: 4".
                jobFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return jobFile;
        }
    }
}
