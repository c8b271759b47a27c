/*
 * Numbers 25 languages without gaps, from English at 1 to Thai at 25. No member has the value 0,
 * so a default-initialized value of this type matches no named language.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    public enum YapDigiSm5500MultipleLanguageTypes
    {
        English = 1,
        Simplifed_Chinese = 2,
        Traditional_Chinese = 3,
        Japanese = 4,
        Korean = 5,
        Malay = 6,
        Indonesian = 7,
        Vietnamese = 8,
        French = 9,
        German = 10,
        Dutch = 11,
        Greek = 12,
        Spanish = 13,
        Italian = 14,
        Polish = 15,
        Portuguese = 16,
        Swedish = 17,
        Norwegian = 18,
        Finnish = 19,
        Croatian = 20,
        Russian = 21,
        Czech = 22,
        Arabic = 23,
        Farsi = 24,
        Thai = 25
    }
}
