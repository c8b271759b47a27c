/*
 * Decodes a type record into a YapDigiTraceabilityTypeFile. Three leading columns are skipped, the
 * type number is read from index 3, the column at index 4 is skipped, and a name is built from the
 * font-size code and text at indices 5 and 6. This matches what the type encode job writes. Parse
 * or index errors are caught and stored on the returned file.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSV -> YapDigiTraceabilityTypeFile
    internal sealed class YapDigiDPS5600DecodeTraceabilityTypeCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTraceabilityTypeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityTypeFile macro = new YapDigiTraceabilityTypeFile();
            int i = 0;
            try
            {
                i++; // CommunicationDate
                i++; // CommunicationTime;
                i++; // TableDrv
                // The type number comes from index 3, after the three leading columns.
                macro.TypeNumber = Int32.Parse(fields[i++]);
                i++; // FlagForDeleting
                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString typeName = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // Any integer is accepted by the enum cast, and the base class's GetFontSize
                // converts it into the FontSize stored on the name.
                typeName.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)Int32.Parse(fields[i++]));
                typeName.Text = fields[i++];
                macro.TypeName = typeName;
            }
            catch (Exception ex)
            {
                // The partly filled file is still returned, so callers must check IsCorrupted.
                macro.IsCorrupted = true;
                macro.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return macro;
        }
    }
}
