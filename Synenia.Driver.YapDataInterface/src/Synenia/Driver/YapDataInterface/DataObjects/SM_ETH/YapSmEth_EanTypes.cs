/*
 * Barcode layout codes with explicit values 0 to 19. Unkonow is 0 and so is the default, and
 * No_barcode sits mid-range at 12. Because every member has an explicit value, reordering the
 * lines never changes what an int cast gives.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public enum YapSmEth_EanTypes
    {
        Unkonow=0, 
        F1F2_CCCCC_S_XXXX_S=1, 
        F2_CCCCCC_S_XXXX_S=2, 
        F1F2_CCCCC_0_XXXX_SD=3, 
        F1F2_CCCCCC_XXXX_S=4, 
        F1F2_CCCCC_XXXXX_S=5, 
        F2_CCCCCC_XXXXX_S=6,
        F2_CCCCC_XXXXXX_S=7, 
        F1F2_CCCCCCCCCC_S=8, 
        F1F2_CCCC_XXXXXX_S=9, 
        F1F2_CCCCC_S=10, 
        F2_CC_XXXX_S=11, 
        No_barcode=12, 
        F1X1_CCCCC_S_XXXX_S=13, 
        F1X2_CCCCCC_XXXX_S=14, 
        F1F2_CCCC_S_XXXXX_S=15, 
        F2_CCCCC_S_XXXXX_S=16, 
        F1F2_CCC_XXXXXXX_S=17, 
        F1F2_CC_XXXXXXXX_S=18, 
        CCC_WWWW_PPPPP_S=19,
    }
}
