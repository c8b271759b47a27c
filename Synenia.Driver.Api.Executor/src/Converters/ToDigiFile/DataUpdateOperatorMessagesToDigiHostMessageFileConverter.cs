/*
 * Copies an operator message's text and number into a host message file, a direct one-to-one
 * mapping with no validation or defaults.
 */
using Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule;

using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateOperatorMessagesToDigiHostMessageFileConverter
        : IFileConverter<DataUpdateOperatorMessages, YapDigiHostMessageFile>
    {
        public YapDigiHostMessageFile Convert(DataUpdateOperatorMessages source)
        {
            return new YapDigiHostMessageFile
            {
                Message = source.Message,
                MessageNumber = source.MessageNumber,
            };
        }
    }
}
