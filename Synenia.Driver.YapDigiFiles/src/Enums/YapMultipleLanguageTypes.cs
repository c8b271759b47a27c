/*
 * Enumerates the languages a scale can switch between; no member has an explicit value, so each
 * number is its position in the list.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Languages a scale can switch between.
    /// </summary>
    public enum YapMultipleLanguageTypes
    {
        /// <summary>
        /// English is 0 and Vietnamese 24; inserting or reordering members shifts these numbers.
        /// </summary>
        English,
        Arabic,
        Croatian,
        Czech,
        Dutch,
        Farsi,
        Finnish,
        French,
        German,
        Greek,
        Indonesian,
        Italian,
        Japanese,
        Korean,
        Malay,
        Norwegian,
        Polish,
        Portuguese,
        Russian,
        SimplifedChinese,
        Spanish,
        Swedish,
        Thai,
        TraditionalChinese,
        Vietnamese
    }
}
