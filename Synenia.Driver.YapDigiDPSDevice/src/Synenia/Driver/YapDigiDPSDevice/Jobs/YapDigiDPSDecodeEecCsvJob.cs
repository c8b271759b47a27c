/*
 * Turns one split CSV record into a YapDigiEecFile. Fields 0 to 2 and field 4 are stepped over.
 * Field 3 gives EECNumber, field 5 is a device font-size code mapped through the base GetFontSize,
 * and field 6 is the country text. Any parse or index failure is caught, and the record is
 * returned marked corrupted instead of the error being thrown.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Декодирование страны производителя
    /// </summary>
    internal sealed class YapDigiDPSDecodeEecCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeEecCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiEecFile information = new YapDigiEecFile();
            int i = 0;
            try
            {
                i++;
                i++;
                i++;
                information.EECNumber = int.Parse(fields[i++]);
                i++;
                // Object initializer assignments run in written order, so the font-size code at
                // field 5 is read before the text at field 6.
                information.CountryName = new YapDigiDeviceString()
                {
                    FontSize = base.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++])),
                    Text = fields[i++],
                };
            }
            catch (Exception x)
            {
                information.IsCorrupted = true;
                // A field read with fields[i++] has already moved i on before it fails, so a bad
                // EEC number at index 3 is reported as "i: 4".
                information.CorruptedInfo = "i: " + i.ToString() + " - " + x.ToString();
            }
            return information;
        }
    }
}
