using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using System.Linq;
using Synenia.Driver.YapDigiDevice.Utils;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Decodes CSV formatted data from ASCII characters source for
    /// DPS 5600 devices.
    /// Decodes byte array into YapDigiAbstractFile derived file.
    /// </summary>
    internal abstract class YapDigiDPS5600AbstractDecodeCsvJob : YapDigiDPS5600AbstractDecodeJob
    {
        /// <summary>
        /// Subclasses may override the separator; CsvHelper splits the line on it before the
        /// field-based ProcessJob runs.
        /// </summary>
        public virtual char Separator { get; } = ',';

        protected YapDigiDPS5600AbstractDecodeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            string[] jobFields = CsvHelper.ParseRow(dataString, Separator).ToArray();
            return ProcessJob(jobFields);
        }

        /// <summary>
        /// Decodes a CSV line into a YapDigiAbstractFile derived file.
        /// </summary>
        /// <param name="jobFields">Contains ordered CSV line values.</param>
        /// <returns>YapDigiAbstractFile derived file.</returns>
        public abstract YapDigiAbstractFile ProcessJob(string[] jobFields);
    }
}
