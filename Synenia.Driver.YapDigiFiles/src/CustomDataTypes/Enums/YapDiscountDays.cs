using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Days of the week a discount is limited to (one bit per day, as the scale keeps them; 0 = every day).
    /// </summary>
    [Flags]
    public enum YapDiscountDays
    {
        AllDays = 0,
        All = AllDays,
        ALL_DAYS = AllDays,
        Anything = AllDays,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64,
        None = 127,
        DayOfTheWeekForPeriodicDiscount = 128
    }
}
