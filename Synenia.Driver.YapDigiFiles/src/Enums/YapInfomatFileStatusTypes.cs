/*
 * Bits 32 and 64; FileUpdated is 0, with neither bit set.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapInfomatFileStatusTypes
    {
        FileUpdated = 0,

        NeedUpdate = 32,

        UpdateFailed = 64,
    }
}
