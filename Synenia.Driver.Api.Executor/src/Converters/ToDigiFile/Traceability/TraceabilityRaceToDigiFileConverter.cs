/*
 * Turns one race update into the device breed file, so the race number becomes BreedNumber. A
 * deleted race sets only the delete flag. Otherwise its name, converted with ToDigiString, becomes
 * BreedName.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityRaceToDigiFileConverter : IFileConverter<DataUpdateTraceabilityRace, YapDigiTraceabilityBreedFile>
    {
        public YapDigiTraceabilityBreedFile Convert(DataUpdateTraceabilityRace source)
        {
            var f = new YapDigiTraceabilityBreedFile
            {
                BreedNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.BreedName = source.Name.ToDigiString();

            return f;
        }
    }
}
