// Example: does what the point-of-sale program does through COM with POS.Sklep.COM.Export —
// downloads the whole-database (BTC) and configuration (BK) export files from the shop server.
// Usage: mono PosSklepHost.exe [server, default 127.0.0.1] [output folder, default ./eksport]
// (start the server stand-in first: stubs/pos-server/start.sh)
using System;
using System.IO;
using POS.Sklep.COM;

namespace PosSklepHost
{
    class Program
    {
        static int Main(string[] args)
        {
            string serwer = args.Length > 0 ? args[0] : "127.0.0.1";
            string katalog = args.Length > 1 ? args[1] : "eksport";
            IExport export = new Export();
            int nrBledu;
            string komunikat1, komunikat2;

            export.BTCExport(serwer, Path.Combine(katalog, "BTC.bin"), out nrBledu, out komunikat1, out komunikat2);
            Console.WriteLine("BTCExport: NrBledu=" + nrBledu + (nrBledu == 0 ? ", " + Path.Combine(katalog, "BTC.bin") : ", " + komunikat1 + Environment.NewLine + komunikat2));
            if (nrBledu != 0) return 1;

            export.BKExport(serwer, Path.Combine(katalog, "BK.bin"), out nrBledu, out komunikat1, out komunikat2);
            Console.WriteLine("BKExport: NrBledu=" + nrBledu + (nrBledu == 0 ? ", " + Path.Combine(katalog, "BK.bin") : ", " + komunikat1 + Environment.NewLine + komunikat2));
            return nrBledu == 0 ? 0 : 1;
        }
    }
}
