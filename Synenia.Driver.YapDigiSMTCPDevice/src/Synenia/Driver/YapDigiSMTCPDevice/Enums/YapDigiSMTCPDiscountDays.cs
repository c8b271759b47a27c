/*
 * Weekday selection as bit flags, one bit per day from Monday (1) to Sunday (64); None is 127, the
 * sum of all seven day bits, and AllDays is 0.
 */
using System;

namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	[Flags]
	public enum YapDigiSMTCPDiscountDays
	{
		AllDays=0,
		Monday =1,
		Tuesday=2,
		Wednesday=4,
		Thursday=8,
		Friday=16,
		Saturday=32,
		Sunday=64,
		None=127

	}
}
