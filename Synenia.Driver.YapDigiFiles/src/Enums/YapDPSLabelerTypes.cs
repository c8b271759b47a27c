/*
 * MainLabeler is 1 and SubLabeler is 2; default(YapDPSLabelerTypes) is 0, which has no name.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapDPSLabelerTypes
    {
        MainLabeler = 1,

        SubLabeler = 2,
    }
}
