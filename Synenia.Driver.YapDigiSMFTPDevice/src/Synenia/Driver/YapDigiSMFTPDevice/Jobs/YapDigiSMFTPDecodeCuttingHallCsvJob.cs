/*
 * Maps cutting hall CSV records to YapDigiCuttingHallFile and back. Both directions use the same
 * column order: number, delete flag, linked country number, then the name. The decoder copies the
 * name as given, and the encoder quotes it after doubling any quotes and cutting it to 16
 * characters. Decoding failures set IsCorrupted with the index reached.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeCuttingHallCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeCuttingHallCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var file = new YapDigiCuttingHallFile();
            var i = 0;

            try
            {
                file.CuttingHallNumber = int.Parse(fields[i++]);
                i++; // Flag
                // The linked country is kept as a number; nothing here checks it against country
                // records.
                file.LinkedCuttingHallCountry = int.Parse(fields[i++]);
                file.CuttingHallName.Text = fields[i++];
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }
            return file;
        }
    }

    internal sealed class YapDigiSMFTPEncodeCuttingHallCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeCuttingHallCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var file = supportedFile as YapDigiCuttingHallFile;
            var strBuf = string.Empty;
            strBuf = strBuf + file.CuttingHallNumber + ",";
            strBuf = strBuf + Convert.ToByte(file.FlagForDeleting) + ",";
            // Written as a plain integer in the same third column that the decoder reads.
            strBuf = strBuf + file.LinkedCuttingHallCountry + ",";

            const int maxChar = 16;
            var cuttingHallName = file.CuttingHallName.Text.Replace("\"", "\"\"");
            var textLenght = cuttingHallName.Length;
            if (textLenght > maxChar)
                textLenght = maxChar;
            // If the doubled text has 16 or fewer characters, its quote count is even and the
            // length stays; only a cut through a doubled quote removes one more character.
            if (cuttingHallName.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;

            strBuf += '"';

            var i = 0;
            while (i < textLenght)
            {
                strBuf += cuttingHallName[i];
                ++i;
            };

            strBuf += '"';

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(strBuf);
            streamWriter.Flush();
        }
    }
}
