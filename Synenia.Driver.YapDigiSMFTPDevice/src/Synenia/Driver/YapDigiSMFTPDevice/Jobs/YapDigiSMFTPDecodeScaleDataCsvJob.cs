using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the ScaleData file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeScaleDataCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeScaleDataCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPDecodeScaleDataCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapDigiAbstractDecodeCsvJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="fields">An array of strings where each element represents a value of the CSV file.</param>
        /// <returns>The YapDigiAbstractFile file object read by the device.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="fields"/> is null.</exception>
        /// <exception cref="FormatException">One of the arguments does not contain a valid double-precision floating-point number.</exception>
        public override YapDigiAbstractFile ProcessJob(string[] fields) {
            YapDigiScaleDataFile file = new YapDigiScaleDataFile();
            int i = 0;

            try {
                // Skip read only fields.
                file.ScaleSerialNumber = fields[i++];                       // Serial No.
                i++;                                                        // Model Type
                i++;                                                        // Model Suffix
                i++;                                                        // Mounting Type
                i++;                                                        // Charging Type
                i++;                                                        // Power Supply Type
                i++;                                                        // Operating Voice Synthesis
                // The MAC column is skipped and the following address column is the one stored.
                i++;                                                        // Ethernet (using MAC for long)
                file.ScaleEthernetAddress = (fields[i++]);                  // Ethernet (ADDR)
                file.ScaleIPAddress = fields[i++];                          // IP
                // RAM size and the PLU counts must be integers; any other text marks the whole
                // record corrupted.
                file.ScaleRAMSize = int.Parse(fields[i++]);                 // Scale RAM Maximum (KB)
                file.ScaleNumberPLU = int.Parse(fields[i++]);               // Scale Number PLU
                file.ScalePLURemain = int.Parse(fields[i++]);               // Scale PLU Remaining
                i++;                                                        // Backlight Type
                i++;                                                        // バックライト-Hz
                i++;                                                        // Scale Battery PCB Version
                i++;                                                        // Edge Debug Version
                i++;                                                        // Kernel version
                i++;                                                        // File System version
                // This unlabelled column is skipped so the thermal head counters are read from the
                // right positions.
                i++;
                file.ThermalHeadUsageDistance = int.Parse(fields[i++]);     // Main PCB ThermalHead UsageDistance
                file.ThermalHeadUsageCutCount = int.Parse(fields[i++]);     // Main PCB ThermalHead UsageCutCount
                file.MainBoardPrintDistance = int.Parse(fields[i++]);       // Main PCB PrintDistance
                file.MainBoardPrintCutCount = int.Parse(fields[i++]);       // Main PCB PrintCutCount
                // The trailing columns are only counted, so a record that ends early fails at the
                // counters above rather than here.
                i++;                                                        // Bag Market Uest
                i++;                                                        // Spare2
                i++;                                                        // Sume Date Start
                i++;                                                        // Sume Date End
                i++;                                                        // Last Adjust Date
                i++;                                                        // Last Test Date
                i++;                                                        // AC Power Latest Date
                i++;                                                        // Spare
            } catch (Exception e) {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return file;
        }
        #endregion
    }
}
