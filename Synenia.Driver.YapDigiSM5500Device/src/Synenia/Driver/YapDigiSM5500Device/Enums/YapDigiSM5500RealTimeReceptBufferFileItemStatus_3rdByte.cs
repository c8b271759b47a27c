/*
 * Names the bits of the third item status byte as flags, each value a single bit from 0x01 to
 * 0x80.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    using System;

    [Flags]
    public enum YapDigiSM5500RealTimeReceptBufferFileItemStatus_3rdByte
    {
        TemporaryClose = 0x01,
        ExemptedFromDiscount = 0x02,
        PluPriceBase = 0x04,
        OriginatingInformation = 0x08,
        TrainingMode = 0x10,
        Colli = 0x20,
        ColliContentPlu = 0x40,
        VoidItem = 0x80
    }
}
