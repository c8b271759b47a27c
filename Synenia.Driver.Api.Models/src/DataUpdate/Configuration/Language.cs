/*
 * Languages numbered from English = 1, with each later member one higher, so 0 has no name.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum Language
    {
        English = 1,

        /// <summary>
        /// Simplifed_Chinese is 2 only because of its position, so inserting or reordering members
        /// shifts every later number wherever the number is stored instead of the name.
        /// </summary>
        Simplifed_Chinese,

        Traditional_Chinese,

        Japanese,

        Korean,

        Malay,

        Indonesian,

        Vietnamese,

        French,

        German,

        Dutch,

        Greek,

        Spanish,

        Italian,

        Polish,

        Portuguese,

        Swedish,

        Norwegian,

        Finnish,

        Croatian,

        Russian,

        Czech,

        Arabic,

        Farsi,

        /// <summary>
        /// Thai closes the sequence at 25.
        /// </summary>
        Thai
    }
}
