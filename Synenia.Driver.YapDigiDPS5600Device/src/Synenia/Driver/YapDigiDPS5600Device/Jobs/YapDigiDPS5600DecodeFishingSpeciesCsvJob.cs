using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Rebuilds a fishing species record using the common number, font size and name layout.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeFishingSpeciesCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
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
        public YapDigiDPS5600DecodeFishingSpeciesCsvJob(YapDigiAbstractDevice device)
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
            YapDigiFishingSpeciesFile fishingSpeciesFile = new YapDigiFishingSpeciesFile();
            int position = 0;

            try
            {
                // Skips the three header columns.
                position++;
                position++;
                position++;

                fishingSpeciesFile.FishingSpecieNumber = int.Parse(fields[position++]);

                // Skips the delete flag.
                position++;
                YapDigiDeviceString name = new YapDigiDeviceString();
                // The font size column precedes the name.
                name.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[position++]));
                name.Text = fields[position++];
                fishingSpeciesFile.FishingSpecieName = name;
            }
            catch (Exception ex)
            {
                fishingSpeciesFile.IsCorrupted = true;
                // Stores the position reached and the exception text for diagnosis.
                fishingSpeciesFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return fishingSpeciesFile;
        }
        #endregion
    }
}
