namespace Synenia.SoftwareManager.Utils
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Hardware ID of this machine: a hash of the operating system's machine id (the MachineGuid
    /// on Windows, /etc/machine-id elsewhere), or of the machine name when none can be read.
    /// </summary>
    public static class HardwareIdHelper
    {
        public static string GetHid()
        {
            string id = null;
            try
            {
                if (OperatingSystem.IsWindows())
                {
                    id = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null) as string;
                }
                else if (File.Exists("/etc/machine-id"))
                {
                    id = File.ReadAllText("/etc/machine-id").Trim();
                }
            }
            catch (Exception)
            {
                id = null;
            }

            if (string.IsNullOrWhiteSpace(id))
            {
                id = Environment.MachineName;
            }

            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(id));
                return BitConverter.ToString(hash).Replace("-", "").Substring(0, 20);
            }
        }
    }
}
