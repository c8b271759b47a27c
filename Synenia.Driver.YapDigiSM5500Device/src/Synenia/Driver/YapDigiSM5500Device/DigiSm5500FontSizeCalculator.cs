/*
 * Gives the SM5500 its own table of font metrics by overriding the FontSizes property of
 * DigiFontSizeCalculator. The class adds no logic of its own, so whatever size results the
 * calculator offers come from the base class working over this table.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiSM5500Device
{
   public class DigiSm5500FontSizeCalculator : DigiFontSizeCalculator
   {
      /// <summary>
      /// The auto-property initializer builds this dictionary once per calculator instance, and the
      /// getter-only property never replaces it. Each key repeats the YapFontSizeTypes value passed
      /// as the first constructor argument, so every entry names its own font type. Font types
      /// outside these ten have no row.
      /// </summary>
      protected override Dictionary<YapFontSizeTypes, YapDigiFontSize> FontSizes { get; } =
         new Dictionary<YapFontSizeTypes, YapDigiFontSize>
            {
               { YapFontSizeTypes.Regular, new YapDigiFontSize(YapFontSizeTypes.Regular, 5, 8, 3, 2, 4) },
               { YapFontSizeTypes.Large, new YapDigiFontSize(YapFontSizeTypes.Large, 6, 11, 2, 0, 4) },
               { YapFontSizeTypes.LargeBold, new YapDigiFontSize(YapFontSizeTypes.LargeBold, 7, 12, 1, 0, 6) },
               { YapFontSizeTypes.LargeItalic, new YapDigiFontSize(YapFontSizeTypes.LargeItalic, 7, 16, 1, 0, 5) },
               {
                  YapFontSizeTypes.HugeBoldCondensed,
                  new YapDigiFontSize(YapFontSizeTypes.HugeBoldCondensed, 9, 22, 7, 5, 7)
               },
               {
                  YapFontSizeTypes.HugeItalicCondensed,
                  new YapDigiFontSize(YapFontSizeTypes.HugeItalicCondensed, 10, 16, 6, 4, 7)
               },
               {
                  YapFontSizeTypes.BoldCondensedItalic,
                  new YapDigiFontSize(YapFontSizeTypes.BoldCondensedItalic, 12, 22, 4, 2, 10)
               },
               { YapFontSizeTypes.HugeBold, new YapDigiFontSize(YapFontSizeTypes.HugeBold, 14, 25, 4, 0, 8) },
               { YapFontSizeTypes.HugeItalic, new YapDigiFontSize(YapFontSizeTypes.HugeItalic, 14, 31, 2, 0, 13) },
               {
                  YapFontSizeTypes.BoldItalicCondensed,
                  new YapDigiFontSize(YapFontSizeTypes.BoldItalicCondensed, 18, 42, 14, 10, 13)
               }
            };
   }
}
