/*
 * Contract for one SQLite connection over Mono.Data.Sqlite. It exposes the raw connection and
 * current transaction for commands, with calls to open, close and create, and to start, commit or
 * roll back a transaction.
 */
using System.Data;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteTransaction = Mono.Data.Sqlite.SqliteTransaction;

namespace Synenia.YapTools.SQLite
{
    /// <summary>
    /// Połączenie z bazą danych SQLite.
    /// </summary>
    public interface IYapSQLitePolaczenieKontroler
    {
        SQLiteConnection Polaczenie { get; }
        SQLiteTransaction Transakcja { get; }
        void Inicjuj();
        void Polacz();
        void Rozlacz();
        void Utworz();
        void TransakcjaStart(IsolationLevel Level);
        void TransakcjaZapisz();
        void TransakcjaAnuluj();
        ConnectionState Status { get; }
        bool TransakcjaStatus { get; }
    }
}
