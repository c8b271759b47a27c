/*
 * Transaction result codes shared by all the application clients, grouped by numeric range, with
 * alias members that reuse another member's value.
 */
namespace QuaraNor
{
    public enum TRX_STATUS
    {
       // 0x0000…0x000f - operacja zakończona
        OK                              = 0x00,
        /// <summary>
        /// EVoucher reports this once a sale is reserved; ConfirmTransaction or CancelTransaction
        /// must follow.
        /// </summary>
        OK_WAIT_FOR_CONFIRM             = 0x01,
        OK_WAIT_FOR_OPERATOR_DECISION   = 0x02,
        OK_REPORT_DATA                  = 0x03,

       // 0x0010…0x001f - błędna operacja
		REJECTED_BY_HOST				= 0x10,
		REJECTED_INCORRECT_DATA			= 0x11,
		REJECTED_UNSPECIFIED_REASON		= 0x12,
		REJECTED_LAST_TRX_UNAPPROVED	= 0x13,
		REJECTED_CB_UNSUPPORTED			= 0x14,
		REJECTED_INSUFFICIENT_PARAMS	= 0x15,
		REJECTED_INCORRECT_PAYMENT_TYPE	= 0x16,
		REJECTED_UNSUCCESFUL_PAYMENT    = 0x17,
		UNSUFFIFCIENT_FUNDS             = 0x18,
		CARD_EXPIRED                    = 0x19,


       // 0x0020…0x002f - błęd akceptant service
		CARD_ERROR                      = 0x20,
		PIN_UNAUTHORIZED                = 0x21,
		/// <summary>
		/// EVoucher also uses this for an unknown product code, and Loyalty for a card that does
		/// not exist.
		/// </summary>
		CARD_UNSUPPORTED                = 0x22,
		NO_PAPER_IN_PRINTER             = 0x23,
        SESSION_KEY_HAS_NOT_SET         = 0x24,
        INTERNAL_OPERATION_ERROR        = 0x25,

 
       // 0x0040…0x00ff - inne
		CANCELLED_BY_USER				= 0x40,
		TIMEOUT							= 0x41,
		EOD_REPORT_DOES_NOT_FETCHED		= 0x42,
		FUNCTION_NOT_SUPPORTED			= 0x43,

        // 0x0080…0x00ff - nieznany stan
        UNDEFINIED                      = 0x80,
		/// <summary>
		/// The default status for service codes that the clients do not map to anything more
		/// specific.
		/// </summary>
		GENERAL_ERROR                   = 0x81,

        // 0x0082..0x008f - e_voucher
		PRODUCT_SALE_LIMIT_EXCEEDED     = 0x82,
		PRODUCT_OUT_OF_STOCK			= 0x83,
		MISSING_PRODUCT_CUST_PROVISION  = 0x84,

        // names used by PePTerminalNet: NONE/TRX_IDLE = no answer yet, TRX_APPROVED = a report record
        NONE                            = 0xFF,
        /// <summary>
        /// Aliases compare equal to their targets, and Enum.ToString on a shared value may return
        /// either name.
        /// </summary>
        TRX_IDLE                        = NONE,
        TRANSAKCJA_ZAAKCEPTOWANA        = OK,
        TRX_CHOICE                      = OK_WAIT_FOR_OPERATOR_DECISION,
        TRX_APPROVED                    = OK_REPORT_DATA,
        TRX_ERROR                       = GENERAL_ERROR,
    }   


}
