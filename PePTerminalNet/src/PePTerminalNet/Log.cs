using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;


namespace PePTerminalNet
{
	/// <summary>
	/// Prosty log błędów programu do plików.
	/// Do katalogów tworzonych wg. wzorca: rok_miesiac, zapisywane beda pliki w formacie: rok_miesiac_dzien.
	/// </summary>
	internal static class LOG
	{
		/// <summary> Format daty uzywanej w logach </summary>
		private const string CFormatCzasuLog = "yyyy-MM-dd  HH:mm:ss:fff";

		/// <summary> Strumien do pliku  </summary>
		private static FileStream _plik_log = null;

		/// <summary> Obiekt do blokady wielowatkowej </summary>
		private static readonly object _OBJ = new object();

		/// <summary> Wpisuje do katalogu z logami przekazana wiadomosc </summary>
		/// <param name="message"> Tresc wiadomosci do wpisania do logów </param>
		static public void Write(string LOGFolder, string message)
		{
			//
			// Zabezpieczenie krytyczne, aby zapis byl bezpieczny wielowatkowo.
			//
			try
			{
				System.Threading.Monitor.Enter(_OBJ);

				// An empty folder makes this return false, and the message is then dropped without
				// any error.
				if (PrzygotujKatalogIPlik(LOGFolder) == false)
					return;

				// This runs inside the lock, so entries written from different threads never mix
				// within one line.
				ZapiszDoPliku(message);

			}
			finally
			{
				if (_plik_log != null)
					_plik_log.Close();
				System.Threading.Monitor.Exit(_OBJ);
			}
		}

		/// <summary> Wpisuje do katalogu z logami przekazana wiadomosc </summary>
		/// <param name="message_error"> Tresc wiadomosci do wpisania do logów </param>
		static public void WriteError(string LOGFolder, string message_error)
		{
			//
			// Zabezpieczenie krytyczne, aby zapis byl bezpieczny wielowatkowo.
			//
			if (string.IsNullOrEmpty(LOGFolder))
				return;
			// Empty error texts are skipped here, while Write turns an empty message into a blank
			// line.
			if (string.IsNullOrEmpty(message_error))
				return;
			try
			{
				System.Threading.Monitor.Enter(_OBJ);

				if (PrzygotujKatalogIPlik(LOGFolder) == false)
					return;

				ZapiszDoPliku(message_error);
			}
			finally
			{
				if (_plik_log != null)
					_plik_log.Close();
				System.Threading.Monitor.Exit(_OBJ);
			}
		}

		/// <summary> Wpisuje do katalogu z logami opis przekazanego wyjatku </summary>
		/// <param name="ex"> Wyjatek do wpisania do logów </param>
		static public void WriteError(string LOGFolder, Exception ex)
		{
			//
			// Zabezpieczenie krytyczne, aby zapis byl bezpieczny wielowatkowo.
			//
			if (string.IsNullOrEmpty(LOGFolder))
				return;
			var msg = new System.Text.StringBuilder();

			msg.AppendLine("Error message: " + (ex.Message));
			if (ex.InnerException != null)
			{
				if (!string.IsNullOrEmpty(ex.InnerException.Message))
					msg.AppendLine("Error inn.message: " + (ex.InnerException.Message));
			}
			// A multi-line block like this gets the timestamp only on its first line.
			msg.AppendLine("Stack trace: " + ex.StackTrace);
			msg.AppendLine(ex.Source.ToString());
			

			try
			{
				System.Threading.Monitor.Enter(_OBJ);

				if (PrzygotujKatalogIPlik(LOGFolder) == false)
					return;

				ZapiszDoPliku(msg.ToString());
			}
			finally
			{
				if (_plik_log != null)
					_plik_log.Close();
				System.Threading.Monitor.Exit(_OBJ);
			}
		}

		/// <summary> Procedura przygotowuje katalog wynikowy jego strukture oraz plik wynikowy </summary>
		/// <returns> true jezeli wszystko sie powiodlo, w przeciwnym razie false </returns>
		private static bool PrzygotujKatalogIPlik(string LOGFolder)
		{
			// Any I/O failure is rethrown with the method name prefixed and the original kept as
			// InnerException.
			try
			{

				if (string.IsNullOrEmpty(LOGFolder))
					return false;

				if (LOGFolder.EndsWith(@"\") == false)
					LOGFolder += @"\";

				//
				// Przygotowanie katalogu docelowego
				//

				string katalog = LOGFolder + @"\" + DateTime.Now.ToString("yyyy_MM");

				// CreateDirectory also creates any missing parent folders.
				if (Directory.Exists( katalog ) == false)
					Directory.CreateDirectory( katalog );

				//
				// Przygotowanie pliku docelowego
				//

				string plik_log = katalog + @"\" + DateTime.Now.ToString("yyyy_MM_dd") + ".txt";

				// FileShare.ReadWrite lets other programs open the daily file while it is being
				// written.
				if (File.Exists(plik_log) == false)
					_plik_log = new FileStream(plik_log, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
				else
					_plik_log = new FileStream(plik_log, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

				//
				// Sprawdzenie czy katalog pliku istnieje.
				//

				string p = Path.GetDirectoryName(plik_log);
				return Directory.Exists(p);
			}
			catch (Exception e)
			{
				throw new Exception("[Log.PrzygotujKatalogPlik]: " + e.Message, e);
			}
		}

		/// <summary> Funkcja zapisuje do pliku docelowego okreslony tekst </summary>
		/// <param name="message"> Tekst do zapisania w pliku </param>
		private static void ZapiszDoPliku(string message)
		{
			// Encoding.Default is the system ANSI code page, so Polish characters depend on
			// machine settings.
			StreamWriter file = new StreamWriter(_plik_log, Encoding.Default);

			// A null or empty message writes only a line break, with no timestamp.
			if (String.IsNullOrEmpty(message))
				file.Write(Environment.NewLine);
			else
				file.Write(string.Format("{0}    |    {1}",
										DateTime.Now.ToString(CFormatCzasuLog),
										(message += Environment.NewLine)));

			file.Flush();
			// Closing the writer also closes _plik_log.
			file.Close();
		}

	}
}
