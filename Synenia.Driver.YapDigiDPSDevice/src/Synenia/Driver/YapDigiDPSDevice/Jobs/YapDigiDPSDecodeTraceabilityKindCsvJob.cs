using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTraceabilityKindCsvJob"/> class. This
    /// class represents a input job for DPS device of decoding local data
    /// into supported file.
    /// </summary>
    /// <remarks>
    /// For decode traceability kinds .CSV files. Construct the object and set
    /// all data into. After all data entered call the ProcessJob() method.
    /// The returned supported file has IsCorrupted flag. If file is not
    /// corrupted operation is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTraceabilityKindCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTraceabilityKindCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Kind rows share the breed layout: three skipped columns, code, flag, font size and name.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityKindFile kindFile = new YapDigiTraceabilityKindFile();
            int i = 0;
            try
            {
                i++; // DEL1
                i++; // DEL2
                i++; // DEL3
                kindFile.KindNumber = int.Parse(fields[i++]);
                i++; // Flag
                YapDigiDeviceString ds = new YapDigiDeviceString();
                // The font size code goes through GetFontSize into the shared type.
                ds.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                ds.Text = fields[i++];
                kindFile.KindName = ds;
            }
            catch (Exception exception)
            {
                // Any failure marks the record corrupted and records the column index with the
                // exception.
                kindFile.IsCorrupted = true;
                kindFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return kindFile;
            }
            return kindFile;
        }
    }
}
