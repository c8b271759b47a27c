/*
 * Numbers the file types the driver supports in one contiguous run from 1 to 31. Unknown is 0,
 * which is the default for an unset field of this type.
 */
namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPがサポートしているファイルタイプ
    /// </summary>
    public enum YapDigiSMFTPSupportedFileTypes
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Numbering starts at 1, so the zero default never names a real file type.
        /// </summary>
        DepartmentFile = 1,
        ProductionPlaceFile = 2,
        ShopNameFile = 3,
        TextFile = 4,
        PresetKeyFile = 5,
        PLUFile = 6,
        MainGroupFile = 7,
        IngredientFile = 8,
        SpecialMessageFile = 9,
        AdvertisementFile = 10,
        ImageFile = 11,
        PrintFormatFile = 12,
        PasswordFile = 13,
        AllergenFile = 14,
        ClerkFile = 15,
        ClerkTotalFile = 16,
        SlaughterhouseFile = 17,
        CountryFile = 18,
        CuttingHallFile = 19,
        TraceabilityFile = 20,
        TraceabilityKindFile = 21,
        TraceabilityCategoryFile = 22,
        TraceabilityBreedFile = 23,
        StorageTemperatureFile = 24,
        ScrollingMessageFile = 25,
        ScrollSequenceFile = 26,
        SpecificationFile = 27,
        PrintFormatFieldFile = 28,
        TaxFile = 29,
        SystemFile = 30,
        /// <summary>
        /// NutritionFile, 31, is the highest value. Casting a larger integer to this enum gives an
        /// unnamed value rather than an error, so range checks must use 31 as the upper bound.
        /// </summary>
        NutritionFile = 31
    }
}
