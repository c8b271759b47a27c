/*
 * Turns one fishing gear type update into the device gear type file, keyed by its number. A
 * deleted gear type sets only the delete flag. Otherwise the name is converted with ToDigiString.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityGearTypeToDigiFileConverter : IFileConverter<DataUpdateTraceabilityGearType, YapDigiFishingGearTypeFile>
    {
        public YapDigiFishingGearTypeFile Convert(DataUpdateTraceabilityGearType source)
        {
            var f = new YapDigiFishingGearTypeFile
            {
                FishingGearTypeNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.FishingGearTypeName = source.Name.ToDigiString();

            return f;
        }
    }
}
