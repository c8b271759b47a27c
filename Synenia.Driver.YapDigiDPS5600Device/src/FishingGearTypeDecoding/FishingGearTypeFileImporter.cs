/*
 * Parses one comma-separated record into a new YapDigiFishingGearTypeFile. It reads the gear type
 * number from field 3 and the font size and name from fields 5 and 6, advancing the index past
 * fields 0 to 2 and field 4. Any parse or index failure is recorded on the returned file instead
 * of being thrown.
 */
using System;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace FishingGearTypeDecoding
{
    internal sealed class FishingGearTypeFileImporter : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public FishingGearTypeFileImporter(YapDigiAbstractDevice device) : base(device)
        {
        }
        // funkce na zpracovani textu - tedy konverze z textu do YapDigiAbstractFile
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override YapDigiAbstractFile ProcessJob(string text)
        {
            var jobFile = new YapDigiFishingGearTypeFile();

            int i = 0;
            // Splitting happens outside the try, so errors raised here go to the caller instead of
            // being recorded on the file.
            string[] items = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(text, ',').ToArray();
            try
            {
                i++;

                // jmeno stylu
                i++;

                // c. formatu
                i++;

                // A blank, non-numeric or out-of-range field 3 makes int.Parse throw. Control then
                // reaches the catch with i set to 4.
                jobFile.FishingGearTypeNumber = int.Parse(items[i++]);

                // OV tabulka - HEADER

                // cislo noveho formatu
                i++;

                // The font size integer is cast to the DPS5600 enum before conversion. The name
                // object is assigned only when both of its fields are present.
                jobFile.FishingGearTypeName = new YapDigiDeviceString()
                {
                    FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(items[i++])),
                    Text = (items[i++])
                };

            }
            catch (Exception ex)
            {
                jobFile.IsCorrupted = true;
                // The message pairs the index, one past the failed field, with the exception text.
                // The partly filled file is still returned.
                jobFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return jobFile;
        }
    }
}
