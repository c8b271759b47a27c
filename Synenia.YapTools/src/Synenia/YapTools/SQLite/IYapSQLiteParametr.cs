using System.Data;

namespace Synenia.YapTools.SQLite
{
    /// <summary>
    /// Parametr polecenia SQL.
    /// </summary>
    public interface IYapSQLiteParametr
    {
        string Nazwa { get; }
        DbType Typ { get; }
        object Wartosc { get; }
    }
}
