using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Rebuilds a department record. The name has no font size column here.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeDepartmentCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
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
        public YapDigiDPS5600DecodeDepartmentCsvJob(YapDigiAbstractDevice device)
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
            YapDigiDepartmentFile departmentFile = new YapDigiDepartmentFile();
            int position = 0;

            try
            {
                // Skips the three header columns.
                position++;
                position++;
                position++;

                departmentFile.DepartmentCode = int.Parse(fields[position++]);

                // Skips the delete flag.
                position++;
                // Sets Text on the existing DepartmentName rather than creating a new string
                // object.
                departmentFile.DepartmentName.Text = fields[position++];
                // The trailing three columns are stepped over and not read back into the file.
                position++;
                position++;
                position++;
            }
            catch (Exception ex)
            {
                departmentFile.IsCorrupted = true;
                // A failure leaves the fields read so far in place and flags the file corrupted.
                departmentFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return departmentFile;
        }
        #endregion
    }
}
