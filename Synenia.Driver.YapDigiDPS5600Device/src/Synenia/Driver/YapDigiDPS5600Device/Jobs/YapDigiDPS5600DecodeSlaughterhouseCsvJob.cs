/*
 * Turns one split DPS5600 CSV record into a YapDigiSlaughterhouseFile, which holds a number, a
 * linked country value and a single name with its font size. A parse or index error is caught and
 * marks the file corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeSlaughterhouseCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeSlaughterhouseCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiSlaughterhouseFile file = new YapDigiSlaughterhouseFile();
            int i = 0;
            try
            {
                // Fields 0 to 2 and field 4 are skipped. Field 3 is the number and field 5 the
                // country.
                i++;
                i++;
                i++;
                file.SlaughterhouseNumber = int.Parse(fields[i++]);
                i++;
                file.LinkedSlaughterhouseCountry = int.Parse(fields[i++]);
                YapDigiDeviceString tmp = new YapDigiDeviceString();
                // The name always comes from fields 6 and 7. Unlike the list decoders, an empty
                // text or a "0" font field is kept as it is.
                tmp.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                tmp.Text = fields[i++];
                file.SlaughterhouseName = tmp;
            }
            catch (Exception ex)
            {
                // i has already moved past a field whose read threw, so a non-numeric country in
                // field 5 is reported as "i: 6".
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
