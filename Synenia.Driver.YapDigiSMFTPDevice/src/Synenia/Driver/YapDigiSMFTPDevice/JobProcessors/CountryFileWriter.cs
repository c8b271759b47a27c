/*
 * Writes a country record as one comma-separated line in the device's code page. The line holds
 * the number, the delete flag as 0 or 1, and the quoted name. Quotes in the name are doubled, and
 * the escaped text is capped at 16 characters.
 */
using System;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using SmftpEncoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class CountryFileWriter : SmftpEncodeJobBase
    {
        #region Constructor
        public CountryFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override void ProcessJob(YapDigiAbstractFile file, Stream destinationStream)
        {
            YapDigiCountryFile ydFile = file as YapDigiCountryFile;
            int maxTextLength = 16;

            string line = string.Empty;
            line += ydFile.CountryNumber.ToString() + ",";
            line += Convert.ToByte(ydFile.FlagForDeleting) + ",";
            string original = ydFile.CountryName.Text;
            original = original.Replace("\"", "\"\"");
            int finalLength = original.Length;
            if (finalLength > maxTextLength)
                finalLength = maxTextLength;
            // Example: 15 letters and a quote escape to 17 characters. The 16-character prefix
            // holds one quote, so Split gives 2 pieces and only the 15 letters are written.
            if (original.Substring(0, finalLength).Split('"').Length % 2 == 0) finalLength--;
            line += "\"";
            for (int i = 0; i < finalLength; i++, maxTextLength--)
            {
                line += original[i].ToString();
            }
            // The name is the last field, so no comma follows the closing quote; country 4 named
            // Name is written as 4,0,"Name".
            line += "\"";

            StreamWriter sw = new StreamWriter(destinationStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
        #endregion
    }
}
