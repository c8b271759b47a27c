using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.YapDevice
{
    /// <summary>
    /// Encodings the application itself works in.
    /// </summary>
    public static class ApplicationCodePages
    {
        public const YapEncodingTypes AplicationCodePageUTF8 = YapEncodingTypes.UTF_8;
    }
}
