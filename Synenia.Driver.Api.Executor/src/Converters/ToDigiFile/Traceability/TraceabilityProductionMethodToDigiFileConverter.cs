/*
 * Turns one production method update into the device production method file, keyed by its number.
 * A deleted method carries only the delete flag. Otherwise its name is converted with
 * ToDigiString, and nothing else is copied.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityProductionMethodToDigiFileConverter : IFileConverter<DataUpdateTraceabilityProductionMethod, YapDigiProductionMethodFile>
    {
        public YapDigiProductionMethodFile Convert(DataUpdateTraceabilityProductionMethod source)
        {
            var f = new YapDigiProductionMethodFile
            {
                ProductionMethodNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.ProductionMethodName = source.Name.ToDigiString();

            return f;
        }
    }
}
