/*
 * Turns one traceability country update into the device country file, keyed by the country number.
 * Deletion sets only the flag. A live country has its name converted with ToDigiString.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityCountryToDigiFileConverter : IFileConverter<DataUpdateTraceabilityCountry, YapDigiCountryFile>
    {
        public YapDigiCountryFile Convert(DataUpdateTraceabilityCountry source)
        {
            var f = new YapDigiCountryFile
            {
                CountryNumber = source.Number
            };

            if (source.IsDeleted)
                f.FlagForDeleting = true;
            else f.CountryName = source.Name.ToDigiString();

            return f;
        }
    }
}
