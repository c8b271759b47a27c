/*
 * Turns one traceability kind update into the device kind file, keyed by the kind number. Deletion
 * sets only the flag. A live kind has its name converted with ToDigiString.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityKindToDigiFileConverter : IFileConverter<DataUpdateTraceabilityKind, YapDigiTraceabilityKindFile>
    {
        public YapDigiTraceabilityKindFile Convert(DataUpdateTraceabilityKind source)
        {
            var f = new YapDigiTraceabilityKindFile
            {
                KindNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.KindName = source.Name.ToDigiString();

            return f;
        }
    }
}
