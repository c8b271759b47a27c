/*
 * Parses a tax record into a YapDigiTaxFile, with the number from field 0, the rate from field 2
 * and the tax type from field 3, skipping field 1. A failure sets the corrupted flag and stores
 * the error text.
 */
using System;
using System.Linq;
using SmftpDecoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TaxFileReading
{
    /// <summary>
    /// Środowisko pracy ftp smf
    /// </summary>
    internal sealed class TaxFileReader : SmftpDecodeJobBase
    {
        public TaxFileReader(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTaxFile inputObject = new YapDigiTaxFile();
            int i = 0;

            string[] splitString = YapCSVKontroler.Interpretuj(input, ',').ToArray();

            try
            {
                inputObject.TaxNumber = int.Parse(splitString[i++]);
                i++;

                // The rate is parsed with the invariant culture, so a dot is the decimal separator
                // whatever the machine's culture, and is then divided by 100: "23" gives 0.23.
                inputObject.TaxValue = double.Parse(splitString[i++], System.Globalization.CultureInfo.InvariantCulture) / 100;
                // The cast to YapTaxTypes accepts any integer, so an undefined value is stored
                // without error.
                inputObject.TaxType = (Synenia.Driver.YapDigiFiles.Enums.YapTaxTypes)int.Parse(splitString[i++]);
            }
            catch (Exception e)
            {
                inputObject.IsCorrupted = true;
                inputObject.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return inputObject;
        }
    }
}
