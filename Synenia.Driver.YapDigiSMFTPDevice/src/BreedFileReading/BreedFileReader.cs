/*
 * Turns one comma-separated breed record into a YapDigiTraceabilityBreedFile, taking the number
 * from field 0 and the name from field 2. A parse or index failure marks the object corrupted
 * instead of throwing.
 */
using System;
using System.Linq;
using SmftpDecoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace BreedFileReading
{
    /// <summary>
    /// Środowisko pracy ftp smf
    /// </summary>
    internal sealed class BreedFileReader : SmftpDecodeJobBase
    {
        public BreedFileReader(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTraceabilityBreedFile inputObject = new YapDigiTraceabilityBreedFile();
            int i = 0;

            // Splitting happens before the try, so an exception from Interpretuj is not caught
            // here.
            string[] splitString = YapCSVKontroler.Interpretuj(input, ',').ToArray();

            try
            {
                inputObject.BreedNumber = int.Parse(splitString[i++]);
                i++;

                inputObject.BreedName.Text = splitString[i++];
            }
            catch (Exception e)
            {
                inputObject.IsCorrupted = true;
                // Because i++ runs before the parse, a non-numeric first field leaves i at 1,
                // which gives "i: 1 - " followed by the exception text.
                inputObject.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return inputObject;
        }
    }
}
