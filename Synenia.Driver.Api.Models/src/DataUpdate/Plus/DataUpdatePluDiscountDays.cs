namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;

    /// <summary>
    /// Flags, one bit per weekday from Monday = 0x1 to Sunday = 0x40. AllDays = 0x7F = 127, the sum
    /// of all seven bits, and None = 0 means no discount day. Combinations serialize as
    /// comma-separated names.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [Flags]
    public enum DataUpdatePluDiscountDays
    {
        /// <summary>
        /// No Day is selected
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Discount on Monday
        /// </summary>
        Monday = 0x1,

        /// <summary>
        /// Discount on Tuesday
        /// </summary>
        Tuesday = 0x2,

        /// <summary>
        /// Discount on Wednesday
        /// </summary>
        Wednesday = 0x4,

        /// <summary>
        /// Discount on Thursday
        /// </summary>
        Thursday = 0x8,

        /// <summary>
        /// Discount on Friday
        /// </summary>
        Friday = 0x10,

        /// <summary>
        /// Discount on Saturday
        /// </summary>
        Saturday = 0x20,

        /// <summary>
        /// Discount on Sunday
        /// </summary>
        Sunday = 0x40,

        /// <summary>
        /// All day is selected
        /// </summary>
        AllDays = 0x7F,
        NONE = None,
        MONDAY = Monday,
        TUESDAY = Tuesday,
        WEDNESDAY = Wednesday,
        THURSDAY = Thursday,
        FRIDAY = Friday,
        SATURDAY = Saturday,
        SUNDAY = Sunday,
        EVERYDAY = AllDays,
        All = AllDays
    }
}
