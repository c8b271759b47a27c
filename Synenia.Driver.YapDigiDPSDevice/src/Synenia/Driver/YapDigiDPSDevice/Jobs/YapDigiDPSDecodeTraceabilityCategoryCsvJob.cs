using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTraceabilityCategoryCsvJob"/> class.
    /// This class represents a input job for DPS device of decoding local
    /// data into supported file.
    /// </summary>
    /// <remarks>
    /// For decode traceability categories .CSV files. Construct the object
    /// and set all data into. After all data entered call the ProcessJob()
    /// method. The returned supported file has IsCorrupted flag. If file is
    /// not corrupted operation is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTraceabilityCategoryCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTraceabilityCategoryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Category rows use the same layout as breed rows: three skipped columns, code, flag, font
        /// size and name.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityCategoryFile categoryFile = new YapDigiTraceabilityCategoryFile();
            int i = 0;
            try
            {
                i++; // DEL1
                i++; // DEL2
                i++; // DEL3
                categoryFile.CategoryNumber = int.Parse(fields[i++]);
                i++; // Flag
                YapDigiDeviceString ds = new YapDigiDeviceString();
                // The font size code is turned into the shared type; the cast does not check that
                // the code is defined.
                ds.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                ds.Text = fields[i++];
                categoryFile.CategoryName = ds;
            }
            catch (Exception exception)
            {
                // On failure the partly filled record is returned marked corrupted, with i showing
                // the failing column.
                categoryFile.IsCorrupted = true;
                categoryFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return categoryFile;
            }
            return categoryFile;
        }
    }
}
