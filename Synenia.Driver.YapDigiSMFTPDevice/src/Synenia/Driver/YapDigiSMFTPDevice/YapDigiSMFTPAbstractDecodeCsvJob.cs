/*
 * Serves as the base for the CSV decode jobs: the string overload splits a row on Separator with
 * CsvHelper.ParseRow and passes the array to the field-level ProcessJob, which each concrete
 * subclass implements.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapFtpClient.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal abstract class YapDigiSMFTPAbstractDecodeCsvJob : YapDigiSMFTPAbstractDecodeJob
    {
        /// <summary>
        /// The separator is a comma unless a subclass overrides it.
        /// </summary>
        public virtual char Separator { get; } = ',';

        protected YapDigiSMFTPAbstractDecodeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string dataString)
        {
            var fields = CsvHelper.ParseRow(dataString, Separator).ToArray();
            return ProcessJob(fields);
        }

        public abstract YapDigiAbstractFile ProcessJob(string[] fields);
    }
}
