using Synenia.Driver.YapDevice.Security.Enums;

namespace Synenia.Driver.YapDevice.Security
{
    /// <summary>
    /// Names the hash a device checks its data with.
    /// </summary>
    public class YapCheckSumVerifier
    {
        public YapHashTypes HashType { get; private set; }

        public YapCheckSumVerifier(YapHashTypes hashType)
        {
            HashType = hashType;
        }
    }
}
