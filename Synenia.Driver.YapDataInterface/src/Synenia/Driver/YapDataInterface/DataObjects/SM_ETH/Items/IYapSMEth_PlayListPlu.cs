/*
 * Wraps a single PLU code string for SM_ETH playlist PLU items.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    public interface IYapSMEth_PlayListPlu
    {
        string Plu { get; set; }
    }
}
