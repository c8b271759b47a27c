/*
 * Builds a production place file from a data-update record. A deleted record yields only the place
 * number and the delete flag; otherwise its lines are converted with ToDigiString into the place
 * names.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateProductionPlaceToDigiFileConverter : IFileConverter<DataUpdateProductionPlace, YapDigiProductionPlaceFile>
    {
        public YapDigiProductionPlaceFile Convert(DataUpdateProductionPlace source)
        {
            var file = new YapDigiProductionPlaceFile
            {
                PlaceNumber = source.Number                
            };

            if (source.IsDeleted)
            {
                file.FlagForDeleting = true;
                return file;
            }

            file.PlaceNames = source.Lines.ToDigiString();
            
            return file;
        }
    }
}
