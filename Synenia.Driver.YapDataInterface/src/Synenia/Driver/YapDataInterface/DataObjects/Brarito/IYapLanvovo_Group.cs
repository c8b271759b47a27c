/*
 * Contract for a Brarito group: an ID, label and font strings, main and additional barcode
 * strings, and a list of per-prefix barcode options.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_Group
    {
        string ID { get; set; }
        string Opis { get; set; }
        string Etykieta1 { get; set; }
        string Etykieta2 { get; set; }

        string BarCodeMain { get; set; }
        string BarCodeAdditional { get; set; }
        string NazwaFont { get; set; }
        string SkladnikiFont { get; set; }
        string InformacjeDodatkoweFont { get; set; }

        /// <summary>
        /// Each option item also carries BarCodeMain and BarCodeAdditional, so these values can be
        /// set per item as well as on the group.
        /// </summary>
        List<IYapLanvovo_BarCodeOptionItem> BarCodeOptionList { get; set; }
    }
}
