/*
 * Supplies the table that pairs the program's language values with the SM5500's own language
 * values, for the generic EnumMapper base class. Each of the 25 entries pairs two values with
 * matching names; only the two Chinese entries differ in spelling, with underscores on the device
 * side. Polish is the default in both directions.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;


namespace Synenia.Driver.YapDigiSM5500Device.Mappers
{
    public class Sm5500MultipleLanguageMapper : EnumMapper<YapMultipleLanguageTypes, YapDigiSm5500MultipleLanguageTypes>
    {
        /// <summary>
        /// The auto-property initializer builds one dictionary per mapper instance when the mapper
        /// is constructed. Keys must stay distinct, because a repeated key in a collection
        /// initializer makes Dictionary.Add throw ArgumentException, and construction would fail.
        /// The device values are distinct too, so no two program languages share one device value.
        /// A language added to only one of the two enums has no pair here until an entry is added.
        /// </summary>
        protected override Dictionary<YapMultipleLanguageTypes, YapDigiSm5500MultipleLanguageTypes> ForwardMapping { get; } =
            new Dictionary<YapMultipleLanguageTypes, YapDigiSm5500MultipleLanguageTypes>
            {
                {YapMultipleLanguageTypes.English, YapDigiSm5500MultipleLanguageTypes.English},
                {YapMultipleLanguageTypes.SimplifedChinese, YapDigiSm5500MultipleLanguageTypes.Simplifed_Chinese},
                {YapMultipleLanguageTypes.TraditionalChinese, YapDigiSm5500MultipleLanguageTypes.Traditional_Chinese},
                {YapMultipleLanguageTypes.Japanese, YapDigiSm5500MultipleLanguageTypes.Japanese},
                {YapMultipleLanguageTypes.Korean, YapDigiSm5500MultipleLanguageTypes.Korean},
                {YapMultipleLanguageTypes.Malay, YapDigiSm5500MultipleLanguageTypes.Malay},
                {YapMultipleLanguageTypes.Indonesian, YapDigiSm5500MultipleLanguageTypes.Indonesian},
                {YapMultipleLanguageTypes.Vietnamese, YapDigiSm5500MultipleLanguageTypes.Vietnamese},
                {YapMultipleLanguageTypes.French, YapDigiSm5500MultipleLanguageTypes.French},
                {YapMultipleLanguageTypes.German, YapDigiSm5500MultipleLanguageTypes.German},
                {YapMultipleLanguageTypes.Dutch, YapDigiSm5500MultipleLanguageTypes.Dutch},
                {YapMultipleLanguageTypes.Greek, YapDigiSm5500MultipleLanguageTypes.Greek},
                {YapMultipleLanguageTypes.Spanish, YapDigiSm5500MultipleLanguageTypes.Spanish},
                {YapMultipleLanguageTypes.Italian, YapDigiSm5500MultipleLanguageTypes.Italian},
                {YapMultipleLanguageTypes.Polish, YapDigiSm5500MultipleLanguageTypes.Polish},
                {YapMultipleLanguageTypes.Portuguese, YapDigiSm5500MultipleLanguageTypes.Portuguese},
                {YapMultipleLanguageTypes.Swedish, YapDigiSm5500MultipleLanguageTypes.Swedish},
                {YapMultipleLanguageTypes.Norwegian, YapDigiSm5500MultipleLanguageTypes.Norwegian},
                {YapMultipleLanguageTypes.Finnish, YapDigiSm5500MultipleLanguageTypes.Finnish},
                {YapMultipleLanguageTypes.Croatian, YapDigiSm5500MultipleLanguageTypes.Croatian},
                {YapMultipleLanguageTypes.Russian, YapDigiSm5500MultipleLanguageTypes.Russian},
                {YapMultipleLanguageTypes.Czech, YapDigiSm5500MultipleLanguageTypes.Czech},
                {YapMultipleLanguageTypes.Arabic, YapDigiSm5500MultipleLanguageTypes.Arabic},
                {YapMultipleLanguageTypes.Farsi, YapDigiSm5500MultipleLanguageTypes.Farsi},
                {YapMultipleLanguageTypes.Thai, YapDigiSm5500MultipleLanguageTypes.Thai},
            };

        /// <summary>
        /// DefaultValue and ReverseDefaultValue name the same language on each side, and Polish is
        /// also a mapped pair in the table. Changing one default without the other would make the
        /// two directions disagree.
        /// </summary>
        public override YapDigiSm5500MultipleLanguageTypes DefaultValue { get { return YapDigiSm5500MultipleLanguageTypes.Polish; } }

        public override YapMultipleLanguageTypes ReverseDefaultValue { get { return YapMultipleLanguageTypes.Polish; } }
    }
}
