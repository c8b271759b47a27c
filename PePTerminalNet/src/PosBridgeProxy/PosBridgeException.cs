/*
 * Exception thrown by PosBridge when a PosBridge.dll call returns a non-OK code; it keeps the name
 * of the call and the code mapped onto FN_RES, and builds a Polish message from both.
 */
using System;

namespace PosBridgeProxy
{
	internal class PosBridgeException : Exception
	{
		#region  [ definicje mozliwych wyników procedury ]
		/// <summary>
		/// mozliwe kody zakonczenia procedur i funkcji biblioteki
		/// zakres ponizej zera zarezerwowany dla wlasnych zmiennych funkcjonujacych poza procedururalnym interfejsem
		/// </summary>
		public enum FN_RES : int
		{
			OK = 0,
			TIMEOUT = 1,
			POS_BROKEN_DATA = 2,
			POS_BINDED = 3,
			INCORRECT_PARAMS = 4,
			RESOURCES_ERROR = 8,
			ERROR = 9,
			NOINIT = 10,
			UNSPECIFIED = -1
		}
		#endregion
		private string APIProcedure;

		/// <summary>
		/// Stays UNSPECIFIED when the constructor receives a code not listed in FN_RES.
		/// </summary>
		private FN_RES fn_res = FN_RES.UNSPECIFIED;

		/// <summary>
		/// Obsługa wyjątków
		/// </summary>
		/// <param name="error_code">Kod błędu</param>
		/// <param name="APIProcedure">Procedura API</param>
		public PosBridgeException(uint error_code, string APIProcedure)
		{
			this.APIProcedure = APIProcedure;
			// Only listed codes are kept; e.g. code 5 stays UNSPECIFIED, so the message becomes
			// "[name] Błąd niezdefiniowany".
			if (Enum.IsDefined(typeof(FN_RES), (int)error_code))
				fn_res = (FN_RES)(int)error_code;
		}

		public FN_RES GetErrorCode
		{
			get { return fn_res; }
		}

		public string GetAPIProcedure
		{
			get { return APIProcedure; }
		}

		public override string Message
		{
			get
			{
				string m;
				switch (fn_res)
				{
					case FN_RES.TIMEOUT:
						m = "Nastąpił timeout wywołania";
						break;
					case FN_RES.POS_BROKEN_DATA:
						m = "Nieprawidłowe dane odesłane przzez terminal POS";
						break;
					case FN_RES.POS_BINDED:
						m = "Terminal wywłaszczony przez innego hosta";
						break;
					case FN_RES.INCORRECT_PARAMS:
						m = "Nieprawidłowe parametry przekazane do funkcji";
						break;
					case FN_RES.RESOURCES_ERROR:
						m = "Błąd dostępu do zasobów systemowych";
						break;
					case FN_RES.ERROR:
						m = "Ogólny błąd wywołania";
						break;
					case FN_RES.NOINIT:
						m = "biblioteka niezainicjowana";
						break;
					case FN_RES.UNSPECIFIED:
						m = "Błąd niezdefiniowany";
						break;
					default:
						// Only OK reaches this branch, since fn_res always holds a listed value,
						// and it returns without the procedure-name prefix.
						return "Nieznany błąd";
				}
				return string.Format("[{0}] {1}", APIProcedure, m);
			}
		}
	}
}
