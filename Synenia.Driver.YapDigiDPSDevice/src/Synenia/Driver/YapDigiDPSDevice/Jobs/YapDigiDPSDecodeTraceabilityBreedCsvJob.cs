using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTraceabilityBreedCsvJob"/> class. This
    /// class represents a input job for DPS device of decoding local data
    /// into supported file.
    /// </summary>
    /// <remarks>
    /// For decode traceability breeds .CSV files. Construct the object and
    /// set all data into. After all data entered call the ProcessJob()
    /// method. The returned supported file has IsCorrupted flag. If file is
    /// not corrupted operation is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTraceabilityBreedCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTraceabilityBreedCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// The first three columns are skipped, then the code, a flag that is not read, the font
        /// size and the name follow in that order.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityBreedFile breedFile = new YapDigiTraceabilityBreedFile();
            int i = 0;
            try
            {
                i++; // DEL1
                i++; // DEL2
                i++; // DEL3
                breedFile.BreedNumber = int.Parse(fields[i++]);
                i++; // Flag
                YapDigiDeviceString ds = new YapDigiDeviceString();
                // The device font size code is mapped to the shared font size type, so an unknown
                // code surfaces through GetFontSize rather than here.
                ds.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                ds.Text = fields[i++];
                breedFile.BreedName = ds;
            }
            catch (Exception exception)
            {
                // A missing or non-numeric column marks the record corrupted, and CorruptedInfo
                // holds the column index and the exception text.
                breedFile.IsCorrupted = true;
                breedFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return breedFile;
            }
            return breedFile;
        }
    }
}
