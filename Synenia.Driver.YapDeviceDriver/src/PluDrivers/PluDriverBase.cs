using System;
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace PluDrivers
{
    /// <summary>
    /// Base of the PLU handler; the device read is done for YapNET only.
    /// </summary>
    internal abstract class PluDriverBase
    {
        protected void ReadAllPluSM_Eth(Hashtable htbl, IYapDataObjectFile dataIn)
        {
            throw new Exception("Odczyt PLU dla SM_ETH nie jest obsługiwany.");
        }

        protected void ReadAllPluLanvovo(Hashtable htbl, IYapDataObjectFile dataIn)
        {
            throw new Exception("Odczyt PLU dla Brarito nie jest obsługiwany.");
        }
    }
}
