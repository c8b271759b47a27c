/*
 * Converts traceability records read from a scale into the API's DataUpdate traceability models.
 * Most converters handle a lookup list, such as categories, countries, cutting halls, fishing gear
 * types, kinds, production methods, breeds, slaughterhouses, fishing species or types: each copies
 * the record's number and passes its name through FromDigiString. DigiFileToTraceabilityConverter
 * does more. It builds a traceability item that refers to those lists by number, leaves a
 * reference unset when its number is 0, turns the country and cutting hall lists into linked
 * elements and scales the weight. The converters share no state, so each Convert call depends only
 * on its source record.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Traceability
{
    public class DigiFileToTraceabilityCategoryConverter : IFileConverter<YapDigiTraceabilityCategoryFile, DataUpdateTraceabilityCategory>
    {

        public DataUpdateTraceabilityCategory Convert(YapDigiTraceabilityCategoryFile source)
        {
            DataUpdateTraceabilityCategory new_cat = new DataUpdateTraceabilityCategory();

            new_cat.Number = source.CategoryNumber;
            // Number keeps the scale's CategoryNumber, the same value that
            // DigiFileToTraceabilityConverter copies into an item's Category.
            new_cat.Name = source.CategoryName.FromDigiString();

            return new_cat;
        }
    }

    public class DigiFileToTraceabilityConverter : IFileConverter<YapDigiTraceabilityFile, DataUpdateTraceabilityItem>
    {
        public DataUpdateTraceabilityItem Convert(YapDigiTraceabilityFile source)
        {
            DataUpdateTraceabilityItem new_one = new DataUpdateTraceabilityItem();

            new_one.Number = source.Number;

            // A zero in any single reference field below means no value, so the matching property
            // keeps its default rather than holding 0. For example, BornCountry 0 leaves
            // BirthCountry unset, while BornCountry 56 sets it to 56.
            if (source.BornCountry != 0)
            {
                new_one.BirthCountry = source.BornCountry;
            }

            // FattenCountries becomes BreedingCountries through
            // LinkedElementHelper.MapToLinkedElement, the same helper used for the cutting
            // countries and halls. Unlike the single references, these lists are assigned without
            // a zero check.
            new_one.BreedingCountries = LinkedElementHelper.MapToLinkedElement(source.FattenCountries);

            if (source.CategoryNumber != 0)
            {
                new_one.Category = source.CategoryNumber;
            }

            if (source.CountryOfOrigin != 0)
            {
                new_one.CountryOfOrigin = source.CountryOfOrigin;
            }

            new_one.CuttingCoutries = LinkedElementHelper.MapToLinkedElement(source.CuttingCountries);
            // CuttingHalls are stored as CuttingPlaces, mirroring how
            // DigiFileToTraceabilityCuttingPlaceConverter turns a cutting hall record into a
            // cutting place.
            new_one.CuttingPlaces = LinkedElementHelper.MapToLinkedElement(source.CuttingHalls);

            // EatDate and EarTag are copied without a zero or empty check, so they always
            // overwrite DateLimit and ReferenceNumber.
            new_one.DateLimit = source.EatDate;

            new_one.ReferenceNumber = source.EarTag;
            
            // Only the first breed is kept. A null or empty Breeds collection leaves Race unset.
            if (source.Breeds != null && source.Breeds.Any()) 
            {
                new_one.Race = source.Breeds.First();
            }

            // KindNumber and ReferenceType follow the same zero-means-unset rule as the country
            // and slaughterhouse references.
            if (source.KindNumber != 0)
            {
                new_one.Kind = source.KindNumber;
            }

            if (source.ReferenceType != 0)
            {
                new_one.Type = source.ReferenceType;
            }

            if (source.SlaughterCountry != 0)
            {
                new_one.SlaughterCountry = source.SlaughterCountry;
            }

            if (source.Slaughterhouse != 0)			
            {
                new_one.SlaughterPlace = source.Slaughterhouse;
            }

            // A nonzero Weight is converted to double and divided by 1000, so 1250 becomes 1.25
            // and 500 becomes 0.5. A zero Weight leaves the property at its default.
            if (source.Weight != 0)
            {
                new_one.Weight = System.Convert.ToDouble(source.Weight) / 1000d;
            }

            return new_one;
        }
    }

    public class DigiFileToTraceabilityCountryConverter : IFileConverter<YapDigiCountryFile, DataUpdateTraceabilityCountry>
    {
        public DataUpdateTraceabilityCountry Convert(YapDigiCountryFile source)
        {
            DataUpdateTraceabilityCountry new_one = new DataUpdateTraceabilityCountry();

            new_one.Number = source.CountryNumber;
            new_one.Name = source.CountryName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilityCuttingPlaceConverter : IFileConverter<YapDigiCuttingHallFile, DataUpdateTraceabilityCuttingPlace>
    {
        public DataUpdateTraceabilityCuttingPlace Convert(YapDigiCuttingHallFile source)
        {
            DataUpdateTraceabilityCuttingPlace new_one = new DataUpdateTraceabilityCuttingPlace();

            new_one.Number = source.CuttingHallNumber;
            new_one.Name = source.CuttingHallName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilityGearTypeConverter : IFileConverter<YapDigiFishingGearTypeFile, DataUpdateTraceabilityGearType>
    {
        public DataUpdateTraceabilityGearType Convert(YapDigiFishingGearTypeFile source)
        {
            DataUpdateTraceabilityGearType new_one = new DataUpdateTraceabilityGearType();

            new_one.Number = source.FishingGearTypeNumber;
            new_one.Name = source.FishingGearTypeName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilityKindConverter : IFileConverter<YapDigiTraceabilityKindFile, DataUpdateTraceabilityKind>
    {
        public DataUpdateTraceabilityKind Convert(YapDigiTraceabilityKindFile source)
        {
            DataUpdateTraceabilityKind new_one = new DataUpdateTraceabilityKind();

            new_one.Number = source.KindNumber;
            new_one.Name = source.KindName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilityProductionMethodConverter : IFileConverter<YapDigiProductionMethodFile, DataUpdateTraceabilityProductionMethod>
    {
        public DataUpdateTraceabilityProductionMethod Convert(YapDigiProductionMethodFile source)
        {
            DataUpdateTraceabilityProductionMethod new_one = new DataUpdateTraceabilityProductionMethod();

            new_one.Number = source.ProductionMethodNumber;
            new_one.Name = source.ProductionMethodName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilityRaceConverter : IFileConverter<YapDigiTraceabilityBreedFile, DataUpdateTraceabilityRace>
    {
        public DataUpdateTraceabilityRace Convert(YapDigiTraceabilityBreedFile source)
        {
            DataUpdateTraceabilityRace new_one = new DataUpdateTraceabilityRace();

            new_one.Number = source.BreedNumber;
            new_one.Name = source.BreedName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilitySlaughterPlaceConverter : IFileConverter<YapDigiSlaughterhouseFile, DataUpdateTraceabilitySlaughterPlace>
    {
        public DataUpdateTraceabilitySlaughterPlace Convert(YapDigiSlaughterhouseFile source)
        {
            DataUpdateTraceabilitySlaughterPlace new_one = new DataUpdateTraceabilitySlaughterPlace();

            new_one.Number = source.SlaughterhouseNumber;
            new_one.Name = source.SlaughterhouseName.FromDigiString();

            // LinkedSlaughterhouseCountry follows the same zero-means-unset rule as the item
            // references, so 0 leaves LinkedCountry at its default.
            if (source.LinkedSlaughterhouseCountry != 0)
            {
                new_one.LinkedCountry = source.LinkedSlaughterhouseCountry;
            }

            return new_one;
        }
    }

    public class DigiFileToTraceabilitySpeciesConverter : IFileConverter<YapDigiFishingSpeciesFile, DataUpdateTraceabilitySpeciesItem>
    {
        public DataUpdateTraceabilitySpeciesItem Convert(YapDigiFishingSpeciesFile source)
        {
            DataUpdateTraceabilitySpeciesItem new_one = new DataUpdateTraceabilitySpeciesItem();

            new_one.Number = source.FishingSpecieNumber;
            new_one.Name = source.FishingSpecieName.FromDigiString();

            return new_one;
        }
    }

    public class DigiFileToTraceabilityTypeConverter : IFileConverter<YapDigiTraceabilityTypeFile, DataUpdateTraceabilityType>
    {
        public DataUpdateTraceabilityType Convert(YapDigiTraceabilityTypeFile source)
        {
            DataUpdateTraceabilityType new_one = new DataUpdateTraceabilityType();

            new_one.Number = source.TypeNumber;
            new_one.Name = source.TypeName.FromDigiString();

            return new_one;
        }
    }
}
