/*
 * Decodes a country row into a YapDigiCountryFile holding the country number and its name with a
 * font size. A parse or index failure marks the file as corrupted and returns it with whatever had
 * already been set.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeCountryCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeCountryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiCountryFile();

            int i = 0;
            try
            {
                // The number is at index 3, the font size at 5 and the name text at 6. Fields 0 to
                // 2 and 4 are not used.
                i++;
                i++;
                i++;
                decodedFile.CountryNumber = int.Parse(fields[i++]);
                i++;
                YapDigiDeviceString tempStr = new YapDigiDeviceString();
                tempStr.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                tempStr.Text = fields[i++];
                decodedFile.CountryName = tempStr;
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
