/*
 * Traceability record. Its country fields are text-and-font values, most paired with an integer
 * ID. It also holds string codes and dates, supplier strings, a list of IYapNETCuttingHallsItem
 * entries, and an integer Weight.
 */
using System;
using System.Collections.Generic;

using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETTraceabilityItem
    {
        /// <summary>
        /// BornCountry comes with BornCountryID, and the same pairing is repeated for the origin
        /// and slaughterhouse countries. Nothing enforces that the text and the ID agree.
        /// </summary>
        IYapDataTextAndFont BornCountry { get; set; }
        int BornCountryID { get; set; }
        IYapDataTextAndFont Breed { get; set; }
        string Category { get; set; }
        string ContactReference { get; set; }
        IYapDataTextAndFont CountryOfOrigin { get; set; }
        int CountryOfOriginID { get; set; }
        List<YapNET.Items.IYapNETCuttingHallsItem> CuttingHallsList { get; set; }
        string EarTag { get; set; }
        /// <summary>
        /// EatDate and ReferenceDate are strings, so their format is set by whoever fills them.
        /// </summary>
        string EatDate { get; set; }
        /// <summary>
        /// FattenCountries and FattenCountriesListID are parallel lists. Nothing enforces equal
        /// length or matching order.
        /// </summary>
        List<IYapDataTextAndFont> FattenCountries { get; set; }
        List<int> FattenCountriesListID { get; set; }
        string GtinNumber { get; set; }
        string Kind { get; set; }
        string LinkedGTINNumber { get; set; }
        string LotNumber { get; set; }
        string Number { get; set; }
        string ReferenceCode { get; set; }
        string ReferenceDate { get; set; }
        IYapDataTextAndFont SlaughterHouse { get; set; }
        IYapDataTextAndFont SlaughterHouseCountry { get; set; }
        int SlaughterHouseCountryID { get; set; }
        string SupplierAddress1 { get; set; }
        string SupplierAddress2 { get; set; }
        string SupplierCode { get; set; }
        string SupplierName { get; set; }
        string Type { get; set; }
        int Weight { get; set; }
    }
}
