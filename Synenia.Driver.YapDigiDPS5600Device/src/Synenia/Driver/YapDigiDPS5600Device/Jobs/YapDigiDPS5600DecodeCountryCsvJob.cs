using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Rebuilds a country record from CSV fields. A parse or index failure sets IsCorrupted rather
    /// than throwing.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeCountryCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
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
        public YapDigiDPS5600DecodeCountryCsvJob(YapDigiAbstractDevice device)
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
            YapDigiCountryFile countryFile = new YapDigiCountryFile();
            int position = 0;
            
            try
            {                
                // Skips the date, the empty column and the fixed 0 that open every record.
                position++;
                position++;
                position++;

                countryFile.CountryNumber = int.Parse(fields[position++]);

                // Skips the delete flag.
                position++;
                YapDigiDeviceString name = new YapDigiDeviceString();
                // The font size column comes before the name text.
                name.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[position++]));
                name.Text = fields[position++];
                countryFile.CountryName = name;
            }
            catch (Exception ex)
            {
                countryFile.IsCorrupted = true;
                // The position index is stored to show which column parsing reached.
                countryFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return countryFile;
        }
        #endregion
    }
}
