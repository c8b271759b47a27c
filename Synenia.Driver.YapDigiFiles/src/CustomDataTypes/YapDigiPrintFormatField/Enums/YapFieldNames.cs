/*
 * Print-format field codes, one integer per field a label layout can carry. Codes 0 to 451 run
 * without gaps: item fields, total-label fields, traceability, nutrition, numbered text and image
 * slots, the flexi slots and the X_YIS names. Codes 901 to 1483 also run without gaps and hold
 * further names. A few members are aliases that reuse an existing code rather than add one. Every
 * value is written out, so a new member needs a fresh code, and moving lines around changes no
 * value.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Not a flags type: the codes are plain identifiers, so combining two with | yields some other
    /// field's code. For example, Price (1) | UnitPrice (2) gives 3, which is Weight.
    /// </summary>
    public enum YapFieldNames
    {
        /// <summary>
        /// Item fields start here, and their total-label counterparts mirror them later with no
        /// fixed offset between the two. PLUNumber 0 pairs with TotalPLUNumber 52, and PackedDate 5
        /// pairs with TotalPackedDate 53.
        /// </summary>
        PLUNumber = 0,

        Price = 1,

        UnitPrice = 2,

        Weight = 3,

        Quantity = 4,

        /// <summary>
        /// PackedDate (5) and PackedTime (6) are separate from PackDate (1288), PackingDate (1292)
        /// and InternalDate (284); similar names here never share a code unless one is written as
        /// an alias.
        /// </summary>
        PackedDate = 5,

        PackedTime = 6,

        CommodityName = 7,

        /// <summary>
        /// QuantitySymbol (8) has a total-label twin, TotalQuantitySymbol, at 56 and a
        /// second-quantity twin, SecondQuantitySymbol, at 111.
        /// </summary>
        QuantitySymbol = 8,

        SellByDate = 9,

        SellByTime = 10,

        /// <summary>
        /// Barcode (11) is also reachable as the alias BarCode, while BARCODE (926) is a separate
        /// member. Case-sensitive lookups keep them apart, but a case-insensitive parse of
        /// "barcode" matches names that carry two different codes.
        /// </summary>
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

        /// <summary>
        /// FrameN is 23 + N for N from 1 to 10, so Frame1 is 24 and Frame10 is 33. TotalFrameN
        /// mirrors them at 61 + N, from 62 to 71.
        /// </summary>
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

        /// <summary>
        /// ImageN is 35 + N, from Image1 (36) to Image10 (45). The five total-label images follow
        /// at 95 to 99, so TotalImageN is 94 + N.
        /// </summary>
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

        /// <summary>
        /// SecondUnitPrice (48) and SecondTotalPrice (49) are different codes from
        /// SecondaryUnitPrice (1358) and SecondaryPrice (1357) in the high block.
        /// </summary>
        SecondUnitPrice = 48,

        SecondTotalPrice = 49,

        CalculationStatement = 50,

        SecondTotalPriceToTotalLabel = 51,

        /// <summary>
        /// Total-label fields fill 52 to 71, but ClerkCode2 (61) sits among them without a Total
        /// prefix, and AllTotal (59) has no item field of the same stem.
        /// </summary>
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

        /// <summary>
        /// TextN is 71 + N, from Text1 (72) to Text20 (91). These are separate from PLUText1 to
        /// PLUText20 at 258 to 277.
        /// </summary>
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

        /// <summary>
        /// TotalUsedByDate (103) is neither next to UsedByDate (14) nor inside the 52 to 71 total
        /// run, so total-label codes are spread over several runs and cannot be found by a range
        /// test alone.
        /// </summary>
        TotalUsedByDate = 103,

        SecondQuantity = 104,

        DateCode = 105,

        ClerkName = 106,

        DepartmentName = 107,

        DuplicateTTLPrices = 108,

        DuplicateUnitPrices = 109,

        PercentageTare = 110,

        SecondQuantitySymbol = 111,
        ////Traceability Ver8 No.151 2013.5.29 Start
        Born = 112,

        /// <summary>
        /// Each member from Born (112) through Origin (117) has a total-label twin exactly seven
        /// codes later. For example, Fatten 113 pairs with TotalFatten 120, and Cut 115 pairs with
        /// TotalCut 122.
        /// </summary>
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

        /// <summary>
        /// MultiBarcode1 and MultiBarcode2 (125, 126) have their TTL twins at 127 and 128, two
        /// codes later, which is a different step from the seven used by the traceability fields
        /// above.
        /// </summary>
        MultiBarcode1 = 125,

        MultiBarcode2 = 126,

        TTLMultiBarcode1 = 127,

        TTLMultiBarcode2 = 128,

        StorageTemperature = 129,

        /// <summary>
        /// SerialNumber (130) and TotalSerialNumber (131) are adjacent, while GrossWeight (132)
        /// pairs with TotalGrossWeight far later at 151.
        /// </summary>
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

        /// <summary>
        /// Advertisement (155) is also named Advertiement near the end of the low range. Both
        /// spellings parse to this code, and ToString on 155 may return either.
        /// </summary>
        Advertisement = 155,
        ////Traceability No.151 2013.5.29 End

        ////Nutrition Facts label Start
        ServingSize = 156,

        /// <summary>
        /// The nutrition fields from ServingSize (156) to Free13Percentage (257) follow
        /// YapNutritionPrintFormatFieldNames name for name, at that enum's value plus 156. A plain
        /// cast between the two keeps the number, not the name: ServingSize (0) there, cast to this
        /// type, becomes PLUNumber.
        /// </summary>
        ServingContainer = 157,

        SelectionOf100 = 158,

        UnitWeightPortion = 159,

        NumberOfPortions = 160,

        EnergykCal = 161,

        EnergykJ = 162,

        EnergyPercentage = 163,

        /// <summary>
        /// From TotalFat (164) on, each nutrient takes an even code and its Percentage member the
        /// next odd one, for example VitaminC 184 and VitaminCPercentage 185.
        /// </summary>
        TotalFat = 164,

        TotalFatPercentage = 165,

        /// <summary>
        /// SaturateFat and SaturateFatPercentage, declared near the end of the low range, alias
        /// these two codes (166 and 167) rather than adding new ones.
        /// </summary>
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

        /// <summary>
        /// Free1 to Free13 keep the even and odd pairing: FreeN is 230 + 2N and its percentage is
        /// 231 + 2N, so Free13 is 256 and Free13Percentage is 257.
        /// </summary>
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

        Free13Percentage = 257,
        ////Nutrition Facts label End

        PLUText1 = 258,

        /// <summary>
        /// PLUTextN is 257 + N here, from PLUText1 (258) to PLUText20 (277). The later run
        /// PLUText33 to PLUText48 sits at 1271 to 1286 and follows 1238 + N instead.
        /// </summary>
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

        /// <summary>
        /// Barcode2 to Barcode5 take 278 to 281, but Barcode1 is 927 and Barcode6 to Barcode12 lie
        /// in the block from 919, so the numbered barcodes share no single formula.
        /// </summary>
        Barcode2 = 278,

        Barcode3 = 279,

        Barcode4 = 280,

        Barcode5 = 281,

        ProductionNumber = 282,

        ProductionCode = 283,

        InternalDate = 284,

        InternalTime = 285,

        /// <summary>
        /// FixedImageN is 285 + N, from FixedImage1 (286) to FixedImage10 (295).
        /// FixedImagePrintData1 to FixedImagePrintData10 are separate codes starting at 1064.
        /// </summary>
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

        /// <summary>
        /// BarCode is an alias of Barcode (11), not a new code, so a switch cannot list both as
        /// case labels.
        /// </summary>
        BarCode = Barcode,

        /// <summary>
        /// Total to User continue at 297 to 303, directly after SubTotalLabelCount (296), because
        /// the alias above takes no code of its own.
        /// </summary>
        Total = 297,

        Extras = 298,

        TurnOver = 299,

        CustomerNRIP = 300,

        AmountReceived = 301,

        RegisterNr = 302,

        User = 303,

        // Slots of the SM51002 flexi nutrition print format (001 PrintFormatFileParser reads the
        // numbered ones, 001 PrintFormatSerializer writes the X_YIS ones).
        _10_1 = 304,
        /// <summary>
        /// The flexi slots are named _N_M because a C# identifier cannot begin with a digit.
        /// Numbers 10 to 33 have three slots each and 34 has two, giving codes 304 to 377. Slot
        /// _N_M is 304 + 3(N - 10) + (M - 1); for example, _20_2 is 304 + 30 + 1 = 335.
        /// </summary>
        _10_2 = 305,
        _10_3 = 306,
        _11_1 = 307,
        _11_2 = 308,
        _11_3 = 309,
        _12_1 = 310,
        _12_2 = 311,
        _12_3 = 312,
        _13_1 = 313,
        _13_2 = 314,
        _13_3 = 315,
        _14_1 = 316,
        _14_2 = 317,
        _14_3 = 318,
        _15_1 = 319,
        _15_2 = 320,
        _15_3 = 321,
        _16_1 = 322,
        _16_2 = 323,
        _16_3 = 324,
        _17_1 = 325,
        _17_2 = 326,
        _17_3 = 327,
        _18_1 = 328,
        _18_2 = 329,
        _18_3 = 330,
        _19_1 = 331,
        _19_2 = 332,
        _19_3 = 333,
        _20_1 = 334,
        _20_2 = 335,
        _20_3 = 336,
        _21_1 = 337,
        _21_2 = 338,
        _21_3 = 339,
        _22_1 = 340,
        _22_2 = 341,
        _22_3 = 342,
        _23_1 = 343,
        _23_2 = 344,
        _23_3 = 345,
        _24_1 = 346,
        _24_2 = 347,
        _24_3 = 348,
        _25_1 = 349,
        _25_2 = 350,
        _25_3 = 351,
        _26_1 = 352,
        _26_2 = 353,
        _26_3 = 354,
        _27_1 = 355,
        _27_2 = 356,
        _27_3 = 357,
        _28_1 = 358,
        _28_2 = 359,
        _28_3 = 360,
        _29_1 = 361,
        _29_2 = 362,
        _29_3 = 363,
        _30_1 = 364,
        _30_2 = 365,
        _30_3 = 366,
        _31_1 = 367,
        _31_2 = 368,
        _31_3 = 369,
        _32_1 = 370,
        _32_2 = 371,
        _32_3 = 372,
        _33_1 = 373,
        _33_2 = 374,
        _33_3 = 375,
        _34_1 = 376,
        _34_2 = 377,
        /// <summary>
        /// The X_YIS and X_YIGROUP names fill 378 to 451 without gaps and end the contiguous low
        /// range; the next code in use is 901.
        /// </summary>
        X_YISLAUGHTERHOUSEZERLEGUNGSBETRIEBPLANT = 378,
        X_YISLAUGHTERHOUSERECORD = 379,
        X_YISCOLLECTINGPALLET = 380,
        X_YISMIDCODE = 381,
        X_YISMIDCODEMEAT = 382,
        X_YISMIDCODECUSTOMER = 383,
        X_YISDATEOFCUTTING = 384,
        X_YISDAYATSLAUGHTERHOUSE = 385,
        X_YISDAYATSLAUGHTERHOUSEPACK = 386,
        X_YISCOUNTRYOFORIGINMEAT = 387,
        X_YISNAMECUSTOMER = 388,
        X_YISSEALINGID = 389,
        X_YIS_NR_OF_BREED = 390,
        X_YIS_INT_SYSTEM = 391,
        X_YIS_SLAUGTERING_SCHEME = 392,
        X_YIS_PRODUCTION_SCHEME = 393,
        X_YIS_BIRTH_COUNTRIES = 394,
        X_YIS_FATTENING_COUNTRIES = 395,
        X_YIS_SLAUGHTER_COUNTRIES = 396,
        X_YIS_DISSECTION_COUNTRIES = 397,
        X_YIS_FAT_CLASS = 398,
        X_YIS_GENDER = 399,
        X_YIS_FODDER_CODE = 400,
        X_YIS_BL_FLESH = 401,
        X_YIS_FAT_COVERAGE = 402,
        X_YIS_WEIGHT_PIG = 403,
        X_YIS_WEIGHT_BACON = 404,
        X_YIS_KILLING_METHOD = 405,
        X_YIS_STATUS_MEAT = 406,
        X_YIS_ANIMAL_TRANSPORT = 407,
        X_YIS_ANIMAL_COUN_GROPUS = 408,
        X_YIS_ANIMAL_NR_BIRDS = 409,
        X_YIS_ANIMAL_TEMP = 410,
        X_YIS_EXPLOSIV = 411,
        X_YIS_DEHEIZED = 412,
        X_YIS_MEL = 413,
        X_YIS_BONE_TYPE = 414,
        X_YIS_BONE_NUMBER = 415,
        X_YIS_BONE_NAME = 416,
        X_YIS_PLANT_COUNTRY = 417,
        /// <summary>
        /// SPLIT1 to SPLIT5 (418 to 422) and MARKS1 to MARKS5 (423 to 427) are two runs of five, so
        /// SPLITN is 417 + N and MARKSN is 422 + N.
        /// </summary>
        X_YIGROUP_IS_SPLIT1 = 418,
        X_YIGROUP_IS_SPLIT2 = 419,
        X_YIGROUP_IS_SPLIT3 = 420,
        X_YIGROUP_IS_SPLIT4 = 421,
        X_YIGROUP_IS_SPLIT5 = 422,
        X_YIGROUP_IS_MARKS1 = 423,
        X_YIGROUP_IS_MARKS2 = 424,
        X_YIGROUP_IS_MARKS3 = 425,
        X_YIGROUP_IS_MARKS4 = 426,
        X_YIGROUP_IS_MARKS5 = 427,
        X_YIS_TYPESTICKER = 428,
        X_YIS_TYPECONTROLDYE = 429,
        X_YIS_NR_HORN = 430,
        X_YIS_IKB_GROUP = 431,
        X_YIS_IKB_STATE = 432,
        X_YIS_IKC_GROUP = 433,
        X_YIS_IKC_STATE = 434,
        X_YIS_IN_OUT = 435,
        X_YIS_MARGIN = 436,
        X_YIS_QTY_RETURN = 437,
        X_YIS_TYPE7 = 438,
        X_YIS_HALAL = 439,
        X_YIS_MIDDLE_NUMBER = 440,
        X_YIS_ARTICLE_GROUP = 441,
        X_YIS_QUALITY_GRADE = 442,
        X_YIS_TXT_ETIKETT_DYNAMIC_TEXT03 = 443,
        X_YIS_MSC_RAW_CELLS_COUNTRYORIGIN = 444,
        X_YIS_MSC_RAW_CELLS_PROCESSINGPLANT = 445,
        X_YIS_MSC_RAW_CELLS_USERINFO = 446,
        X_YIS_MSC_RAW_CELLS_SLAUGHTERING = 447,
        X_YIS_MSC_RAW_CELLS_DATEOFPROCESSING = 448,
        X_YIS_MSC_BARCODE_ID = 449,
        X_YIS_MSC_MIDCODE_MEAT = 450,
        X_YIS_MSC_MIDCODE_CUSTOMER = 451,

        // Spellings of the SMFTP field table, and its fields of the total label.
        Advertiement = Advertisement,
        SaturateFat = SaturatedFat,
        SaturateFatPercentage = SaturatedFatPercentage,
        /// <summary>
        /// The TotalLabel names start at 901 and stay apart from the Total names in the low range;
        /// for example, TotalLabelBarcode (901) and TotalBarcode (60) are different codes. This run
        /// is in ordinal name order, which is why TotalLabelPLUNumber (909) comes before
        /// TotalLabelPackedDate (910).
        /// </summary>
        TotalLabelBarcode = 901,
        TotalLabelBorn = 902,
        TotalLabelClerkCode1 = 903,
        TotalLabelCut = 904,
        TotalLabelFatten = 905,
        TotalLabelMultibarcode1 = 906,
        TotalLabelMultibarcode2 = 907,
        TotalLabelOrigin = 908,
        TotalLabelPLUNumber = 909,
        TotalLabelPackedDate = 910,
        TotalLabelPackedTime = 911,
        TotalLabelPrice = 912,
        TotalLabelQuantity = 913,
        TotalLabelQuantitySymbol = 914,
        TotalLabelReference = 915,
        TotalLabelSerialNumber = 916,
        TotalLabelSlaughter = 917,
        TotalLabelWeight = 918,
        // Names the DPS drivers (025-027) use.
        Address1 = 919,
        /// <summary>
        /// From Address1 (919) to v9 (1482), codes follow the ordinal order of the names, with
        /// capitals before lower case. That is why BARCODE (926) comes before Barcode1 (927) and
        /// Barcode10 (928) before Barcode2D (933).
        /// </summary>
        Address2 = 920,
        AdvertisementTextPrintData = 921,
        AdvertisingMessage = 922,
        ArisOnly = 923,
        ArisSerialNumber = 924,
        AverageMoney = 925,
        BARCODE = 926,
        Barcode1 = 927,
        Barcode10 = 928,
        Barcode11 = 929,
        Barcode12 = 930,
        Barcode1D = 931,
        Barcode1Dh = 932,
        Barcode2D = 933,
        Barcode2DAztec = 934,
        Barcode2DDataMatrix = 935,
        Barcode2DMaxiCode = 936,
        Barcode2DPdf417 = 937,
        Barcode2DQRCode = 938,
        Barcode2Dh = 939,
        Barcode6 = 940,
        Barcode7 = 941,
        Barcode8 = 942,
        Barcode9 = 943,
        BarcodeGS1DataBar = 944,
        BarcodeGS1DataBarh = 945,
        BarcodePrintData = 946,
        BarcodePrintData1 = 947,
        BarcodePrintData2 = 948,
        BarcodePrintData3 = 949,
        BarcodePrintData4 = 950,
        BarcodeRSS = 951,
        BarcodeRSSh = 952,
        BornCountry = 953,
        BornInCountry = 954,
        BottomHline = 955,
        BottomVline = 956,
        /// <summary>
        /// Box (957) is a code of its own, apart from Box1. BoxN and BoxDataN are separate runs
        /// sorted by name, so Box10 (959) comes before Box2 (960).
        /// </summary>
        Box = 957,
        Box1 = 958,
        Box10 = 959,
        Box2 = 960,
        Box3 = 961,
        Box4 = 962,
        Box5 = 963,
        Box6 = 964,
        Box7 = 965,
        Box8 = 966,
        Box9 = 967,
        BoxData1 = 968,
        BoxData10 = 969,
        BoxData2 = 970,
        BoxData3 = 971,
        BoxData4 = 972,
        BoxData5 = 973,
        BoxData6 = 974,
        BoxData7 = 975,
        BoxData8 = 976,
        BoxData9 = 977,
        Category = 978,
        Character = 979,
        Circle = 980,
        ClientCustomBarCode = 981,
        Comment = 982,
        Consignor = 983,
        ConsignorsName = 984,
        Content = 985,
        CountryOfOrigin = 986,
        CutOffCountry = 987,
        CutOffPlace = 988,
        CuttingHouse1 = 989,
        CuttingIn1 = 990,
        Date = 991,
        Date1 = 992,
        Date2 = 993,
        DiscountAmount = 994,
        DiscountMoney = 995,
        DisplayCategoryName = 996,
        Dot1 = 997,
        Dot2 = 998,
        Dot3 = 999,
        Dot4 = 1000,
        /// <summary>
        /// Ean8 here is field code 1001 and is unrelated to YapBarcodeTypes.Ean8 (24) or
        /// YapBarcodeFormatTypes.Ean8 (32); equal names across these enums do not mean equal
        /// values.
        /// </summary>
        Ean8 = 1001,
        Ellipse = 1002,
        FactoryCode = 1003,
        /// <summary>
        /// The FieldNN names run in name order from Field00 (1004) to Field91 (1058). The digits in
        /// a name do not give its code: Field11 is 1014 and Field112 is 1015.
        /// </summary>
        Field00 = 1004,
        Field01 = 1005,
        Field02 = 1006,
        Field03 = 1007,
        Field04 = 1008,
        Field05 = 1009,
        Field06 = 1010,
        Field07 = 1011,
        Field08 = 1012,
        Field09 = 1013,
        Field11 = 1014,
        Field112 = 1015,
        Field113 = 1016,
        Field114 = 1017,
        Field115 = 1018,
        Field116 = 1019,
        Field117 = 1020,
        Field12 = 1021,
        Field13 = 1022,
        Field14 = 1023,
        Field15 = 1024,
        Field19 = 1025,
        Field20 = 1026,
        Field24 = 1027,
        Field25 = 1028,
        Field26 = 1029,
        Field27 = 1030,
        Field28 = 1031,
        Field29 = 1032,
        Field30 = 1033,
        Field31 = 1034,
        Field32 = 1035,
        Field33 = 1036,
        Field34 = 1037,
        Field36 = 1038,
        Field72 = 1039,
        Field73 = 1040,
        Field74 = 1041,
        Field75 = 1042,
        Field76 = 1043,
        Field77 = 1044,
        Field78 = 1045,
        Field79 = 1046,
        Field80 = 1047,
        Field81 = 1048,
        Field82 = 1049,
        Field83 = 1050,
        Field84 = 1051,
        Field85 = 1052,
        Field86 = 1053,
        Field87 = 1054,
        Field88 = 1055,
        Field89 = 1056,
        Field90 = 1057,
        Field91 = 1058,
        FieldBarCode = 1059,
        FieldQRCode1 = 1060,
        FieldQRCode2 = 1061,
        FieldQRCode3 = 1062,
        FieldRemarks = 1063,
        FixedImagePrintData1 = 1064,
        FixedImagePrintData10 = 1065,
        FixedImagePrintData2 = 1066,
        FixedImagePrintData3 = 1067,
        FixedImagePrintData4 = 1068,
        FixedImagePrintData5 = 1069,
        FixedImagePrintData6 = 1070,
        FixedImagePrintData7 = 1071,
        FixedImagePrintData8 = 1072,
        FixedImagePrintData9 = 1073,
        /// <summary>
        /// FixedTextN codes follow name order too, so FixedText10 (1075) comes before FixedText2
        /// (1085).
        /// </summary>
        FixedText1 = 1074,
        FixedText10 = 1075,
        FixedText11 = 1076,
        FixedText12 = 1077,
        FixedText13 = 1078,
        FixedText14 = 1079,
        FixedText15 = 1080,
        FixedText16 = 1081,
        FixedText17 = 1082,
        FixedText18 = 1083,
        FixedText19 = 1084,
        FixedText2 = 1085,
        FixedText20 = 1086,
        FixedText3 = 1087,
        FixedText4 = 1088,
        FixedText5 = 1089,
        FixedText6 = 1090,
        FixedText7 = 1091,
        FixedText8 = 1092,
        FixedText9 = 1093,
        GTIN = 1094,
        Graphic = 1095,
        HAIL = 1096,
        HAIW = 1097,
        HRI = 1098,
        Hline = 1099,
        I1 = 1100,
        I2 = 1101,
        I3 = 1102,
        I4 = 1103,
        I5 = 1104,
        ITSCustomBarCode = 1105,
        IdCode = 1106,
        Ingredient = 1107,
        /// <summary>
        /// InterationDescription1 to InterationDescription7 (1108 to 1114) and
        /// InternationDescription (1115) are distinct names with distinct codes, so exact spelling
        /// decides which code a name lookup returns.
        /// </summary>
        InterationDescription1 = 1108,
        InterationDescription2 = 1109,
        InterationDescription3 = 1110,
        InterationDescription4 = 1111,
        InterationDescription5 = 1112,
        InterationDescription6 = 1113,
        InterationDescription7 = 1114,
        InternationDescription = 1115,
        JNECode = 1116,
        Kind = 1117,
        LabelClientMessage = 1118,
        LeftVline = 1119,
        Line = 1120,
        Line1 = 1121,
        Line1S = 1122,
        Line2 = 1123,
        Line2S = 1124,
        Line3 = 1125,
        Line3S = 1126,
        Line4 = 1127,
        Line4S = 1128,
        Line5 = 1129,
        Line5S = 1130,
        LotNumber = 1131,
        MYHorizontalLine = 1132,
        MYQRCode_1 = 1133,
        MYQRCode_2 = 1134,
        MYQRCode_3 = 1135,
        MYQRCode_4 = 1136,
        MYSelfDefine_1 = 1137,
        MYSelfDefine_2 = 1138,
        MYVerticalLine_1 = 1139,
        MYVerticalLine_2 = 1140,
        MYVerticalLine_3 = 1141,
        MYVerticalLine_4 = 1142,
        MYVerticalLine_5 = 1143,
        Message2 = 1144,
        MiddleHistoryCount = 1145,
        Money = 1146,
        Money2 = 1147,
        MoneyBeforeDiscount = 1148,
        MultiImage1 = 1149,
        MultiImage10 = 1150,
        MultiImage2 = 1151,
        MultiImage3 = 1152,
        MultiImage4 = 1153,
        MultiImage5 = 1154,
        MultiImage6 = 1155,
        MultiImage7 = 1156,
        MultiImage8 = 1157,
        MultiImage9 = 1158,
        NAME = 1159,
        NumberOfPieces = 1160,
        /// <summary>
        /// NutritionItemNDataM codes follow name order, not N. NutritionItem10Data1 is 1161 while
        /// NutritionItem1Data1 is 1181.
        /// </summary>
        NutritionItem10Data1 = 1161,
        NutritionItem10Data2 = 1162,
        NutritionItem11Data1 = 1163,
        NutritionItem11Data2 = 1164,
        NutritionItem12Data1 = 1165,
        NutritionItem12Data2 = 1166,
        NutritionItem13Data1 = 1167,
        NutritionItem13Data2 = 1168,
        NutritionItem14Data1 = 1169,
        NutritionItem14Data2 = 1170,
        NutritionItem15Data1 = 1171,
        NutritionItem15Data2 = 1172,
        NutritionItem16Data1 = 1173,
        NutritionItem16Data2 = 1174,
        NutritionItem17Data1 = 1175,
        NutritionItem17Data2 = 1176,
        NutritionItem18Data1 = 1177,
        NutritionItem18Data2 = 1178,
        NutritionItem19Data1 = 1179,
        NutritionItem19Data2 = 1180,
        NutritionItem1Data1 = 1181,
        NutritionItem1Data2 = 1182,
        NutritionItem20Data1 = 1183,
        NutritionItem20Data2 = 1184,
        NutritionItem21Data1 = 1185,
        NutritionItem21Data2 = 1186,
        NutritionItem22Data1 = 1187,
        NutritionItem22Data2 = 1188,
        NutritionItem23Data1 = 1189,
        NutritionItem23Data2 = 1190,
        NutritionItem24Data1 = 1191,
        NutritionItem24Data2 = 1192,
        NutritionItem25Data1 = 1193,
        NutritionItem25Data2 = 1194,
        NutritionItem26Data1 = 1195,
        NutritionItem26Data2 = 1196,
        NutritionItem27Data1 = 1197,
        NutritionItem27Data2 = 1198,
        NutritionItem28Data1 = 1199,
        NutritionItem28Data2 = 1200,
        NutritionItem29Data1 = 1201,
        NutritionItem29Data2 = 1202,
        NutritionItem2Data1 = 1203,
        NutritionItem30Data1 = 1204,
        NutritionItem30Data2 = 1205,
        NutritionItem31Data1 = 1206,
        NutritionItem31Data2 = 1207,
        NutritionItem32Data1 = 1208,
        NutritionItem32Data2 = 1209,
        NutritionItem33Data1 = 1210,
        NutritionItem33Data2 = 1211,
        NutritionItem34Data1 = 1212,
        NutritionItem34Data2 = 1213,
        NutritionItem35Data1 = 1214,
        NutritionItem35Data2 = 1215,
        NutritionItem36Data1 = 1216,
        NutritionItem36Data2 = 1217,
        NutritionItem37Data1 = 1218,
        NutritionItem37Data2 = 1219,
        NutritionItem38Data1 = 1220,
        NutritionItem38Data2 = 1221,
        NutritionItem39Data1 = 1222,
        NutritionItem39Data2 = 1223,
        NutritionItem3Data1 = 1224,
        NutritionItem3Data2 = 1225,
        NutritionItem40Data1 = 1226,
        NutritionItem40Data2 = 1227,
        NutritionItem41Data1 = 1228,
        NutritionItem41Data2 = 1229,
        NutritionItem42Data1 = 1230,
        NutritionItem42Data2 = 1231,
        NutritionItem43Data1 = 1232,
        NutritionItem43Data2 = 1233,
        NutritionItem44Data1 = 1234,
        NutritionItem44Data2 = 1235,
        NutritionItem45Data1 = 1236,
        NutritionItem45Data2 = 1237,
        NutritionItem46Data1 = 1238,
        NutritionItem46Data2 = 1239,
        NutritionItem47Data1 = 1240,
        NutritionItem47Data2 = 1241,
        NutritionItem48Data1 = 1242,
        NutritionItem48Data2 = 1243,
        NutritionItem49Data1 = 1244,
        NutritionItem49Data2 = 1245,
        NutritionItem4Data1 = 1246,
        NutritionItem4Data2 = 1247,
        NutritionItem5Data1 = 1248,
        NutritionItem5Data2 = 1249,
        NutritionItem6Data1 = 1250,
        NutritionItem6Data2 = 1251,
        NutritionItem7Data1 = 1252,
        NutritionItem7Data2 = 1253,
        NutritionItem8Data1 = 1254,
        NutritionItem8Data2 = 1255,
        NutritionItem9Data1 = 1256,
        NutritionItem9Data2 = 1257,
        OriginCountry = 1258,
        OriginPlace = 1259,
        OverlayFieldReference = 1260,
        OverlayFile = 1261,
        OverlayFileFuture = 1262,
        OverlayFirmware = 1263,
        OverlayFormat = 1264,
        OverlayImage = 1265,
        OverlayPicture = 1266,
        OverlayPictureFile = 1267,
        OverlayPictureFlash = 1268,
        OverlayPictureRam = 1269,
        OverlayPictureRamFile = 1270,
        PLUText33 = 1271,
        PLUText34 = 1272,
        PLUText35 = 1273,
        PLUText36 = 1274,
        PLUText37 = 1275,
        PLUText38 = 1276,
        PLUText39 = 1277,
        PLUText40 = 1278,
        PLUText41 = 1279,
        PLUText42 = 1280,
        PLUText43 = 1281,
        PLUText44 = 1282,
        PLUText45 = 1283,
        PLUText46 = 1284,
        PLUText47 = 1285,
        PLUText48 = 1286,
        PackCountOfSubOrGrandTotal = 1287,
        PackDate = 1288,
        PackTime = 1289,
        PackageNumber = 1290,
        PacketSize = 1291,
        PackingDate = 1292,
        PackingTime = 1293,
        PhoneNo = 1294,
        Picture = 1295,
        PictureFromFile = 1296,
        PlaceOfOrigin = 1297,
        PostCode = 1298,
        PreloadedFirmware = 1299,
        PreloadedFormatFile = 1300,
        PreservationTemperature = 1301,
        PreservedTemperature = 1302,
        Price2 = 1303,
        PriceFor = 1304,
        PriceFor2 = 1305,
        PriceFor3 = 1306,
        PricePerUnitQuantity = 1307,
        PricePerUnitQuantity2 = 1308,
        PricePerUnitQuantityBeforeDiscount = 1309,
        PriceQuantity = 1310,
        PriceQuantity2 = 1311,
        PriceRequired = 1312,
        PriceRequired2 = 1313,
        PriceWeight = 1314,
        PriceWeight2 = 1315,
        PrintData1 = 1316,
        PrintData10 = 1317,
        PrintData11 = 1318,
        PrintData12 = 1319,
        PrintData13 = 1320,
        PrintData14 = 1321,
        PrintData15 = 1322,
        PrintData16 = 1323,
        PrintData17 = 1324,
        PrintData18 = 1325,
        PrintData19 = 1326,
        PrintData2 = 1327,
        PrintData20 = 1328,
        PrintData3 = 1329,
        PrintData4 = 1330,
        PrintData5 = 1331,
        PrintData6 = 1332,
        PrintData7 = 1333,
        PrintData8 = 1334,
        PrintData9 = 1335,
        PrintDate = 1336,
        PrintTime = 1337,
        ProgrammableCode128Carton = 1338,
        ProgrammableCode128CartonText = 1339,
        QrCodeExternal = 1340,
        QuantityPrice = 1341,
        QuantityPrice2 = 1342,
        QuantityUnit = 1343,
        Race1 = 1344,
        RaisedInCountry1 = 1345,
        RearingCountry = 1346,
        RearingMethodName = 1347,
        ReceiversName = 1348,
        RecipientName = 1349,
        RefferenceNumber = 1350,
        Remarks = 1351,
        RightVline = 1352,
        RotationPolygon = 1353,
        SCOUNT = 1354,
        SUBCODE = 1355,
        SUBGROUP = 1356,
        SecondaryPrice = 1357,
        SecondaryUnitPrice = 1358,
        SelectedDescriptionIdCodeAfterWeighing = 1359,
        SellByTimeDate = 1360,
        SellByTimeTime = 1361,
        SerialNumberAscii = 1362,
        SiteName = 1363,
        SlaughterCountry = 1364,
        SlaughterHouse = 1365,
        SlaughteredInCountry = 1366,
        SlaughterhouseName = 1367,
        SubTotalOrGrandTotalPrice = 1368,
        SubTotalOrGrandTotalWeight = 1369,
        TasteByDate = 1370,
        TasteByTimeDate = 1371,
        Time = 1372,
        Time1 = 1373,
        TopHline = 1374,
        TotalMoney = 1375,
        TotalPackCount = 1376,
        TotalPricePriceQuantity = 1377,
        TotalPricePriceWeight = 1378,
        TraceabilityNumber = 1379,
        /// <summary>
        /// UNKNOWN_n members are ordinary codes from 1380 to 1468 in name order. The suffix is only
        /// part of the name: UNKNOWN_112 is 1384.
        /// </summary>
        UNKNOWN_0 = 1380,
        UNKNOWN_1 = 1381,
        UNKNOWN_10 = 1382,
        UNKNOWN_11 = 1383,
        UNKNOWN_112 = 1384,
        UNKNOWN_113 = 1385,
        UNKNOWN_114 = 1386,
        UNKNOWN_115 = 1387,
        UNKNOWN_116 = 1388,
        UNKNOWN_117 = 1389,
        UNKNOWN_13 = 1390,
        UNKNOWN_14 = 1391,
        UNKNOWN_15 = 1392,
        UNKNOWN_152 = 1393,
        UNKNOWN_155 = 1394,
        UNKNOWN_2 = 1395,
        UNKNOWN_24 = 1396,
        UNKNOWN_25 = 1397,
        UNKNOWN_258 = 1398,
        UNKNOWN_259 = 1399,
        UNKNOWN_26 = 1400,
        UNKNOWN_260 = 1401,
        UNKNOWN_261 = 1402,
        UNKNOWN_262 = 1403,
        UNKNOWN_263 = 1404,
        UNKNOWN_264 = 1405,
        UNKNOWN_265 = 1406,
        UNKNOWN_266 = 1407,
        UNKNOWN_267 = 1408,
        UNKNOWN_268 = 1409,
        UNKNOWN_269 = 1410,
        UNKNOWN_27 = 1411,
        UNKNOWN_270 = 1412,
        UNKNOWN_271 = 1413,
        UNKNOWN_272 = 1414,
        UNKNOWN_273 = 1415,
        UNKNOWN_278 = 1416,
        UNKNOWN_279 = 1417,
        UNKNOWN_28 = 1418,
        UNKNOWN_280 = 1419,
        UNKNOWN_281 = 1420,
        UNKNOWN_282 = 1421,
        UNKNOWN_283 = 1422,
        UNKNOWN_29 = 1423,
        UNKNOWN_3 = 1424,
        UNKNOWN_30 = 1425,
        UNKNOWN_31 = 1426,
        UNKNOWN_32 = 1427,
        UNKNOWN_33 = 1428,
        UNKNOWN_34 = 1429,
        UNKNOWN_36 = 1430,
        UNKNOWN_37 = 1431,
        UNKNOWN_38 = 1432,
        UNKNOWN_39 = 1433,
        UNKNOWN_4 = 1434,
        UNKNOWN_40 = 1435,
        UNKNOWN_41 = 1436,
        UNKNOWN_42 = 1437,
        UNKNOWN_43 = 1438,
        UNKNOWN_44 = 1439,
        UNKNOWN_45 = 1440,
        UNKNOWN_48 = 1441,
        UNKNOWN_5 = 1442,
        UNKNOWN_54 = 1443,
        UNKNOWN_55 = 1444,
        UNKNOWN_57 = 1445,
        UNKNOWN_6 = 1446,
        UNKNOWN_72 = 1447,
        UNKNOWN_73 = 1448,
        UNKNOWN_74 = 1449,
        UNKNOWN_75 = 1450,
        UNKNOWN_76 = 1451,
        UNKNOWN_77 = 1452,
        UNKNOWN_78 = 1453,
        UNKNOWN_79 = 1454,
        UNKNOWN_8 = 1455,
        UNKNOWN_80 = 1456,
        UNKNOWN_81 = 1457,
        UNKNOWN_82 = 1458,
        UNKNOWN_83 = 1459,
        UNKNOWN_84 = 1460,
        UNKNOWN_85 = 1461,
        UNKNOWN_86 = 1462,
        UNKNOWN_87 = 1463,
        UNKNOWN_88 = 1464,
        UNKNOWN_89 = 1465,
        UNKNOWN_9 = 1466,
        UNKNOWN_90 = 1467,
        UNKNOWN_91 = 1468,
        Version = 1469,
        Vline = 1470,
        /// <summary>
        /// Weight2 (1471) and Price2 (1303) are high-block codes with no numeric tie to Weight (3)
        /// or Price (1).
        /// </summary>
        Weight2 = 1471,
        Weight2Required2 = 1472,
        /// <summary>
        /// Lower-case v1 to v10 sort after every capitalised name, hence codes 1473 to 1482, with
        /// v10 (1474) before v2 (1475).
        /// </summary>
        v1 = 1473,
        v10 = 1474,
        v2 = 1475,
        v3 = 1476,
        v4 = 1477,
        v5 = 1478,
        v6 = 1479,
        v7 = 1480,
        v8 = 1481,
        v9 = 1482,
        /// <summary>
        /// NutritionItem2Data2 sits after v9 instead of beside NutritionItem2Data1 (1203), which
        /// leaves every earlier code unchanged; 1483 is the highest code in the type.
        /// </summary>
        NutritionItem2Data2 = 1483,
    }
}
