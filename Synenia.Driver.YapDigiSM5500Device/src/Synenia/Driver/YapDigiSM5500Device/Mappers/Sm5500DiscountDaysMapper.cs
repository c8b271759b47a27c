/*
 * Translates discount-day selections between the shared YapDiscountDays enum and the device's
 * YapDigiSM5500DiscountDays enum in both directions, using one lookup table. Each Map call splits
 * the enum's ToString text on commas, maps each name on its own and ORs the results together.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Mappers
{
    public class Sm5500DiscountDaysMapper
    {
        /// <summary>
        /// The table is one-to-one, but "all days" and "none" are swapped between the two enums, so
        /// each turns into the other.
        /// </summary>
        private readonly Dictionary<YapDiscountDays, YapDigiSM5500DiscountDays> _dictionary = new Dictionary<YapDiscountDays, YapDigiSM5500DiscountDays>()
        {
            {YapDiscountDays.AllDays, YapDigiSM5500DiscountDays.None},
            {YapDiscountDays.Monday, YapDigiSM5500DiscountDays.Monday},
            {YapDiscountDays.Tuesday, YapDigiSM5500DiscountDays.Tuesday},
            {YapDiscountDays.Wednesday, YapDigiSM5500DiscountDays.Wednesday},
            {YapDiscountDays.Thursday, YapDigiSM5500DiscountDays.Thursday},
            {YapDiscountDays.Friday, YapDigiSM5500DiscountDays.Friday},
            {YapDiscountDays.Saturday, YapDigiSM5500DiscountDays.Saturday},
            {YapDiscountDays.Sunday, YapDigiSM5500DiscountDays.Sunday},
            {YapDiscountDays.None, YapDigiSM5500DiscountDays.AllDays},
        };

        public YapDiscountDays Map(YapDigiSM5500DiscountDays digiSM5500DiscountDays)
        {
            // The text is split and each part mapped on its own, so a combined value such as
            // "Monday, Friday" yields Monday | Friday.
            var days = digiSM5500DiscountDays.ToString().Split(',');
            var discountDay = YapDiscountDays.None;

            foreach (var day in days)
            {
                try
                {
                    // A name is looked up by value; a name that cannot be parsed is skipped by the
                    // empty catch.
                    discountDay |= _dictionary.FirstOrDefault(x => x.Value == (YapDigiSM5500DiscountDays)System.Enum.Parse(typeof(YapDigiSM5500DiscountDays), day.Trim())).Key;
                }
                catch { }
            }

            return discountDay;
        }

        public YapDigiSM5500DiscountDays Map(YapDiscountDays discountDays)
        {
            var days = discountDays.ToString().Split(',');
            var sm5500Days = YapDigiSM5500DiscountDays.None;

            foreach (var day in days)
            {
                YapDigiSM5500DiscountDays tempDay;
                // Names missing from the table are skipped, but a parse failure is not caught here
                // and propagates to the caller.
                if (_dictionary.TryGetValue((YapDiscountDays)System.Enum.Parse(typeof(YapDiscountDays), day), out tempDay))
                {
                    sm5500Days |= tempDay;
                }
            }

            return sm5500Days;
        }
    }
}
