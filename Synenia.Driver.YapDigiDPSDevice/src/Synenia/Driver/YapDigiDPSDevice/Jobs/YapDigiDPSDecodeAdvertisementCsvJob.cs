/*
 * Turns one advertisement row, already split into fields, into a YapDigiAdvertisementFile, keeping
 * only some positions. A failure while parsing or indexing marks the file as corrupted instead of
 * throwing, and any values read before the failure stay set.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeAdvertisementCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeAdvertisementCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiAdvertisementFile();

            int i = 0;
            try
            {
                // Fields 0 to 2 are skipped. The number is at index 3, the font size at 5 and the
                // single name text at 6; indexes 4 and 7 are not used.
                i++;
                i++;
                i++;
                decodedFile.AdvertisementNumber = int.Parse(fields[i++]);
                i++;
                decodedFile.AdvertisementNames.Add(new YapDigiDeviceString());
                decodedFile.AdvertisementNames[0].FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                decodedFile.AdvertisementNames[0].Text = fields[i++];
                i++;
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
