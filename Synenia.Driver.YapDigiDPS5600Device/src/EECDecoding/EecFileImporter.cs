/*
 * Parses one comma-separated record into a new YapDigiEECFile. The number comes from field 3, and
 * the font size and text from fields 5 and 6 go into the file's CountryName. These are the
 * positions EecFileExporter writes. Fields 0 to 2 and field 4 are skipped. Failures are caught and
 * recorded on the returned file.
 */
using System;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace EECDecoding
{
    internal sealed class EecFileImporter : Dps5600FormatJob
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public EecFileImporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani textu - tedy konverze z textu do YapDigiAbstractFile
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override YapDigiAbstractFile ProcessJob(string text)
        {
            YapDigiEECFile jobFile = new YapDigiEECFile();

            int i = 0;
            // The split happens before the try, so an exception raised while splitting is not
            // turned into a corrupted file.
            string[] items = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(text, ',').ToArray();
            try
            {
                i++;

                // jmeno stylu
                i++;

                // cislo formatu
                i++;

                jobFile.EECNumber = int.Parse(items[i++]);

                // OV tabulka - HEADER

                // cislo noveho formatu
                i++;

                // The font size is read as an integer, cast to the DPS5600 enum and converted by
                // ToFontSizeType. The whole object is assigned only once both fields are read.
                jobFile.CountryName = new YapDigiDeviceString()
                {
                    FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(items[i++])),
                    Text = (items[i++])
                };
            }
            catch (Exception ex)
            {
                jobFile.IsCorrupted = true;
                // The file is still returned, with whatever fields were set before the failure.
                // The index in the message is one past the field that failed.
                jobFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return jobFile;
        }
    }
}
