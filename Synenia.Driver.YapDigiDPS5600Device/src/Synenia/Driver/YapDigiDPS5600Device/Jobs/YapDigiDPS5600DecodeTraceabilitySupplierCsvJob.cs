/*
 * Decodes a supplier record into a YapDigiTraceabilitySupplierFile. The number is read from index
 * 3. The name is built from the font-size code at index 6 and the text at index 7, because the
 * ShortCode column at index 5 comes between them. This is the same order the supplier encode job
 * writes. Failures are recorded on the returned file instead of being thrown.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSV -> YapDigiTraceabilitySupplierFile
    internal sealed class YapDigiDPS5600DecodeTraceabilitySupplierCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTraceabilitySupplierCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilitySupplierFile macro = new YapDigiTraceabilitySupplierFile();
            int i = 0;
            try
            {
                i++; // CommunicationDate
                i++; // CommunicationTime
                i++; // TableDrv
                macro.SupplierNumber = Int32.Parse(fields[i++]);
                i++; // FlagForDeleting
                // Skipping ShortCode is what separates this layout from the other traceability
                // tables, where the font size sits at index 5.
                i++; // ShortCode ignored
                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString supplierName = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // The enum cast does not check range. GetFontSize in the base class turns the
                // device code into the stored FontSize.
                supplierName.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)Int32.Parse(fields[i++]));
                supplierName.Text = fields[i++];
                macro.SupplierName = supplierName;
                // These two skips come after the last read, so they do not change the result. They
                // only mark the columns a full record carries.
                i++; // VatCode ignored
                i++; // OriginalReference ignored
            }
            catch (Exception ex)
            {
                macro.IsCorrupted = true;
                macro.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return macro;
        }
    }
}
