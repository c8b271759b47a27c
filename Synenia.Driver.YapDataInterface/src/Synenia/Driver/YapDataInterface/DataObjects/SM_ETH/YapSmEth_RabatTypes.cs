/*
 * Explicit codes 0 to 6 used by IYapSmEth_Plu.RabatTyp. Bez_rabatu is 0, so an unset field holds
 * it.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public enum YapSmEth_RabatTypes
    {
        Bez_rabatu=0, 
        _PluTmp_bezplatny=1, 
        Rabat_ceny_jednostkowej=2, 
        Procentowy_rabat_ceny_jednostkowej=3, 
        Rabat_naleznosci=4, 
        Procentowy_rabat_naleznosci=5, 
        Staly_rabat_naleznosci=6,
    }
}
