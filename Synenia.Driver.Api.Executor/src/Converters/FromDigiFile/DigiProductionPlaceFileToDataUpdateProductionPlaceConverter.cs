/*
 * Builds a production place update from the record's place number and its PlaceNames, which are
 * turned into Lines by the FromDigiString extension.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiProductionPlaceFileToDataUpdateProductionPlaceConverter : IFileConverter<YapDigiProductionPlaceFile, DataUpdateProductionPlace>
{
    public DataUpdateProductionPlace Convert (YapDigiProductionPlaceFile source)
    {
        return new ()
        {
            Number = source.PlaceNumber,
            Lines = source.PlaceNames.FromDigiString()
        };
    }
}
