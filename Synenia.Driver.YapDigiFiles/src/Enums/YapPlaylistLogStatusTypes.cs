/*
 * Screen and result codes kept as two enums, each using -1 for Unknown below its coded range.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPlaylistLogStatusScreenTypes
    {
        Unknown = -1,

        FullScreen = 0,

        /// <summary>
        /// PartialScreen is 2, and code 1 has no name.
        /// </summary>
        PartialScreen = 2,
    }
}

namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPlaylistLogStatusResultTypes
    {
        Unknown = -1,

        Success = 0,

        InterruptByPLU = 1,

        InterruptByOther = 2,

        FileNotFound = 3,
    }
}
