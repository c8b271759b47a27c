using System;
using System.Runtime.InteropServices;

namespace PosBridgeProxy
{
	class PBWrapper
	{
		#region  [ definicje wewbrętrzne ]
		private enum PB_POS_APPS : int
		{
			PB_PA_PAYOPT = 1,
			PB_PA_UTAOPT = 2,
			PB_PA_EVOPT = 4,
			PB_PA_BILLOPT = 5,
			PB_PA_DEVSRV = 6,
			PB_PA_LOYOPT = 7,
			PB_PA_BILLBB = 8,
			PB_PA_COUPAPP = 9,
			PB_PA_GIFTAPP = 10
		}

		/// <summary>
		/// Field order and sizes must match the native structure exactly, since PtrToStructure
		/// reads it by offset. Unicode makes each ByValTStr an inline UTF-16 array.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct PB_PAYAPP_TRXEND
		{
			public Int32 trx_type;
			public UInt32 amount;
			public UInt32 STAN;
			/// <summary>
			/// SizeConst counts characters including the terminator, so at most 12 characters come
			/// back.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
			public String authorization_code;
			public Int32 operator_code;
			/// <summary>
			/// Up to 8 characters, the same length as the buffer ConnectionTest prepares.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
			public String tid;
			/// <summary>
			/// Embedded inline as 16 bytes, not as a pointer.
			/// </summary>
			public SYSTEMTIME trx_datetime;

			/// <summary>
			/// Up to 19 characters.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
			public String masked_pan_number;

			public UInt32 amount_cb;

			/// <summary>
			/// Up to 32 characters.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
			public String card_name;

			public Int32 card_holder_auth_method;
			public Int32 card_holder_input_method;
			public Int32 card_holder_auth_entity;
			public Int32 auth_mode;
			/// <summary>
			/// Number of contiguous PB_PAYAPP_ADDITIONAL_DATA entries starting at additional_data.
			/// </summary>
			public Int32 additional_data_count;
			public IntPtr additional_data;
		}

		/// <summary>
		/// Field order follows the Win32 SYSTEMTIME, with wDayOfWeek between month and day.
		/// Reordering would shift every later field of PB_PAYAPP_TRXEND.
		/// </summary>
		public struct SYSTEMTIME
		{
			public UInt16 wYear;
			public UInt16 wMonth;
			public UInt16 wDayOfWeek;
			public UInt16 wDay;
			public UInt16 wHour;
			public UInt16 wMinute;
			public UInt16 wSecond;
			public UInt16 wMilliseconds;
		}

		/// <summary>
		/// There is no StructLayout attribute, so the default sequential layout applies. Its size
		/// sets the stride used when walking the additional data array.
		/// </summary>
		public struct PB_PAYAPP_ADDITIONAL_DATA
		{
			public UInt16 tag;
			/// <summary>
			/// Signed; a negative value cannot be used as an array size.
			/// </summary>
			public Int32 length;
			public IntPtr value;
		}
		#endregion

		/// <summary>
		/// delegat informujacy o aktualnie prowadzonym procesie
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		public delegate void FnAppsProcessInfo(uint application, uint phase_id, string phase_description);

		/// <summary>
		/// procedura inicjalizacji biblioteki
		/// </summary>
		/// <param name="storage_path"></param>
		/// <param name="connection_params"></param>
		/// <param name="tid"></param>
		/// <param name="ProccessInfoCallback"></param>
		/// <param name="transmission_timeout"></param>
		/// <param name="loging_to_file"></param>
		/// <param name="report_data_cleaning_depth"></param>
		/// <returns>kod zakonczenia procedury (jedną z FN_RES)</returns>
		[DllImport(@"PosBridge.dll", CharSet = CharSet.Unicode)]
		public static extern uint Initialization(
			string storage_path,
			string connection_params,
			string tid,
			FnAppsProcessInfo ProccessInfoCallback,
			uint transmission_timeout,
			int loging_to_file,
			uint report_data_cleaning_depth);

		/// <summary>
		/// wymaszane wywolanie synchronizujace stan biblioteki z POSem
		/// </summary>
		/// <returns>kod zakonczenia procedury (jedną z FN_RES)</returns>
		[DllImport(@"PosBridge.dll")]
		public static extern uint Synchronize();

