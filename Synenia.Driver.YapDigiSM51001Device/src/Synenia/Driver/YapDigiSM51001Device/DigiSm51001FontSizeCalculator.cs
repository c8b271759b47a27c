/*
 * Holds the SM51001 font size table by overriding the DigiFontSizeCalculator's FontSizes property,
 * which gives one YapDigiFontSize per listed YapFontSizeTypes value.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiSM51001Device {
    public class DigiSm51001FontSizeCalculator : DigiFontSizeCalculator {
        /// <summary>
        /// The initializer builds the dictionary once for each instance, and with no setter the
        /// table stays fixed afterwards; each key is passed again as the first constructor
        /// argument, so an entry's own type always equals its key.
        /// </summary>
        protected override Dictionary<YapFontSizeTypes, YapDigiFontSize> FontSizes { get; } =
            new Dictionary<YapFontSizeTypes, YapDigiFontSize>() {
                {YapFontSizeTypes.Normal, new YapDigiFontSize(YapFontSizeTypes.Normal, 5, 8, 3, 1, 4)},
                {YapFontSizeTypes.Small, new YapDigiFontSize(YapFontSizeTypes.Small, 6, 11, 2, 0, 4)},
                {YapFontSizeTypes.Small2, new YapDigiFontSize(YapFontSizeTypes.Small2, 7, 12, 1, 0, 3)},
                {YapFontSizeTypes.Small3, new YapDigiFontSize(YapFontSizeTypes.Small3, 7, 16, 1, 0, 5)},
                {YapFontSizeTypes.Large, new YapDigiFontSize(YapFontSizeTypes.Large, 9, 22, 7, 5, 6)},
                {YapFontSizeTypes.Large2, new YapDigiFontSize(YapFontSizeTypes.Large2, 10, 16, 6, 4, 6)},
                {YapFontSizeTypes.Large3, new YapDigiFontSize(YapFontSizeTypes.Large3, 12, 22, 4, 1, 6)},
                {YapFontSizeTypes.Large4, new YapDigiFontSize(YapFontSizeTypes.Large4, 14, 25, 4, 0, 5)},
                {YapFontSizeTypes.Large5, new YapDigiFontSize(YapFontSizeTypes.Large5, 14, 31, 2, 0, 13)},
                {YapFontSizeTypes.Large6, new YapDigiFontSize(YapFontSizeTypes.Large6, 18, 42, 14, 10, 11)}
            };


    }
}
