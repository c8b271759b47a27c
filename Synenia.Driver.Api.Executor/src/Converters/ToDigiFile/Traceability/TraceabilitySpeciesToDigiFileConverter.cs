/*
 * Turns one species update into the device fishing species file, keyed by the species number.
 * Deletion sets only the flag. A live species has its name converted with ToDigiString.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilitySpeciesToDigiFileConverter : IFileConverter<DataUpdateTraceabilitySpeciesItem, YapDigiFishingSpeciesFile>
    {
        public YapDigiFishingSpeciesFile Convert(DataUpdateTraceabilitySpeciesItem source)
        {
            var f = new YapDigiFishingSpeciesFile
            {
                FishingSpecieNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.FishingSpecieName = source.Name.ToDigiString();

            return f;
        }
    }
}
