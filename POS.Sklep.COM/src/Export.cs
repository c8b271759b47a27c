/*
 * Exposes two export operations to COM. Each asks a POS server, reached through .NET Remoting over
 * TCP port 8881, to produce a database file, then downloads that file to a local path. Both
 * methods follow the same sequence: trigger the export, which yields a version number, request the
 * file for that version, create the target folder if needed and write the received bytes. Failures
 * are not thrown to the COM caller. They pass through ExceptionHandler's static fields and come
 * back in the out parameters, while the return value stays 0.
 */
using System;
using System.Runtime.InteropServices;
using POS.Serwer.Interfejsy;
using POS.Wspolne;
using System.Runtime.Remoting;
using System.Windows;
using System.IO;

namespace POS.Sklep.COM
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only the members declared on IExport.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Export : IExport
    {
        public Int32 BTCExport(string nazwaSerwera, string sciezka, out Int32 NrBledu, out string Komunikat_1, out string Komunikat_2)
        {
            // Clears the code left by a previous call so that a successful export reports 0.
            ExceptionHandler.NrBledu = 0;
            try
            {
                ISerwer serwer = (ISerwer)RemotingServices.Connect(typeof(ISerwer), "tcp://" + nazwaSerwera + ":8881/POSSerwer");
                Byte[] kodBajtowy;
                int wersja = 0;
                // The server returns the version of the export it produced, and that number
                // selects the file requested next.
                serwer.WykonajExportBTC(out wersja, true);
                string md5;
                POS.Wspolne.WejscioweParametryMetod parametryWe = new POS.Wspolne.WejscioweParametryMetod(wersja);
                POS.Wspolne.WyjscioweParametryMetod parametryWy = serwer.PobierzPlikBTC(new KontekstWywolania(Stale.IdentyfikatorAplikacjiSD, default(Wersja), new Wersja(Wersja.WersjaArchitektury)), parametryWe, true);
                // A missing response or buffer is reported as code 54001 without throwing, so the
                // catch block does not run.
                if (parametryWy == null || parametryWy.Buffer == null)
                {
                    ExceptionHandler.NrBledu = 54001;
                    ExceptionHandler.Komunikat_1 = "Plik bazy całościowej w wersji " + wersja + " nie może zostać pobrany. Plik prawdopodobnie nieistnieje na serwerze";
                }
                else
                {
                    wersja = parametryWy.PrzekazywanaWersja[0];
                    md5 = parametryWy.MD5;
                    kodBajtowy = parametryWy.Buffer;
                    string katalog = Path.GetDirectoryName(sciezka);
                    // Creates the parent folder only when the path names one; a bare file name
                    // yields an empty directory and is written relative to the current folder.
                    if (!string.IsNullOrEmpty(katalog) && !Directory.Exists(katalog))
                    {
                        Directory.CreateDirectory(katalog);
                    }
                    // FileMode.Create replaces any existing file at the path.
                    using (FileStream fs = new FileStream(sciezka, FileMode.Create))
                        using (BinaryWriter bw = new BinaryWriter(fs))
                        {
                            // Only LiczbaBajtowOdebranych bytes are written, which need not be the
                            // whole buffer.
                            bw.Write(kodBajtowy, 0, parametryWy.LiczbaBajtowOdebranych);
                        }
                }            
            }
             catch (Exception exe)
            {
                // Any failure, including connection, remoting and file errors, becomes a code, a
                // message and a report in ExceptionHandler.
                ExceptionHandler.Handle(exe);
            }
            finally
            {
                // Copied in finally so the out parameters are set on every path, whether the
                // export succeeded or not.
                NrBledu = ExceptionHandler.NrBledu;
                Komunikat_1 = ExceptionHandler.Komunikat_1;
                Komunikat_2 = ExceptionHandler.Komunikat_2;
            }
            return 0;
        }

        /// <summary>
        /// Follows the same sequence as BTCExport for the BK file, using the BK server calls and
        /// the same error codes.
        /// </summary>
        public Int32 BKExport(string nazwaSerwera, string sciezka, out Int32 NrBledu, out string Komunikat_1, out string Komunikat_2)
        {
            ExceptionHandler.NrBledu = 0;
            try
            {
                ISerwer serwer = (ISerwer)RemotingServices.Connect(typeof(ISerwer), "tcp://" + nazwaSerwera + ":8881/POSSerwer");
                Byte[] kodBajtowy;
                int wersja = 0;
                serwer.WykonajExportBK(out wersja);
                string md5;
                POS.Wspolne.WejscioweParametryMetod parametryWe = new POS.Wspolne.WejscioweParametryMetod(wersja);
                POS.Wspolne.WyjscioweParametryMetod parametryWy = serwer.PobierzPlikBK(new KontekstWywolania(Stale.IdentyfikatorAplikacjiSD, default(Wersja), new Wersja(Wersja.WersjaArchitektury)), parametryWe, true);
                if (parametryWy == null || parametryWy.Buffer == null)
                {
                    ExceptionHandler.NrBledu = 54001;
                    ExceptionHandler.Komunikat_1 = "Plik bazy konfiguracji w wersji " + wersja + " nie może zostać pobrany. Plik prawdopodobnie nieistnieje na serwerze";
                }
                else
                {
                    wersja = parametryWy.PrzekazywanaWersja[0];
                    md5 = parametryWy.MD5;
                    kodBajtowy = parametryWy.Buffer;

                    string katalog = Path.GetDirectoryName(sciezka);
                    if (!string.IsNullOrEmpty(katalog) && !Directory.Exists(katalog))
                    {
                        Directory.CreateDirectory(katalog);
                    }
                    using (FileStream fs = new FileStream(sciezka, FileMode.Create))
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        bw.Write(kodBajtowy, 0, parametryWy.LiczbaBajtowOdebranych);
                    }
                }         
            }
            catch (Exception exe)
            {
                ExceptionHandler.Handle(exe);
            }
            finally
            {
                NrBledu = ExceptionHandler.NrBledu;
                Komunikat_1 = ExceptionHandler.Komunikat_1;
                Komunikat_2 = ExceptionHandler.Komunikat_2;
            }
            return 0;
        }
    }
}
