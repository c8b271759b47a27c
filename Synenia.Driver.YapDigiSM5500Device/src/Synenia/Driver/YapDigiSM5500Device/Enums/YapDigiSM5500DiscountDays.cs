/*
 * Weekday flags for discounts, with Saturday in the lowest bit up to Sunday at 64; AllDays (127)
 * is all seven bits combined.
 */
using System;

namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    [Flags]
    public enum YapDigiSM5500DiscountDays
    {
        None = 0,
        Saturday = 1,
        Friday = 2,
        Thursday = 4,
        Wednesday = 8,
        Tuesday = 16,
        Monday = 32,
        Sunday = 64,
        AllDays = 127
    }
}
