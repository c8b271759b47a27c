/*
 * Shared enums and one delegate used by all the application clients: application ids, payment
 * methods, transaction flags, and the argument and function codes of the CI request layout.
 * Several members are aliases that share a value with another member.
 */
using System;

using QuaraNor;

namespace QuaraNor
{
    #region types
    [FlagsAttribute]
    public enum PAYMENT_METHOD {
        /// <summary>
        /// CASH is 0, so HasFlag(CASH) is true for every value; only CARD can be tested as a real
        /// bit.
        /// </summary>
        CASH = 0,
        CARD = 1,
    }

    public enum POS_APPS {
        TRMMGR      = 0,
        PAYOPT      = 1,
        UTAOPT      = 2,
        EVOPT       = 4,
        BILLOPT     = 5,
        DEVSRV      = 6,
        LOYOPT      = 7,
        BILLBB      = 8,
        COUPAPP     = 9,
        GIFTAPP     = 10,
        PAYOPTMJR   = 21,
        /// <summary>
        /// FLEET is an alias, so it compares equal to UTAOPT (2).
        /// </summary>
        FLEET       = UTAOPT,
    }

    public delegate void FnAppsProcessInfo(POS_APPS application, int phase_id, string phase_description);

    #endregion

    #region flags
    
    [FlagsAttribute]
    public enum APPTRX_FLAGS
    {
        DEAFULT                     = 0x8000,
        NONE                        = 0x0000,
        CONTACLESS_CARD_REQUEST     = 0x0001,
        EMV_ADDITIONAL_DATA         = 0x0002,
        /// <summary>
        /// This shares 0x8000 with DEAFULT, so passing the default flags also sets this bit.
        /// </summary>
        AMOUNT_EDIT_DISABLE         = 0x8000,
        EV_HOLD_PRINTING            = 0x0004,
        EV_RETURN_CODE              = 0x0008,
        SILENT_MODE                 = 0x0010,
        PB_TF_GET_DATA_BEFORE_PRINT = 0x0020,
        CLOSE_AFTER_OPERATION       = 0x0040,
        COMPATIBILITY_MODE          = 0x4000,
        MERCHANT_PROFILE_1          = 0x10000,
        MERCHANT_PROFILE_2          = 0x20000,
        MERCHANT_PROFILE_3          = 0x40000,
        MERCHANT_PROFILE_4          = 0x80000,
        // names used by PePTerminalNet
        FLAG_APPLICATION            = NONE,
        FLAG_DEFAULT                = DEAFULT,
        FLAG_MERCHANT_PROFILE_1     = MERCHANT_PROFILE_1,
        FLAG_MERCHANT_PROFILE_2     = MERCHANT_PROFILE_2,
    } 
    #endregion
    
    #region req
    enum CI_ARG: ushort {
        FUNCTION = 0x0, FN_RES, TRX_STATUS, FLAGS, ERROR_ID,
        /// <summary>
        /// CUSTOM_1 starts at 0x0b, so CUSTOM_2 to CUSTOM_4 take 0x0c to 0x0e, while FN_RES to
        /// ERROR_ID take 1 to 4.
        /// </summary>
        CUSTOM_1 = 0x0b, CUSTOM_2, CUSTOM_3, CUSTOM_4
    }

    enum CI_FUNCTION: ushort {
        CONNECTION_TEST = 0x0000,
        UTA_PRINT_RECEIPT,
        UTA_LOAD_GRAPHICS,
    }
    #endregion
}
