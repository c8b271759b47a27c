/*
 * Names the bits of the fourth item status byte as flags; all eight bits are used, so any byte
 * value maps to some combination.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    using System;

    [Flags]
    public enum YapDigiSM5500RealTimeReceptBufferFileItemStatus_4rdByte
    {
        READFlagForRealTime = 0x01,
        ClearFlagInZMode = 0x02,
        ItemExcludedFromCustomerDiscount = 0x04,
        OrderItem = 0x08,
        UpdateAmountToReport = 0x10,
        UpdateQuantityToReport = 0x20,
        TracebilityClearFlagInZMode = 0x40,
        VoidUnsoldItem = 0x80
    }
}
