/*
 * Factory for the SQLite helper objects (parameters, connection controllers and command
 * controllers), plus one query helper. TabelaCzyIstnieje takes the connection object from a
 * connection controller and runs a parameterised count over sqlite_master through a new command
 * controller. It then turns that count into a bool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using Synenia.YapTools.SQLite;
using Synenia.YapTools.YapException;
using System.Runtime.CompilerServices;
using SQLiteConnections;
using SQLiteCommands;

namespace SQLiteProviders
{
    internal sealed class SQLiteController : IYapSQLiteKontroler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapSQLiteParametr SQLiteParametr(string Nazwa, DbType Typ, object Wartosc)
        {
            return new SQLiteParameters.SQLiteParameter(Nazwa, Typ, Wartosc);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapSQLitePolaczenieKontroler SQLitePolaczenieKontroler(string Plik)
        {
            return new SQLiteConnectionController(Plik);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapSQLitePolecenieKontroler SQLitePolecenieKontroler()
        {
            return new SQLiteCommandController();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TabelaCzyIstnieje(IYapSQLitePolaczenieKontroler DbKonn, string Nazwa)
        {
            bool Wynik = false;

            string zmTabela = Nazwa;

            IYapSQLitePolaczenieKontroler DbKonnX = DbKonn;

            IYapSQLitePolecenieKontroler Polecenie = SQLitePolecenieKontroler();
            // Only the connection object is handed over, not the controller's active transaction.
            Polecenie.Polaczenie = DbKonnX.Polaczenie;

            string SQL = "";
            // The pieces join to WHERE type='table'and tbl_name = @tbl_name, which SQLite accepts
            // because the closing quote ends the token; type='table' excludes views and indexes.
            SQL += "SELECT count(*) as Wartosc ";
            SQL += "FROM sqlite_master ";
            SQL += "WHERE type='table'";
            SQL += "and tbl_name = @tbl_name ";

            IYapSQLiteParametr SQLLib = null;
            List<IYapSQLiteParametr> SQLParametry = new List<IYapSQLiteParametr>();

            // The name is bound as a parameter, so quotes inside it cannot change the query; = on
            // text uses binary collation, so 'Log' does not match a table stored as 'log'.
            SQLLib = SQLiteParametr(@"tbl_name", DbType.String, zmTabela);
            SQLParametry.Add(SQLLib);

            DataTable Wyniki = Polecenie.OdczytajTabele(SQL, SQLParametry);
            // count(*) always yields exactly one row, so Rows[0] exists; a count of 1 becomes the
            // string "1", which is not "0", so the method returns true.
            if (Wyniki.Rows[0]["Wartosc"].ToString() != "0")
            {
                Wynik = true;
            }

            return Wynik;
        }
    }
}
