// Stand-in for the shop's POS server: the .NET Remoting service "POSSerwer" on tcp port 8881 that
// POS.Sklep.COM.Export (018) calls. Listens on 127.0.0.1 only. It holds the shop database read from
// dane/baza.xml and writes numbered export files (BTC = whole database, BK = configuration tables)
// into the export folder, then serves them by version.
// Usage: mono PosSerwer.exe [baza.xml] [export folder]
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace PosSerwer
{
    class Program
    {
        static void Main(string[] args)
        {
            string katalogProgramu = AppDomain.CurrentDomain.BaseDirectory;
            string plikBazy = args.Length > 0 ? args[0] : Path.Combine(katalogProgramu, "dane/baza.xml");
            string katalogEksportu = args.Length > 1 ? args[1] : "/tmp/pos-server/eksport";

            POSSerwer.Uruchom(plikBazy, katalogEksportu);

            IDictionary wlasciwosci = new Hashtable();
            wlasciwosci["port"] = 8881;
            wlasciwosci["bindTo"] = "127.0.0.1";
            ChannelServices.RegisterChannel(new TcpChannel(wlasciwosci, null, null), false);
            RemotingServices.Marshal(POSSerwer.Instancja, "POSSerwer");

            Console.WriteLine("POSSerwer: tcp://127.0.0.1:8881/POSSerwer, baza " + plikBazy + ", eksport " + katalogEksportu);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
