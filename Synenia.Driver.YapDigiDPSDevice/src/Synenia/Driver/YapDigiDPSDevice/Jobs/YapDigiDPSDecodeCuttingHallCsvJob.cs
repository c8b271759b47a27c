/*
 * Decodes a cutting hall row into a YapDigiCuttingHallFile: the hall number, the number of the
 * country it links to, and its name with a font size. Failures mark the file as corrupted instead
 * of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeCuttingHallCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeCuttingHallCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiCuttingHallFile();

            int i = 0;
            try
            {
                // The number is at 3, the linked country at 5, the font size at 6 and the name at
                // 7. Index 4 is skipped.
                i++;
                i++;
                i++;
                decodedFile.CuttingHallNumber = int.Parse(fields[i++]);
                i++;
                decodedFile.LinkedCuttingHallCountry = int.Parse(fields[i++]);
                YapDigiDeviceString tempStr = new YapDigiDeviceString();
                tempStr.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                tempStr.Text = fields[i++];
                decodedFile.CuttingHallName = tempStr;
            }
            catch (Exception ex)
            {
                decodedFile.IsCorrupted = true;
                decodedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return decodedFile;
        }
    }
}
