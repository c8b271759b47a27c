using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Rebuilds an EEC record. Its name is stored in CountryName.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeEecCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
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
        public YapDigiDPS5600DecodeEecCsvJob(YapDigiAbstractDevice device)
            : base(device)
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
            YapDigiEecFile eecFile = new YapDigiEecFile();
            int position = 0;

            try
            {

                // Skips the three header columns.
                position++;
                position++;
                position++;

                eecFile.EECNumber = int.Parse(fields[position++]);

                // Skips the delete flag.
                position++;
                YapDigiDeviceString name = new YapDigiDeviceString();
                // The font size is read before the name text.
                name.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[position++]));
                name.Text = fields[position++];
                eecFile.CountryName = name;
            }
            catch (Exception ex)
            {
                eecFile.IsCorrupted = true;
                // Records the index reached and the exception when parsing fails.
                eecFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return eecFile;
        }
        #endregion
    }
}
