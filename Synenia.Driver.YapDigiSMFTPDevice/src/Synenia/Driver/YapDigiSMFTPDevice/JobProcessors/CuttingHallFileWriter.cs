/*
 * Writes a cutting hall record as one comma-separated line in the device's code page. The line
 * holds the number, the delete flag as 0 or 1, the linked country number and the quoted name.
 * Quotes in the name are doubled, and the name is capped at 16 escaped characters.
 */
using System;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using SmftpEncoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class CuttingHallFileWriter : SmftpEncodeJobBase
    {
        #region Constructor
        public CuttingHallFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override void ProcessJob(YapDigiAbstractFile file, Stream destinationStream)
        {
            YapDigiCuttingHallFile ydFile = file as YapDigiCuttingHallFile;
            int maxTextLength = 16;

            string line = string.Empty;
            line += ydFile.CuttingHallNumber.ToString() + ",";
            line += Convert.ToByte(ydFile.FlagForDeleting) + ",";
            // The country number goes before the name, at the same position CuttingHallFileReader
            // reads it from.
            line += ydFile.LinkedCuttingHallCountry + ",";
            string original = ydFile.CuttingHallName.Text;
            original = original.Replace("\"", "\"\"");
            int finalLength = original.Length;
            if (finalLength > maxTextLength)
                finalLength = maxTextLength;
            // If the cut at 16 leaves an odd number of quotes, the last character is half of a
            // doubled quote and is dropped.
            if (original.Substring(0, finalLength).Split('"').Length % 2 == 0) finalLength--;
            line += "\"";
            for (int i = 0; i < finalLength; i++, maxTextLength--)
            {
                line += original[i].ToString();
            }
            // The name is the last field, so no comma follows; hall 2 in country 1 named Hall
            // comes out as 2,0,1,"Hall".
            line += "\"";

            // Flushed but not disposed, since disposing would close destinationStream too.
            StreamWriter sw = new StreamWriter(destinationStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
        #endregion
    }
}
