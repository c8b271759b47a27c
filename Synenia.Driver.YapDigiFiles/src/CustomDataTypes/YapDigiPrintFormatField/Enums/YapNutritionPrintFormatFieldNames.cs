/*
 * Nutrition field codes 0 to 101 without gaps. They hold five serving and portion fields and three
 * energy fields, then nutrients each followed by its Percentage member, ending with thirteen Free
 * slots. The same names exist in YapFieldNames at this value plus 156, so converting by name or by
 * adding 156 reaches the same member there.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Values are plain codes, so casting one straight to YapFieldNames keeps the number and loses
    /// the name: Salt (18) would become ShopInternalScaleNumber there.
    /// </summary>
    public enum YapNutritionPrintFormatFieldNames
    {
        ServingSize = 0,

        ServingContainer = 1,

        SelectionOf100 = 2,

        UnitWeightPortion = 3,

        NumberOfPortions = 4,

        EnergykCal = 5,

        EnergykJ = 6,

        EnergyPercentage = 7,

        /// <summary>
        /// From TotalFat (8) on, each nutrient takes an even code and its percentage the following
        /// odd one. For a nutrient code n the percentage is n + 1, for example Iron 56 and
        /// IronPercentage 57.
        /// </summary>
        TotalFat = 8,

        TotalFatPercentage = 9,

        SaturatedFat = 10,

        SaturatedFatPercentage = 11,

        Carbohydrate = 12,

        CarbohydratePercentage = 13,

        Sugars = 14,

        SugarsPercentage = 15,

        Protein = 16,

        ProteinPercentage = 17,

        Salt = 18,

        SaltPercentage = 19,

        VitaminA = 20,

        VitaminAPercentage = 21,

        VitaminD = 22,

        VitaminDPercentage = 23,

        VitaminE = 24,

        VitaminEPercentage = 25,

        VitaminK = 26,

        VitaminKPercentage = 27,

        VitaminC = 28,

        VitaminCPercentage = 29,

        Thiamine = 30,

        ThiaminePercentage = 31,

        Riboflavin = 32,

        RiboflavinPercentage = 33,

        Niacin = 34,

        NiacinPercentage = 35,

        VitaminB6 = 36,

        VitaminB6Percentage = 37,

        FolicAcid = 38,

        FolicAcidPercentage = 39,

        VitaminB12 = 40,

        VitaminB12Percentage = 41,

        Biotin = 42,

        BiotinPercentage = 43,

        PantothenicAcid = 44,

        PantothenicAcidPercentage = 45,

        Potassium = 46,

        PotassiumPercentage = 47,

        Chloride = 48,

        ChloridePercentage = 49,

        Calcium = 50,

        CalciumPercentage = 51,

        Phosphorus = 52,

        PhosphorusPercentage = 53,

        Magnesium = 54,

        MagnesiumPercentage = 55,

        Iron = 56,

        IronPercentage = 57,

        Zinc = 58,

        ZincPercentage = 59,

        Copper = 60,

        CopperPercentage = 61,

        Manganese = 62,

        ManganesePercentage = 63,

        Fluoride = 64,

        FluoridePercentage = 65,

        Selenium = 66,

        SeleniumPercentage = 67,

        Chromium = 68,

        ChromiumPercentage = 69,

        Molybdenum = 70,

        MolybdenumPercentage = 71,

        Iodine = 72,

        IodinePercentage = 73,

        DietaryFiber = 74,

        DietaryFiberPercentage = 75,

        /// <summary>
        /// The Free slots continue the pairing: FreeN is 74 + 2N and its percentage is 75 + 2N, so
        /// Free13 is 100 and Free13Percentage is 101.
        /// </summary>
        Free1 = 76,

        Free1Percentage = 77,

        Free2 = 78,

        Free2Percentage = 79,

        Free3 = 80,

        Free3Percentage = 81,

        Free4 = 82,

        Free4Percentage = 83,

        Free5 = 84,

        Free5Percentage = 85,

        Free6 = 86,

        Free6Percentage = 87,

        Free7 = 88,

        Free7Percentage = 89,

        Free8 = 90,

        Free8Percentage = 91,

        Free9 = 92,

        Free9Percentage = 93,

        Free10 = 94,

        Free10Percentage = 95,

        Free11 = 96,

        Free11Percentage = 97,

        Free12 = 98,

        Free12Percentage = 99,

        Free13 = 100,
        
        Free13Percentage = 101,
    }
}
