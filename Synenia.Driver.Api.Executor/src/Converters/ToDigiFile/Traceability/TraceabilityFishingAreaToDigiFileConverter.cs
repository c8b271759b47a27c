/*
 * Turns one fishing area update into the device fishing area file, keyed by the area number. A
 * deleted area carries only the delete flag, and a live one has its name converted with
 * ToDigiString.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityFishingAreaToDigiFileConverter : IFileConverter<DataUpdateTraceabilityFishingArea, YapDigiFishingAreaFile>
    {
        public YapDigiFishingAreaFile Convert(DataUpdateTraceabilityFishingArea source)
        {
            var f = new YapDigiFishingAreaFile
            {
                FishingAreaNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.FishingAreaName = source.Name.ToDigiString();

            return f;
        }
    }
}
