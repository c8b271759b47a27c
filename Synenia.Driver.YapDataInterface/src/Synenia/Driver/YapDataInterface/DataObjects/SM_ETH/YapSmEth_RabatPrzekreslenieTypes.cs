/*
 * Explicit codes 0 to 3, with 0 as the default. The name at 3 joins the names at 1 and 2.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public enum YapSmEth_RabatPrzekreslenieTypes
    {
        Bez_przekreslenia=0, 
        Przekreslenie_ceny_jednostkowej=1, 
        Przekreslenie_naleznosci=2, 
        Przekreslenie_ceny_jednostkowej_i_naleznosci=3,
    }
}
