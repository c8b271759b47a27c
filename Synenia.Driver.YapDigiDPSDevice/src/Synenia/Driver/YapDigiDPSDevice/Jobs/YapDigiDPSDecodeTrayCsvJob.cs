using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTrayCsvJob"/> class. This class represents
    /// a input job for DPS device of decoding local data into supported file.
    /// </summary>
    /// <remarks>
    /// For decode trays .CSV files. Construct the object and set all data into.
    /// After all data entered call the ProcessJob() method. The returned
    /// supported file has IsCorrupted flag. If file is not corrupted operation
    /// is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTrayCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTrayCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Columns up to the wrap tare are required; those after the POINT column may be empty, and
        /// an empty one only advances i.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTrayFile trayFile = new YapDigiTrayFile();
            int i = 0;
            try
            {
                i++; // DEL1
                i++; // DEL2
                i++; // DEL3
                trayFile.TrayNumber = int.Parse(fields[i++]);
                i++; // Flag
                trayFile.TrayName = fields[i++];
                // Tare values are parsed as whole numbers with no unit conversion.
                trayFile.TrayTare = int.Parse(fields[i++]);
                trayFile.WrapTare = int.Parse(fields[i++]);
                i++; // POINT
                // Optional
                if (fields[i] != string.Empty)
                    trayFile.TrayType = (Synenia.Driver.YapDigiFiles.Enums.YapTrayType)int.Parse(fields[i++]);
                else
                    i++;
                if (fields[i] != string.Empty)
                    trayFile.TrayWidth = int.Parse(fields[i++]);
                else
                    i++;
                if (fields[i] != string.Empty)
                    trayFile.TrayDepth = int.Parse(fields[i++]);
                else
                    i++;
                if (fields[i] != string.Empty)
                    trayFile.TrayHeight = int.Parse(fields[i++]);
                else
                    i++;
                if (fields[i] != string.Empty)
                    trayFile.FilmLength = (Synenia.Driver.YapDigiFiles.Enums.YapFilmLengthTypes)int.Parse(fields[i++]);
                else
                    i++;
                if (fields[i] != string.Empty)
                    trayFile.FilmTension = (Synenia.Driver.YapDigiFiles.Enums.YapFilmTensionTypes)int.Parse(fields[i++]);
                else
                    i++;
                // The last optional column is read without advancing i on empty, since nothing
                // follows it.
                if (fields[i] != string.Empty)
                    trayFile.WrappingSpeed = (Synenia.Driver.YapDigiFiles.Enums.YapWrappingSpeedTypes)int.Parse(fields[i++]);
            }
            catch (Exception exception)
            {
                // A required column that is missing or not a number marks the record corrupted,
                // with i naming the column.
                trayFile.IsCorrupted = true;
                trayFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return trayFile;
            }
            return trayFile;
        }
    }
}
