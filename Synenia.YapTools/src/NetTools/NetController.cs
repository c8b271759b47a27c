/*
 * Network helpers: a one-second ping, and a MAC lookup that pings first so the system ARP cache
 * has an entry. The lookup then reads that entry from /proc/net/arp when the file exists, and
 * otherwise from the output of arp -a.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using Synenia.YapTools.NET;

namespace NetTools
{
    /// <summary>
    /// Ping i odczyt adresu MAC z tablicy ARP systemu.
    /// </summary>
    internal sealed class NetController : IYapNetKontroler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Ping(string Adres)
        {
            try
            {
                using (System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping())
                {
                    // Any exception, such as a name that cannot be resolved, counts as unreachable
                    // and returns false.
                    return p.Send(Adres, 1000).Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetMacAddress(string Adres)
        {
            // The result is ignored; the ping only fills the ARP cache.
            Ping(Adres);
            // Linux: /proc/net/arp (IP address, HW type, Flags, HW address, Mask, Device)
            if (File.Exists("/proc/net/arp"))
            {
                foreach (string linia in File.ReadAllLines("/proc/net/arp"))
                {
                    string[] pola = linia.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // The fourth column holds the hardware address, and an all-zero entry is
                    // incomplete and skipped. A match of aa:bb:cc:00:11:22 returns
                    // AA-BB-CC-00-11-22.
                    if (pola.Length > 3 && pola[0] == Adres && pola[3] != "00:00:00:00:00:00")
                        return pola[3].Replace(':', '-').ToUpper();
                }
                // When the file exists, the arp command is never tried, and no match gives null.
                return null;
            }
            // Windows: arp -a <adres>
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("arp", "-a " + Adres);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi))
            {
                string wynik = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                foreach (string linia in wynik.Split('\n'))
                {
                    string[] pola = linia.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    // Returns the second column of the line whose first column is the address,
                    // upper-cased with its separators unchanged.
                    if (pola.Length > 1 && pola[0] == Adres)
                        return pola[1].ToUpper();
                }
            }
            return null;
        }
    }
}
