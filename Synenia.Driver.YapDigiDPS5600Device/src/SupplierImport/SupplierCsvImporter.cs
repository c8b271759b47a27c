/*
 * Parses one comma-separated supplier line into a supplier file object by walking a column index
 * i. It takes the supplier number from index 3, the font size from index 6 and the name from index
 * 7, and skips the other columns by incrementing i. A parse or index failure inside the try does
 * not throw. Instead it marks the returned object as corrupted, so callers must check IsCorrupted.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Printing;

namespace SupplierImport
{
    internal sealed class SupplierCsvImporter : Dps5600FormatJob
    {

        public SupplierCsvImporter(YapDigiAbstractDevice device)
            : base(device)
        {

        }

        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTraceabilitySupplierFile file = new YapDigiTraceabilitySupplierFile();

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
                file.SupplierNumber = int.Parse(pole[i++]);

                //Volno
                i++;

                //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
                i++;

                //[NEPOVINNÉ] Velikost fontu pro zobrazení na displeji
                YapDigiDeviceString dre = new YapDigiDeviceString();
                // The parsed number is cast to the DPS5600 font enum, and the cast itself does no
                // range check. ToFontSizeType then maps it to the generic font type.
                dre.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(pole[i++]));

                //[POVINNÉ] Název
                dre.Text = pole[i++];

                file.SupplierName = dre;

                //Volno
                i++;

                //Volno
                i++;
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // pole[i++] advances i before int.Parse runs, so a bad supplier number at index 3
                // is reported as "i: 4". The text also carries the full exception.
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
