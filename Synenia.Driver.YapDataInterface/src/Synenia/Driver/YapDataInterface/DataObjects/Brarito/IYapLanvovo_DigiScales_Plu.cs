/*
 * Contract for a PLU record held in IYapLanvovo_File.DigiScalesPluList. Cena and OkresPrzydatnosci
 * are ints, and text lines are lists of strings.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_DigiScales_Plu
    {
        string PluCode { get; set; }
        string Name { get; set; }
        string Grupa { get; set; }
        bool CzyWazony { get; set; }
        int Cena { get; set; }
        int OkresPrzydatnosci { get; set; }
        string Ean { get; set; }
        List<string> Ingredients { get; set; }
        List<string> InformacjeDodatkowe { get; set; }
        bool Pochodzenie { get; set; }

        bool CzyKasowac { get; set; }

        /// <summary>
        /// Get-only, so the implementation decides the value and callers cannot set it.
        /// </summary>
        int RecordSize { get; }
    }
}
