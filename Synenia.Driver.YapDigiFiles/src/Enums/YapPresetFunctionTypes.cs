/*
 * Preset function codes from 0 to 81, each a plain identifier rather than a flag. Most codes
 * follow one another by one, but a few numbers are skipped, so a stored code in such a gap
 * converts to an enum value that Enum.IsDefined rejects and ToString prints as a number.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPresetFunctionTypes
    {
        Clear = 0,

        AdvertisementToBePrintedOut = 1,

        FixedPriceDiscount = 2,

        PricePercentageDiscount = 3,

        FixedUnitPrice = 4,

        UnitPricePercentage = 5,

        PackDateIsTodayDateAndNumbersOfDaysEntered = 6,
        ////7 Not Available
        SellByDateIsTodayDateAndNumbersOfDaysEntered = 8,

        /// <summary>
        /// Numbering continues without gaps from UnitSymbol (9) to TenderByVoucher (47).
        /// </summary>
        UnitSymbol = 9,

        QuantityForNonWeighItem = 10,

        PriceChange = 11,

        RefundItem = 12,

        ShopNameSet = 13,

        Logo = 14,

        PrintSelect = 15,

        Subtotal = 16,

        GrandTotal = 17,

        PackedQuantity = 18,

        PriceMarkdown = 19,

        PricePerMarkdown = 20,

        UpMarkdown = 21,

        UpPerMarkdown = 22,

        StoreUp = 23,

        Place = 24,

        LabelFormat1 = 25,

        LabelFormat2 = 26,

        PrepackNonAdd = 27,

        MainGroupNumber = 28,

        AutoPluCall = 29,

        ProgramScrollSequence = 30,

        SetManualWeight = 31,

        ItemCode = 32,

        NetContent = 33,

        EuroCurrencySwitch = 34,

        SwitchKey = 35,

        PriceKey = 36,

        ReferencePLU = 37,

        PrintKey = 38,

        PLUCall = 39,

        FlagCode = 40,

        NoSale = 41,

        TaxInfo = 42,

        UnitPriceOverridePassword = 43,

        ChangeMaingGroupcodeForAutoPLUcall = 44,

        PluQuantityAndPercentageHalf = 45,

        TenderBycheque = 46,

        TenderByVoucher = 47,

        /// <summary>
        /// IngredientSelection is 49; the step from TenderByVoucher (47) leaves 48 unnamed.
        /// </summary>
        IngredientSelection = 49,

        CustomerDiscount = 50,

        RestaurantDiscount = 51,

        StaffDiscount = 52,

        MultiSubtotal = 53,

        BlackTrading = 54,

        FloatingCustomer = 55,

        /// <summary>
        /// UsedForAccumulation is 57, after FloatingCustomer (55), so 56 is unnamed.
        /// </summary>
        UsedForAccumulation = 57,

        BatchPrinting = 58,

        Born = 59,

        Fatten = 60,

        Slaughter = 61,

        Cut = 62,

        Reference = 63,

        Origin = 64,

        Traceability = 65,

        TraceabilityLink = 66,

        WeightCheckingFunction = 67,

        PresetKeyPageShifting = 68,

        LabelOrReceiptSwitch = 69,

        ForBarcodeFormatHash21 = 70,

        TraceabilityUpdateFunction = 71,

        PluDeleteFunction = 72,

        // Names the SM5500 preset key jobs and function mappers use; Custom is a function code the mappers do not know.
        CustomFunction = 73,
        /// <summary>
        /// Custom and CustomFunction are one value, 73, so a comparison against either matches
        /// both, and ToString on 73 may return either name.
        /// </summary>
        Custom = CustomFunction,
        PriceKey2 = 74,
        PriceKeyInternal = 75,
        ForBarcodeFormatHash20 = 76,
        ForBarcodeFormatHash22 = 77,
        MultipleLanguage = 78,
        PrintContainerWeight = 79,
        OwnContainer = 80,
        Menu = 81,
    }
}
