namespace Synenia.Driver.YapDigiSM51002Device.Enums
{
    /// <summary>
    /// Beállítható file-tipúsok
    /// </summary>
    public enum YapDigiSM51002SupportedFileTypes
    {
        /// <summary>
        /// Érvénytelen törzstípus
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Csoport fájl
        /// </summary>
        DepartmentFile = 32,
        /// <summary>
        /// Termelőhely fájl
        /// </summary>
        ProductionPlaceFile = 57,
        /// <summary>
        /// Bolt név fájl
        /// </summary>
        ShopNameFile = 61,
        /// <summary>
        /// Futószöveg üzenet fájl
        /// </summary>
        ScrollingMessageFile = 63,
        /// <summary>
        /// Szöveg fájl
        /// </summary>
        TextFile = 56,
        /// <summary>
        /// Gombsor fájl
        /// </summary>
        PresetKeyFile = 65,
        /// <summary>
        /// PLU törzsadat fájl
        /// </summary>
        PLUFile = 37,
        /// <summary>
        /// Főcsoport törzsadat
        /// </summary>
        MainGroupFile = 35,
        /// <summary>
        /// Összetevők fájl
        /// </summary>
        IngredientFile = 58,
        /// <summary>
        /// Speciális üzenet fájl
        /// </summary>
        SpecialMessageFile = 59,
        /// <summary>
        /// Reklám üzenet fájl
        /// </summary>
        AdvertisementFile = 60,
        /// <summary>
        /// Logó file
        /// </summary>
        LogoFile = 54,
        /// <summary>
        /// Egyéb online támogatott képek
        /// </summary>
        ImageFile = 55,
        /// <summary>
        /// Futószöveg sorrend fájl
        /// </summary>
        ScrollSequenceFile = 64,
        /// <summary>
        /// Címke body formátum fájl
        /// </summary>
        PrintFormatFile = 52,
        /// <summary>
        /// Vonalkód mérlegadat
        /// </summary>
        ScaleDataFile = 79,
        /// <summary>
        /// Vonalkód formátum
        /// </summary>
        SpecificationFile = 45,
        /// <summary>
        /// Ultrabar jelszó (funkciókulcs)
        /// </summary>
        PasswordFile = 77,
        /// <summary>
        /// Allergén fájl
        /// </summary>
        AllergenFile = 178,
        /// <summary>
        /// ELADÓ törzsadat fájl
        /// </summary>
        ClerkFile = 68,
        /// <summary>
        /// Vágóház
        /// </summary>
        SlaughterhouseFile = 84,
        /// <summary>
        /// Ország
        /// </summary>
        CountryFile = 85,
        /// <summary>
        /// Darabolóház
        /// </summary>
        CuttingHallFile = 86,
        /// <summary>
        /// Nyomonkövethetőség
        /// </summary>
        TraceabilityFile = 87,
        /// <summary>
        /// Húsfajta
        /// </summary>
        TraceabilityKindFile = 16,
        /// <summary>
        /// Férfihús kategória
        /// </summary>
        TraceabilityCategoryFile = 17,
        /// <summary>
        /// Marhafajta
        /// </summary>
        TraceabilityBreedFile = 18,
        /// <summary>
        /// Tálca méret típusok
        /// </summary>
        TrayFile = 9,
        /// <summary>
        /// Nyugtatétel tranzakció
        /// </summary>
        PLUTransactionFile = 46,
        /// <summary>
        /// Cikkműveltet
        /// </summary>
        PLUTotalFile = 38,
        /// <summary>
        /// ELADÓ, mint cikkcsoport
        /// </summary>
        ClerkTotalFile = 69,
        /// <summary>
        /// Főcsoport, mint cikkcsoport
        /// </summary>
        DepartmentTotalFile = 33,
        /// <summary>
        /// Főcsoport aggregáció
        /// </summary>
        MainGroupTotalFile = 36,
        /// <summary>
        /// Tápértékadat fájl
        /// </summary>
        NutritionFile = 180,
        /// <summary>
        /// Flexible NPF fájl
        /// </summary>
        FlexiNutritionPrintFormatFile = 181,
    }
}
