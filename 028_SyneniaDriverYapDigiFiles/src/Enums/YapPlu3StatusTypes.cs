using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// One bit per commodity name line; All is 1 | 2 | 4 | 8 = 15.
    /// </summary>
    [Flags]
    public enum YapPlu3StatusTypes
    {
        None = 0,

        CommodityName1Allow = 1,

        CommodityName2Allow = 2,

        CommodityName3Allow = 4,

        CommodityName4Allow = 8,

        All = 15,
    }
}
