using System;
namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Key Programming: Key Code
	/// </summary>
	public enum YapRMPresetKeyCode
	{
		/// <summary>
		/// Advertise
		/// </summary>
		KY_ADVERTISE = 1,
		/// <summary>
		/// Pack Date
		/// </summary>
		KY_PACK_DATE = 6,
		/// <summary>
		/// -Pack Date
		/// </summary>
		KY_MINUS_PACK_DATE,
		/// <summary>
		/// Sell by Date
		/// </summary>
		KY_SELL_BY_DATE,
		/// <summary>
		/// QTY.
		/// </summary>
		KY_QTY = 10,
		/// <summary>
		/// Unit Price Changed Flag
		/// </summary>
		KY_UPRICE_CHG,
		/// <summary>
		/// Cash Refund
		/// </summary>
		KY_REFUND,
		/// <summary>
		/// Shop No
		/// </summary>
		KY_SHOP,
		/// <summary>
		/// Label Logo
		/// </summary>
		KY_LABEL_LOGO,
		/// <summary>
		/// Print Field Select
		/// </summary>
		KY_PRINT_FIELD_SEL,
		/// <summary>
		/// Subtotal
		/// </summary>
		KY_SUBTTL,
		/// <summary>
		/// Grandtotal
		/// </summary>
		KY_GRANDTTL,
		/// <summary>
		/// Pack QTY
		/// </summary>
		KY_PACK_QTY,
		/// <summary>
		/// Fixed price discount (total price)
		/// </summary>
		KY_MARKDOWN_FIXED_TPRICE,
		/// <summary>
		/// Percentage discount (total price)
		/// </summary>
		KY_MARKDOWN_TPRICE_PERCENTAGE,
		/// <summary>
		/// Fixed price discount (unit price)
		/// </summary>
		KY_MARKDOWN_FIXED_UPRICE,
		/// <summary>
		/// Percentage discount (unit price)
		/// </summary>
		KY_MARKDOWN_UPRICE_PERCENTAGE,
		/// <summary>
		/// Storage (unit price update)
		/// </summary>
		KY_STORAGE_UPRICE_UPDATE,
		/// <summary>
		/// Place of Origin / RD.No
		/// </summary>
		KY_PLACE,
		/// <summary>
		/// Label Format
		/// </summary>
		KY_LABEL_FORMAT,
		/// <summary>
		/// Label Format2
		/// </summary>
		KY_LABEL_FORMAT2,
		/// <summary>
		/// Auto PLU Call
		/// </summary>
		KY_AUTO_PLU_CALL = 29,
		/// <summary>
		/// Manual Weighing
		/// </summary>
		KY_MANUAL_WEIGHT = 31,
		/// <summary>
		/// Space
		/// </summary>
		KY_SPACE,
		/// <summary>
		/// Net Content
		/// </summary>
		KY_NET_CONTENT,
		/// <summary>
		/// Euro Switch
		/// </summary>
		KY_EURO_SW,
		/// <summary>
		/// SW / SWLUm Label Changeover
		/// </summary>
		KY_SWITCH_WEIGH_NON,
		/// <summary>
		/// Price Key
		/// </summary>
		KY_PRICE_KEY,
		/// <summary>
		/// Print
		/// </summary>
		KY_PRINT = 38,
		/// <summary>
		/// Open Drawer
		/// </summary>
		KY_DRAWER = 41,
		/// <summary>
		/// Tax Info
		/// </summary>
		KY_TAX_INFO,
		/// <summary>
		/// Apple-pie Mark
		/// </summary>
		KY_APC_MG = 44,
		/// <summary>
		/// Half Price
		/// </summary>
		KY_HALF_PRICE,
		/// <summary>
		/// Cheque Payment
		/// </summary>
		KY_CHEQUE_PAYMENT,
		/// <summary>
		/// Voucher Payment
		/// </summary>
		KY_VOUNCHER_PAYMENT,
		/// <summary>
		/// ING
		/// </summary>
		KY_INGREDIENT = 49,
		/// <summary>
		/// Credit Payment
		/// </summary>
		KY_CREDIT_PAYMENT = 57,
		/// <summary>
		/// Traceability Set
		/// </summary>
		KY_TRACEBILITY_SET = 65,
		/// <summary>
		/// Traceability Update
		/// </summary>
		KY_TRACEBILITY_UPDATE = 71,
		/// <summary>
		/// Special Message
		/// </summary>
		KY_SPECIAL_MESSAGE = 78,
		/// <summary>
		/// Check Receipt Print
		/// </summary>
		KY_RCT_PRINT_SW = 85,
		/// <summary>
		/// Serial No
		/// </summary>
		KY_SERIAL_NO = 87,
		/// <summary>
		/// Auto 0000
		/// </summary>
		KY_AUTO_0 = 90,
		/// <summary>
		/// Input Barcode
		/// </summary>
		KY_INPUT_BARCODE = 91,
		/// <summary>
		/// Stock Op.
		/// </summary>
		KY_STOCKOP = 100,
		/// <summary>
		/// Credit Card Payment
		/// </summary>
		KY_CREDIT_CARD_PAYMENT = 102,
		/// <summary>
		/// Cash In
		/// </summary>
		KY_CASH_IN = 103,
		/// <summary>
		/// Cash Out
		/// </summary>
		KY_CASH_OUT = 104,
		/// <summary>
		/// Receipt Reprint
		/// </summary>
		KY_RECEIPT_REPRINT = 108,
		/// <summary>
		/// Weight Limit
		/// </summary>
		KY_WEIGHT_LIMIT = 110,
		/// <summary>
		/// Queue Next
		/// </summary>
		KY_QUEUE_NEXT = 112,
		/// <summary>
		/// Queue Prev
		/// </summary>
		KY_QUEUE_PREV = 113,
		/// <summary>
		/// Rewrapping
		/// </summary>
		KY_REWRAP = 115,
		/// <summary>
		/// Product Date
		/// </summary>
		KY_PRODUCT_DATE = 116,
		/// <summary>
		/// Clear
		/// </summary>
		KY_CLR = 1000,
		/// <summary>
		/// Mainmenu
		/// </summary>
		KY_MAINMENU,
		/// <summary>
		/// 0
		/// </summary>
		KY_0 = 1048,
		/// <summary>
		/// 1
		/// </summary>
		KY_1,
		/// <summary>
		/// 2
		/// </summary>
		KY_2,
		/// <summary>
		/// 3
		/// </summary>
		KY_3,
		/// <summary>
		/// 4
		/// </summary>
		KY_4,
		/// <summary>
		/// 5
		/// </summary>
		KY_5,
		/// <summary>
		/// 6
		/// </summary>
		KY_6,
		/// <summary>
		/// 7
		/// </summary>
		KY_7,
		/// <summary>
		/// 8
		/// </summary>
		KY_8,
		/// <summary>
		/// 9
		/// </summary>
		KY_9,
		/// <summary>
		/// 00
		/// </summary>
		KY_00 = 1011,
		/// <summary>
		/// Back Space
		/// </summary>
		KY_BACK_SPACE,
		/// <summary>
		/// OK
		/// </summary>
		KY_OK = 1014,
		/// <summary>
		/// A
		/// </summary>
		KY_A = 1065,
		/// <summary>
		/// B
		/// </summary>
		KY_B,
		/// <summary>
		/// C
		/// </summary>
		KY_C,
		/// <summary>
		/// D
		/// </summary>
		KY_D,
		/// <summary>
		/// E
		/// </summary>
		KY_E,
		/// <summary>
		/// F
		/// </summary>
		KY_F,
		/// <summary>
		/// G
		/// </summary>
		KY_G,
		/// <summary>
		/// H
		/// </summary>
		KY_H,
		/// <summary>
		/// I
		/// </summary>
		KY_I,
		/// <summary>
		/// J
		/// </summary>
		KY_J,
		/// <summary>
		/// K
		/// </summary>
		KY_K,
		/// <summary>
		/// L
		/// </summary>
		KY_L,
		/// <summary>
		/// M
		/// </summary>
		KY_M,
		/// <summary>
		/// N
		/// </summary>
		KY_N,
		/// <summary>
		/// O
		/// </summary>
		KY_O,
		/// <summary>
		/// P
		/// </summary>
		KY_P,
		/// <summary>
		/// Q
		/// </summary>
		KY_Q,
		/// <summary>
		/// R
		/// </summary>
		KY_R,
		/// <summary>
		/// S
		/// </summary>
		KY_S,
		/// <summary>
		/// T
		/// </summary>
		KY_T,
		/// <summary>
		/// U
		/// </summary>
		KY_U,
		/// <summary>
		/// V
		/// </summary>
		KY_V,
		/// <summary>
		/// W
		/// </summary>
		KY_W,
		/// <summary>
		/// X
		/// </summary>
		KY_X,
		/// <summary>
		/// Y
		/// </summary>
		KY_Y,
		/// <summary>
		/// Z
		/// </summary>
		KY_Z,
		/// <summary>
		/// a
		/// </summary>
		KY_a = 1097,
		/// <summary>
		/// b
		/// </summary>
		KY_b,
		/// <summary>
		/// c
		/// </summary>
		KY_c,
		/// <summary>
		/// d
		/// </summary>
		KY_d,
		/// <summary>
		/// e
		/// </summary>
		KY_e,
		/// <summary>
		/// f
		/// </summary>
		KY_f,
		/// <summary>
		/// g
		/// </summary>
		KY_g,
		/// <summary>
		/// h
		/// </summary>
		KY_h,
		/// <summary>
		/// i
		/// </summary>
		KY_i,
		/// <summary>
		/// j
		/// </summary>
		KY_j,
		/// <summary>
		/// k
		/// </summary>
		KY_k,
		/// <summary>
		/// l
		/// </summary>
		KY_l,
		/// <summary>
		/// m
		/// </summary>
		KY_m,
		/// <summary>
		/// n
		/// </summary>
		KY_n,
		/// <summary>
		/// o
		/// </summary>
		KY_o,
		/// <summary>
		/// p
		/// </summary>
		KY_p,
		/// <summary>
		/// q
		/// </summary>
		KY_q,
		/// <summary>
		/// r
		/// </summary>
		KY_r,
		/// <summary>
		/// s
		/// </summary>
		KY_s,
		/// <summary>
		/// t
		/// </summary>
		KY_t,
		/// <summary>
		/// u
		/// </summary>
		KY_u,
		/// <summary>
		/// v
		/// </summary>
		KY_v,
		/// <summary>
		/// w
		/// </summary>
		KY_w,
		/// <summary>
		/// x
		/// </summary>
		KY_x,
		/// <summary>
		/// y
		/// </summary>
		KY_y,
		/// <summary>
		/// z
		/// </summary>
		KY_z,
		/// <summary>
		/// :
		/// </summary>
		KY_COLON,
		/// <summary>
		/// .
		/// </summary>
		KY_PERIOD,
		/// <summary>
		/// .
		/// </summary>
		KY_DOT,
		/// <summary>
		/// -
		/// </summary>
		KY_MINUS,
		/// <summary>
		/// MG
		/// </summary>
		KY_MG = 1201,
		/// <summary>
		/// DRW
		/// </summary>
		KY_DRW,
		/// <summary>
		/// VOID
		/// </summary>
		KY_VOID,
		/// <summary>
		/// CANCEL
		/// </summary>
		KY_CANCEL,
		/// <summary>
		/// EXIT
		/// </summary>
		KY_EXIT = 1206,
		/// <summary>
		/// MBR
		/// </summary>
		KY_MBR,
		/// <summary>
		///  CORR
		/// </summary>
		KY_CORR,
		/// <summary>
		/// JOB
		/// </summary>
		KY_JOBBATCH = 1210,
		/// <summary>
		/// DEPT
		/// </summary>
		KY_DEPT = 1217,
		/// <summary>
		/// All PLU
		/// </summary>
		KY_ALLPLU,
		/// <summary>
		/// PLU Info
		/// </summary>
		KY_PLU_INFO,
		/// <summary>
		/// PLU Search
		/// </summary>
		KY_PLU,
		/// <summary>
		/// Hot Item
		/// </summary>
		KY_HOT_ITEM,
		/// <summary>
		/// Pre Pack / Manual
		/// </summary>
		KY_PREPACK_MANUAL,
		/// <summary>
		/// Feed
		/// </summary>
		KY_FEED,
		/// <summary>
		/// Rezero
		/// </summary>
		KY_REZERO,
		/// <summary>
		/// Preset Tare
		/// </summary>
		KY_TARE,
		/// <summary>
		/// Item Search
		/// </summary>
		KY_SEARCH_ITEM,
		/// <summary>
		/// Item Page
		/// </summary>
		KY_ITEM_PAGEUP = 1267,
		/// <summary>
		/// Item Page
		/// </summary>
		KY_ITEM_PAGEDOWN,
		/// <summary>
		/// Func Page UP
		/// </summary>
		KY_FUNC_PAGEUP = 1269,
		/// <summary>
		/// Func Page DOWN
		/// </summary>
		KY_FUNC_PAGEDOWN,
		/// <summary>
		/// Detail Query
		/// </summary>
		KY_DETAIL_QUERY,
		/// <summary>
		/// MUL(&lt;-&gt;%)
		/// </summary>
		KY_MUL = 1273,
		/// <summary>
		/// Use By Date
		/// </summary>
		KY_USE_BY_DATE,
		/// <summary>
		/// Clerk Page DOWN
		/// </summary>
		KY_CLERK_PAGEDOWN = 1276,
		/// <summary>
		/// Clerk Page UP
		/// </summary>
		KY_CLERK_PAGEUP,
		/// <summary>
		/// Page Return
		/// </summary>
		KY_BACK_PAGE,
		/// <summary>
		/// Home Page
		/// </summary>
		KY_HOME_PAGE,
		/// <summary>
		/// FN
		/// </summary>
		KY_PLU_FN,
		/// <summary>
		/// Traceability Select
		/// </summary>
		KY_TRACEBILITY_SELECT,
		/// <summary>
		/// ReOpen[*]
		/// </summary>
		KY_REOPEN_REG_V,
		/// <summary>
		/// ReOpen[#]
		/// </summary>
		KY_REOPEN_REG_N,
		/// <summary>
		/// Cook Solution
		/// </summary>
		KY_COOK_ADVICE = 1285,
		/// <summary>
		/// All Vendor
		/// </summary>
		KY_ALL_VENDOR,
		/// <summary>
		/// 2nd Label Print
		/// </summary>
		KY_2ND_LABEL_PRINT = 1289,
		/// <summary>
		/// Item Specification
		/// </summary>
		KY_ITEM_SPEC = 1291,
		/// <summary>
		/// Re-Wrap
		/// </summary>
		KY_REPACK,
		/// <summary>
		/// 2nd Uprice
		/// </summary>
		KY_2ND_UPRICE = 1296,
		/// <summary>
		/// /* Tax Exclude */
		/// </summary>
		KY_TAX = 1299,
		/// <summary>
		/// Payment Close
		/// </summary>
		KY_PAYMENT,
		/// <summary>
		/// Weighing Without PLU REG
		/// </summary>
		KY_PRESET_TARE,
		/// <summary>
		/// /*Query Status of Printer OP*/
		/// </summary>
		SOFT_PRINTER_STATUS = 1303,
		/// <summary>
		/// AUTO MG
		/// </summary>
		KY_AUTO_MG,
		/// <summary>
		/// ReOpen
		/// </summary>
		KY_REOPEN = 1306,
		/// <summary>
		/// Feed
		/// </summary>
		KY_FEED_LABEL,
		/// <summary>
		/// Initial-Length Feed
		/// </summary>
		KY_INIT_FEED_LABEL,
		/// <summary>
		/// HITOUCH
		/// </summary>
		KY_HITOUCH,
		/// <summary>
		/// Soft HITOUCH (CashInserter)
		/// </summary>
		SOFT_HITOUCH,
		/// <summary>
		/// Markdown Market
		/// </summary>
		KY_MARKDOWN = 1313,
		/// <summary>
		/// Change Info
		/// </summary>
		KY_CHANGE = 1315,
		/// <summary>
		/// Price order &amp; Disp/Not Disp
		/// </summary>
		KY_VENDOR_KEY_MODE,
		/// <summary>
		/// Label
		/// </summary>
		KY_LABEL,
		/// <summary>
		/// Label Check Skip
		/// </summary>
		KY_PAGE_SKIP,
		/// <summary>
		/// /*=== Alignment with Display Tag ===*/
		/// Item Name
		/// </summary>
		DISP_ITEMNAME = 10000,
		/// <summary>
		/// Weight
		/// </summary>
		DISP_WEIGHT,
		/// <summary>
		/// Tare
		/// </summary>
		DISP_TARE,
		/// <summary>
		/// Unit Price
		/// </summary>
		DISP_UPRICE,
		/// <summary>
		/// Total Price
		/// </summary>
		DISP_TPRICE,
		/// <summary>
		/// Item Code (PLU)
		/// </summary>
		DISP_ITEM_CD,
		/// <summary>
		/// Ingredient Name
		/// </summary>
		DISP_ING_NAME,
		/// <summary>
		/// Ingredient Code
		/// </summary>
		DISP_ING_CD,
		/// <summary>
		/// Job Code
		/// </summary>
		DISP_JOB_CD,
		/// <summary>
		/// Lot No in Job
		/// </summary>
		DISP_LOT_NO,
		/// <summary>
		/// Reference Filling Volume
		/// </summary>
		DISP_REF_VOL,
		/// <summary>
		/// Upper Limit of Filling Volume
		/// </summary>
		DISP_UPLIMIT_VOL,
		/// <summary>
		/// Lower Limit of Filling Volume
		/// </summary>
		DISP_DOWNLIMIT_VOL,
		/// <summary>
		/// Process Bar
		/// </summary>
		DISP_PROCESS_BAR,
		/// <summary>
		/// Job Name
		/// </summary>
		DISP_JOB_NAME,
		/// <summary>
		/// Packge Count
		/// </summary>
		DISP_PACKAGE_CNT,
		/// <summary>
		/// All ITEM Total Weight
		/// </summary>
		DISP_TTL_WEIGHT,
		/// <summary>
		/// Title Image
		/// </summary>
		DISP_FORM_TITLE,
		/// <summary>
		/// Item Image
		/// </summary>
		DISP_ITEM_IMG,
		/// <summary>
		/// Ingredient Barcode
		/// </summary>
		DISP_ING_BARCODE,
		/// <summary>
		/// Weight Mode
		/// </summary>
		DISP_WEIGHTING_MODE,
		/// <summary>
		/// Staff ID
		/// </summary>
		DISP_STAFF,
		/// <summary>
		/// Serial Number
		/// </summary>
		DISP_SERIAL_NO,
		/// <summary>
		/// Filling Capacity
		/// </summary>
		DISP_CAPACITY = 10024,
		/// <summary>
		/// Net Weight
		/// </summary>
		DISP_UNIT_WEIGHT,
		/// <summary>
		/// Gross Weight
		/// </summary>
		DISP_GROSS_WEIGHT,
		/// <summary>
		/// ING Lot No.
		/// </summary>
		DISP_ING_LOT_NO,
		/// <summary>
		/// Auto item key
		/// </summary>
		KY_AUTO_PLU = 30000,
		/// <summary>
		/// Auto Clerk key
		/// </summary>
		KY_AUTO_CLERK,
		/// <summary>
		/// Auto Function key
		/// </summary>
		KY_AUTO_FUNCTION
	}
}
