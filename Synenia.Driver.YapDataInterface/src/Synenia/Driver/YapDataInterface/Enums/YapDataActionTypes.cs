/*
 * Whether data is written or read; Unknown is zero.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapDataActionTypes {Unknown, Write, Read};
}
