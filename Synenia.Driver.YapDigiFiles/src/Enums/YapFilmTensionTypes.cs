/*
 * Same layout as the film length steps: ST is 6, Plus3 is 9, Minus5 is 1 and Unknown is 0.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapFilmTensionTypes
    {
        Unknown = 0,

        Minus5 = 1,

        Minus4 = 2,

        Minus3 = 3,

        Minus2 = 4,

        Minus1 = 5,

        ST = 6,

        Plus1 = 7,

        Plus2 = 8,

        Plus3 = 9,

        Plus4 = 10,
    }
}
