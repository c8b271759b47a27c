using System;

using Synenia.Driver.YapDigiFiles;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Decoder for the console specification record. It does not read any fields.
    /// </summary>
    internal sealed class YapDigiDPS5600DecodeConsoleSpecificationJob : YapDigiDPS5600AbstractDecodeCsvJob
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
        public YapDigiDPS5600DecodeConsoleSpecificationJob(YapDigiAbstractDevice device)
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
            // Returns an empty advertisement file whatever the input, so the result carries no
            // console data and is never flagged corrupted.
            return new YapDigiAdvertisementFile(); // dummy
        }
        #endregion
    }
}
