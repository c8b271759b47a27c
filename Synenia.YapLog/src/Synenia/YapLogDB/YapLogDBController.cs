/*
 * Writes operation logs to one SQLite file shared by every instance. The first constructor in the
 * process creates the tables. Each public method then runs its SQL through Wykonaj, which opens a
 * fresh connection under a process-wide lock, runs one delegate and disconnects in a finally
 * block. Device entries go to Tb_LogUrzadzenie, and entries with a non-zero error id also go to
 * Tb_StatusUrzadzenie. StatusLog reads that table back, joined to the type dictionaries that
 * TabelaTypyAktualizuj replaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Synenia.YapTools;
using Synenia.YapTools.SQLite;

namespace Synenia.YapLogDB
{
    /// <summary>
    /// Log operacji w bazie SQLite (plik YapLog.db w katalogu logu): log aplikacji, log urządzeń,
    /// bieżący status urządzeń i słowniki typów (status, polecenie, typ pliku danych).
    /// </summary>
    public class YapLogDBController
    {
        /// <summary>
        /// Jeden zapis naraz w procesie (wątki urządzeń piszą równolegle).
        /// </summary>
        private static readonly object _blokada = new object();
        /// <summary>
        /// Static, so the tables are created once per process rather than once per instance. The
        /// flag is set only after the CREATE batch returns, so if that batch throws, the next
        /// constructor tries again.
        /// </summary>
        private static bool _strukturaGotowa = false;
        /// <summary>
        /// Retention period in days that KasujLogArch uses to compute its cut-off.
        /// </summary>
        private const int _dniArchiwum = 30;
        private string _plik;
        /// <summary>
        /// Factory for connections, commands and parameters; every SQL call goes through objects it
        /// creates.
        /// </summary>
        private IYapSQLiteKontroler _sqlite;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapLogDBController()
        {
            string katalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SyneniaPlus", "YapNetDriver", "Log");
            _plik = Path.Combine(katalog, "YapLog.db");
            _sqlite = new YapToolsController().SQLiteKontroler();
            // The flag is checked under the shared lock. Wykonaj takes the same lock again, which
            // works because a C# lock is re-entrant on the same thread.
            lock (_blokada)
            {
                if (!_strukturaGotowa)
                {
                    Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
                    {
                        polecenie.Wykonaj("CREATE TABLE IF NOT EXISTS Tb_StatusTyp (Id INTEGER PRIMARY KEY, Nazwa TEXT)", null);
                        polecenie.Wykonaj("CREATE TABLE IF NOT EXISTS Tb_CommandTyp (Id INTEGER PRIMARY KEY, Nazwa TEXT)", null);
                        polecenie.Wykonaj("CREATE TABLE IF NOT EXISTS Tb_DataFileTyp (Id INTEGER PRIMARY KEY, Nazwa TEXT)", null);
                        polecenie.Wykonaj("CREATE TABLE IF NOT EXISTS Tb_LogAplikacja (Id INTEGER PRIMARY KEY AUTOINCREMENT, DataGodzina TEXT, StatusId INTEGER, Plik TEXT, UrzadzenieId TEXT, UrzadzenieOpis TEXT, Info TEXT)", null);
                        // Both device tables share this column list, so one INSERT text fits
                        // either table.
                        string kolumny = "(Id INTEGER PRIMARY KEY AUTOINCREMENT, DataGodzina TEXT, UrzadzenieId TEXT, UrzadzenieOpis TEXT, PlikOpis TEXT, PolecenieId INTEGER, DaneTypId INTEGER, StatusId INTEGER, Ilosc INTEGER, BladId INTEGER, BladOpis TEXT, Pozycja INTEGER)";
                        polecenie.Wykonaj("CREATE TABLE IF NOT EXISTS Tb_LogUrzadzenie " + kolumny, null);
                        polecenie.Wykonaj("CREATE TABLE IF NOT EXISTS Tb_StatusUrzadzenie " + kolumny, null);
                        return null;
                    });
                    _strukturaGotowa = true;
                }
            }
        }

        /// <summary>
        /// Kasuje wpisy logów starsze niż 30 dni.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void KasujLogArch()
        {
            // The cut-off uses the same text format as the inserts, so string order matches time
            // order. A row stored 31 days ago sorts below the cut-off and is deleted, while one
            // stored 29 days ago is kept.
            string granica = DateTime.Now.AddDays(-_dniArchiwum).ToString("yyyy-MM-dd HH:mm:ss.fff");
            Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
            {
                // Only the two log tables are pruned; current statuses are removed only by
                // StatusUrzadzenieSkasuj.
                polecenie.Wykonaj("DELETE FROM Tb_LogAplikacja WHERE DataGodzina < @granica", Parametry("granica", DbType.String, granica));
                polecenie.Wykonaj("DELETE FROM Tb_LogUrzadzenie WHERE DataGodzina < @granica", Parametry("granica", DbType.String, granica));
                return null;
            });
        }

        /// <summary>
        /// Zastępuje zawartość tabeli słownikowej (Id → Nazwa).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TabelaTypyAktualizuj(string Tabela, Hashtable Lista)
        {
            // The table name is concatenated into the SQL below, so only the three dictionary
            // tables are accepted. Any other name throws before the database is opened.
            if (Tabela != "Tb_StatusTyp" && Tabela != "Tb_CommandTyp" && Tabela != "Tb_DataFileTyp")
            {
                throw new Exception("Nieznana tabela typów: " + Tabela);
            }
            Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
            {
                // The delete and all the inserts share one transaction. If any insert fails, the
                // commit is skipped and Wykonaj's finally block rolls back, which leaves the old
                // contents in place.
                polaczenie.TransakcjaStart(IsolationLevel.Serializable);
                polecenie.Wykonaj("DELETE FROM " + Tabela, null);
                foreach (DictionaryEntry pozycja in Lista)
                {
                    // Keys are stored as Int32 and values as their ToString text. A null value
                    // throws here, which undoes the whole replacement. An empty Hashtable leaves
                    // the table empty.
                    List<IYapSQLiteParametr> p = Parametry("id", DbType.Int32, pozycja.Key);
                    p.Add(_sqlite.SQLiteParametr("nazwa", DbType.String, pozycja.Value.ToString()));
                    polecenie.Wykonaj("INSERT INTO " + Tabela + " (Id, Nazwa) VALUES (@id, @nazwa)", p);
                }
                polaczenie.TransakcjaZapisz();
                return null;
            });
        }

        /// <summary>
        /// Dodaje wpis logu aplikacji.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogAplikacjaDodaj(EventLogEntryType Typ, DateTime DataIGodzina, string PlikNazwa, string UrzadzenieID, string UrzadzenieOpis, string Info)
        {
            Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
            {
                List<IYapSQLiteParametr> p = Parametry("data", DbType.String, DataIGodzina.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                // StatusId holds the numeric value of the EventLogEntryType.
                p.Add(_sqlite.SQLiteParametr("status", DbType.Int32, (int)Typ));
                p.Add(_sqlite.SQLiteParametr("plik", DbType.String, PlikNazwa));
                p.Add(_sqlite.SQLiteParametr("urzId", DbType.String, UrzadzenieID));
                p.Add(_sqlite.SQLiteParametr("urzOpis", DbType.String, UrzadzenieOpis));
                p.Add(_sqlite.SQLiteParametr("info", DbType.String, Info));
                polecenie.Wykonaj("INSERT INTO Tb_LogAplikacja (DataGodzina, StatusId, Plik, UrzadzenieId, UrzadzenieOpis, Info) VALUES (@data, @status, @plik, @urzId, @urzOpis, @info)", p);
                return null;
            });
        }

        /// <summary>
        /// Dodaje wpis logu urządzenia; wpis z błędem trafia też do bieżącego statusu (statusy to błędy
        /// bieżącego przebiegu: z nich powstaje raport, a po pustej liście idą dane uzupełniające).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogUrzadzenieDodaj(DateTime DataIGodzina, string UrzadzenieID, string UrzadzenieOpis, string PlikNazwa, int PolecenieID, int DaneTypID, int StatusID, int Ilosc, int BladID, string BladOpis, int Pozycja)
        {
            Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
            {
                // A BladID of 0 sends the entry to the log only. Any other value, negative ones
                // included, writes the same row to both tables with no transaction, so if the
                // second insert fails, the log row stays.
                foreach (string tabela in BladID != 0 ? new string[] { "Tb_LogUrzadzenie", "Tb_StatusUrzadzenie" } : new string[] { "Tb_LogUrzadzenie" })
                {
                    // A fresh parameter list is built for each table, because each insert needs
                    // its own list.
                    List<IYapSQLiteParametr> p = Parametry("data", DbType.String, DataIGodzina.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    p.Add(_sqlite.SQLiteParametr("urzId", DbType.String, UrzadzenieID));
                    p.Add(_sqlite.SQLiteParametr("urzOpis", DbType.String, UrzadzenieOpis));
                    p.Add(_sqlite.SQLiteParametr("plik", DbType.String, PlikNazwa));
                    p.Add(_sqlite.SQLiteParametr("polecenie", DbType.Int32, PolecenieID));
                    p.Add(_sqlite.SQLiteParametr("daneTyp", DbType.Int32, DaneTypID));
                    p.Add(_sqlite.SQLiteParametr("status", DbType.Int32, StatusID));
                    p.Add(_sqlite.SQLiteParametr("ilosc", DbType.Int32, Ilosc));
                    p.Add(_sqlite.SQLiteParametr("blad", DbType.Int32, BladID));
                    p.Add(_sqlite.SQLiteParametr("bladOpis", DbType.String, BladOpis));
                    p.Add(_sqlite.SQLiteParametr("pozycja", DbType.Int32, Pozycja));
                    polecenie.Wykonaj("INSERT INTO " + tabela + " (DataGodzina, UrzadzenieId, UrzadzenieOpis, PlikOpis, PolecenieId, DaneTypId, StatusId, Ilosc, BladId, BladOpis, Pozycja) VALUES (@data, @urzId, @urzOpis, @plik, @polecenie, @daneTyp, @status, @ilosc, @blad, @bladOpis, @pozycja)", p);
                }
                return null;
            });
        }

        /// <summary>
        /// Kasuje bieżące statusy wszystkich urządzeń.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StatusUrzadzenieSkasuj()
        {
            Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
            {
                polecenie.Wykonaj("DELETE FROM Tb_StatusUrzadzenie", null);
                return null;
            });
        }

        /// <summary>
        /// Kasuje bieżące statusy urządzenia o podanym adresie.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StatusUrzadzenieSkasuj(string Adres)
        {
            // Matches UrzadzenieId exactly. A null Adres is sent as DBNull, and because "= NULL"
            // is never true in SQL it deletes nothing.
            Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
            {
                polecenie.Wykonaj("DELETE FROM Tb_StatusUrzadzenie WHERE UrzadzenieId = @adres", Parametry("adres", DbType.String, Adres));
                return null;
            });
        }

        /// <summary>
        /// Bieżące statusy urządzeń z opisami typów (tabela DeviceLog).
        /// </summary>
        public DataSet StatusLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                DataTable tabela = (DataTable)Wykonaj(delegate (IYapSQLitePolaczenieKontroler polaczenie, IYapSQLitePolecenieKontroler polecenie)
                {
                    // The LEFT JOINs keep status rows whose type ids have no dictionary entry, and
                    // IFNULL turns their missing names into empty strings. ORDER BY Id returns
                    // rows in insertion order.
                    return polecenie.OdczytajTabele(
                        "SELECT s.BladId, s.BladOpis, s.DaneTypId, IFNULL(d.Nazwa, '') AS DaneTypOpis, s.PolecenieId, IFNULL(c.Nazwa, '') AS PolecenieOpis, " +
                        "s.PlikOpis, s.Pozycja, s.UrzadzenieId, s.UrzadzenieOpis, s.DataGodzina " +
                        "FROM Tb_StatusUrzadzenie s LEFT JOIN Tb_DataFileTyp d ON d.Id = s.DaneTypId LEFT JOIN Tb_CommandTyp c ON c.Id = s.PolecenieId " +
                        "ORDER BY s.Id", null);
                });
                // The adapter fills an unnamed table, so the table and set names are assigned
                // here.
                tabela.TableName = "DeviceLog";
                DataSet wynik = new DataSet("StatusLog");
                wynik.Tables.Add(tabela);
                return wynik;
            }
        }

        /// <summary>
        /// Work run on an open connection. Its return value passes straight out of Wykonaj, which
        /// is how StatusLog gets its table.
        /// </summary>
        private delegate object Operacja(IYapSQLitePolaczenieKontroler Polaczenie, IYapSQLitePolecenieKontroler Polecenie);

        /// <summary>
        /// Starts a parameter list with one entry; callers add further parameters to the returned
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<IYapSQLiteParametr> Parametry(string Nazwa, DbType Typ, object Wartosc)
        {
            List<IYapSQLiteParametr> lista = new List<IYapSQLiteParametr>();
            lista.Add(_sqlite.SQLiteParametr(Nazwa, Typ, Wartosc));
            return lista;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object Wykonaj(Operacja Operacja)
        {
            // Because the lock object is static, only one database operation runs at a time in the
            // whole process, across all instances.
            lock (_blokada)
            {
                // A new connection controller is created for each call, so nothing stays open
                // between operations.
                IYapSQLitePolaczenieKontroler polaczenie = _sqlite.SQLitePolaczenieKontroler(_plik);
                polaczenie.Utworz();
                polaczenie.Inicjuj();
                polaczenie.Polacz();
                try
                {
                    IYapSQLitePolecenieKontroler polecenie = _sqlite.SQLitePolecenieKontroler();
                    // The command needs this connection before it builds any statement; otherwise
                    // it throws.
                    polecenie.Polaczenie = polaczenie.Polaczenie;
                    return Operacja(polaczenie, polecenie);
                }
                finally
                {
                    // An open transaction at this point, as after a failed TabelaTypyAktualizuj,
                    // is rolled back before disconnecting.
                    if (polaczenie.TransakcjaStatus)
                        polaczenie.TransakcjaAnuluj();
                    polaczenie.Rozlacz();
                }
            }
        }
    }
}
