using Synenia.YapTools.Ini;
using Synenia.YapTools.SQLite;
using Synenia.YapTools.DziennikZdarzen;
using Synenia.YapTools.NET;
using Synenia.YapTools.Email;
using System.Runtime.CompilerServices;
using IniFiles;
using EmailSending;
using NetTools;
using SQLiteProviders;

namespace Synenia.YapTools
{
    /// <summary>
    /// Klasa narzędziowa.
    /// </summary>
    public class YapToolsController
    {
        /// <summary>
        /// Wytwarza klasę kontrolerza pliku INI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapIniController IniKontroler(string IniPlik)
        {

            return new IniController(IniPlik);
        }

        /// <summary>
        /// Wytwarza klasę kontrolerza bazy danych SQLite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapSQLiteKontroler SQLiteKontroler()
        {
            return new SQLiteController();
        }

        /// <summary>
        /// Wytwarza klasę kontrolera dziennika zdarzeń.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapDziennikZdarzenKontroler DziennikZdarzenKontroler(YapDziennikZdarzenTyp DziennikZdarzen, string Nazwa)
        {
            return new YapDziennikZdarzenKontroler(DziennikZdarzen, Nazwa);
        }

        /// <summary>
        /// Wytwarza klasę kontrolera funkcji protokołu TCP/IP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapNetKontroler NetKontroler()
        {
            return new NetController();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IYapEmailKontroler EmailKontroler()
        {
            return new EmailSender();
        }
    }
}
