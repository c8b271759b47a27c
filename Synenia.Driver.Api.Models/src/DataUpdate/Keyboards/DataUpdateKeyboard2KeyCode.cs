namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Values are device key codes and must not be renumbered. Below 1000 are function keys.
    /// KY_0..KY_9 are 1000 plus the ASCII digit code (1048 = 1000 + 48), and KY_A..KY_Z and
    /// KY_a..KY_z are 1000 plus the ASCII letter code (1065 = 1000 + 65). DISP_ entries start at
    /// 10000, and the automatic selections start at 30000. Members are serialized by name, so their
    /// spelling must stay as is.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboard2KeyCode
    {
        /// <summary>
        ///  Empty key
        /// </summary>
        EMPTY = 0,

        /// <summary>
        /// Advertisement Message
        /// </summary>
        KY_ADVERTISE = 1,

        /// <summary>
        /// Pack Date
        /// </summary>
        KY_PACK_DATE = 6,

        /// <summary>
        /// Minus Pack Date
        /// </summary>
        KY_MINUS_PACK_DATE = 7,

        /// <summary>
        /// Sell by Date Change
        /// </summary>
        KY_SELL_BY_DATE = 8,

        /// <summary>
        /// Quantity
        /// </summary>
        KY_QTY = 10,

        /// <summary>
        /// Unit Price Change (Bit MASK of  Plu Store)
        /// </summary>
        KY_UPRICE_CHG = 11,

        /// <summary>
        /// Refund
        /// </summary>
        KY_REFUND = 12,

        /// <summary>
        /// Shop
        /// </summary>
        KY_SHOP = 13,

        /// <summary>
        /// Label Logo
        /// </summary>
        KY_LABEL_LOGO = 14,

        /// <summary>
        /// Print Field Select
        /// </summary>
        KY_PRINT_FIELD_SEL = 15,

        /// <summary>
        /// Sub Total
        /// </summary>
        KY_SUBTTL = 16,

        /// <summary>
        /// Grand Total
        /// </summary>
        KY_GRANDTTL = 17,

        /// <summary>
        /// Package Quantity
        /// </summary>
        KY_PACK_QTY = 18,

        /// <summary>
        /// Markdown Fixed Total Price
        /// </summary>
        KY_MARKDOWN_FIXED_TPRICE = 19,

        /// <summary>
        /// Markdown Total Price by Percentage
        /// </summary>
        KY_MARKDOWN_TPRICE_PERCENTAGE = 20,

        /// <summary>
        /// Markdown Fixed Unit Price
        /// </summary>
        KY_MARKDOWN_FIXED_UPRICE = 21,

        /// <summary>
        /// Markdown Unit Price by Percentage
        /// </summary>
        KY_MARKDOWN_UPRICE_PERCENTAGE = 22,

        /// <summary>
        /// Storage Unit Price update
        /// </summary>
        KY_STORAGE_UPRICE_UPDATE = 23,

        /// <summary>
        /// Place
        /// </summary>
        KY_PLACE = 24,

        /// <summary>
        /// Label format
        /// </summary>
        KY_LABEL_FORMAT = 25,

        /// <summary>
        /// Label format 2
        /// </summary>
        KY_LABEL_FORMAT2 = 26,

        /// <summary>
        /// Automatic PLU Call
        /// </summary>
        KY_AUTO_PLU_CALL = 29,

        /// <summary>
        /// Manual Weight
        /// </summary>
        KY_MANUAL_WEIGHT = 31,

        /// <summary>
        /// Space
        /// </summary>
        KY_SPACE = 32,

        /// <summary>
        /// Net Content
        /// </summary>
        KY_NET_CONTENT = 33,

        /// <summary>
        /// ¤§ Switch
        /// </summary>
        KY_EURO_SW = 34,

        /// <summary>
        /// Weighing Switch
        /// </summary>
        KY_SWITCH_WEIGH_NON = 35,

        /// <summary>
        /// Price Key
        /// </summary>
        KY_PRICE_KEY = 36,

        /// <summary>
        /// Print
        /// </summary>
        KY_PRINT = 38,

        /// <summary>
        /// Cash Drawer
        /// </summary>
        KY_DRAWER = 41,

        /// <summary>
        /// Tax Info
        /// </summary>
        KY_TAX_INFO = 42,

        /// <summary>
        /// F-FACE MG
        /// </summary>
        KY_APC_MG = 44,

        /// <summary>
        /// Half Price Key
        /// </summary>
        KY_HALF_PRICE = 45,

        /// <summary>
        /// Cheque
        /// </summary>
        KY_CHEQUE_PAYMENT = 46,

        /// <summary>
        /// Vouncher
        /// </summary>
        KY_VOUNCHER_PAYMENT = 47,

        /// <summary>
        /// Ingredient
        /// </summary>
        KY_INGREDIENT = 49,

        /// <summary>
        /// Credit note
        /// </summary>
        KY_CREDIT_PAYMENT = 57,

        /// <summary>
        /// Traceability Setting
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
        /// RCT Print
        /// </summary>
        KY_RCT_PRINT_SW = 85,

        /// <summary>
        /// Serial No
        /// </summary>
        KY_SERIAL_NO = 87,

        /// <summary>
        /// All Zero
        /// </summary>
        KY_AUTO_0 = 90,

        /// <summary>
        /// Barcode Input
        /// </summary>
        KY_INPUT_BARCODE = 91,

        /// <summary>
        /// Stock Operation
        /// </summary>
        KY_STOCKOP = 100,

        /// <summary>
        /// Credit Card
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
        /// Weight Limit Message (UPlimit/DownLimit)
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
        /// RE Wrap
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
        /// Main menu
        /// </summary>
        KY_MAINMENU = 1001,

        /// <summary>
        /// 0
        /// </summary>
        KY_0 = 1048,

        /// <summary>
        /// 1
        /// </summary>
        KY_1 = 1049,

        /// <summary>
        /// 2
        /// </summary>
        KY_2 = 1050,

        /// <summary>
        /// 3
        /// </summary>
        KY_3 = 1051,

        /// <summary>
        /// 4
        /// </summary>
        KY_4 = 1052,

        /// <summary>
        /// 5
        /// </summary>
        KY_5 = 1053,

        /// <summary>
        /// 6
        /// </summary>
        KY_6 = 1054,

        /// <summary>
        /// 7
        /// </summary>
        KY_7 = 1055,

        /// <summary>
        /// 8
        /// </summary>
        KY_8 = 1056,

        /// <summary>
        /// 9
        /// </summary>
        KY_9 = 1057,

        /// <summary>
        /// 00
        /// </summary>
        KY_00 = 1011,

        /// <summary>
        /// Backspace
        /// </summary>
        KY_BACK_SPACE = 1012,

        /// <summary>
        /// Arm Enter
        /// </summary>
        KY_OK = 1014,

        /// <summary>
        /// A
        /// </summary>
        KY_A = 1065,

        /// <summary>
        /// B
        /// </summary>
        KY_B = 1066,

        /// <summary>
        /// C
        /// </summary>
        KY_C = 1067,

        /// <summary>
        /// D
        /// </summary>
        KY_D = 1068,

        /// <summary>
        /// E
        /// </summary>
        KY_E = 1069,

        /// <summary>
        /// F
        /// </summary>
        KY_F = 1070,

        /// <summary>
        /// G
        /// </summary>
        KY_G = 1071,

        /// <summary>
        /// H
        /// </summary>
        KY_H = 1072,

        /// <summary>
        /// I
        /// </summary>
        KY_I = 1073,

        /// <summary>
        /// J
        /// </summary>
        KY_J = 1074,

        /// <summary>
        /// K
        /// </summary>
        KY_K = 1075,

        /// <summary>
        /// L
        /// </summary>
        KY_L = 1076,

        /// <summary>
        /// M
        /// </summary>
        KY_M = 1077,

        /// <summary>
        /// N
        /// </summary>
        KY_N = 1078,

        /// <summary>
        /// O
        /// </summary>
        KY_O = 1079,

        /// <summary>
        /// P
        /// </summary>
        KY_P = 1080,

        /// <summary>
        /// Q
        /// </summary>
        KY_Q = 1081,

        /// <summary>
        /// R
        /// </summary>
        KY_R = 1082,

        /// <summary>
        /// S
        /// </summary>
        KY_S = 1083,

        /// <summary>
        /// T
        /// </summary>
        KY_T = 1084,

        /// <summary>
        /// U
        /// </summary>
        KY_U = 1085,

        /// <summary>
        /// V
        /// </summary>
        KY_V = 1086,

        /// <summary>
        /// W
        /// </summary>
        KY_W = 1087,

        /// <summary>
        /// X
        /// </summary>
        KY_X = 1088,

        /// <summary>
        /// Y
        /// </summary>
        KY_Y = 1089,

        /// <summary>
        /// Z
        /// </summary>
        KY_Z = 1090,

        /// <summary>
        /// a
        /// </summary>
        KY_a = 1097,

        /// <summary>
        /// b
        /// </summary>
        KY_b = 1098,

        /// <summary>
        /// c
        /// </summary>
        KY_c = 1099,

        /// <summary>
        /// d
        /// </summary>
        KY_d = 1100,

        /// <summary>
        /// e
        /// </summary>
        KY_e = 1101,

        /// <summary>
        /// f
        /// </summary>
        KY_f = 1102,

        /// <summary>
        /// g
        /// </summary>
        KY_g = 1103,

        /// <summary>
        /// h
        /// </summary>
        KY_h = 1104,

        /// <summary>
        /// i
        /// </summary>
        KY_i = 1105,

        /// <summary>
        /// j
        /// </summary>
        KY_j = 1106,

        /// <summary>
        /// k
        /// </summary>
        KY_k = 1107,

        /// <summary>
        /// l
        /// </summary>
        KY_l = 1108,

        /// <summary>
        /// m
        /// </summary>
        KY_m = 1109,

        /// <summary>
        /// n
        /// </summary>
        KY_n = 1110,

        /// <summary>
        /// o
        /// </summary>
        KY_o = 1111,

        /// <summary>
        /// p
        /// </summary>
        KY_p = 1112,

        /// <summary>
        /// q
        /// </summary>
        KY_q = 1113,

        /// <summary>
        /// r
        /// </summary>
        KY_r = 1114,

        /// <summary>
        /// s
        /// </summary>
        KY_s = 1115,

        /// <summary>
        /// t
        /// </summary>
        KY_t = 1116,

        /// <summary>
        /// u
        /// </summary>
        KY_u = 1117,

        /// <summary>
        /// v
        /// </summary>
        KY_v = 1118,

        /// <summary>
        /// w
        /// </summary>
        KY_w = 1119,

        /// <summary>
        /// x
        /// </summary>
        KY_x = 1120,

        /// <summary>
        /// y
        /// </summary>
        KY_y = 1121,

        /// <summary>
        /// z
        /// </summary>
        KY_z = 1122,

        /// <summary>
        /// Colon
        /// </summary>
        KY_COLON = 1123,

        /// <summary>
        /// Period
        /// </summary>
        KY_PERIOD = 1124,

        /// <summary>
        /// Dot
        /// </summary>
        KY_DOT = 1125,

        /// <summary>
        /// KY_MINUS
        /// </summary>
        KY_MINUS = 1126,

        /// <summary>
        /// MG Key
        /// </summary>
        KY_MG = 1201,

        /// <summary>
        /// Drawer
        /// </summary>
        KY_DRW = 1202,

        /// <summary>
        /// Void
        /// </summary>
        KY_VOID = 1203,

        /// <summary>
        /// CE
        /// </summary>
        KY_CANCEL = 1204,

        /// <summary>
        /// Exit
        /// </summary>
        KY_EXIT = 1206,

        /// <summary>
        /// Member key
        /// </summary>
        KY_MBR = 1207,

        /// <summary>
        /// Correct key
        /// </summary>
        KY_CORR = 1208,

        /// <summary>
        /// JOB Batch
        /// </summary>
        KY_JOBBATCH = 1210,

        /// <summary>
        /// Department
        /// </summary>
        KY_DEPT = 1217,

        /// <summary>
        /// All Plu
        /// </summary>
        KY_ALLPLU = 1218,

        /// <summary>
        /// PLU Info
        /// </summary>
        KY_PLU_INFO = 1219,

        /// <summary>
        /// Plu
        /// </summary>
        KY_PLU = 1220,

        /// <summary>
        /// Menu
        /// </summary>
        KY_HOT_ITEM = 1221,

        /// <summary>
        /// ManualPrint
        /// </summary>
        KY_PREPACK_MANUAL = 1222,

        /// <summary>
        /// FEED
        /// </summary>
        KY_FEED = 1223,

        /// <summary>
        /// Re-zero
        /// </summary>
        KY_REZERO = 1224,

        /// <summary>
        /// Tare
        /// </summary>
        KY_TARE = 1225,

        /// <summary>
        /// New item query
        /// </summary>
        KY_SEARCH_ITEM = 1226,

        /// <summary>
        /// Item Page Up
        /// </summary>
        KY_ITEM_PAGEUP = 1267,

        /// <summary>
        /// Item Page Down
        /// </summary>
        KY_ITEM_PAGEDOWN = 1268,

        /// <summary>
        /// Function Page up
        /// </summary>
        KY_FUNC_PAGEUP = 1269,

        /// <summary>
        /// Function Page Down
        /// </summary>
        KY_FUNC_PAGEDOWN = 1270,

        /// <summary>
        /// Function detail
        /// </summary>
        KY_DETAIL_QUERY = 1271,

        /// <summary>
        /// Multiply
        /// </summary>
        KY_MUL = 1273,

        /// <summary>
        /// Use by date key
        /// </summary>
        KY_USE_BY_DATE = 1274,

        /// <summary>
        /// Clerk Page Down
        /// </summary>
        KY_CLERK_PAGEDOWN = 1276,

        /// <summary>
        /// Clerk Page Up
        /// </summary>
        KY_CLERK_PAGEUP = 1277,

        /// <summary>
        /// Exit Function
        /// </summary>
        KY_BACK_PAGE = 1278,

        /// <summary>
        /// Return to Main menu
        /// </summary>
        KY_HOME_PAGE = 1279,

        /// <summary>
        /// Weighing Function
        /// </summary>
        KY_PLU_FN = 1280,

        /// <summary>
        /// Traceability Selection
        /// </summary>
        KY_TRACEBILITY_SELECT = 1281,

        /// <summary>
        /// Init Reopen RCT
        /// </summary>
        KY_REOPEN_REG_V = 1282,

        /// <summary>
        /// Init Reopen RCT without print
        /// </summary>
        KY_REOPEN_REG_N = 1283,

        /// <summary>
        /// Fresh Keeping / Cooking Advice
        /// </summary>
        KY_COOK_ADVICE = 1285,

        /// <summary>
        /// All Vendors
        /// </summary>
        KY_ALL_VENDOR = 1286,

        /// <summary>
        /// 2nd Label Print
        /// </summary>
        KY_2ND_LABEL_PRINT = 1289,

        /// <summary>
        /// Item Specification
        /// </summary>
        KY_ITEM_SPEC = 1291,

        /// <summary>
        /// Repack
        /// </summary>
        KY_REPACK = 1292,

        /// <summary>
        /// 2nd Unit Price
        /// </summary>
        KY_2ND_UPRICE = 1296,

        /// <summary>
        /// Tax
        /// </summary>
        KY_TAX = 1299,

        /// <summary>
        /// Payment
        /// </summary>
        KY_PAYMENT = 1300,

        /// <summary>
        /// Preset Tare
        /// </summary>
        KY_PRESET_TARE = 1301,

        /// <summary>
        /// Soft Printer
        /// </summary>
        SOFT_PRINTER_STATUS = 1303,

        /// <summary>
        /// Auto MG
        /// </summary>
        KY_AUTO_MG = 1304,

        /// <summary>
        /// Reopen 
        /// </summary>
        KY_REOPEN = 1306,

        /// <summary>
        /// Feed label
        /// </summary>
        KY_FEED_LABEL = 1307,

        /// <summary>
        /// Reinit feed label
        /// </summary>
        KY_INIT_FEED_LABEL = 1308,

        /// <summary>
        /// Auto and MANUAL button.
        /// </summary>
        KY_HITOUCH = 1309,

        /// <summary>
        /// Soft HITOUCH Key(for F-FACE)
        /// </summary>
        SOFT_HITOUCH = 1310,

        /// <summary>
        /// Markdown price key
        /// </summary>
        KY_MARKDOWN = 1313,

        /// <summary>
        /// Change Key
        /// </summary>
        KY_CHANGE = 1315,

        /// <summary>
        /// Vendor Key Mode
        /// </summary>
        KY_VENDOR_KEY_MODE = 1316,

        /// <summary>
        /// Label Print
        /// </summary>
        KY_LABEL = 1317,

        /// <summary>
        /// Page Skip
        /// </summary>
        KY_PAGE_SKIP = 1318,

        /// <summary>
        /// Item Name
        /// </summary>
        DISP_ITEMNAME = 10000,

        /// <summary>
        /// Weight
        /// </summary>
        DISP_WEIGHT = 10001,

        /// <summary>
        /// Tare
        /// </summary>
        DISP_TARE = 10002,

        /// <summary>
        /// Unit Price
        /// </summary>
        DISP_UPRICE = 10003,

        /// <summary>
        /// Total Price
        /// </summary>
        DISP_TPRICE = 10004,

        /// <summary>
        /// Item Code
        /// </summary>
        DISP_ITEM_CD = 10005,

        /// <summary>
        /// Ingredient Name
        /// </summary>
        DISP_ING_NAME = 10006,

        /// <summary>
        /// Ingredient Code
        /// </summary>
        DISP_ING_CD = 10007,

        /// <summary>
        /// Job  Code
        /// </summary>
        DISP_JOB_CD = 10008,

        /// <summary>
        /// Lot No
        /// </summary>
        DISP_LOT_NO = 10009,

        /// <summary>
        /// Ref Vol
        /// </summary>
        DISP_REF_VOL = 10010,

        /// <summary>
        /// Up Limit Vol
        /// </summary>
        DISP_UPLIMIT_VOL = 10011,

        /// <summary>
        /// Down Limit Vol
        /// </summary>
        DISP_DOWNLIMIT_VOL = 10012,

        /// <summary>
        /// Process bar
        /// </summary>
        DISP_PROCESS_BAR = 10013,

        /// <summary>
        /// Job Name
        /// </summary>
        DISP_JOB_NAME = 10014,

        /// <summary>
        /// Package Cnt
        /// </summary>
        DISP_PACKAGE_CNT = 10015,

        /// <summary>
        /// Total Weight
        /// </summary>
        DISP_TTL_WEIGHT = 10016,

        /// <summary>
        /// Form Title
        /// </summary>
        DISP_FORM_TITLE = 10017,

        /// <summary>
        /// Item Image
        /// </summary>
        DISP_ITEM_IMG = 10018,

        /// <summary>
        /// Ingredient Image
        /// </summary>
        DISP_ING_BARCODE = 10019,

        /// <summary>
        /// Weight Mode
        /// </summary>
        DISP_WEIGHTING_MODE = 10020,

        /// <summary>
        /// Clerk ID
        /// </summary>
        DISP_STAFF = 10021,

        /// <summary>
        /// Serial No
        /// </summary>
        DISP_SERIAL_NO = 10022,

        /// <summary>
        /// Weight Limit
        /// </summary>
        DISP_CAPACITY = 10024,

        /// <summary>
        /// Unit Weight
        /// </summary>
        DISP_UNIT_WEIGHT = 10025,

        /// <summary>
        /// Gross Weight
        /// </summary>
        DISP_GROSS_WEIGHT = 10026,

        /// <summary>
        /// Ingredient Lot No
        /// </summary>
        DISP_ING_LOT_NO = 10027,

        /// <summary>
        /// Auto PLU Selection
        /// </summary>
        KY_AUTO_PLU = 30000,

        /// <summary>
        /// Auto Clerk Selection
        /// </summary>
        KY_AUTO_CLERK = 30001,

        /// <summary>
        /// Auto Function Selection
        /// </summary>
        KY_AUTO_FUNCTION = 30002
    }
}
