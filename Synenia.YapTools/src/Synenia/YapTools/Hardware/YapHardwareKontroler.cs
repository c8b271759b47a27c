/*
 * Reads hardware identifiers for a device ID. On Windows NT both values come from WMI through one
 * shared helper. Elsewhere the CPU value is built from /proc/cpuinfo and the disk value from
 * /etc/machine-id.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Synenia.YapTools.Hardware
{
    /// <summary>
    /// Odczyt identyfikatorów sprzętu (procesor, dysk) dla identyfikatora urządzenia (HID).
    /// </summary>
    public static class YapHardwareKontroler
    {
        /// <summary>
        /// Identyfikator procesora.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CPU()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return Wmi("Win32_Processor", "ProcessorId");
            string wynik = "";
            foreach (string linia in File.ReadAllLines("/proc/cpuinfo"))
            {
                // Picks x86 lines (vendor_id, model name) and ARM lines (CPU implementer, CPU
                // part), taking the text after the first colon.
                if (linia.StartsWith("model name") || linia.StartsWith("vendor_id") || linia.StartsWith("CPU implementer") || linia.StartsWith("CPU part"))
                {
                    string w = linia.Substring(linia.IndexOf(':') + 1).Trim();
                    // Every core repeats the same lines, so this check keeps each value once;
                    // values are concatenated with no separator.
                    if (!wynik.Contains(w))
                        wynik += w;
                }
            }
            return wynik;
        }

        /// <summary>
        /// Identyfikator dysku.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string HDD()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return Wmi("Win32_PhysicalMedia", "SerialNumber");
            // Outside Windows this returns the trimmed machine ID; ReadAllText throws if the file
            // is absent.
            return File.ReadAllText("/etc/machine-id").Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Wmi(string Klasa, string Pole)
        {
            // Builds a WQL SELECT of one property from one class, both given by the callers.
            using (System.Management.ManagementObjectSearcher s = new System.Management.ManagementObjectSearcher("SELECT " + Pole + " FROM " + Klasa))
            {
                foreach (System.Management.ManagementObject o in s.Get())
                {
                    object w = o[Pole];
                    if (w != null)
                        return w.ToString().Trim();
                }
            }
            // Reached when there are no instances or every instance has a null value.
            return "";
        }
    }
}
