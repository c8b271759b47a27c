/*
 * Flag bits 1, 2, 4, 32 and 128; for example, MiddleCD | LastCd is 3.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapFlexiBarcodeCheckDigitTypes
    {
        MiddleCD = 1,

        LastCd = 2,

        Code128 = 4,

        LastByte = 32,

        BarcodeTypeEAN = 128,
    }
}
