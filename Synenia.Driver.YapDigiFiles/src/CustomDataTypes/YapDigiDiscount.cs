/*
 * Holds one discount setting: discount and markdown type, a start and end date, two integer limits
 * with a discount amount for each, and the days it applies to. The constructor calls Reset, which
 * sets no discount, no markdown, both dates to DateTime.MinValue, limits and amounts to zero, and
 * all days.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    [Serializable]
    public class YapDigiDiscount
    {
        public YapDiscountTypes DiscountType { get; set; }
        public YapMarkdownTypes MarkdownType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int FirstLimit { get; set; }
        public int SecondLimit { get; set; }
        public double DiscountForFirstLimit { get; set; }
        public double DiscountForSecondLimit { get; set; }
        public YapDiscountDays DiscountDays { get; set; }

        public void Reset()
        {
            DiscountType = YapDiscountTypes.NoDiscount;
            MarkdownType = YapMarkdownTypes.NoMarkdown;
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
            FirstLimit = 0;
            SecondLimit = 0;
            DiscountForFirstLimit = 0;
            DiscountForSecondLimit = 0;
            DiscountDays = YapDiscountDays.AllDays;
        }
        public YapDigiDiscount()
        {
            Reset();
        }
    }
}
