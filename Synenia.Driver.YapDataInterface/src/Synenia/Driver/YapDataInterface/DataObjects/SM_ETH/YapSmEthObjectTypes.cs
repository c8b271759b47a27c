/*
 * Tags the SM_ETH object kinds. Unknown is value 0, the enum default.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public enum YapSmEthObjectTypes
    {
        Unknown,
        File,
        Device,
        ConfigFile,
        PLU
    }
}
