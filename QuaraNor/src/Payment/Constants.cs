using System.Runtime.InteropServices;

namespace QuaraNor.Payment
{
    /// <summary>
    /// Authorization modes.
    /// </summary>
    public enum AUTH_MODE
    {
        /// <summary>
        /// Undefined
        /// </summary>
        UNDEFINIED = -1,

        /// <summary>
        /// Online authorization
        /// </summary>
        ONLINE = 1,

        /// <summary>
        /// Offline authorization
        /// </summary>
        OFFLINE = 3,

        /// <summary>
        /// Referral authorization
        /// </summary>
        REFERRAL = 4,
    };

    /// <summary>
    /// Card data input methods.
    /// </summary>
    public enum CARD_DATA_INPUT_METHOD
    {
        /// <summary>
        /// Undefined
        /// </summary>
        UNDEFINIED = -1,

        /// <summary>
        /// Magnetic stripe
        /// </summary>
        MAGNETIC_STRIPE = 2,

        /// <summary>
        /// Chip card
        /// </summary>
        ICC = 5,

        /// <summary>
        /// Manual entry
        /// </summary>
        MANUAL_ENTRY = 6,

        /// <summary>
        /// Contactless chip
        /// </summary>
        CONTACTLESS_ICC = 7,

        /// <summary>
        /// Contactless magnetic stripe
        /// </summary>
        CONTACTLESS_MAG_STRIPE = 8,
    };

    /// <summary>
    /// Card holder authentication entities.
    /// </summary>
    public enum CARD_HOLDER_AUTH_ENTITY
    {
        /// <summary>
        /// Undefined
        /// </summary>
        UNDEFINIED = -1,

        /// <summary>
        /// Not authenticated
        /// </summary>
        NOT_AUTHENTICATED = 0,

        /// <summary>
        /// Chip card
        /// </summary>
        ICC = 1,

        /// <summary>
        /// Authorising agent
        /// </summary>
        AUTHORISING_AGENT = 3,

        /// <summary>
        /// Merchant
        /// </summary>
        MERCHANT = 4,

        /// <summary>
        /// Other
        /// </summary>
        OTHER = 5,
    };

    /// <summary>
    /// Card holder authentication methods.
    /// </summary>
    public enum CARD_HOLDER_AUTH_METHOD
    {
        /// <summary>
        /// Undefined
        /// </summary>
        UNDEFINIED = -1,

        /// <summary>
        /// Not authenticated
        /// </summary>
        NOT_AUTHENTICATED = 0,

        /// <summary>
        /// PIN
        /// </summary>
        PIN = 1,

        /// <summary>
        /// Manual signature
        /// </summary>
        MANUAL_SIGNATURE = 5,
    };

    /// <summary>
    /// Transaction types.
    /// </summary>
    public enum TRXTYPE
    {
        /// <summary>
        /// Sell
        /// </summary>
        SELL = 1,

        /// <summary>
        /// Reversal (previous sell transaction cancellation)
        /// </summary>
        REVERSAL = 2,

        /// <summary>
        /// Refund (returning funds to card owner - for example after re-registration).
        /// </summary>
        REFUND = 3,

        /// <summary>
        /// Cash deposit. In Poland can be treated as a <see cref="SELL"/> (as cash back operation) or <see cref="REFUND"/> (as cash deposit operation).
        /// </summary>
        CASH = 4,

        /// <summary>
        /// Preauthorization.
        /// </summary>
        PREAUTH = 5,

        /// <summary>
        /// Preauthorization completion.
        /// </summary>
        PREAUTH_COMPLETION = 6,

        /// <summary>
        /// Sale with cash back.
        /// </summary>
        SELL_CB = 8,

        /// <summary>
        /// Read card data - typically used in Automated Fuel Dispenser (AFD) environment to obtain card PAN.
        /// </summary>
        READ_CARD_DATA = 060,

        /// <summary>
        /// End-of-Day report request.
        /// </summary>
        EOD_REPORT = 070,

        /// <summary>
        /// Transactions log report request.
        /// </summary>
        TRX_REPORT = 071,

        /// <summary>
        /// EOD request<br />
        /// Only the new payment message can be sent with this request.
        /// </summary>
        EOD_REQUEST = 072,
    };


  
}
