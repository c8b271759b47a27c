/*
 * Four flag bits, 1, 2, 4 and 8; All (15) sets every one and None (0) sets none.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapPresetGroupNameStatusTypes
    {
        None = 0,

        PresetGroupName1Allow = 1,

        PresetGroupName2Allow = 2,

        PresetGroupName3Allow = 4,

        PresetGroupName4Allow = 8,

        All = 15,
    }
}
