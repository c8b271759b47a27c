/*
 * Declares the managed side of the PosBridge.dll native interface: stdcall P/Invoke entry points,
 * the callback signatures native code calls back through, and sequential struct layouts that
 * mirror native records. It also has a helper that turns an array of native wide-string pointers
 * into managed strings. Calls take callbacks as raw IntPtr function pointers and return results
 * through uint values, ref parameters, or pointers that must be read into these structs with
 * Marshal routines. Field order and fixed string sizes define the binary layout, so they must
 * match the native definitions exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace QuaraNor
{
    class PBWrapper
    {
        #region PB_POS_APPS Enum

        /// <summary>
        /// Members without an explicit value continue from the previous one, so PB_PA_UTAOPT is 2
        /// and the run after PB_PA_EVOPT = 4 gives PB_PA_BILLOPT 5 through PB_PA_GIFTAPP 10;
        /// inserting a member in that run renumbers every member after it.
        /// </summary>
        private enum PB_POS_APPS
        {
            PB_PA_PAYOPT = 1,       /* PayApp */
            PB_PA_UTAOPT,           /* Reserved */
            PB_PA_EVOPT = 4,        /* EVApp */
            PB_PA_BILLOPT,          /* Reserved */
            PB_PA_DEVSRV,           /* Reserved */
            PB_PA_LOYOPT,           /* Reserved */
            PB_PA_BILLBB,           /* Reserved */
            PB_PA_COUPAPP,          /* Reserved */
            PB_PA_GIFTAPP,          /* GiftApp */
            PB_PA_PAYOPTMJR = 21,   /* MgrApp*/
        };

        #endregion

        public enum ANSWER { ANS__NO = 0, ANS__YES = 1 }

        #region PosBridge API DLL Import

        /// <summary>
        /// CharSet.Unicode passes the strings as UTF-16, while ProccessInfoCallback is a raw native
        /// function pointer.
        /// </summary>
        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint Initialization(string storage_path, string connection_params, string tid, IntPtr ProccessInfoCallback, uint transmission_timeout, int loging_to_file, uint report_data_cleaning_depth);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Synchronize();

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Close();

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint GetPosBridgeVersion(ref ushort MajorVersion, ref ushort MinorVersion, ref ushort BuildNumber, ref ushort RevisionNumber);

        /// <summary>
        /// VBByRefStr lets the native side overwrite tid in place, and the changed text is copied
        /// back into the managed string after the call.
        /// </summary>
        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint ConnectionTest(uint application, [MarshalAs(UnmanagedType.VBByRefStr)] ref string tid);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint PayAppSell(IntPtr trx_end_callback, uint amount, uint cb_amount, string payment_title, uint flags, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppRefund(IntPtr trx_end_callback, uint amount, uint flags, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppReversal(IntPtr trx_end_callback, uint amount, uint STAN, uint flags, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppDccDecision(uint decision_id, int dcc_payment);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppEodReportRequest(IntPtr trx_end_callback, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppEodReportRequestEx(IntPtr trx_end_callback, int operator_code, uint flags);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppEodRequest(IntPtr trx_end_callback, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppEodRequestEx(IntPtr trx_end_callback, int operator_code, uint flags);

        /// <summary>
        /// eod_report uses default bool marshaling, a 4-byte Win32 BOOL, and records_count is
        /// passed by reference so native code can write a count into the caller's variable.
        /// </summary>
        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppPosReportRequest(IntPtr trx_end_callback, bool eod_report, ref uint records_count, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint PayAppPosReportRequestEx(IntPtr trx_end_callback, bool eod_report, ref uint records_count, int operator_code, uint flags);

        /// <summary>
        /// data and mac are unmanaged buffers the caller allocates and frees; only data comes with
        /// a length, and response_code is written back through the ref.
        /// </summary>
        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint MgrAppComputeMAC(int key_id, IntPtr data, int length, ref int response_code, IntPtr mac);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppActivation(IntPtr trx_end_callback, uint amount, string receipt_nr, string pan_number, uint flags, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppSell(IntPtr trx_end_callback, uint amount, string receipt_nr, string pan_number, uint flags, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppRecharge(IntPtr trx_end_callback, uint amount, string receipt_nr, string pan_number, uint flags, int operator_code);

        /// <summary>
        /// trx_datetime is copied by value in the 16-byte SYSTEMTIME layout, so fill it with
        /// FromDateTime before the call.
        /// </summary>
        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppReversal(IntPtr trx_end_callback, string pan_number, uint STAN, SYSTEMTIME trx_datetime, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppCardStatus(IntPtr trx_end_callback, string pan_number, uint flags, int operator_code);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppPrintReceiptCopy();

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint GiftAppProductDecision(int dlg_type, uint decision_id, int product_id, uint amount);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint UtaAppPrintReceipt(string formatted_text, ref int response_code, uint flags);

        [DllImport(@"PosBridge.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint UtaAppLoadGraphics(IntPtr graphics, uint width, uint height, ref int response_code, uint flags);

        #endregion

        /// <summary>
        /// A delegate turned into a function pointer with Marshal.GetFunctionPointerForDelegate
        /// must stay referenced while native code may still call it, or the garbage collector can
        /// reclaim it and the callback would run into freed memory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public delegate void FnAppsProcessInfo(uint application, uint phase_id, string phase_description);
        /// <summary>
        /// trx_details is a raw native pointer whose record has to be copied out with
        /// Marshal.PtrToStructure, for example into PB_GIFTAPP_TRXEND.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public delegate void FnGiftAppTrxEnd(uint trx_status, IntPtr trx_details);
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public delegate void FnPayAppTrxEnd(uint trx_status, IntPtr trx_details_ptr);

        /// <summary>
        /// Lacks a StructLayout attribute, but C# structs are sequential by default, so the eight
        /// ushort fields take 16 bytes in the order listed.
        /// </summary>
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;

            /// <summary>
            /// Milliseconds and wDayOfWeek are ignored, so 250 ms comes back as 0 ms; the DateTime
            /// constructor throws ArgumentOutOfRangeException for impossible fields, including an
            /// all-zero struct with year, month and day 0.
            /// </summary>
            public DateTime ToDateTime()
            {
                return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond);
            }
            
            /// <summary>
            /// Mutates this struct in place, so calling it on a copy, such as a value read from a
            /// property, leaves the original unchanged; wDayOfWeek is not written and keeps its
            /// earlier value.
            /// </summary>
            public void FromDateTime(DateTime dt)
            {
                wYear = (ushort)dt.Year;
                wMonth = (ushort)dt.Month;
                wDay = (ushort)dt.Day;
                wHour = (ushort)dt.Hour;
                wMinute = (ushort)dt.Minute;
                wSecond = (ushort)dt.Second;
                wMilliseconds = (ushort)dt.Millisecond;
            }
        }

        /// <summary>
        /// dlg_type and decision_id share names and types with GiftAppProductDecision's parameters;
        /// product_names is a raw pointer that is not marshaled automatically.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct PB_GIFTAPP_PRODUCT_INFO
        {
	        public int dlg_type;
            public uint decision_timeout;
	        public uint decision_id;
	        public uint amount;
	        public uint max_amount;
	        public uint min_amount;
	        public uint names_count;
	        public IntPtr product_names;                        //PB_Text *product_names;
        }

        /// <summary>
        /// Each ByValTStr field is a fixed inline UTF-16 array of SizeConst cells holding at most
        /// SizeConst minus one characters plus the terminator, so pan_number fits 37; both
        /// SYSTEMTIME fields are embedded inline, while product_info must be read separately.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PB_GIFTAPP_TRXEND
        {
	        public int trx_type;
	        public uint amount;
	        public uint STAN;
            public int operator_code;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
	        public string tid;                                  //9 wchar cells
	        public SYSTEMTIME trx_datetime;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
	        public string pan_number;                           //38 wchar cells
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 47)]
	        public string receipt_nr;                           //47 wchar cells
	        public uint card_balance;
	        public SYSTEMTIME card_expiration_date;
	        public IntPtr product_info;                         //PB_GIFTAPP_PRODUCT_INFO *product_info;
        }
        
        /// <summary>
        /// Default sequential layout pads tag to 4 bytes, placing length at offset 4 and value at
        /// offset 8, for 16 bytes on 64-bit and 12 on 32-bit; step through arrays of these with
        /// Marshal.SizeOf.
        /// </summary>
        public struct PB_PAYAPP_ADDITIONAL_DATA
        {
	        public ushort tag;
	        public int length;
	        public IntPtr value;                                //void *
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct PB_PAYAPP_DCC_DATA
        {
	        /// <summary>
	        /// A bool in a marshaled struct defaults to a 4-byte Win32 BOOL, so is_dcc_transaction
	        /// occupies 4 bytes, not 1.
	        /// </summary>
	        public bool is_dcc_transaction;
            public uint currency_amount;
	        public uint decimal_digits;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
	        public string currency_code;			            //4 wchar cells
	        public float currency_rate;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
	        public string fee_description;			            //21 wchar cells
	        public uint decision_timeout;
	        public uint decision_id;
        }

        /// <summary>
        /// dcc_data is embedded inline rather than by pointer, so its whole size is part of this
        /// layout and any change to either struct shifts every later field; additional_data is
        /// paired with additional_data_count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct PB_PAYAPP_TRXEND
        {
	        public int trx_type;
	        public uint amount;
	        public uint STAN;

	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string authorization_code;                   //13 wchar cells
            public int operator_code;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
	        public string tid;					//9 wchar cells TID
	        public SYSTEMTIME trx_datetime;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	        public string masked_pan_number;				//20 wchar cells
	        public uint amount_cb;
	        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
	        public string card_name;				//33 wchar cells
	        public int card_holder_auth_method;
	        public int card_holder_input_method;
	        public int card_holder_auth_entity;
	        public int auth_mode;
	        public int additional_data_count;
	        public IntPtr additional_data;                      //PB_PAYAPP_ADDITIONAL_DATA* additional_data;
	        public PB_PAYAPP_DCC_DATA dcc_data;
	        public int installment_apply;
	        public uint merchant_profile;
        }

        /// <summary>
        /// Reads size consecutive pointer-sized slots from ptr, each pointing to a null-terminated
        /// UTF-16 string; with size 3 on 64-bit it reads offsets 0, 8 and 16. A size of 0 or less
        /// returns an empty array without reading ptr, and a null slot yields a null entry.
        /// </summary>
        public static String[] GetManagedStrings(IntPtr ptr, int size)
        {
            List<String> lst = new List<String>();
            for (int i = 0; i < size; i++)
            {
                IntPtr tmp = (IntPtr)Marshal.PtrToStructure(ptr, typeof(IntPtr));
                lst.Add(Marshal.PtrToStringUni(tmp));
                // Adding through ToInt64 keeps the address arithmetic correct whether IntPtr.Size
                // is 4 or 8.
                ptr = new IntPtr(ptr.ToInt64() + (IntPtr.Size));
            }
            return lst.ToArray();
        }
    }
}
