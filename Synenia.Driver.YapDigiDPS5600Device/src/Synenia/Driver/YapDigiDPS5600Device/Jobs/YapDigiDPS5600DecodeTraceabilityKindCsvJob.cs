/*
 * Decodes a kind record into a YapDigiTraceabilityKindFile. Three leading columns are skipped, the
 * number is read from index 3, the column at index 4 is skipped, and a name is built from the
 * font-size code and text at indices 5 and 6. This is the same layout the kind encode job
 * produces. A failure marks the returned file corrupted.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSV -> YapDigiTraceabilityKindFile
    internal sealed class YapDigiDPS5600DecodeTraceabilityKindCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTraceabilityKindCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityKindFile macro = new YapDigiTraceabilityKindFile();
            int i = 0;
            try
            {
                i++; // CommunicationDate
                i++; // CommunicationTime
                i++; // TableDrv
                // The kind number is read from a fixed position. Every column before it counts,
                // including the skipped ones.
                macro.KindNumber = Int32.Parse(fields[i++]);
                i++; // FlagForDeleting
                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString kindName = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // An unchecked cast followed by the base class's GetFontSize turns the device's
                // code into the FontSize of the name.
                kindName.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)Int32.Parse(fields[i++]));
                kindName.Text = fields[i++];
                macro.KindName = kindName;
            }
            catch (Exception ex)
            {
                // The file is returned rather than thrown away, with CorruptedInfo holding the
                // cursor, which is one past the failing column.
                macro.IsCorrupted = true;
                macro.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return macro;
        }
    }
}
