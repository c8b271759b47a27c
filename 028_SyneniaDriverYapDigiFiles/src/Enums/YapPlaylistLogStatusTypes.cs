namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// PartialScreen is 2, not 1; code 1 has no member.
    /// </summary>
    public enum YapPlaylistLogStatusScreenTypes
    {
        FullScreen = 0,

        PartialScreen = 2,
    }
}

namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPlaylistLogStatusResultTypes
    {
        Success = 0,

        InterruptByPLU = 1,

        InterruptByOther = 2,

        FileNotFound = 3,
    }
}
