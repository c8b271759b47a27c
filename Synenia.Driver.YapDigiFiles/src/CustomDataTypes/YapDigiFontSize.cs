/*
 * Describes one font by its size choice and five measurements in dots. The default constructor
 * calls Reset, giving size S1 with every measurement zero.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    [Serializable]
    public class YapDigiFontSize
    {
        public YapFontSizeTypes FontSize { get; set; }
        // The units "dot" using for all next declarations
        public int FontWidth { get; set; }
        public int FontHeight { get; set; }
        public int FontSpace { get; set; }
        public int FontCorrection { get; set; }
        public int FontFooter { get; set; }

        public void Reset()
        {
            FontSize = YapFontSizeTypes.S1;
            FontWidth = 0;
            FontHeight = 0;
            FontSpace = 0;
            FontCorrection = 0;
            FontFooter = 0;
        }
        public YapDigiFontSize()
        {
            Reset();
        }

        /// <summary>
        /// Assigns each of the six values as passed without calling Reset or checking ranges, so
        /// zero or negative measurements are kept.
        /// </summary>
        public YapDigiFontSize(YapFontSizeTypes fontSize, int fontWidth, int fontHeight,
            int fontSpace, int fontCorrection, int fontFooter)
        {
            FontSize = fontSize;
            FontWidth = fontWidth;
            FontHeight = fontHeight;
            FontSpace = fontSpace;
            FontCorrection = fontCorrection;
            FontFooter = fontFooter;
        }
    }
}
