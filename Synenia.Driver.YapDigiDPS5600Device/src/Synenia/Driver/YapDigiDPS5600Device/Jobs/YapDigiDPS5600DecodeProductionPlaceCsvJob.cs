/*
 * Reads an already split production-place row into a YapDigiProductionPlaceFile holding one place
 * name, whose font comes from column 5 and text from column 6. On failure it flags the file as
 * corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodeProductionPlaceCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeProductionPlaceCsvJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiProductionPlaceFile result = new YapDigiProductionPlaceFile();
            int i = 0;
            try
            {
                i++; //Spare
                i++; //Separator
                i++; //'0'
                result.PlaceNumber = int.Parse(fields[i++]);
                i++; //Flag for deleting;
                // Only one name is added. The encoder joins several place names with spaces into
                // one column, so they come back as a single combined name.
                result.PlaceNames.Add(new YapDigiDeviceString());
                result.PlaceNames[0].FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                result.PlaceNames[0].Text = fields[i++];
                // Nothing after column 6 is read, so a row missing its trailing spare column
                // causes no error.
                i++;//spare 2
            }
            catch (Exception e)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }
            return result;
        }
    }
}
