using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Rebuilds a fishing gear type record using the common number, font size and name layout.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeFishingGearTypeCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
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
        public YapDigiDPS5600DecodeFishingGearTypeCsvJob(YapDigiAbstractDevice device)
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
            YapDigiFishingGearTypeFile fishingGearTypeFile = new YapDigiFishingGearTypeFile();
            int position = 0;

            try
            {

                // Skips the three header columns.
                position++;
                position++;
                position++;

                fishingGearTypeFile.FishingGearTypeNumber = int.Parse(fields[position++]);

                // Skips the delete flag.
                position++;
                YapDigiDeviceString name = new YapDigiDeviceString();
                // The font size column precedes the name.
                name.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[position++]));
                name.Text = fields[position++];
                fishingGearTypeFile.FishingGearTypeName = name;
            }
            catch (Exception ex)
            {
                fishingGearTypeFile.IsCorrupted = true;
                // Stores the position reached and the exception text for diagnosis.
                fishingGearTypeFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return fishingGearTypeFile;
        }
        #endregion
    }
}
