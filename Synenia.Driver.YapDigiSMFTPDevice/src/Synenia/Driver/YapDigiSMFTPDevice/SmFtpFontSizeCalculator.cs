/*
 * Supplies the font metrics table for the SM FTP driver by overriding the FontSizes dictionary
 * declared on DigiFontSizeCalculator with ten fixed entries, one for each listed YapFontSizeTypes
 * value.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice
{
    public class SmFtpFontSizeCalculator : DigiFontSizeCalculator
    {
        /// <summary>
        /// The property initializer runs once per calculator instance, and every get returns that
        /// same dictionary. Each key is repeated as the first argument of its YapDigiFontSize, so
        /// keep the two equal when adding or editing an entry.
        /// </summary>
        protected override Dictionary<YapFontSizeTypes, YapDigiFontSize> FontSizes { get; } = new Dictionary<YapFontSizeTypes, YapDigiFontSize>
        {
            { YapFontSizeTypes.Small, new YapDigiFontSize(YapFontSizeTypes.Small, 5, 8, 3, 1, 4) },
            { YapFontSizeTypes.Medium, new YapDigiFontSize(YapFontSizeTypes.Medium, 6, 11, 2, 0, 4) },
            { YapFontSizeTypes.Large, new YapDigiFontSize(YapFontSizeTypes.Large, 7, 12, 1, 0, 3) },
            { YapFontSizeTypes.Largest, new YapDigiFontSize(YapFontSizeTypes.Largest, 7, 16, 1, 0, 5) },
            { YapFontSizeTypes.Digit_Large, new YapDigiFontSize(YapFontSizeTypes.Digit_Large, 9, 22, 7, 5, 6) },
            { YapFontSizeTypes.Digit_Medium, new YapDigiFontSize(YapFontSizeTypes.Digit_Medium, 10, 16, 6, 3, 5) },
            { YapFontSizeTypes.Digit_Small, new YapDigiFontSize(YapFontSizeTypes.Digit_Small, 12, 22, 4, 1, 6) },
            { YapFontSizeTypes.Digit_Nomal, new YapDigiFontSize(YapFontSizeTypes.Digit_Nomal, 14, 25, 4, 0, 5) },
            { YapFontSizeTypes.Receipt_Logo, new YapDigiFontSize(YapFontSizeTypes.Receipt_Logo, 14, 31, 2, 0, 13) },
            { YapFontSizeTypes.Receipt_Text, new YapDigiFontSize(YapFontSizeTypes.Receipt_Text, 18, 42, 14, 10, 11) }
        };
    }
}
