using System.Collections.Generic;
using System.Data;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;

namespace Synenia.YapTools.SQLite
{
    /// <summary>
    /// Polecenie SQL na połączeniu SQLite; wartości przekazywane jako parametry.
    /// </summary>
    public interface IYapSQLitePolecenieKontroler
    {
        SQLiteConnection Polaczenie { get; set; }
        DataTable OdczytajTabele(string SQL, List<IYapSQLiteParametr> Parametry);
        int Wykonaj(string SQL, List<IYapSQLiteParametr> Parametry);
    }
}
