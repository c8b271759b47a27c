/*
 * Turns one traceability item update into the device traceability file, keyed by its number. For a
 * live item, each optional single value, such as the countries, category, kind, slaughterhouse,
 * date and weight, is copied only when present. Otherwise the file keeps the value it had at
 * construction. LinkedElementHelper turns the linked breeding countries, cutting countries and
 * cutting places into number lists.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Traceability
{
    public class TraceabilityToDigiFileConverter : IFileConverter<DataUpdateTraceabilityItem, YapDigiTraceabilityFile>
    {
        public YapDigiTraceabilityFile Convert(DataUpdateTraceabilityItem source)
        {
            var f = new YapDigiTraceabilityFile
            {
                Number = source.Number
            };

            // A deleted item carries only its number and the delete flag.
            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }
            
            if (source.BirthCountry.HasValue) 
                f.BornCountry = source.BirthCountry.Value;

            // Breeding countries go into FattenCountries with the argument 5, while the two
            // cutting lists below pass 10.
            f.FattenCountries = LinkedElementHelper.MapToNumberList(source.BreedingCountries, 5);
            
            if (source.Category.HasValue)
                f.CategoryNumber = source.Category.Value;

            if (source.CountryOfOrigin.HasValue)
                f.CountryOfOrigin = source.CountryOfOrigin.Value;

            f.CuttingCountries = LinkedElementHelper.MapToNumberList(source.CuttingCoutries, 10);
            f.CuttingHalls = LinkedElementHelper.MapToNumberList(source.CuttingPlaces, 10);

            if (source.DateLimit.HasValue)
                f.EatDate = source.DateLimit.Value;
            
            // The one reference number fills three fields, so the ear tag, reference code and lot
            // number always match in the output.
            f.EarTag = source.ReferenceNumber;
            f.ReferenceCode = source.ReferenceNumber;
            f.LotNumber = source.ReferenceNumber;

            // Only one breed is ever added, into the collection the file already holds. A missing
            // race leaves that collection as it was constructed.
            if (source.Race.HasValue)
                f.Breeds.Add(source.Race.Value);
            if (source.Kind.HasValue)
                f.KindNumber = source.Kind.Value;

            // The type is cast to byte, so it fits unchanged only while its value is between 0 and
            // 255.
            if (source.Type.HasValue)
                f.ReferenceType = (byte) source.Type.Value;

            if (source.SlaughterCountry.HasValue)
                f.SlaughterCountry = source.SlaughterCountry.Value;

            if (source.SlaughterPlace.HasValue)
                f.Slaughterhouse = source.SlaughterPlace.Value;

            // The weight is scaled to grams first and then rounded to the nearest whole gram by
            // Convert.ToInt32, so 2.4 kg gives 2400.
            if (source.Weight.HasValue)
                f.Weight = System.Convert.ToInt32(source.Weight.Value * 1000);  //kg palautetaan dokumenteissa gramoinna
            return f;
        }
    }
}
