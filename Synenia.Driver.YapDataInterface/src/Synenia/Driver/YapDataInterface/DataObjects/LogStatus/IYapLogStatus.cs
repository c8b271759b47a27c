/*
 * Log entry contract. It pairs integer ID fields with string description fields (Blad, DaneTyp and
 * Polecenie), and adds a DateTime, an integer Pozycja, and file and device strings.
 * IYapDataObjectKontroler.RaportGeneruj takes a list of these.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.LogStatus
{
    public interface IYapLogStatus
    {
        int BladID { get; set; }
        string BladOpis { get; set; }
        int DaneTypID { get; set; }
        string DaneTypOpis { get; set; }
        DateTime DataCzas { get; set; }
        string PlikNazwa { get; set; }
        int PolecenieID { get; set; }
        string PolecenieOpis { get; set; }
        int Pozycja { get; set; }
        string UrzadzenieID { get; set; }
        string UrzadzenieNazwa { get; set; }
    }
}
