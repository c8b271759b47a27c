/*
 * Turns one traceability type update into the device type file, keyed by the type number. Deletion
 * sets only the flag. A live type has its name converted with ToDigiString.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityTypeToDigiFileConverter : IFileConverter<DataUpdateTraceabilityType, YapDigiTraceabilityTypeFile>
    {
        public YapDigiTraceabilityTypeFile Convert(DataUpdateTraceabilityType source)
        {
            var f = new YapDigiTraceabilityTypeFile
            {
                TypeNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.TypeName = source.Name.ToDigiString();

            return f;
        }
    }
}
