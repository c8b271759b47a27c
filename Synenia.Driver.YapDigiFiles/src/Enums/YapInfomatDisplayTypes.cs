/*
 * Bits 2 and 4; Internal is 0, so HasFlag(Internal) always returns true.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapInfomatDisplayTypes
    {
        Internal = 0,

        External = 2,

        TFT_Display = 4,
    }
}
