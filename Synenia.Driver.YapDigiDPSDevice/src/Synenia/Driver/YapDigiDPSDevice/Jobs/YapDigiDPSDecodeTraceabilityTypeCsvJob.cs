using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTraceabilityTypeCsvJob"/> class. This
    /// class represents a input job for DPS device of decoding local data
    /// into supported file.
    /// </summary>
    /// <remarks>
    /// For decode traceability types .CSV files. Construct the object and set
    /// all data into. After all data entered call the ProcessJob() method.
    /// The returned supported file has IsCorrupted flag. If file is not
    /// corrupted operation is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTraceabilityTypeCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTraceabilityTypeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Type rows share the breed layout: three skipped columns, code, flag, font size and name.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityTypeFile typeFile = new YapDigiTraceabilityTypeFile();
            int i = 0;
            try
            {
                i++; // DEL1
                i++; // DEL2
                i++; // DEL3
                typeFile.TypeNumber = int.Parse(fields[i++]);
                i++; // Flag
                YapDigiDeviceString ds = new YapDigiDeviceString();
                // The font size code is mapped through GetFontSize.
                ds.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                ds.Text = fields[i++];
                typeFile.TypeName = ds;
            }
            catch (Exception exception)
            {
                // A failure marks the record corrupted and keeps the column index and exception
                // text.
                typeFile.IsCorrupted = true;
                typeFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return typeFile;
            }
            return typeFile;
        }
    }
}
