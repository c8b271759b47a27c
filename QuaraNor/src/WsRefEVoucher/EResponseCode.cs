using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace QuaraNor.WsRefEVoucher {
    /// <summary>
    /// Response codes.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "EResponseCode", Namespace = "http://paybridge-services.example/")]
    internal enum EResponseCode : int {

        /// <summary>
        /// Operation successful.
        /// </summary>
        [EnumMemberAttribute()]
        OK = 0,

        /// <summary>
        /// Transaction not found in DB.
        /// </summary>
        [EnumMemberAttribute()]
        TRANSACTION_NOT_FOUND = 1,

        /// <summary>
        /// Operation timeout expired.
        /// </summary>
        [EnumMemberAttribute()]
        OPERATION_TIMEOUT = 2,

        /// <summary>
        /// Missing mandatory input data.
        /// </summary>
        [EnumMemberAttribute()]
        MISSING_MANDATORY_INPUT_DATA = 3,

        /// <summary>
        /// Sale limit exceeded.
        /// </summary>
        [EnumMemberAttribute()]
        SALE_LIMIT_EXCEEDED = 4,

        /// <summary>
        /// Product sale limit exceeded.
        /// </summary>
        [EnumMemberAttribute()]
        PRODUCT_SALE_LIMIT_EXCEEDED = 5,

        /// <summary>
        /// Merchant crediting blocked.
        /// </summary>
        [EnumMemberAttribute()]
        MERCHANT_CREDITING_BLOCKED = 6,

        /// <summary>
        /// Merchant crediting limit exceeded.
        /// </summary>
        [EnumMemberAttribute()]
        MERCHANT_CREDITING_LIMIT_EXCEEDED = 7,

        /// <summary>
        /// Invalid Payment method.
        /// </summary>
        [EnumMemberAttribute()]
        INVALID_PAYMENT_METHOD = 8,

        /// <summary>
        /// Invalid input data.
        /// </summary>
        [EnumMemberAttribute()]
        INVALID_INPUT_DATA = 9,

        /// <summary>
        /// Invalid basic input data.
        /// </summary>
        [EnumMemberAttribute()]
        INVALID_BASIC_INPUT_DATA = 10,

        /// <summary>
        /// Invalid input data format.
        /// </summary>
        [EnumMemberAttribute()]
        INVALID_INPUT_DATA_FORMAT = 11,

        /// <summary>
        /// General DB error.
        /// </summary>
        [EnumMemberAttribute()]
        GENERAL_DATABASE_ERROR = 12,

        /// <summary>
        /// General system error.
        /// </summary>
        [EnumMemberAttribute()]
        GENERAL_SYSTEM_ERROR = 13,

        /// <summary>
        /// Empty report.
        /// </summary>
        [EnumMemberAttribute()]
        EMPTY_REPORT = 14,

        /// <summary>
        /// Invalid terminal identifier.
        /// </summary>
        [EnumMemberAttribute()]
        INVALID_TID_OR_MID = 15,

        /// <summary>
        /// Terminal blocked.
        /// </summary>
        [EnumMemberAttribute()]
        TERMINAL_BLOCKED = 16,

        /// <summary>
        /// Merchant blocked.
        /// </summary>
        [EnumMemberAttribute()]
        MERCHANT_BLOCKED = 17,

        /// <summary>
        /// Application inactive.
        /// </summary>
        [EnumMemberAttribute()]
        APPLICATION_INACTIVE = 18,

        /// <summary>
        /// Application blocked.
        /// </summary>
        [EnumMemberAttribute()]
        APPLICATION_BLOCKED = 19,

        /// <summary>
        /// Unknown product code.
        /// </summary>
        [EnumMemberAttribute()]
        UNKNOWN_PRODUCT_CODE = 20,

        /// <summary>
        /// Product disabled.
        /// </summary>
        [EnumMemberAttribute()]
        PRODUCT_DISABLED = 21,

        /// <summary>
        /// Product out of stock.
        /// </summary>
        [EnumMemberAttribute()]
        PRODUCT_OUT_OF_STOCK = 22,

        /// <summary>
        /// Missing product customer provision on the prepaid key.
        /// </summary>
        [EnumMemberAttribute()]
        MISSING_PRODUCT_CUST_PROVISION = 23,

        /// <summary>
        /// Prepaid key not downloaded.
        /// </summary>
        [EnumMemberAttribute()]
        PREPAID_KEY_NOT_DOWNLOADED = 24,

        /// <summary>
        /// Prepaid key not set.
        /// </summary>
        [EnumMemberAttribute()]
        PREPAID_KEY_NOT_SET = 25,

        /// <summary>
        /// Prepaid encryption error.
        /// </summary>
        [EnumMemberAttribute()]
        PREPAID_ENCRYPTION_ERROR = 26,
    }
}
