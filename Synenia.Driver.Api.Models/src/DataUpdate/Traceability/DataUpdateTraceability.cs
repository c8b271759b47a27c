/*
 * Groups the traceability item set with every dictionary set it uses, as one update. Each sub-set
 * property starts as null and is read with null checks, so a missing part never throws when
 * emptiness is checked.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceability : DataUpdateDataSet
    {
        public DataUpdateTraceabilityItems Items { get; set; }

        public DataUpdateTraceabilityGearTypes GearTypes { get; set; }

        public DataUpdateTraceabilityCategories Categories { get; set; }

        public DataUpdateTraceabilityCountries Countries { get; set; }

        public DataUpdateTraceabilityCuttingPlaces CuttingPlaces { get; set; }

        public DataUpdateTraceabilityFishingAreas FishingAreas { get; set; }

        public DataUpdateTraceabilityKinds Kinds { get; set; }

        public DataUpdateTraceabilityProductionMethods ProductionMethods { get; set; }

        public DataUpdateTraceabilityRaces Races { get; set; }

        public DataUpdateTraceabilitySlaughterPlaces SlaughterPlaces { get; set; }

        public DataUpdateTraceabilitySpecies Species { get; set; }

        public DataUpdateTraceabilityTypes Types { get; set; }

        /// <summary>
        /// True as soon as one sub-set has content, e.g. only Species with one item gives true, and
        /// false when all are null or empty; base.IsNotEmpty is not consulted.
        /// </summary>
        public override bool IsNotEmpty => (
            Items?.IsNotEmpty == true ||
            GearTypes?.IsNotEmpty == true ||
            Categories?.IsNotEmpty == true ||
            Countries?.IsNotEmpty == true ||
            CuttingPlaces?.IsNotEmpty == true ||
            FishingAreas?.IsNotEmpty == true ||
            Kinds?.IsNotEmpty == true ||
            ProductionMethods?.IsNotEmpty == true ||
            Races?.IsNotEmpty == true ||
            SlaughterPlaces?.IsNotEmpty == true ||
            Species?.IsNotEmpty == true ||
            Types?.IsNotEmpty == true);
    }
}
