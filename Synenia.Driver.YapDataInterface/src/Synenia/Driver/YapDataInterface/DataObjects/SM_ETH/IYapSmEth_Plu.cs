/*
 * Full SM_ETH PLU record. It covers price, barcode and label type enums, text lists for names and
 * ingredients, ten picture number slots, packing and sale dates, tare, and a two-step discount
 * setup with its own type, strike-through mode and validity window.
 */
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public interface IYapSmEth_Plu
    {
        int Action { get; set; }
        /// <summary>
        /// Barcode layout taken from YapSmEth_EanTypes. Its default value 0 is the Unkonow member.
        /// </summary>
        YapSmEth_EanTypes BarCodeTyp { get; set; }
        int CenaJednostkowa { get; set; }
        bool CzyDrukowacPakowanoDnia { get; set; }
        bool CzyDrukowacSpozycDoDnia { get; set; }
        bool CzyDrukowacSprzedazDoDnia { get; set; }
        bool CzyWazony { get; set; }
        string BarCodeDane { get; set; }
        YapSmEth_LabelFormatTypes EtykietaTyp { get; set; }
        int GrupaNumer { get; set; }
        int FunctionKeyNumber { get; set; }
        List<IYapDataTextAndFont> NazwaLista { get; set; }
        int NumerPlu { get; set; }
        /// <summary>
        /// Ten fixed picture slots, NumerRysunku1 to NumerRysunku10, rather than a list, so adding
        /// an eleventh means changing the interface.
        /// </summary>
        int NumerRysunku1 { get; set; }
        int NumerRysunku2 { get; set; }
        int NumerRysunku3 { get; set; }
        int NumerRysunku4 { get; set; }
        int NumerRysunku5 { get; set; }
        int NumerRysunku6 { get; set; }
        int NumerRysunku7 { get; set; }
        int NumerRysunku8 { get; set; }
        int NumerRysunku9 { get; set; }
        int NumerRysunku10 { get; set; }
        int PakowanoDnia { get; set; }
        /// <summary>
        /// The time of day here is a TimeSpan, as is SprzedazDoGodziny, while the discount hour
        /// fields below use DateTime.
        /// </summary>
        TimeSpan PakowanoOGodzinie { get; set; }
        YapSmEth_RabatPrzekreslenieTypes RabatPrzekreslenieTyp { get; set; }
        /// <summary>
        /// Two threshold and value pairs, each a plain int. The interface does not require step 2
        /// to exceed step 1.
        /// </summary>
        int Rabat1Prog { get; set; }
        int Rabat1ProgWartosc { get; set; }
        int Rabat2Prog { get; set; }
        int Rabat2ProgWartosc { get; set; }
        /// <summary>
        /// Start and end of the discount, both as dates and as hours, each a full DateTime. No
        /// ordering between them is enforced.
        /// </summary>
        DateTime RabatDataRozpoczecia { get; set; }
        DateTime RabatDataZakonczenia { get; set; }
        DateTime RabatGodzinaRozpoczecia { get; set; }
        DateTime RabatGodzinaZakonczenia { get; set; }
        YapSmEth_RabatTypes RabatTyp { get; set; }
        List<IYapDataTextAndFont> SkladnikiLista { get; set; }
        int StockDay { get; set; }
        int SprzedazDoDnia { get; set; }
        TimeSpan SprzedazDoGodziny { get; set; }
        string SymbolJednostki { get; set; }
        int TaraIlosc { get; set; }
    }
}
