/*
 * Lists the discount kinds a PLU can carry, with aliases sharing one numeric value.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Kind of discount set on a PLU.
    /// </summary>
    public enum YapDiscountTypes
    {
        None = 0,
        NONE = None,
        NoDiscount = None,
        FixedUnitPrice,
        UNIT_PRICE_REDUCTION = FixedUnitPrice,
        FixedPrice,
        ABSOLUTE_REDUCTION = FixedPrice,
        Percentage,
        PERCENTAGE_REDUCTION = Percentage,
        /// <summary>
        /// Aliases take no value of their own, so DiscountUnitPrice is 4.
        /// </summary>
        DiscountUnitPrice,
        DiscountPrice,
        DiscountPercent,
        DiscountOff
    }
}
