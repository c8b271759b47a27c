/*
 * Codes 0 to 9 run without gaps. This is not a flags type, so WeightOrQuantity (3) is a code of
 * its own, not Weight combined with Quantity.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapFlexiBarcodeProgramDataTypes
    {
        Weight = 0,

        Quantity = 1,

        UnitPrice = 2,

        WeightOrQuantity = 3,

        TotalPrice = 4,

        OriginalPrice = 5,

        UserProgrammable = 6,

        MachineCode = 7,

        ReceiptNumberOrItemLabelNumber = 8,

        TotalLabelNumber = 9,
    }
}
