/*
 * Bits 8 and 16; PlaylistUpdated is 0, with neither bit set.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapInfomatPlaylistStatusTypes
    {
        PlaylistUpdated = 0,

        NeedUpdate = 8,

        UpdateFailed = 16,
    }
}
