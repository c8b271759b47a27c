
/*
 * Gift transaction kinds, stored in GIFTAPP_TRXEND.trx_type by AppWsGift.
 */
namespace QuaraNor.Gift
{
    public enum TRXTYPE
    {
        SELL = 1,
        REVERSAL = 2,
        RECHARGE = 3,
        ACTIVATION = 4,
        CHECK_BALANCE = 5,
    }
}
