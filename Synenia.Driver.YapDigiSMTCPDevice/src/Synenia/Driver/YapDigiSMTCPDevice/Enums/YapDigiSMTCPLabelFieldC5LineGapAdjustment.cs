/*
 * Line gap steps for a label field; each member's value is twice its step number, so Adjustment3
 * is 6 and the values run through the even numbers 0 to 14.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	[Flags]
	public enum YapDigiSMTCPLabelFieldC5LineGapAdjustment
	{
		Adjustment0 = 0,
		Adjustment1 = 2,
		Adjustment2 = 4,
		Adjustment3 = 6,
		Adjustment4 = 8,
		Adjustment5 = 10,
		Adjustment6 = 12,
		Adjustment7 = 14
	}
}
