/*
 * Steps sit around ST (6): MinusN is 6 - N and PlusN is 6 + N, so Minus2 is 4; 0 is Unknown.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapFilmLengthTypes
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
