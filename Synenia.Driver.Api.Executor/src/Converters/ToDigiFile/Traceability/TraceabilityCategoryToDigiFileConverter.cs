/*
 * Turns one traceability category update into the device category file, keyed by the category
 * number. A deleted category gets only the delete flag. Otherwise its name is converted with
 * ToDigiString, and no other field is set.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityCategoryToDigiFileConverter : IFileConverter<DataUpdateTraceabilityCategory, YapDigiTraceabilityCategoryFile>
    {
        public YapDigiTraceabilityCategoryFile Convert(DataUpdateTraceabilityCategory source)
        {
            var f = new YapDigiTraceabilityCategoryFile
            {
                CategoryNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.CategoryName = source.Name.ToDigiString();

            return f;
        }
    }
}
