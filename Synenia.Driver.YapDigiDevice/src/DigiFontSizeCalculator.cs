/*
 * Supplies fixed glyph metrics for each font size type. A table keyed by YapFontSizeTypes holds
 * one YapDigiFontSize per supported size, and CalculateFontSize returns the matching entry or
 * throws for a size the table lacks.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDevice
{
    public class DigiFontSizeCalculator : IFontSizeCalculator
    {
        /// <summary>
        /// Ten sizes are listed, and any other YapFontSizeTypes value fails the lookup. The values
        /// in each row are passed to the YapDigiFontSize constructor by position. The property is
        /// virtual, so a derived calculator can supply its own table, and the initializer builds
        /// one dictionary per instance.
        /// </summary>
        protected virtual Dictionary<YapFontSizeTypes, YapDigiFontSize> FontSizes { get; } = new Dictionary<YapFontSizeTypes, YapDigiFontSize>
            { 
                //  Code    ,                                       PF, FontHeight, FontWidth, FontSpace, FontFooter ,FontCorrection
                { YapFontSizeTypes.SmallTiny        , new YapDigiFontSize(YapFontSizeTypes.SmallTiny        ,  5,     7,      3          ,   2 ,    3           )},//1
                { YapFontSizeTypes.SmallNormal      , new YapDigiFontSize(YapFontSizeTypes.SmallNormal      ,  6,     10,     2          ,   1 ,    3           )},//2
                { YapFontSizeTypes.SmallDouble      , new YapDigiFontSize(YapFontSizeTypes.SmallDouble      ,  7,     12,     1          ,   0 ,    3           )},//3
                { YapFontSizeTypes.SmallTriple      , new YapDigiFontSize(YapFontSizeTypes.SmallTriple      ,  7,     16,     1          ,   0 ,    4           )},//4
                { YapFontSizeTypes.NormalBig        , new YapDigiFontSize(YapFontSizeTypes.NormalBig        ,  9,     22,     7          ,   5 ,    4           )},//6
                { YapFontSizeTypes.NormalTiny       , new YapDigiFontSize(YapFontSizeTypes.NormalTiny       , 10,     14,     6          ,   4 ,    8           )},//7
                { YapFontSizeTypes.NormalNormal     , new YapDigiFontSize(YapFontSizeTypes.NormalNormal     , 12,     20,     4          ,   2 ,    6           )},//8
                { YapFontSizeTypes.NormalDouble     , new YapDigiFontSize(YapFontSizeTypes.NormalDouble     , 14,     24,     4          ,   0 ,    6           )},//9
                { YapFontSizeTypes.NormalTriple     , new YapDigiFontSize(YapFontSizeTypes.NormalTriple     ,	14,     32,     2          ,   0 ,    8           )},//10
                { YapFontSizeTypes.LargeBig         , new YapDigiFontSize(YapFontSizeTypes.LargeBig         ,	18,     44,     14         ,   10,    8           )},//11
            };

        /// <summary>
        /// Resolves metrics by table lookup only; nothing is scaled or computed.
        /// </summary>
        public virtual YapDigiFontSize CalculateFontSize(YapFontSizeTypes fontSize)
        {
            YapDigiFontSize result;

            if (this.FontSizes.TryGetValue(fontSize, out result))
            {
                return result;
            }

            // A size with no table entry throws NotImplementedException carrying the size's name
            // instead of falling back to default metrics.
            throw new System.NotImplementedException(fontSize.ToString());
        }
    }
}
