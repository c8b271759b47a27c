/*
 * Runs SQL on a Mono.Data.Sqlite connection that the caller assigns through Polaczenie; this class
 * never opens or closes that connection. Each call builds a fresh command with its parameters and
 * disposes it afterwards. It returns either the provider's affected-row count or a filled
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Synenia.YapTools.SQLite;
using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteDataAdapter = Mono.Data.Sqlite.SqliteDataAdapter;
using SQLiteParameter = Mono.Data.Sqlite.SqliteParameter;

namespace SQLiteCommands
{
    internal sealed class SQLiteCommandController : IYapSQLitePolecenieKontroler
    {
        private SQLiteConnection polaczenie;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SQLiteCommandController()
        {
            polaczenie = null;
        }
        public SQLiteConnection Polaczenie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return polaczenie; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { polaczenie = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SQLiteCommand Polecenie(string SQL, List<IYapSQLiteParametr> Parametry)
        {
            // Throws when no connection is assigned, so Polaczenie must be set before either
            // public method is called.
            if (polaczenie == null)
            {
                throw new Exception("Nie zainicjowano połączenia.");
            }
            SQLiteCommand polecenie = new SQLiteCommand(SQL, polaczenie);
            if (Parametry != null)
            {
                foreach (IYapSQLiteParametr p in Parametry)
                {
                    // Parameter names are normalised to one leading '@', so both 'id' and '@id'
                    // become '@id' and match the SQL placeholders.
                    SQLiteParameter sp = new SQLiteParameter("@" + p.Nazwa.TrimStart('@'), p.Typ);
                    // A null value becomes DBNull, so the column is written as SQL NULL.
                    sp.Value = p.Wartosc ?? DBNull.Value;
                    polecenie.Parameters.Add(sp);
                }
            }
            return polecenie;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable OdczytajTabele(string SQL, List<IYapSQLiteParametr> Parametry)
        {
            DataTable wynik = new DataTable();
            using (SQLiteCommand polecenie = Polecenie(SQL, Parametry))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(polecenie))
            {
                // Fill runs the query and adds columns from its result, so a query that returns no
                // rows still gives a table with those columns.
                adapter.Fill(wynik);
            }
            return wynik;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Wykonaj(string SQL, List<IYapSQLiteParametr> Parametry)
        {
            using (SQLiteCommand polecenie = Polecenie(SQL, Parametry))
            {
                return polecenie.ExecuteNonQuery();
            }
        }
    }
}
