/*
 * Wraps one Mono SQLite connection to a single database file, along with at most one transaction
 * on it, behind the IYapSQLitePolaczenieKontroler interface. Inicjuj must create the connection
 * object before Polacz can open it, and the transaction methods check for it as well. Utworz
 * prepares the folder and the file on disk and does not touch the connection. The
 * transakcjaAktywna flag makes a start wait for one commit or rollback before the next start.
 * Library failures are rethrown as plain Exception objects with Polish messages.
 */
using System;
using System.Data;
using System.IO;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteConnectionStringBuilder = Mono.Data.Sqlite.SqliteConnectionStringBuilder;
using SQLiteException = Mono.Data.Sqlite.SqliteException;
using SQLiteTransaction = Mono.Data.Sqlite.SqliteTransaction;
using System.Threading;
using Synenia.YapTools.SQLite;
using Synenia.YapTools.YapException;
using System.Runtime.CompilerServices;

namespace SQLiteConnections
{
    internal sealed class SQLiteConnectionController : IYapSQLitePolaczenieKontroler
    {
        /// <summary>
        /// Created lazily by Inicjuj and null until then, which is what the null checks in Polacz
        /// and the transaction methods test for.
        /// </summary>
        private SQLiteConnection polaczenie;
        private string plik;
        private string connectionString;
        /// <summary>
        /// The transakcjaAktywna flag, not a null test here, decides whether a transaction is in
        /// progress; transakcja keeps pointing at the last committed or rolled-back transaction
        /// after the flag is cleared.
        /// </summary>
        private SQLiteTransaction transakcja;
        private bool transakcjaAktywna;
        /// <summary>
        /// Monitor object used only by the TransakcjaStatus getter.
        /// </summary>
        private object blokada;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SQLiteConnectionController(string Plik)
        {
            transakcja = null;
            transakcjaAktywna = false;
            blokada = new object();
            plik = Plik;
            // The path is inserted as is, so for example db\log.sqlite gives data
            // source=db\log.sqlite;Version=3; and Inicjuj later round-trips this text through
            // SqliteConnectionStringBuilder.
            connectionString = "data source=" + plik + ";Version=3;";
        }
        public SQLiteConnection Polaczenie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return polaczenie;
            }
        }
        public SQLiteTransaction Transakcja
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return transakcja;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Inicjuj()
        {
            try
            {
                // A second call keeps the existing connection object and its connection string
                // unchanged.
                if (polaczenie == null)
                {
                    polaczenie = new SQLiteConnection();
                    SQLiteConnectionStringBuilder strConnBuilder = new SQLiteConnectionStringBuilder();
                    strConnBuilder.ConnectionString = connectionString;
                    polaczenie.ConnectionString = strConnBuilder.ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Only the message text of the cause is carried over; the new exception has no
                // InnerException.
                throw new Exception("Błąd inicjacji bazy danych: " + ex.Message);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Polacz()
        {
            if (polaczenie == null)
            {
                throw new Exception("Nie zainicjowano połaczenia.");
            }
            try
            {
                // Opening is skipped when the connection is already open, so repeated Polacz calls
                // do not reopen it.
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd połączenia z bazą danych: " + ex.Message);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rozlacz()
        {
            try
            {
                // Does nothing when the connection was never created or is not open.
                if ((polaczenie != null) && (polaczenie.State == ConnectionState.Open))
                {
                    polaczenie.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd zerwania połączenia z bazą danych: " + ex.Message);
            }
        }
        public ConnectionState Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No null check here: Inicjuj must have run first, or reading this property throws
                // NullReferenceException.
                return polaczenie.State;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransakcjaStart(IsolationLevel Level)
        {
            if (polaczenie == null)
            {
                throw new Exception("Nie zainicjowano połączenia.");
            }
            // Only one transaction at a time; a second start before commit or rollback throws.
            if (transakcjaAktywna)
            {
                throw new Exception("Aktulana transakcja jest aktywna.");
            }
            try
            {
                // The flag is set only after BeginTransaction succeeds, so a failed start leaves
                // the controller free to try again; only SqliteException is wrapped, and other
                // exceptions pass through unchanged.
                transakcja = polaczenie.BeginTransaction(Level);
                transakcjaAktywna = true;
            }
            catch (SQLiteException ex)
            {
                throw new Exception("Zainicjowanie transakcji nie mogło być wykonane (" + ex.Message + ").", ex);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransakcjaZapisz()
        {
            if (polaczenie == null)
            {
                throw new Exception("Nie zainicjowano połącznienia.");
            }
            if (!transakcjaAktywna)
            {
                throw new Exception("Aktulana transakcja nie jest aktywna.");
            }
            try
            {
                // If Commit throws, the flag stays true, so TransakcjaAnuluj can still be called
                // afterwards.
                transakcja.Commit();
                transakcjaAktywna = false;
            }
            catch (SQLiteException ex)
            {
                throw new Exception("Zapisanie transakcji nie było możliwe (" + ex.Message + ").", ex);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransakcjaAnuluj()
        {
            if (polaczenie == null)
            {
                throw new Exception("Nie zainicjowano połącznienia.");
            }
            if (!transakcjaAktywna)
            {
                throw new Exception("Aktulana transakcja nie jest aktywna.");
            }
            try
            {
                transakcja.Rollback();
                transakcjaAktywna = false;
            }
            catch (SQLiteException ex)
            {
                throw new Exception("Anulowanie transakcji nie było możliwe (" + ex.Message + ").", ex);
            }
        }
        public bool TransakcjaStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool IsLocked = false;
                // Monitor.Enter and Monitor.Exit inside try/finally on blokada have the same
                // effect as a lock statement around the read.
                object LockObj = blokada;
                Monitor.Enter(LockObj);
                try
                {
                    IsLocked = transakcjaAktywna;
                }
                finally
                {
                    Monitor.Exit(LockObj);
                }
                return IsLocked;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Utworz()
        {
            try
            {
                // Path.GetDirectoryName gives the folder part of plik; CreateDirectory also builds
                // any missing parent folders.
                if (!Directory.Exists(Path.GetDirectoryName(plik)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(plik));
                }

                if (!File.Exists(plik))
                {
                    // CreateFile makes an empty database file; an existing file is left as it is,
                    // so its data survives.
                    SQLiteConnection.CreateFile(plik);
                }

                // Runs even when the file already existed, adding an Everyone rule to the file;
                // that helper discards its own failures.
                Synenia.YapTools.YapPlikKontroler.PlikUstawDostepFull(plik);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd utworzenia bazy danych dla logu operacji: " + ex.Message, ex);
            }
        }
    }
}
