/*
 * Builds driver controllers for the tests in the state the comment below describes, and holds the
 * helpers the tests share. Controller creates a YapDeviceDriverController from the given args and
 * then writes its private fields by reflection through Set. Call then invokes a non-public method
 * such as DataImport on that controller. TempDir gives each run its own folder. ScaleFixture
 * starts the scale emulator, waits until it accepts connections and reads back the JSON records it
 * saves per host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver;
using Synenia.License.Licencja;
using Synenia.YapTools;
using Synenia.YapTools.DziennikZdarzen;

namespace Synenia.Tests.YapNet
{
    // The driver controller as Execute leaves it once its licence check has passed: the tests start
    // at the code that runs after the check (the check itself stays in force, see YapLicenceTests).
    static class YapDriverRun
    {
        // The licence data the check hands on when it passes: no MAC list and no device limit.
        class CheckedLicence : IYapLicencja
        {
            public bool Aktywna { get; set; }
            public bool CzyKontrahentInstalacjaAdresNadpisac { get; set; }
            public bool CzyOgraniczenieCzasuDzialania { get; set; }
            public bool CzyOgraniczenieYapMAC { get; set; }
            public bool CzyOgraniczenieYapUrzadzeniaIlosc { get; set; }
            public YapLicencjaDaneInterfaceTyp DataInterfaceTyp { get; set; }
            public string HardwareID { get; set; }
            public string KontrahentInstalacjaAdresLinia1 { get; set; }
            public string KontrahentInstalacjaAdresLinia2 { get; set; }
            public string KontrahentNazwa { get; set; }
            public string KontrahentNIP { get; set; }
            public string OgraniczenieCzas { get; set; }
            public List<string> OgraniczenieYapMACLista { get; set; }
            public int OgraniczenieYapUrzadzeniaIlosc { get; set; }
            public string Opis { get; set; }
        }

        /// <summary>
        /// DaneTyp is filled from the enum name (PelroRo_V1 gives "PelroRo_V1") and
        /// KomunikacjaIloscPonowien is set to 0 before the constructor runs, because args is handed
        /// to it; the fields written afterwards overwrite whatever the constructor put there.
        /// </summary>
        public static YapDeviceDriverController Controller(YapDataFileTypes typ, YapDataActionTypes operacja, string plik, YapArgs args)
        {
            args.DaneTyp = typ.ToString();
            args.KomunikacjaIloscPonowien = 0;
            YapDeviceDriverController c = new YapDeviceDriverController(args);
            Set(c, "_TypInterface", typ);
            Set(c, "_DziennikZdarzen", new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Brak, "YapNet"));
            Set(c, "_YapLicence", new CheckedLicence { Aktywna = true });
            Set(c, "_WymaganaOperaca", operacja);
            Set(c, "_AktualnaOperacja", plik);
            return c;
        }

        /// <summary>
        /// The field is looked up on the runtime type only, so a private field declared in a base
        /// class is not found; a wrong name makes GetField return null and SetValue then throws
        /// NullReferenceException.
        /// </summary>
        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        public static void Call(object o, string method)
        {
            try
            {
                o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps anything the invoked method throws in TargetInvocationException;
                // rethrowing the inner exception lets a test see the driver's own exception type.
                throw e.InnerException;
            }
        }

        public static string TempDir(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), name + "_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    // A scale emulator of its own (stubs/scale-tcp) on 127.0.0.20 and .21, saving its records to a folder.
    public class ScaleFixture : IDisposable
    {
        public readonly string State = YapDriverRun.TempDir("yap_scales");
        readonly Process _Process;

        public ScaleFixture()
        {
            // UseShellExecute must be false for EnvironmentVariables to reach the child process;
            // the script is found under stubs/scale-tcp from the repository root.
            ProcessStartInfo psi = new ProcessStartInfo("python3", Path.Combine(Root(), "stubs", "scale-tcp", "scale_tcp.py")) { UseShellExecute = false };
            psi.EnvironmentVariables["SCALE_TCP_HOSTS"] = "127.0.0.20 127.0.0.21";
            psi.EnvironmentVariables["SCALE_TCP_STATE"] = State;
            _Process = Process.Start(psi);
            // Polls port 2021 at most 100 times, 100 ms apart (about 10 seconds), and stops at the
            // first connection that succeeds; if none does, construction still finishes and the
            // tests fail later.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.21", 2021).Close(); break; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
        }

        // The records the scale at Host holds, per file code.
        public string Records(string host)
        {
            string f = Path.Combine(State, host + ".json");
            // A missing file yields an empty string, so a Contains assertion fails rather than an
            // exception being thrown.
            return File.Exists(f) ? File.ReadAllText(f) : "";
        }

        /// <summary>
        /// CallerFilePath supplies the compile-time path of this source file, whose folder is
        /// tests/Synenia.Tests/YapNet, and three ".." steps climb from there to the repository
        /// root.
        /// </summary>
        static string Root([System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", ".."));
        }

        public void Dispose()
        {
            // Process.Kill throws once the process has exited, hence the check.
            if (!_Process.HasExited)
                _Process.Kill();
        }
    }
}
