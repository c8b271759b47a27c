namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Each value is the field code stored in the print format, so values must never be renumbered
    /// or reused when adding fields.
    /// </summary>
    public enum YapFieldNames
    {
        PLUNumber = 0,

        Price = 1,

        UnitPrice = 2,

        Weight = 3,

        Quantity = 4,

        PackedDate = 5,

        PackedTime = 6,

        CommodityName = 7,

        QuantitySymbol = 8,

        SellByDate = 9,

        SellByTime = 10,

        Barcode = 11,

        ShopName = 12,

        DiscountValue = 13,

        UsedByDate = 14,

        Logo = 15,

        MainGroupCode = 16,

        DepartmentCode = 17,

        ShopInternalScaleNumber = 18,

        Ingredients = 19,

        SpecialMessage = 20,

        ItemPriceAfterTax = 21,

        ItemTaxRate = 22,

        TotalPriceBeforeTax = 23,

        Frame1 = 24,

        Frame2 = 25,

        Frame3 = 26,

        Frame4 = 27,

        Frame5 = 28,

        Frame6 = 29,

        Frame7 = 30,

        Frame8 = 31,

        Frame9 = 32,

        Frame10 = 33,

        Tare = 34,

        ClerkCode1 = 35,

        Image1 = 36,

        Image2 = 37,

        Image3 = 38,

        Image4 = 39,

        Image5 = 40,

        Image6 = 41,

        Image7 = 42,

        Image8 = 43,

        Image9 = 44,

        Image10 = 45,

        PriceBeforeDiscount = 46,

        UnitPriceBeforeDiscount = 47,

        SecondUnitPrice = 48,

        SecondTotalPrice = 49,

        CalculationStatement = 50,

        SecondTotalPriceToTotalLabel = 51,

        TotalPLUNumber = 52,

        TotalPackedDate = 53,

        TotalWeight = 54,

        TotalPackedQuantity = 55,

        TotalQuantitySymbol = 56,

        TotalPrice = 57,

        TotalPackedTime = 58,

        AllTotal = 59,

        TotalBarcode = 60,

        ClerkCode2 = 61,

        TotalFrame1 = 62,

        TotalFrame2 = 63,

        TotalFrame3 = 64,

        TotalFrame4 = 65,

        TotalFrame5 = 66,

        TotalFrame6 = 67,

        TotalFrame7 = 68,

        TotalFrame8 = 69,

        TotalFrame9 = 70,

        TotalFrame10 = 71,

        Text1 = 72,

        Text2 = 73,

        Text3 = 74,

        Text4 = 75,

        Text5 = 76,

        Text6 = 77,

        Text7 = 78,

        Text8 = 79,

        Text9 = 80,

        Text10 = 81,

        Text11 = 82,

        Text12 = 83,

        Text13 = 84,

        Text14 = 85,

        Text15 = 86,

        Text16 = 87,

        Text17 = 88,

        Text18 = 89,

        Text19 = 90,

        Text20 = 91,

        TotalAddOnTaxAMT = 92,

        TotalVatTaxAMT = 93,

        Place = 94,

        TotalImage1 = 95,

        TotalImage2 = 96,

        TotalImage3 = 97,

        TotalImage4 = 98,

        TotalImage5 = 99,

        AveragePrice = 100,

        AverageWeight = 101,

        Bonus = 102,

        TotalUsedByDate = 103,

        SecondQuantity = 104,

        DateCode = 105,

        ClerkName = 106,

        DepartmentName = 107,

        DuplicateTTLPrices = 108,

        DuplicateUnitPrices = 109,

        PercentageTare = 110,

        /// <summary>
        /// Values from here on are grouped by purpose but still form one unbroken run from 0; new
        /// fields go after the last value.
        /// </summary>
        SecondQuantitySymbol = 111,
        ////Traceability Ver8 No.151 2013.5.29 Start
        Born = 112,

        Fatten = 113,

        Slaughter = 114,

        Cut = 115,

        Reference = 116,

        Origin = 117,

        GroupCode = 118,

        TotalBorn = 119,

        TotalFatten = 120,

        TotalSlaughter = 121,

        TotalCut = 122,

        TotalReference = 123,

        TotalOrigin = 124,

        MultiBarcode1 = 125,

        MultiBarcode2 = 126,

        TTLMultiBarcode1 = 127,

        TTLMultiBarcode2 = 128,

        StorageTemperature = 129,

        SerialNumber = 130,

        TotalSerialNumber = 131,

        GrossWeight = 132,

        LabelItemCode = 133,

        Rewrap = 134,

        TraceabilityKind = 135,

        TraceabilityCategory = 136,

        TraceabilityBreed = 137,

        TraceabilityContact = 138,

        TraceabilityGTIN = 139,

        SupplierCode = 140,

        SupplierName = 141,

        SupplierAddress1 = 142,

        SupplierAddress2 = 143,

        FatherRace = 144,

        MotherRace = 145,

        MixRace = 146,

        UnitPricePre100g = 147,

        CustomerCode = 148,

        CustomerName = 149,

        TraceabilityId = 150,

        TotalGrossWeight = 151,

        ProductionDate = 152,

        SlaughterInCountry = 153,

        CutInCountry = 154,

        Advertisement = 155,
        ////Traceability No.151 2013.5.29 End

        ////Nutrition Facts label Start
        ServingSize = 156,

        ServingContainer = 157,

        SelectionOf100 = 158,

        UnitWeightPortion = 159,

        NumberOfPortions = 160,

        EnergykCal = 161,

        EnergykJ = 162,

        EnergyPercentage = 163,

        TotalFat = 164,

        TotalFatPercentage = 165,

        SaturatedFat = 166,

        SaturatedFatPercentage = 167,

        Carbohydrate = 168,

        CarbohydratePercentage = 169,

        Sugars = 170,

        SugarsPercentage = 171,

        Protein = 172,

        ProteinPercentage = 173,

        Salt = 174,

        SaltPercentage = 175,

        VitaminA = 176,

        VitaminAPercentage = 177,

        VitaminD = 178,

        VitaminDPercentage = 179,

        VitaminE = 180,

        VitaminEPercentage = 181,

        VitaminK = 182,

        VitaminKPercentage = 183,

        VitaminC = 184,

        VitaminCPercentage = 185,

        Thiamine = 186,

        ThiaminePercentage = 187,

        Riboflavin = 188,

        RiboflavinPercentage = 189,

        Niacin = 190,

        NiacinPercentage = 191,

        VitaminB6 = 192,

        VitaminB6Percentage = 193,

        FolicAcid = 194,

        FolicAcidPercentage = 195,

        VitaminB12 = 196,

        VitaminB12Percentage = 197,

        Biotin = 198,

        BiotinPercentage = 199,

        PantothenicAcid = 200,

        PantothenicAcidPercentage = 201,

        Potassium = 202,

        PotassiumPercentage = 203,

        Chloride = 204,

        ChloridePercentage = 205,

        Calcium = 206,

        CalciumPercentage = 207,

        Phosphorus = 208,

        PhosphorusPercentage = 209,

        Magnesium = 210,

        MagnesiumPercentage = 211,

        Iron = 212,

        IronPercentage = 213,

        Zinc = 214,

        ZincPercentage = 215,

        Copper = 216,

        CopperPercentage = 217,

        Manganese = 218,

        ManganesePercentage = 219,

        Fluoride = 220,

        FluoridePercentage = 221,

        Selenium = 222,

        SeleniumPercentage = 223,

        Chromium = 224,

        ChromiumPercentage = 225,

        Molybdenum = 226,

        MolybdenumPercentage = 227,

        Iodine = 228,

        IodinePercentage = 229,

        DietaryFiber = 230,

        DietaryFiberPercentage = 231,

        Free1 = 232,

        Free1Percentage = 233,

        Free2 = 234,

        Free2Percentage = 235,

        Free3 = 236,

        Free3Percentage = 237,

        Free4 = 238,

        Free4Percentage = 239,

        Free5 = 240,

        Free5Percentage = 241,

        Free6 = 242,

        Free6Percentage = 243,

        Free7 = 244,

        Free7Percentage = 245,

        Free8 = 246,

        Free8Percentage = 247,

        Free9 = 248,

        Free9Percentage = 249,

        Free10 = 250,

        Free10Percentage = 251,

        Free11 = 252,

        Free11Percentage = 253,

        Free12 = 254,

        Free12Percentage = 255,

        Free13 = 256,

        /// <summary>
        /// The last nutrition code, 257, is Free13Percentage = 101 in
        /// YapNutritionPrintFormatFieldNames plus 156.
        /// </summary>
        Free13Percentage = 257,
        ////Nutrition Facts label End

        PLUText1 = 258,

        PLUText2 = 259,

        PLUText3 = 260,

        PLUText4 = 261,

        PLUText5 = 262,

        PLUText6 = 263,

        PLUText7 = 264,

        PLUText8 = 265,

        PLUText9 = 266,

        PLUText10 = 267,

        PLUText11 = 268,

        PLUText12 = 269,

        PLUText13 = 270,

        PLUText14 = 271,

        PLUText15 = 272,

        PLUText16 = 273,

        PLUText17 = 274,

        PLUText18 = 275,

        PLUText19 = 276,

        PLUText20 = 277,

        Barcode2 = 278,

        Barcode3 = 279,

        Barcode4 = 280,

        Barcode5 = 281,

        ProductionNumber = 282,

        ProductionCode = 283,

        InternalDate = 284,

        InternalTime = 285,

        FixedImage1 = 286,

        FixedImage2 = 287,

        FixedImage3 = 288,

        FixedImage4 = 289,

        FixedImage5 = 290,

        FixedImage6 = 291,

        FixedImage7 = 292,

        FixedImage8 = 293,

        FixedImage9 = 294,

        FixedImage10 = 295,

        ////No.168 Sub Total Label
        SubTotalLabelCount = 296,

        BarCode = Barcode,

        Total = 297,

        Extras = 298,

        TurnOver = 299,

        CustomerNRIP = 300,

        AmountReceived = 301,

        RegisterNr = 302,

        User = 303,
    }
}
