using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Synenia.YapTools.LogWyjatek
{
    /// <summary>
    /// Zapis nieobsłużonych wyjątków aplikacji do logu.
    /// </summary>
    public static class YapLogWyjatekKontroler
    {
        /// <summary>
        /// Podłącza zapis nieobsłużonych wyjątków (domena aplikacji i wątek okien) do logu aplikacji.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogWyjatek()
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Zapisz(e.ExceptionObject as Exception);
            Application.ThreadException += (s, e) => Zapisz(e.Exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Zapisz(Exception Wyjatek)
        {
            new Synenia.YapLog.YapLogController().LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Nieobsłużony wyjątek: " + Wyjatek);
        }
    }
}
