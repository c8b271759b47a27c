/*
 * Reads an already split production-method row into a YapDigiProductionMethodFile: the number from
 * column 3, a device font-size code from column 6 mapped through GetFontSize, and the name text
 * from column 7. Failures mark the file as corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodeProductionMethodCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeProductionMethodCsvJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiProductionMethodFile result = new YapDigiProductionMethodFile();
            int i = 0;
            try
            {
                i++; //Spare
                i++; //Separator
                i++; //'0'
                result.ProductionMethodNumber = int.Parse(fields[i++]);
                i++; //Flag for deleting;
                i++; //Spare
                YapDigiDeviceString productionMethod = new YapDigiDeviceString();
                // The device's numeric font code is cast to the DPS5600 enum before GetFontSize
                // converts it to the model's font size.
                productionMethod.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                productionMethod.Text = fields[i++];
                result.ProductionMethodName = productionMethod;
                // The last two columns are only counted and never read, so a row lacking them
                // still decodes without error.
                i++;//spare 2
                i++;//JIS end
            }
            catch (Exception e)
            {
                result.IsCorrupted = true;
                // The recorded index is one past the column that failed, because fields[i++]
                // increments before the element is read.
                result.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }
            return result;
        }
    }
}
