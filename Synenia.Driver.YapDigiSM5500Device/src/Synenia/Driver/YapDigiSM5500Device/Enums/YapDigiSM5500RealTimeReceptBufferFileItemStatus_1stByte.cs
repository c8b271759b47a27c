/*
 * Names the bits of the first item status byte, so one byte can be tested or combined as flags.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    using System;

    [Flags]
    public enum YapDigiSM5500RealTimeReceptBufferFileItemStatus_1stByte
    {
        Items = 0x01,
        Rebate = 0x02,
        Correction = 0x04,
        Refunded = 0x08,
        Sale = 0x10,
        TaxType = 0x20,
        Tax = 0x40
    }
}
