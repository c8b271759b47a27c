/*
 * Gives each named label field a fixed integer value. Every value is set explicitly and differs
 * from all others, so declaration order says nothing about the values, and casting a number back
 * gives at most one name. No member has the value zero, so a default or unset value matches no
 * field.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    public enum YapDigiDPSFieldNames
    {
        PLUNumber = 46,
        Price = 71,
        UnitPrice = 72,
        Weight = 47,
        Quantity = 48,
        PackedDate = 82,
        PackedTime = 84,
        CommodityName = 39,
        QuantitySymbol = 49,
        SellByDate = 83,
        SellByTime = 85,
        /// <summary>
        /// Barcode to Barcode5 run without a gap from 50 to 54.
        /// </summary>
        Barcode = 50,
        Barcode2 = 51,
        Barcode3 = 52,
        Barcode4 = 53,
        Barcode5 = 54,
        ShopName = 44,
        DiscountValue = 77,
        UsedByDate = 91,
        Logo = 56,
        Ingredients = 40,
        SpecialMessage = 41,
        /// <summary>
        /// Frame1 to Frame10 are contiguous, so FrameN is 127 + N; for example, Frame3 is 130.
        /// </summary>
        Frame1 = 128,
        Frame2 = 129,
        Frame3 = 130,
        Frame4 = 131,
        Frame5 = 132,
        Frame6 = 133,
        Frame7 = 134,
        Frame8 = 135,
        Frame9 = 136,
        Frame10 = 137,
        Tare = 142,
        /// <summary>
        /// Image1 to Image10 run from 57 to 66, so ImageN is 56 + N.
        /// </summary>
        Image1 = 57,
        Image2 = 58,
        Image3 = 59,
        Image4 = 60,
        Image5 = 61,
        Image6 = 62,
        Image7 = 63,
        Image8 = 64,
        Image9 = 65,
        Image10 = 66,
        PriceBeforeDiscount = 73,
        UnitPriceBeforeDiscount = 74,

        /// <summary>
        /// Text17 to Text20 take 108 to 111, below Text1's 112. The Text fields fill 108 to 127
        /// without a gap, but not in name order.
        /// </summary>
        Text1 = 112,
        Text2 = 113,
        Text3 = 114,
        Text4 = 115,
        Text5 = 116,
        Text6 = 117,
        Text7 = 118,
        Text8 = 119,
        Text9 = 120,
        Text10 = 121,
        Text11 = 122,
        Text12 = 123,
        Text13 = 124,
        Text14 = 125,
        Text15 = 126,
        Text16 = 127,
        Text17 = 108,
        Text18 = 109,
        Text19 = 110,
        Text20 = 111,
        Place = 43,
        AveragePrice = 153,
        AverageWeight = 152,
        Born = 188,
        Fatten = 189,
        Slaughter = 167,
        Cut = 169,
        Reference = 166,
        Origin = 187,
        StorageTemperature = 149,
        SerialNumber = 201,
        TraceabilityKind = 195,
        TraceabilityCategory = 196,
        TraceabilityBreed = 198,
        TraceabilityGTIN = 203,
        TraceabilityId = 202,
        Advertisement = 42,
        SecondUnitPrice = 80,
        SecondTotalPrice = 79,
        ProductionDate = 86,
        SlaughterInCountry = 168,
        CutInCountry = 170,
        /// <summary>
        /// Values from 1000 up sit far above every other member, whose highest value is 203. They
        /// run without a gap, so PLUTextN is 1001 + N; for example, PLUText16 is 1017.
        /// </summary>
        ProductionCode = 1000,
        ProductionNumber = 1001,
        PLUText1 = 1002,
        PLUText2 = 1003,
        PLUText3 = 1004,
        PLUText4 = 1005,
        PLUText5 = 1006,
        PLUText6 = 1007,
        PLUText7 = 1008,
        PLUText8 = 1009,
        PLUText9 = 1010,
        PLUText10 = 1011,
        PLUText11 = 1012,
        PLUText12 = 1013,
        PLUText13 = 1014,
        PLUText14 = 1015,
        PLUText15 = 1016,
        PLUText16 = 1017
    }
}
