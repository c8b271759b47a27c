/*
 * Kinds of device data set. IDataSetItem exposes one of these as DataSet. Members are numbered by
 * position, from Plus = 0 to HostMessage = 40.
 */
namespace Synenia.Driver.Api
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DeviceDataSetType
    {
        /// <summary>
        /// Plus is 0, so an unset DataSet value equals Plus.
        /// </summary>
        Plus,
        Texts,
        Images,
        PlaylistItem,
        Playlist,
        Labels,
        KeyboardPreset,
        Traceabilities,
        Shops,
        SystemTime,
        MainGroup,
        Department,
        ProductionPlace,
        TraceabilityGearTypes,
        TraceabilityCategories,
        TraceabilityCountries,
        TraceabilityCuttingPlaces,
        TraceabilityFishingAreas,
        TraceabilityKinds,
        TraceabilityProductionMethods,
        TraceabilityRaces,
        TraceabilitySlaughterPlaces,
        TraceabilitySpecies,
        TraceabilityTypes,
        Barcodes,
        ApplicationIdentifiers,
        Clerks,
        KeyboardPresetGroup,
        Passwords,
        ScrollSequences,
        ThemeFiles,
        StorageTemperature,
        Container,
        TagInfo,
        TagRunState,
        Trays,
        TaxRates,
        KeyboardPreset2,
        KeyboardLayout,
        JobBatchSchedule,
        /// <summary>
        /// Every number comes from position, so inserting a member anywhere but the end shifts all
        /// later values; for example, KeyboardPreset2 is 37 only because of where it sits.
        /// </summary>
        HostMessage
    }
}
