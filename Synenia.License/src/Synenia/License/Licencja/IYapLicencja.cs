/*
 * Declares a licence's data as read-write properties only, with no behaviour, so an implementation
 * can be filled one property at a time.
 */
using System.Collections.Generic;

namespace Synenia.License.Licencja
{
    /// <summary>
    /// Dane licencji odczytane z pliku licencji.
    /// </summary>
    public interface IYapLicencja
    {
        bool Aktywna { get; set; }
        bool CzyKontrahentInstalacjaAdresNadpisac { get; set; }
        bool CzyOgraniczenieCzasuDzialania { get; set; }
        bool CzyOgraniczenieYapMAC { get; set; }
        bool CzyOgraniczenieYapUrzadzeniaIlosc { get; set; }
        /// <summary>
        /// Typed as the data-interface enum, in which Unknown and none are distinct values.
        /// </summary>
        YapLicencjaDaneInterfaceTyp DataInterfaceTyp { get; set; }
        string HardwareID { get; set; }
        string KontrahentInstalacjaAdresLinia1 { get; set; }
        string KontrahentInstalacjaAdresLinia2 { get; set; }
        string KontrahentNazwa { get; set; }
        string KontrahentNIP { get; set; }
        string OgraniczenieCzas { get; set; }
        /// <summary>
        /// A plain list of strings; the interface fixes no format or count for its entries.
        /// </summary>
        List<string> OgraniczenieYapMACLista { get; set; }
        int OgraniczenieYapUrzadzeniaIlosc { get; set; }
        string Opis { get; set; }
    }
}
