using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Rebuilds a cutting hall record. Unlike country, a linked country column sits between the
    /// delete flag and the font size.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeCuttingHallCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="device">
        /// Device where the job will do the processing
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="device"/> is <c>null</c>.
        /// </exception>
        public YapDigiDPS5600DecodeCuttingHallCsvJob(YapDigiAbstractDevice device) : base(device)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Main method for encoding a file
        /// </summary>
        /// <param name="fields">
        /// Array of field computed by the method <see cref="YapDigiDPS5600AbstractDecodeCsvJob.ComputeLine"/> or
        /// <see cref="YapDigiDPS5600AbstractDecodeCsvJob.ComputeLineFromString"/>
        /// </param>
        /// <returns>
        /// Encoded file based on the array of fields
        /// </returns>
        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiCuttingHallFile cuttingHallFile = new YapDigiCuttingHallFile();
            int position = 0;

            try
            {

                // Skips the date, the empty column and the fixed 0.
                position++;
                position++;
                position++;

                cuttingHallFile.CuttingHallNumber = int.Parse(fields[position++]);                

                // Skips the delete flag.
                position++;
                // The linked country is read as a plain number, not a nested record.
                cuttingHallFile.LinkedCuttingHallCountry = int.Parse(fields[position++]);

                YapDigiDeviceString name = new YapDigiDeviceString();
                name.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[position++]));
                name.Text = fields[position++];
                cuttingHallFile.CuttingHallName = name;
            }
            catch (Exception ex)
            {
                cuttingHallFile.IsCorrupted = true;
                // The failing index is kept together with the full exception text.
                cuttingHallFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return cuttingHallFile;
        }
        #endregion
    }
}
