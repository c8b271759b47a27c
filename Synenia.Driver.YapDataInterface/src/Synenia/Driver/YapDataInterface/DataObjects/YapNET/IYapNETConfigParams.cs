/*
 * Configuration values: a bool, five password strings, and two shop-name lines held as
 * text-and-font pairs.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETConfigParams
    {
        /// <summary>
        /// This is a bool, not a System.DateTime, despite its name.
        /// </summary>
        bool DateTime { get; set; }
        String Password { get; set; }
        String SModePassword { get; set; }
        String XModePassword { get; set; }
        String ZModePassword { get; set; }
        String PModePassword { get; set; }

        IYapDataTextAndFont ShopNameLine1 { get; set; }
        IYapDataTextAndFont ShopNameLine2 { get; set; }
    }
}
