/*
 * Static file-system helpers: one set grants the Everyone group access to a directory or a file
 * through its access control list, and another builds timestamp text for file names from the local
 * clock. The directory helper adds a FullControl rule and rethrows failures with the path in the
 * message. The file helper adds a Modify rule and ignores failures.
 * SQLiteConnectionController.Utworz calls the file helper on its database file.
 */
using System;
using System.Security.Principal;
using System.Security.AccessControl;
using System.IO;
using System.Runtime.CompilerServices;

namespace Synenia.YapTools
{
    public static class YapPlikKontroler
    {
        /// <summary>
        /// Adds a directory security rule for everyone to a directory's access control list, ensuring everyone has full access to the directory. Does not apply this change to sub-directories and sub-files
        /// </summary>
        /// <param name="Sciezka">Ścieżką katalogu</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void KatalogUstawDostepFull(string Sciezka)
        {
            try
            {
                // WorldSid is the well-known SID for Everyone; it needs no domain SID, hence the
                // null argument.
                SecurityIdentifier everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                DirectorySecurity security = Directory.GetAccessControl(Sciezka);

                security.AddAccessRule(new FileSystemAccessRule(everyoneSID, FileSystemRights.FullControl, AccessControlType.Allow));
                // Nothing changes on disk until SetAccessControl writes the modified descriptor
                // back.
                Directory.SetAccessControl(Sciezka, security);
            }
            catch (Exception ex)
            {
                // Only the message text of the cause is kept, after the path.
                throw new Exception("Błąd ustawienia pełnego dostepu do katalogu: " + Sciezka + " " + ex.Message);
            }
        }

        /// <summary>
        /// Generuje względnie unikatową nazwę pliku. Format: RRRR_MM_DD_GG_MM_SS
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NazwaUnikatowa()
        {
            // Month, day, hour, minute and second are padded to two digits by the >= 10 tests, for
            // example month 3 becomes "03" and hour 14 stays "14", so names of equal length sort
            // in time order as text.
            string Nazwa = "";
            Nazwa += DateTime.Now.Year.ToString();
            Nazwa += "_";
            if (DateTime.Now.Month >= 10)
            {
                Nazwa += DateTime.Now.Month.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Month.ToString();
            }
            Nazwa += "_";
            if (DateTime.Now.Day >= 10)
            {
                Nazwa += DateTime.Now.Day.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Day.ToString();
            }

            Nazwa += "_";
            // Hour uses the 24-hour clock, 0 to 23.
            if (DateTime.Now.Hour >= 10)
            {
                Nazwa += DateTime.Now.Hour.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Hour.ToString();
            }

            Nazwa += "_";
            if (DateTime.Now.Minute >= 10)
            {
                Nazwa += DateTime.Now.Minute.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Minute.ToString();
            }

            Nazwa += "_";
            if (DateTime.Now.Second >= 10)
            {
                Nazwa += DateTime.Now.Second.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Second.ToString();
            }
            // Resolution is one second, so two calls within the same second return the same text.
            return Nazwa;
        }

        /// <summary>
        /// Generuje względnie unikatową nazwę pliku. Format: RRRR_MM_DD
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NazwaUnikatowaDzien()
        {
            // Same padding as NazwaUnikatowa but stops after the day, so every call on the same
            // day returns the same value.
            string Nazwa = "";
            Nazwa += DateTime.Now.Year.ToString();
            Nazwa += "_";
            if (DateTime.Now.Month >= 10)
            {
                Nazwa += DateTime.Now.Month.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Month.ToString();
            }
            Nazwa += "_";
            if (DateTime.Now.Day >= 10)
            {
                Nazwa += DateTime.Now.Day.ToString();
            }
            else
            {
                Nazwa += "0" + DateTime.Now.Day.ToString();
            }
            return Nazwa;
        }

        /// <summary>
        /// Nadanie uprawnień full plikowi.
        /// </summary>
        /// <param name="Sciezka">ścieżka pliku.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlikUstawDostepFull(string Sciezka)
        {
            // Any exception, including a missing file, is caught and discarded, so callers get no
            // sign when the rule is not applied.
            try
            {
                SecurityIdentifier everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                FileSecurity security = File.GetAccessControl(Sciezka);

                // Grants Modify, which leaves out changing permissions and taking ownership, not
                // the FullControl that the directory helper grants.
                security.AddAccessRule(new FileSystemAccessRule(everyoneSID, FileSystemRights.Modify, AccessControlType.Allow));
                File.SetAccessControl(Sciezka, security);
            }
            catch
            {
            }
        }
    }
}
