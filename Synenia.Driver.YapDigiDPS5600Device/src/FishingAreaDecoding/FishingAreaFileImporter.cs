/*
 * Parses one comma-separated record into a new YapDigiFishingAreaFile. It reads the area number
 * from field 3 and the font size and name from fields 5 and 6, the same positions
 * FishingAreaFileExporter writes. Fields 0 to 2 and field 4 are skipped. A failure marks the
 * returned file as corrupted rather than throwing.
 */
using System;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace FishingAreaDecoding
{
    internal sealed class FishingAreaFileImporter : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public FishingAreaFileImporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani textu - tedy konverze z textu do YapDigiAbstractFile
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override YapDigiAbstractFile ProcessJob(string text)
        {
            var jobFile = new YapDigiFishingAreaFile();

            int i = 0;
            string[] items = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(text, ',').ToArray();
            try
            {
                i++;

                // jmeno stylu
                i++;

                // cislo formatu
                i++;

                // Field 3 must parse as an int. A failure here skips the name entirely and goes to
                // the catch.
                jobFile.FishingAreaNumber = int.Parse(items[i++]);

                // OV tabulka - HEADER

                // cislo noveho formatu
                i++;

                // FishingAreaName is assigned only after both the font size and the text are read.
                // A short record leaves it as the new file created it.
                jobFile.FishingAreaName = new YapDigiDeviceString()
                {
                    FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(items[i++])),
                    Text = (items[i++])
                };
            }
            catch (Exception ex)
            {
                jobFile.IsCorrupted = true;
                // Because of the post-increment, i is one past the failing field. For example, a
                // record with six items fails on items[6] and reports "i: 7".
                jobFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return jobFile;
        }
    }
}
