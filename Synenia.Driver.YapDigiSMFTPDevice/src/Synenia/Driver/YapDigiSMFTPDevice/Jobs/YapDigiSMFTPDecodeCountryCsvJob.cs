/*
 * Maps country CSV records to YapDigiCountryFile and back. Decoding takes the number, skips the
 * flag and puts the name into CountryName.Text. Encoding writes the number, the delete flag and
 * the quoted name, cut to 16 escaped characters.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeCountryCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeCountryCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var file = new YapDigiCountryFile();
            var i = 0;

            try
            {
                file.CountryNumber = int.Parse(fields[i++]);
                i++; // Flag
                // Writes into the existing CountryName object; if it were null, the exception
                // would be caught and the file marked as corrupted.
                file.CountryName.Text = fields[i++];
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }
            return file;
        }
    }

    internal sealed class YapDigiSMFTPEncodeCountryCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeCountryCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var file = supportedFile as YapDigiCountryFile;
            var strBuf = string.Empty;
            strBuf = strBuf + file.CountryNumber + ",";
            strBuf = strBuf + Convert.ToByte(file.FlagForDeleting) + ",";

            const int maxChar = 16;
            var countryName = file.CountryName.Text.Replace("\"", "\"\"");
            var textLenght = countryName.Length;
            if (textLenght > maxChar)
                textLenght = maxChar;
            // Empty name: Substring(0, 0) splits into one part, an odd count, so nothing is
            // trimmed and an empty quoted field is written.
            if (countryName.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;

            strBuf += '"';

            var i = 0;
            while (i < textLenght)
            {
                strBuf += countryName[i];
                ++i;
            };

            // The line ends with the closing quote; no comma follows the name.
            strBuf += '"';

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            // Flushed but not disposed, so the caller keeps ownership of dataStream.
            streamWriter.WriteLine(strBuf);
            streamWriter.Flush();
        }
    }
}
