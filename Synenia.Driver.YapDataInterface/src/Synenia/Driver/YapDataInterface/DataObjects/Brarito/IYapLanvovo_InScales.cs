/*
 * Contract for a PLU record held in IYapLanvovo_File.InScalesPluList. Almost every value is a
 * string, including the price, day-count and unit fields. Extra information comes in five fixed
 * InfoLN slots, while Skladniki is a list.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_InScales
    {
        string ItemCode { get; set; }
        string StdUnitMeasure { get; set; }
        string ItemType { get; set; }
        string TypeLabel { get; set; }
        string ItemName { get; set; }
        /// <summary>
        /// SellingPrice, NumberDays and UnitPrice are strings here, whereas
        /// IYapLanvovo_DigiScales_Plu keeps Cena as an int. Converting them is up to the caller.
        /// </summary>
        string SellingPrice { get; set; }
        string NumberDays { get; set; }
        string UnitPrice { get; set; }
        string EanCode { get; set; }
        string ItemGroup { get; set; }
        string ItemCodeType { get; set; }
        string NotForSale { get; set; }
        string UnitMeasure { get; set; }
        string UpdateType { get; set; }

        List<string> Skladniki { get; set; }

        string InfoLN1 { get; set; }
        string InfoLN2 { get; set; }
        string InfoLN3 { get; set; }
        string InfoLN4 { get; set; }
        string InfoLN5 { get; set; }

        bool Pochodzenie { get; set; }
        /// <summary>
        /// Get-only; callers cannot set it.
        /// </summary>
        int RecordSize { get; }
    }
}
