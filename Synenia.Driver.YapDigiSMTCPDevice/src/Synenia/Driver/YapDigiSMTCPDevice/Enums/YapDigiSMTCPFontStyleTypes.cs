using System;

namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	/// <summary>
	/// Font style bits of the SM-TCP scale (allergen file); the bits follow YapFontStyleTypes.
	/// </summary>
	[Flags]
	public enum YapDigiSMTCPFontStyleTypes
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Invert = 8
	}
}
