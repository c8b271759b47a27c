using System;
using System.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Dps5600Printing;

namespace TrayDecoding
{
    /// <summary>
    /// Parses one tray line with a name and two tare values.
    /// </summary>
    internal sealed class TrayCsvImporter : Dps5600FormatJob
    {

        public TrayCsvImporter(YapDigiAbstractDevice device)
            : base(device)
        {

        }

        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTrayFile file = new YapDigiTrayFile();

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
                file.TrayNumber = int.Parse(pole[i++]);

                //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
                i++;

                //[POVINNÉ] Název
                file.TrayName = pole[i++];

                //[POVINNÉ] Základní hodnota pro tárování vaničky
                file.TrayTare = int.Parse(pole[i++]);

                //[POVINNÉ] Základní hodnota pro tárování obalu
                file.WrapTare = int.Parse(pole[i++]);
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // i identifies the column that failed to parse.
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
