/*
 * Writes an allergen record as one comma-separated line in the device's code page. The line holds
 * the number, the delete flag as 0 or 1, the quoted text, and the device font style code. Quotes
 * in the text are doubled and the result is capped at 100 characters. AllergenFileReader reads the
 * same field order back.
 */
using System;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using SmftpEncoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class AllergenFileWriter : SmftpEncodeJobBase
    {
        #region Constructor
        public AllergenFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override void ProcessJob(YapDigiAbstractFile file, Stream destinationStream)
        {
            YapDigiAllergenFile ydFile = file as YapDigiAllergenFile;
            int maxTextLength = 100;

            string line = string.Empty;
            line += ydFile.AllergenNumber.ToString() + ",";
            // Convert.ToByte maps the flag to 0 or 1 here, with no raise to 2 as in the
            // advertisement writer.
            line += Convert.ToByte(ydFile.FlagForDeleting) + ",";
            string original = ydFile.OriginalText;
            // Quotes are doubled before the cut to 100 characters; a doubled quote at position 99
            // is dropped whole rather than split in half.
            original = original.Replace("\"", "\"\"");
            int finalLength = original.Length;
            if (finalLength > maxTextLength)
                finalLength = maxTextLength;
            // Example: 99 characters followed by a quote escape to 101. The 100-character prefix
            // holds one quote, so Split gives 2 pieces and finalLength becomes 99.
            if (original.Substring(0, finalLength).Split('"').Length % 2 == 0) finalLength--;
            line += "\"";
            for (int i = 0; i < finalLength; i++, maxTextLength--)
            {
                line += original[i].ToString();
            }
            line += "\",";
            // ToSmftpFontStyle gives the device code that MapFontStyle in AllergenFileReader turns
            // back into the style.
            line += ((int)ToSmftpFontStyle(ydFile.FontStyle)).ToString();
            
            // Flushed rather than disposed, so destinationStream stays open after the call.
            StreamWriter sw = new StreamWriter(destinationStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
        #endregion
    }
}
