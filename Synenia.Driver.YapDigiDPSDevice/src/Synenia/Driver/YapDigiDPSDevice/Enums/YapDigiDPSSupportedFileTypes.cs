/*
 * Names the file types as an enum without explicit values, so the members count up from zero in
 * declaration order.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    public enum YapDigiDPSSupportedFileTypes
    {
        /// <summary>
        /// Unknown comes first, so it takes zero and is what an unset value reads as. Inserting a
        /// member before SystemFile shifts the number of every later member.
        /// </summary>
        Unknown,

        DepartmentFile,
        ProductionPlaceFile,
        ShopNameFile,
        TextFile,
        PresetKeyFile,
        PLUFile,
        MainGroupFile,
        IngredientFile,
        IngredientFile18_40Lines,
        SpecialMessageFile,
        AdvertisementFile,
        ImageFile,
        PrintFormatFile,
        PasswordFile,
        AllergenFile,
        ClerkFile,
        SlaughterhouseFile,
        CountryFile,
        CuttingHallFile,
        TraceabilityFile,
        TraceabilityKindFile,
        TraceabilityCategoryFile,
        TraceabilityBreedFile,
        EECFile,
        AICodeFile,
        BarcodeFormatFile,
        SearchingWordFile,
        TraceabilityTypeFile,
        TrayFile,
        StorageTemperatureFile,
        NutritionFile,
        SystemFile
    }
}
