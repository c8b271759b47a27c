/*
 * Font style values are marked as flags, with Normal as zero.
 */
using System;

namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    [Flags]
    public enum YapDigiDPSFontStyleTypes
    {
        Normal = 0,
        Frame = 1,
        Invert = 2,
        Underline = 3,
        Bold = 4
    }
}
