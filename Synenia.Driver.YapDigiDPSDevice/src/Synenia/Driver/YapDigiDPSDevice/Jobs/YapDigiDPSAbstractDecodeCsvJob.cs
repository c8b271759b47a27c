/*
 * Turns one CSV row into a device file. ProcessJob(string) splits the text on Separator with
 * CsvHelper.ParseRow and passes the resulting fields to the subclass's ProcessJob(string[]).
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;  // For CsvHelper.ParseRow

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal abstract class YapDigiDPSAbstractDecodeCsvJob : YapDigiDPSAbstractDecodeJob
    {
        /// <summary>
        /// Subclasses may override this, which changes how every row they decode is split.
        /// </summary>
        public virtual char Separator { get; } = ',';

        protected YapDigiDPSAbstractDecodeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(string dataString)
        {
            var fields = CsvHelper.ParseRow(dataString, Separator).ToArray();
            return ProcessJob(fields);
        }

        public abstract YapDigiFiles.YapDigiAbstractFile ProcessJob(string[] fields);
    }
}
