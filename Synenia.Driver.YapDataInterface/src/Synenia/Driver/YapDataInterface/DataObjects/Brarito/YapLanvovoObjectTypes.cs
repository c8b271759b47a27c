/*
 * Tags the Brarito object kinds. Unknown comes first, so it is value 0 and the enum default.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public enum YapLanvovoObjectTypes
    {
        Unknown,
        File,
        Device,
        Group,
        PLU_DigiScales,
        PLU_InScales,
        PLU_InSklad,
    }
}
