/*
 * Supplies the SM51002 scale's font metric table to the shared DigiFontSizeCalculator by
 * overriding its FontSizes property with ten entries, one per YapFontSizeTypes value the table
 * covers.
 */
namespace Synenia.Driver.YapDigiSM51002Device
{
    using System.Collections.Generic;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

    /// <summary>
    /// Adds no logic of its own; it differs from the base calculator only in the table below.
    /// </summary>
    public class DigiSm51002FontSizeCalculator : DigiFontSizeCalculator
    {
        /// <summary>
        /// Each key repeats as the first constructor argument, and the next two numbers match the
        /// width and height in the enum name, e.g. Font9x22 gives 9 and 22. The table is built once
        /// per instance and the property has no setter, so changes must be made here.
        /// </summary>
        protected override Dictionary<YapFontSizeTypes, YapDigiFontSize> FontSizes { get; } =
            new Dictionary<YapFontSizeTypes, YapDigiFontSize>
            {
                [YapFontSizeTypes.Font5x8] =
                    new YapDigiFontSize(YapFontSizeTypes.Font5x8, 5, 8, 3, 1, 4),
                [YapFontSizeTypes.Font6x11] =
                    new YapDigiFontSize(YapFontSizeTypes.Font6x11, 6, 11, 2, 0, 4),
                [YapFontSizeTypes.Font7x12] =
                    new YapDigiFontSize(YapFontSizeTypes.Font7x12, 7, 12, 1, 0, 3),
                [YapFontSizeTypes.Font7x16] =
                    new YapDigiFontSize(YapFontSizeTypes.Font7x16, 7, 16, 1, 0, 5),
                [YapFontSizeTypes.Font9x22] =
                    new YapDigiFontSize(YapFontSizeTypes.Font9x22, 9, 22, 7, 5, 6),
                [YapFontSizeTypes.Font10x16] =
                    new YapDigiFontSize(YapFontSizeTypes.Font10x16, 10, 16, 6, 4, 6),
                [YapFontSizeTypes.Font12x22] =
                    new YapDigiFontSize(YapFontSizeTypes.Font12x22, 12, 22, 4, 1, 6),
                [YapFontSizeTypes.Font14x25] =
                    new YapDigiFontSize(YapFontSizeTypes.Font14x25, 14, 25, 4, 0, 5),
                [YapFontSizeTypes.Font14x31] =
                    new YapDigiFontSize(YapFontSizeTypes.Font14x31, 14, 31, 2, 0, 13),
                [YapFontSizeTypes.Font18x42] =
                    new YapDigiFontSize(YapFontSizeTypes.Font18x42, 18, 42, 14, 10, 11)
            };
    }
}
