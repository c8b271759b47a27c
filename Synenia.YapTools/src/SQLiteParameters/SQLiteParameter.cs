/*
 * Immutable holder for one named and typed SQL parameter value, built by
 * SQLiteController.SQLiteParametr and read back through the IYapSQLiteParametr getters.
 */
using System.Data;
using System.Runtime.CompilerServices;
using Synenia.YapTools.SQLite;

namespace SQLiteParameters
{
    internal sealed class SQLiteParameter : IYapSQLiteParametr
    {
        string zmNazwa;
        DbType zmTyp;
        object zmWartosc;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SQLiteParameter(string Nazwa, DbType Typ, object Wartosc)
        {
            // These defaults are overwritten straight away by the arguments, so a null Nazwa or
            // Wartosc is stored as null.
            zmNazwa = "";
            zmTyp = DbType.Object;
            zmWartosc = null;

            zmNazwa = Nazwa;
            zmTyp = Typ;
            zmWartosc = Wartosc;
        }

        public string Nazwa
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return zmNazwa;
            }
        }

        public DbType Typ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return zmTyp;
            }
        }
        
        public object Wartosc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return zmWartosc;
            }
        }
    }
}
