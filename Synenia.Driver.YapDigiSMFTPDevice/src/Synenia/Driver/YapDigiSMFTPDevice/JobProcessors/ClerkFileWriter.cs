/*
 * Writes a clerk record as a single comma-separated line in the device's code page. The line holds
 * the number, the delete flag as 0 or 1, the quoted name, the password and the numeric status.
 * Quotes in the name are doubled and the name is capped at 16 characters. ClerkFileReader expects
 * this order.
 */
using System;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using SmftpEncoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class ClerkFileWriter : SmftpEncodeJobBase
    {
        #region Constructor
        public ClerkFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override void ProcessJob(YapDigiAbstractFile file, Stream destinationStream)
        {
            YapDigiClerkFile ydFile = file as YapDigiClerkFile;
            // The cap counts the escaped name, so each doubled quote takes two of the 16 places.
            int maxTextLength = 16;

            string line = string.Empty;
            line += ydFile.ClerkNumber.ToString() + ",";
            line += Convert.ToByte(ydFile.FlagForDeleting) + ",";            
            string original = ydFile.ClerkName;
            // Doubling quotes first means a name like 15 characters plus a quote loses the whole
            // doubled pair rather than half of it.
            original = original.Replace("\"", "\"\"");
            int finalLength = original.Length;
            if (finalLength > maxTextLength)
                finalLength = maxTextLength;
            // An even piece count from Split means an odd number of quotes in the cut prefix, so
            // half of a pair was kept, and shortening by one drops it. An empty name leaves
            // finalLength at 0 and writes two bare quotes.
            if (original.Substring(0, finalLength).Split('"').Length % 2 == 0) finalLength--;
            line += "\"";
            for (int i = 0; i < finalLength; i++, maxTextLength--)
            {
                line += original[i].ToString();
            }
            line += "\",";
            line += ydFile.ClerkPassword + ",";
            // The status is written as its underlying integer, which matches the cast in
            // ClerkFileReader.
            line += ((int)ydFile.ClerkStatus).ToString();
            
            StreamWriter sw = new StreamWriter(destinationStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
        #endregion
    }
}
