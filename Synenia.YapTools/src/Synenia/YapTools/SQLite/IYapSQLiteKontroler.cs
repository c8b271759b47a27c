/*
 * Factory contract for SQLite: creates typed parameters, file connections and commands, and checks
 * whether a named table exists on a connection.
 */
using System.Data;

namespace Synenia.YapTools.SQLite
{
    /// <summary>
    /// Kontroler bazy danych SQLite.
    /// </summary>
    public interface IYapSQLiteKontroler
    {
        IYapSQLiteParametr SQLiteParametr(string Nazwa, DbType Typ, object Wartosc);
        IYapSQLitePolaczenieKontroler SQLitePolaczenieKontroler(string Plik);
        IYapSQLitePolecenieKontroler SQLitePolecenieKontroler();
        bool TabelaCzyIstnieje(IYapSQLitePolaczenieKontroler DbKonn, string Nazwa);
    }
}
