/*
 * A single bit, 128; Disable is 0, with that bit cleared.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapInfomatStatusTypes
    {
        Disable = 0,

        Enable = 128,
    }
}
