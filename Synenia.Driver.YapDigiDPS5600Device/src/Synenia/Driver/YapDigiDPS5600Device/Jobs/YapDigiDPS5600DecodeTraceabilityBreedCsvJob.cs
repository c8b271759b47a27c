/*
 * Decodes a breed record into a YapDigiTraceabilityBreedFile. The first three columns are skipped,
 * then the breed number is taken from index 3, and a name is built from the font-size code at
 * index 5 and the text at index 6. This is the same column layout the breed encode job writes. Any
 * failure marks the file corrupted instead of throwing.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSV -> YapDigiTraceabilityBreedFile
    internal sealed class YapDigiDPS5600DecodeTraceabilityBreedCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTraceabilityBreedCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityBreedFile macro = new YapDigiTraceabilityBreedFile();
            int i = 0;
            try
            {
                i++; // CommunicationDate
                i++; // CommunicationTime
                i++; // TableDrv
                // The record number is read from index 3, after the three leading columns.
                macro.BreedNumber = Int32.Parse(fields[i++]);
                i++; // FlagForDeleting
                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString breedName = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // The integer is cast to the device font enum without validation, and the base
                // class's GetFontSize converts it into the value stored on the name.
                breedName.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)Int32.Parse(fields[i++]));
                // The text is taken as-is. Any CSV quoting must already have been removed by
                // whatever split the record.
                breedName.Text = fields[i++];
                macro.BreedName = breedName;
            }
            catch (Exception ex)
            {
                // The file is still returned with whatever was set, so IsCorrupted must be checked
                // by the caller.
                macro.IsCorrupted = true;
                macro.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return macro;
        }
    }
}
