/*
 * Turns one slaughter place update into the device slaughterhouse file, keyed by its number. A
 * deleted place returns only the number and the delete flag. A live place gets its name through
 * ToDigiString and, only when present, its linked country.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilitySlaughterPlaceToDigiFileConverter : IFileConverter<DataUpdateTraceabilitySlaughterPlace, YapDigiSlaughterhouseFile>
    {
        public YapDigiSlaughterhouseFile Convert(DataUpdateTraceabilitySlaughterPlace source)
        {
            var f = new YapDigiSlaughterhouseFile
            {
                SlaughterhouseNumber = source.Number
            };

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }

            f.SlaughterhouseName = source.Name.ToDigiString();

            // A missing linked country leaves LinkedSlaughterhouseCountry at the value it had when
            // the file was constructed.
            if (source.LinkedCountry.HasValue) 
                f.LinkedSlaughterhouseCountry = source.LinkedCountry.Value;

            return f;
        }
    }
}