		/// <summary>
		/// wywołanie incjalizuje zamykanie interfejsu
		/// </summary>
		/// <returns></returns>
		[DllImport(@"PosBridge.dll")]
		public static extern uint Close();

		/// <summary>
		/// VBByRefStr passes the managed string as a writable buffer whose length is the string's
		/// length, and copies the result back into the same variable after the call.
		/// </summary>
		[DllImport(@"PosBridge.dll", CharSet = CharSet.Unicode)]
		public static extern uint ConnectionTest(
			uint application,
			[MarshalAs(UnmanagedType.VBByRefStr)]
			ref string tid);

		#region  [ PayAppTrxEnd ]
		/// <summary>
		/// delegat wywoływany po zakończeniu przez POSa procesowania transakji.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		public delegate void FnPayAppTrxEnd(uint trx_status, IntPtr trx_details_ptr);

		/// <summary>
		/// procedura SELL rozpoczyna operację sprzedaży zgodną z kontraktem sprzedaży
		/// dla POSów z kategorii Payment POS
		/// </summary>
		/// <param name="trx_end_callback">wskaźnik procedury oczekującej na zakończenie transakji</param>
		/// <param name="amount">wartość transakcji SELL</param>
		/// <param name="cb_amount">dodatkowa wartość cachback dla transakcji SELL_CB</param>
		/// <param name="payment_title">tytuł płatności</param>
		/// <param name="flags">flagi sterujące przepływem obsługi transakcji</param>
		/// <param name="operator_code">kod operatora</param>
		/// <returns>kod zakonczenia procedury (jedną z FN_RES)</returns>
		[DllImport(@"PosBridge.dll", CharSet = CharSet.Unicode)]
		public static extern uint PayAppSell(
			FnPayAppTrxEnd trx_end_callback,
			uint amount,
			uint cb_amount,
			string payment_title,
			uint flags,
			Int32 operator_code
		);

		/// <summary>
		/// procedura REFUND rozpoczyna operację zwrotu zgodną z kontraktem sprzedaży dla POSów z kategorii Payment POS
		/// </summary>
		/// <param name="trx_end_callback">wskaźnik procedury oczekującej na zakończenie transakji</param>
		/// <param name="amount">wartość transakcji</param>
		/// <param name="flags">flagi sterujące przepływem obsługi transakcji</param>
		/// <param name="operator_code">kod operatora</param>
		/// <returns>kod zakonczenia procedury (jedną z FN_RES)</returns>
		[DllImport(@"PosBridge.dll")]
		public static extern uint PayAppRefund(
			FnPayAppTrxEnd trx_end_callback,
			uint amount,
			uint flags,
			Int32 operator_code
		);

		/// <summary>
		/// procedura REVERSAL rozpoczyna operację storna zgodną z kontraktem sprzedaży dla POSów z kategorii Payment POS
		/// </summary>
		/// <param name="trx_end_callback">wskaźnik procedury oczekującej na zakończenie transakji</param>
		/// <param name="amount">wartość transakcji</param>
		/// <param name="STAN">numer transakcji, której dokonujemy storno</param>
		/// <param name="flags">flagi sterujące przepływem obsługi transakcji</param>
		/// <param name="operator_code">kod operatora</param>
		/// <returns>kod zakonczenia procedury (jedną z FN_RES)</returns>
		[DllImport(@"PosBridge.dll")]
		public static extern uint PayAppReversal(
			FnPayAppTrxEnd trx_end_callback,
			uint amount,
			uint STAN,
			uint flags,
			Int32 operator_code
		);

		/// <summary>
		/// procedura żądania rozliczenia zgodna z kontraktem sprzedaży dla POSów z kategorii Payment POS
		/// </summary>
		/// <param name="trx_end_callback">wskaźnik procedury oczekującej na zakończenie transakji</param>
		/// <param name="operator_code">kod operatora</param>
		/// <returns>kod zakonczenia procedury (jedną z FN_RES)</returns>
		[DllImport(@"PosBridge.dll")]
		public static extern uint PayAppEodReportRequest(
			FnPayAppTrxEnd trx_end_callback,
			Int32 operator_code
		);
		#endregion
	}
}
