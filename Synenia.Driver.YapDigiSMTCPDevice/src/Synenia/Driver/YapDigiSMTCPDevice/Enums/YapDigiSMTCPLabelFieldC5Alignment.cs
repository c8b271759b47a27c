/*
 * Alignment codes for a label text field: 0 centers, 1 aligns right, 2 aligns left.
 */
using System;

namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	[Flags]
	public enum YapDigiSMTCPLabelFieldC5Alignment
	{
		Center = 0x00,
		Right = 0x01,
		Left = 0x02
	}
}
