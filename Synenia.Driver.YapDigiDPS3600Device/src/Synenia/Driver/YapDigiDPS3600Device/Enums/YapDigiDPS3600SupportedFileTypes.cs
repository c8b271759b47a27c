/*
 * Names the file kinds as an enum, with Unknown at zero and every other member numbered implicitly
 * in declaration order.
 */
#region


#endregion

namespace Synenia.Driver.YapDigiDPS3600Device.Enums
{
    public enum YapDigiDPS3600SupportedFileTypes
    {
        /// <summary>
        /// Zero is the enum's default, so an unassigned field of this type reads as Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// DepartmentFile takes 1, and each later member is one higher, so inserting or reordering
        /// members renumbers everything after.
        /// </summary>
        DepartmentFile,
        ProductionPlaceFile,
        ShopNameFile,
        TextFile,
        PresetKeyFile,
        PLUFile,
        MainGroupFile,
        IngredientFile,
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
        /// <summary>
        /// As the thirtieth member, it takes the value 29.
        /// </summary>
        StorageTemperatureFile
    }
}
