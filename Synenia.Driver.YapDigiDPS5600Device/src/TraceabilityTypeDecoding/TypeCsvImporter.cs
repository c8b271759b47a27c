/*
 * Parses one comma-separated type line into a type file object. It reads the type number at index
 * 3, the font size at index 5 and the name at index 6, the positions TypeCsvExporter writes.
 * Failures inside the try mark the object as corrupted and keep the fields set so far.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Printing;

namespace TraceabilityTypeDecoding
{
    internal sealed class TypeCsvImporter : Dps5600FormatJob
    {

        public TypeCsvImporter(YapDigiAbstractDevice device)
            : base(device)
        {

        }

        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTraceabilityTypeFile file = new YapDigiTraceabilityTypeFile();

            int i = 0;

            string[] pole = YapCSVKontroler.Interpretuj(input, ',').ToArray();
            
            try
            {
                //[OBLIGATORNÍ] Datum a čas operace
                i++;

                //Rezervováno
                i++;

                //[OBLIGATORNÍ] Akce
                i++;

                //[OBLIGATORNÍ] Identifikátor
                file.TypeNumber = int.Parse(pole[i++]);

                //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
                i++;

                //[NEPOVINNÉ] Velikost fontu pro zobrazení na displeji
                YapDigiDeviceString dre = new YapDigiDeviceString();
                // The cast to the DPS5600 font enum accepts any integer without a range check;
                // ToFontSizeType maps the result to the generic font type.
                dre.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(pole[i++]));

                //[POVINNÉ] Název
                dre.Text = pole[i++];

                file.TypeName = dre;
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // Because pole[i++] advances i before parsing, a bad font size at index 5 is
                // reported as "i: 6".
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
