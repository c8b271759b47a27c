/*
 * Provides the DPS5600's font size table by overriding FontSizes, so the inherited
 * DigiFontSizeCalculator works from these values.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device
{
	public class Dps5600FontSizeCalculator : DigiFontSizeCalculator
	{
		/// <summary>
		/// A getter-only auto-property with an initializer, so the dictionary is built once per
		/// instance and the same object is returned on every read. Each value is built with its own
		/// key as the first argument. Font8x19 and Font10x19 are given the same following numbers.
		/// </summary>
		protected override Dictionary<YapFontSizeTypes, YapDigiFontSize> FontSizes { get; } =
			new Dictionary<YapFontSizeTypes, YapDigiFontSize>
			{
				{ YapFontSizeTypes.Default, new YapDigiFontSize(YapFontSizeTypes.Default, 5, 11, 4, 2, 0) },
				{ YapFontSizeTypes.Font6x13, new YapDigiFontSize(YapFontSizeTypes.Font6x13, 6, 13, 1, 0, 0) },
				{ YapFontSizeTypes.Font7x19, new YapDigiFontSize(YapFontSizeTypes.Font7x19, 7, 19, 1, 0, 0) },
				{ YapFontSizeTypes.Font8x19, new YapDigiFontSize(YapFontSizeTypes.Font8x19, 8, 19, 1, 0, 0) },
				{ YapFontSizeTypes.Font10x19, new YapDigiFontSize(YapFontSizeTypes.Font10x19, 8, 19, 1, 0, 0) },
				{ YapFontSizeTypes.Font12x21, new YapDigiFontSize(YapFontSizeTypes.Font12x21, 11, 21, 5, 4, 0) },
				{ YapFontSizeTypes.Font14x27, new YapDigiFontSize(YapFontSizeTypes.Font14x27, 12, 27, 2, 0, 0) },
				{ YapFontSizeTypes.Font16x29, new YapDigiFontSize(YapFontSizeTypes.Font16x29, 13, 29, 2, -2, 0) },
				{ YapFontSizeTypes.Font17x30, new YapDigiFontSize(YapFontSizeTypes.Font17x30, 14, 30, 3, -2, 0) },
				{ YapFontSizeTypes.Font28x51, new YapDigiFontSize(YapFontSizeTypes.Font28x51, 21, 51, 5, 0, 0) },
			};
	}
}
