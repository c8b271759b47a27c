/*
 * Label codes: 0 means no label, under several alias names. T1 to T12 take 1 to 12, S 13, A to C
 * 14 to 16 and F1 to F100 17 to 116. Named labels then follow from 117 to 195 in ordinal name
 * order. Every member has an explicit code, and the aliases add none.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapLabelTypes
    {
        ////T and S: Traditional labels

        Unknown = 0,

        /// <summary>
        /// NoLabel, Nope, Unused, None and NotUsed are all 0. Parsing accepts each name, ToString
        /// on 0 may return any of them, and a switch can list only one as a case label.
        /// </summary>
        NoLabel = Unknown,

        /// <summary>
        /// T labels are numbered by value: TN is N for N from 1 to 12.
        /// </summary>
        T1 = 1,

        T2 = 2,

        T3 = 3,

        T4 = 4,

        T5 = 5,

        T6 = 6,

        T7 = 7,

        T8 = 8,

        T9 = 9,

        T10 = 10,

        T11 = 11,

        T12 = 12,

        S = 13,

        ////A~C: DP label range

        A = 14,

        B = 15,

        C = 16,

        ////F1:POD Label range

        F1 = 17,

        /// <summary>
        /// F2 to F100 continue the run begun by F1 (17): FN is 16 + N, so F50 is 66 and F100 is
        /// 116, the last code before the named labels.
        /// </summary>
        F2 = 18,

        F3 = 19,

        F4 = 20,

        F5 = 21,

        F6 = 22,

        F7 = 23,

        F8 = 24,

        F9 = 25,

        F10 = 26,

        F11 = 27,

        F12 = 28,

        F13 = 29,

        F14 = 30,

        F15 = 31,

        F16 = 32,

        F17 = 33,

        F18 = 34,

        F19 = 35,

        F20 = 36,

        F21 = 37,

        F22 = 38,

        F23 = 39,

        F24 = 40,

        F25 = 41,

        F26 = 42,

        F27 = 43,

        F28 = 44,

        F29 = 45,

        F30 = 46,

        F31 = 47,

        F32 = 48,

        F33 = 49,

        F34 = 50,

        F35 = 51,

        F36 = 52,

        F37 = 53,

        F38 = 54,

        F39 = 55,

        F40 = 56,

        F41 = 57,

        F42 = 58,

        F43 = 59,

        F44 = 60,

        F45 = 61,

        F46 = 62,

        F47 = 63,

        F48 = 64,

        F49 = 65,

        F50 = 66,

        F51 = 67,

        F52 = 68,

        F53 = 69,

        F54 = 70,

        F55 = 71,

        F56 = 72,

        F57 = 73,

        F58 = 74,

        F59 = 75,

        F60 = 76,

        F61 = 77,

        F62 = 78,

        F63 = 79,

        F64 = 80,

        F65 = 81,

        F66 = 82,

        F67 = 83,

        F68 = 84,

        F69 = 85,

        F70 = 86,

        F71 = 87,

        F72 = 88,

        F73 = 89,

        F74 = 90,

        F75 = 91,

        F76 = 92,

        F77 = 93,

        F78 = 94,

        F79 = 95,

        F80 = 96,

        F81 = 97,

        F82 = 98,

        F83 = 99,

        F84 = 100,

        F85 = 101,

        F86 = 102,

        F87 = 103,

        F88 = 104,

        F89 = 105,

        F90 = 106,

        F91 = 107,

        F92 = 108,

        F93 = 109,

        F94 = 110,

        F95 = 111,

        F96 = 112,

        F97 = 113,

        F98 = 114,

        F99 = 115,

        F100 = 116,
        // The label used when a PLU names none: the first POD label.
        Label1 = F1,
        // Other names of "no label" used by the SM TCP jobs.
        Nope = Unknown,
        /// <summary>
        /// Label1, defined above, is F1 (17), not 1; the member whose code is 1 is T1.
        /// </summary>
        Unused = Unknown,
        // Other names of "no label" used by the SMFTP PLU jobs.
        None = Unknown,
        NotUsed = Unknown,
        // Names the DPS drivers (025-027) use.
        AdditiveName = 117,
        /// <summary>
        /// The named labels run from AdditiveName (117) to WeighingTimes (195) in ordinal name
        /// order. That is why FL10 (135) comes before FL2 (138) and SEquivalentClient (177) before
        /// Salt (178).
        /// </summary>
        Address = 118,
        AdvertisingMessgae = 119,
        Age = 120,
        BirthDate = 121,
        Brand = 122,
        CarbohydrateOrLoSolt = 123,
        CenterName = 124,
        ClassName = 125,
        ClientCode = 126,
        ClientName = 127,
        Consumption = 128,
        ContentsWeight = 129,
        Empty = 130,
        Equivalent = 131,
        EquivalentClient = 132,
        ExpirationDate = 133,
        FL1 = 134,
        FL10 = 135,
        FL11 = 136,
        FL12 = 137,
        FL2 = 138,
        FL3 = 139,
        FL4 = 140,
        FL5 = 141,
        FL6 = 142,
        FL7 = 143,
        FL8 = 144,
        FL9 = 145,
        FirstManufacturerInfo = 146,
        Grade = 147,
        GroupCode = 148,
        Hormones = 149,
        IdNumberOriginal = 150,
        InformantTel = 151,
        /// <summary>
        /// Ingredients here is label code 152 and has no link to YapFieldNames.Ingredients (19);
        /// same-named members in different enums carry unrelated codes.
        /// </summary>
        Ingredients = 152,
        ManufacturingOrder = 153,
        Mart = 154,
        MethodDelivery = 155,
        Name = 156,
        NickNameCode = 157,
        NonHormones = 158,
        NonUseSaturatedFatty = 159,
        OriginCountry = 160,
        OriginRegion = 161,
        PackDate = 162,
        PackDateSellByDateTime = 163,
        PackTime = 164,
        Packing = 165,
        PackingInterval = 166,
        ProducedArea = 167,
        ProductName = 168,
        ProductPrice = 169,
        ProductPriceUnit = 170,
        ProductionDate = 171,
        ProductionTime = 172,
        ProtectInstructions = 173,
        Purchaser = 174,
        RawMaterialName = 175,
        RearingMethod = 176,
        SEquivalentClient = 177,
        Salt = 178,
        SaturatedFattyAcid = 179,
        SecondManufacturersInfo = 180,
        Sex = 181,
        ShelfLife = 182,
        Shipper = 183,
        StoresNumber = 184,
        Supplier = 185,
        Symbol = 186,
        Tare = 187,
        Tel = 188,
        Thawing = 189,
        /// <summary>
        /// TotalPrice (190) and TotalPrices (191) differ by one letter and are separate codes.
        /// </summary>
        TotalPrice = 190,
        TotalPrices = 191,
        UpperLongName = 192,
        UsedByDate = 193,
        VatRegistrationNumber = 194,
        WeighingTimes = 195,
    }
}
