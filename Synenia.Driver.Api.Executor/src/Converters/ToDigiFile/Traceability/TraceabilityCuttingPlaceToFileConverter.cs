/*
 * Turns one cutting place update into the device cutting hall file, keyed by its number. A deleted
 * place returns only the number and the delete flag. A live place gets its name through
 * ToDigiString and, when one is given, its linked country number.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityCuttingPlaceToFileConverter : IFileConverter<DataUpdateTraceabilityCuttingPlace, YapDigiCuttingHallFile>
    {
        public YapDigiCuttingHallFile Convert(DataUpdateTraceabilityCuttingPlace source)
        {
            var f = new YapDigiCuttingHallFile
            {
                CuttingHallNumber = source.Number
            };

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }
            
            f.CuttingHallName = source.Name.ToDigiString();

            // Without a linked country, LinkedCuttingHallCountry keeps the value it had when the
            // file was constructed.
            if (source.LinkedCountry.HasValue) f.LinkedCuttingHallCountry = source.LinkedCountry.Value;

            return f;
        }
    }
}
