/*
 * Flags over four bits, one per CommodityName member. All (15) is the four combined by OR, and
 * None (0) has none of them set.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapPlu3StatusTypes
    {
        None = 0,

        CommodityName1Allow = 1,

        CommodityName2Allow = 2,

        CommodityName3Allow = 4,

        CommodityName4Allow = 8,

        All = 15,

        // Names the SM5500 PLU3 jobs give the four sections (names, price, description, brand).
        Names = CommodityName1Allow,
        /// <summary>
        /// Price, Name2 and NameLine2 all equal CommodityName2Allow (2), so HasFlag(Price) is true
        /// for All and for any value with that bit set.
        /// </summary>
        Price = CommodityName2Allow,
        Description = CommodityName3Allow,
        Brand = CommodityName4Allow,
        Name1 = CommodityName1Allow,
        Name2 = CommodityName2Allow,
        Name3 = CommodityName3Allow,
        Name4 = CommodityName4Allow,
        NameLine1 = CommodityName1Allow,
        NameLine2 = CommodityName2Allow,
        NameLine3 = CommodityName3Allow,
        NameLine4 = CommodityName4Allow,
    }
}
