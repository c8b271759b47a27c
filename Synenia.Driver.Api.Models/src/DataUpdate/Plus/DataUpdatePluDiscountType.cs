/*
 * PLU discount kinds with explicit values 0 to 15, where 7 is unused.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdatePluDiscountType
    {
        NoDiscount = 0,
        FreeItem = 1,
        UnitPriceDiscount = 2,
        UnitPricePercentageDiscount = 3,
        TotalPriceDiscount = 4,
        TotalPricePercentageDiscount = 5,
        FixedPriceDiscount = 6,
        /// <summary>
        /// WeightPercentagePublicity is 8, skipping 7, so no member equals 7.
        /// </summary>
        WeightPercentagePublicity = 8,
        AverageWeightOrPiecesPublicity = 9,
        PointSystemPublicity = 10,
        UnitPricePerPCSOrUniPricePerKG = 11,
        WeightPublicity = 12,
        QuantityFixedPriceDiscount = 13,
        Colli = 14,
        IssueCoupon = 15,
        /// <summary>
        /// None is an alias of NoDiscount, so both equal 0, the value of an unset field.
        /// </summary>
        None = NoDiscount
    }
}
