/*
 * Declares the COM contract for both export calls as a dual interface, so clients can bind early
 * or call through the fixed dispatch ids 1000 and 1001.
 */
using System;
using System.Runtime.InteropServices;

namespace POS.Sklep.COM
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExport
    {
        [DispId(1000)]
        Int32 BTCExport(string nazwaSerwera, string sciezka, out Int32 NrBledu, out string Komunikat_1, out string Komunikat_2);

        [DispId(1001)]
        Int32 BKExport(string nazwaSerwera, string sciezka, out Int32 NrBledu, out string Komunikat_1, out string Komunikat_2);
    }
}
