/*
 * Turns a scale's tag run-state record into the API's DataUpdateTagRunStateFile. It copies the tag
 * identity, checksum, retry count, timestamp and update counters as they are.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    public class DigiTagRunStateFileToDataUpdateTagRunStateConverter : IFileConverter<YapDigiTagRunStateFile, DataUpdateTagRunStateFile>
    {
        public DataUpdateTagRunStateFile Convert(YapDigiTagRunStateFile source)
        {
            // Only RequestStatus and UpdateStatus change type, through EnumUtils.Map into the
            // API's status enums. The four Total counters are copied without being checked against
            // one another, so TotalUpdate need not equal the sum of its success and fail counts.
            return new DataUpdateTagRunStateFile
                       {
                           TagId = source.TagId,
                           RequestStatus = EnumUtils.Map<TagRunStateRequestStatusTypes>(source.RequestStatus),
                           UpdateStatus = EnumUtils.Map<TagRunStateUpdateStatusTypes>(source.UpdateStatus),
                           Checksum = source.Checksum,
                           NumberOfRetry = source.NumberOfRetry,
                           UpdateDateTime = source.UpdateDateTime,
                           TotalUpdate = source.TotalUpdate,
                           TotalSuccessUpdate = source.TotalSuccessUpdate,
                           TotalFailUpdate = source.TotalFailUpdate,
                           TotalChecksumFailUpdate = source.TotalChecksumFailUpdate
                       };
        }
    }
}
