/*
 * Style flags combine by OR, for example Bold | Underline is 5; Normal and None both name 0, with
 * no style bit set.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapFontStyleTypes
    {
        Normal = 0, // 0000 0000

        Bold = 1, // 0000 0001

        Italic = 2, // 0000 0010

        Underline = 4, // 0000 0100

        Invert = 8, // 0000 1000

        Frame = 16, // 0001 0000

        // Another name callers give the plain style.
        None = Normal,
    }
}
