using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Synenia.YapTools.SystemWindows
{
    /// <summary>
    /// Wykonuje operacje restartu systemu windows.
    /// </summary>
    public static class YapSystemWindowsRestartKontroler
    {
        /// <summary>
        /// Restartuje system
        /// </summary>
        /// <param name="Czas">Czas oczekiwania restatu.</param>
        /// <param name="Opis">Przekazuje informacje o powodzie ponownego uruchomienia komputera</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Restart(int Czas, string Opis)
        {
            // Quotes are stripped and the whole reason is wrapped in one pair, so it stays a
            // single argument. For example, a"b becomes "ab", and a null reason becomes "".
            string Komentarz = "\"" + (Opis ?? "").Replace("\"", "") + "\"";
            // Only major version 6 gets slash switches. Version 10 and any other value fall
            // through to the dash-switch branch; Czas is the /t delay in seconds.
            if (Environment.OSVersion.Version.Major == 6) // Restart dla Windows Vista lub nowszego
            {
                Process.Start("ShutDown", "/c " + Komentarz + " /r /t " + Czas.ToString());
            }
            else if (Environment.OSVersion.Version.Major == 5) // Restart dla Windows XP
            {
                Process.Start("ShutDown", "-c " + Komentarz + " -r -t " + Czas.ToString());
            }
            else
            {
                Process.Start("ShutDown", "-c " + Komentarz + " -r -t " + Czas.ToString());
            }
        }
    }
}
