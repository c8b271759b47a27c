/*
 * Names the bits of the second item status byte as flags; paired names such as the two prepack
 * modes are separate bits, so both may be set.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    using System;

    [Flags]
    public enum YapDigiSM5500RealTimeReceptBufferFileItemStatus_2ndByte
    {
        StepDiscount = 0x01,
        PriceBase = 0x02,
        AdditionOrSubtractionCommandOfRecordDataToTheFile_SubtractionOperation = 0x04,
        AdditionOrSubtractionCommandOfRecordDataToTheFile_PrepackMode = 0x08,
        ManualPrepackRepack_Prepack = 0x10,
        ManualPrepackRepack_Repack = 0x20,
        Label2ndPrinting = 0x40,
        ManualWeight = 0x80
    }
}
