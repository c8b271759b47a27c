/*
 * Translates between the program's label field identifiers (YapFieldNames) and the YapDigiSMFTP
 * device's field identifiers (YapDigiSMFTPFieldNames), in both directions, through one static
 * lookup table. Each table entry pairs a device field with a flag. The flag is true only for the
 * TotalLabel entries, and those reuse the device field of their ordinary counterpart, so a device
 * field alone does not identify a program field. The forward Map reads the table by key, while the
 * reverse Map scans the entries for a matching field-and-flag pair. Neither lookup throws when
 * nothing matches; each returns enum defaults instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries {
    /// <summary>
    /// Holds no instance state and only wraps Map_. The table is built once, when the type is first
    /// initialized, and both Map overloads only read it afterwards. Nothing here adds, removes or
    /// replaces entries, so the table's contents always match the initializer list. Dictionary
    /// supports any number of concurrent readers while nothing writes, so callers on several
    /// threads can use both overloads without locking. To support a new field, add a single entry
    /// to Map_. Both directions pick it up, because the reverse lookup scans this same table rather
    /// than keeping a second one.
    /// </summary>
    public static class YapFieldNamesDictionaryMapper {
        /// <summary>
        /// Keyed by program field, and each value is (device field, is-total-label). Keys must be
        /// distinct: the collection initializer calls Add for each entry, so a repeated key throws
        /// ArgumentException during type initialization, and every later use of the class then
        /// fails with TypeInitializationException. Device fields may repeat across entries, but
        /// only with different flags: Barcode maps to (Barcode, false) and TotalLabelBarcode to
        /// (Barcode, true). The reverse overload can reach only one key per (device field, flag)
        /// pair. MultiBarcode2 and TotalLabelMultibarcode2 both use the device value spelled
        /// Multibarcode2.
        /// </summary>
        private static readonly Dictionary<YapFieldNames, Tuple<YapDigiSMFTPFieldNames, bool>> Map_ =
            new Dictionary<YapFieldNames, Tuple<YapDigiSMFTPFieldNames, bool>> {
                {YapFieldNames.Advertiement, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Advertiement, false)},
                {YapFieldNames.AveragePrice, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.AveragePrice, false)},
                {YapFieldNames.AverageWeight, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.AverageWeight, false)},
                {YapFieldNames.Barcode, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Barcode, false)},
                {YapFieldNames.Biotin, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Biotin, false)},
                {YapFieldNames.BiotinPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.BiotinPercentage, false)},
                {YapFieldNames.Born, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Born, false)},
                {YapFieldNames.Calcium, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Calcium, false)},
                {YapFieldNames.CalciumPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.CalciumPercentage, false)},
                {YapFieldNames.Carbohydrate, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Carbohydrate, false)},
                {YapFieldNames.CarbohydratePercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.CarbohydratePercentage, false)},
                {YapFieldNames.Chloride, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Chloride, false)},
                {YapFieldNames.ChloridePercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ChloridePercentage, false)},
                {YapFieldNames.Chromium, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Chromium, false)},
                {YapFieldNames.ChromiumPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ChromiumPercentage, false)},
                {YapFieldNames.ClerkCode1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ClerkCode1, false)},
                {YapFieldNames.CommodityName, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.CommodityName, false)},
                {YapFieldNames.Copper, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Copper, false)},
                {YapFieldNames.CopperPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.CopperPercentage, false)},
                {YapFieldNames.Cut, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Cut, false)},
                {YapFieldNames.DepartmentCode, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.DepartmentCode, false)},
                {YapFieldNames.DiscountValue, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.DiscountValue, false)},
                {YapFieldNames.EnergykCal, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.EnergykCal, false)},
                {YapFieldNames.EnergykJ, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.EnergykJ, false)},
                {YapFieldNames.EnergyPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.EnergyPercentage, false)},
                {YapFieldNames.Fatten, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Fatten, false)},
                {YapFieldNames.Fluoride, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Fluoride, false)},
                {YapFieldNames.FluoridePercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.FluoridePercentage, false)},
                {YapFieldNames.FolicAcid, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.FolicAcid, false)},
                {YapFieldNames.FolicAcidPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.FolicAcidPercentage, false)},
                {YapFieldNames.Frame1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Frame1, false)},
                {YapFieldNames.Frame2, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Frame2, false)},
                {YapFieldNames.GrossWeight, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.GrossWeight, false)},
                {YapFieldNames.Image1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image1, false)},
                {YapFieldNames.Image10, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image10, false)},
                {YapFieldNames.Image2, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image2, false)},
                {YapFieldNames.Image3, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image3, false)},
                {YapFieldNames.Image4, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image4, false)},
                {YapFieldNames.Image5, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image5, false)},
                {YapFieldNames.Image6, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image6, false)},
                {YapFieldNames.Image7, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image7, false)},
                {YapFieldNames.Image8, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image8, false)},
                {YapFieldNames.Image9, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Image9, false)},
                {YapFieldNames.Ingredients, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Ingredients, false)},
                {YapFieldNames.Iodine, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Iodine, false)},
                {YapFieldNames.IodinePercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.IodinePercentage, false)},
                {YapFieldNames.Iron, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Iron, false)},
                {YapFieldNames.IronPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.IronPercentage, false)},
                {YapFieldNames.ItemPriceAfterTax, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ItemPriceAfterTax, false)},
                {YapFieldNames.ItemTaxRate, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ItemTaxRate, false)},
                {YapFieldNames.Logo, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Logo, false)},
                {YapFieldNames.Magnesium, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Magnesium, false)},
                {YapFieldNames.MagnesiumPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.MagnesiumPercentage, false)},
                {YapFieldNames.MainGroupCode, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.MainGroupCode, false)},
                {YapFieldNames.Manganese, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Manganese, false)},
                {YapFieldNames.ManganesePercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ManganesePercentage, false)},
                {YapFieldNames.Molybdenum, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Molybdenum, false)},
                {YapFieldNames.MolybdenumPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.MolybdenumPercentage, false)},
                {YapFieldNames.MultiBarcode1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.MultiBarcode1, false)},
                {YapFieldNames.MultiBarcode2, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Multibarcode2, false)},
                {YapFieldNames.Niacin, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Niacin, false)},
                {YapFieldNames.NiacinPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.NiacinPercentage, false)},
                {YapFieldNames.NumberOfPortions, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.NumberOfPortions, false)},
                {YapFieldNames.Origin, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Origin, false)},
                {YapFieldNames.PackedDate, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PackedDate, false)},
                {YapFieldNames.PackedTime, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PackedTime, false)},
                {YapFieldNames.PantothenicAcid, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PantothenicAcid, false)},
                {YapFieldNames.PantothenicAcidPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PantothenicAcidPercentage, false)},
                {YapFieldNames.Phosphorus, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Phosphorus, false)},
                {YapFieldNames.PhosphorusPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PhosphorusPercentage, false)},
                {YapFieldNames.Place, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Place, false)},
                {YapFieldNames.PLUNumber, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PLUNumber, false)},
                {YapFieldNames.Potassium, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Potassium, false)},
                {YapFieldNames.PotassiumPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PotassiumPercentage, false)},
                {YapFieldNames.Price, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Price, false)},
                {YapFieldNames.PriceBeforeDiscount, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PriceBeforeDiscount, false)},
                {YapFieldNames.Protein, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Protein, false)},
                {YapFieldNames.ProteinPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ProteinPercentage, false)},
                {YapFieldNames.Quantity, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Quantity, false)},
                {YapFieldNames.QuantitySymbol, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.QuantitySymbol, false)},
                {YapFieldNames.Reference, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Reference, false)},
                {YapFieldNames.Riboflavin, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Riboflavin, false)},
                {YapFieldNames.RiboflavinPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.RiboflavinPercentage, false)},
                {YapFieldNames.Salt, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Salt, false)},
                {YapFieldNames.SaltPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SaltPercentage, false)},
                {YapFieldNames.SaturateFat, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SaturateFat, false)},
                {YapFieldNames.SaturateFatPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SaturateFatPercentage, false)},
                {YapFieldNames.SelectionOf100, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SelectionOf100, false)},
                {YapFieldNames.Selenium, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Selenium, false)},
                {YapFieldNames.SeleniumPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SeleniumPercentage, false)},
                {YapFieldNames.SellByDate, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SellByDate, false)},
                {YapFieldNames.SellByTime, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SellByTime, false)},
                {YapFieldNames.SerialNumber, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SerialNumber, false)},
                {YapFieldNames.ServingContainer, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ServingContainer, false)},
                {YapFieldNames.ServingSize, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ServingSize, false)},
                {YapFieldNames.ShopInternalScaleNumber, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ShopInternalScaleNumber, false)},
                {YapFieldNames.ShopName, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ShopName, false)},
                {YapFieldNames.Slaughter, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Slaughter, false)},
                {YapFieldNames.SpecialMessage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SpecialMessage, false)},
                {YapFieldNames.StorageTemperature, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.StorageTemperature, false)},
                {YapFieldNames.Sugars, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Sugars, false)},
                {YapFieldNames.SugarsPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SugarsPercentage, false)},
                {YapFieldNames.SupplierAddress1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SupplierAddress1, false)},
                {YapFieldNames.SupplierAddress2, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SupplierAddress2, false)},
                {YapFieldNames.SupplierCode, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SupplierCode, false)},
                {YapFieldNames.SupplierName, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SupplierName, false)},
                {YapFieldNames.Tare, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Tare, false)},
                {YapFieldNames.Text1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text1, false)},
                {YapFieldNames.Text10, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text10, false)},
                {YapFieldNames.Text11, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text11, false)},
                {YapFieldNames.Text12, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text12, false)},
                {YapFieldNames.Text13, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text13, false)},
                {YapFieldNames.Text14, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text14, false)},
                {YapFieldNames.Text15, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text15, false)},
                {YapFieldNames.Text16, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text16, false)},
                {YapFieldNames.Text17, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text17, false)},
                {YapFieldNames.Text18, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text18, false)},
                {YapFieldNames.Text19, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text19, false)},
                {YapFieldNames.Text2, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text2, false)},
                {YapFieldNames.Text20, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text20, false)},
                {YapFieldNames.Text3, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text3, false)},
                {YapFieldNames.Text4, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text4, false)},
                {YapFieldNames.Text5, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text5, false)},
                {YapFieldNames.Text6, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text6, false)},
                {YapFieldNames.Text7, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text7, false)},
                {YapFieldNames.Text8, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text8, false)},
                {YapFieldNames.Text9, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Text9, false)},
                {YapFieldNames.Thiamine, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Thiamine, false)},
                {YapFieldNames.ThiaminePercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ThiaminePercentage, false)},
                {YapFieldNames.TotalFat, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TotalFat, false)},
                {YapFieldNames.TotalFatPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TotalFatPercentage, false)},
                {YapFieldNames.TotalLabelBarcode, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Barcode, true)},
                {YapFieldNames.TotalLabelBorn, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Born, true)},
                {YapFieldNames.TotalLabelCut, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Cut, true)},
                {YapFieldNames.TotalLabelFatten, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Fatten, true)},
                {YapFieldNames.TotalLabelOrigin, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Origin, true)},
                {YapFieldNames.TotalLabelPackedDate, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PackedDate, true)},
                {YapFieldNames.TotalLabelQuantity, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Quantity, true)},
                {YapFieldNames.TotalLabelPackedTime, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PackedTime, true)},
                {YapFieldNames.TotalLabelPLUNumber, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.PLUNumber, true)},
                {YapFieldNames.TotalLabelPrice, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Price, true)},
                {YapFieldNames.TotalLabelQuantitySymbol, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.QuantitySymbol, true)},
                {YapFieldNames.TotalLabelReference, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Reference, true)},
                {YapFieldNames.TotalLabelSerialNumber, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.SerialNumber, true)},
                {YapFieldNames.TotalLabelSlaughter, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Slaughter, true)},
                {YapFieldNames.TotalLabelWeight, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Weight, true)},
                {YapFieldNames.TotalLabelMultibarcode1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.MultiBarcode1, true)},
                {YapFieldNames.TotalLabelMultibarcode2, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Multibarcode2, true)},
                {YapFieldNames.TotalLabelClerkCode1, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ClerkCode1, true)},
                {YapFieldNames.TraceabilityBreed, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TraceabilityBreed, false)},
                {YapFieldNames.TraceabilityCategory, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TraceabilityCategory, false)},
                {YapFieldNames.TraceabilityContact, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TraceabilityContact, false)},
                {YapFieldNames.TraceabilityGTIN, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TraceabilityGTIN, false)},
                {YapFieldNames.TraceabilityKind, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.TraceabilityKind, false)},
                {YapFieldNames.UnitPrice, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.UnitPrice, false)},
                {YapFieldNames.UnitPriceBeforeDiscount, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.UnitPriceBeforeDiscount, false)},
                {YapFieldNames.UnitWeightPortion, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.UnitWeightPortion, false)},
                {YapFieldNames.UsedByDate, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.UsedByDate, false)},
                {YapFieldNames.VitaminA, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminA, false)},
                {YapFieldNames.VitaminAPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminAPercentage, false)},
                {YapFieldNames.VitaminB12, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminB12, false)},
                {YapFieldNames.VitaminB12Percentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminB12Percentage, false)},
                {YapFieldNames.VitaminB6, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminB6, false)},
                {YapFieldNames.VitaminB6Percentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminB6Percentage, false)},
                {YapFieldNames.VitaminC, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminC, false)},
                {YapFieldNames.VitaminCPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminCPercentage, false)},
                {YapFieldNames.VitaminD, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminD, false)},
                {YapFieldNames.VitaminDPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminDPercentage, false)},
                {YapFieldNames.VitaminE, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminE, false)},
                {YapFieldNames.VitaminEPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminEPercentage, false)},
                {YapFieldNames.VitaminK, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminK, false)},
                {YapFieldNames.VitaminKPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.VitaminKPercentage, false)},
                {YapFieldNames.Weight, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Weight, false)},
                {YapFieldNames.Zinc, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.Zinc, false)},
                {YapFieldNames.ZincPercentage, new Tuple<YapDigiSMFTPFieldNames, bool>(YapDigiSMFTPFieldNames.ZincPercentage, false)}
            };

        /// <summary>
        /// Reverse lookup: finds the program field whose table entry holds exactly this device
        /// field and flag. The flag chooses between an ordinary field and its TotalLabel
        /// counterpart, so Map(Price, false) gives Price while Map(Price, true) gives
        /// TotalLabelPrice. A pair missing from the table, such as (Advertiement, true), yields
        /// default(YapFieldNames), the enum's zero value. For any key k in the table, passing the
        /// two items returned by Map(k) back into this overload gives k again, as long as no two
        /// entries share a pair.
        /// </summary>
        public static YapFieldNames Map(YapDigiSMFTPFieldNames digiSMFTPFieldName, bool isTotalLabel) {
            // Any exception raised inside this block is caught and turned into the same default
            // value that an unmatched pair produces. Callers therefore never receive an exception
            // from the lookup itself, and the return value cannot tell them whether the pair was
            // missing or the scan failed. Code that needs to tell those cases apart would have to
            // check the table membership some other way.
            try {
                // A linear scan over all dictionary entries that compares both tuple items, so
                // each call costs time in proportion to the table size rather than one hash
                // lookup. The forward overload avoids this cost by indexing on the key. When
                // nothing matches, FirstOrDefault returns default(KeyValuePair), whose Key is the
                // enum's zero value and whose Value is null. The next line reads only Key, so the
                // null Value is never dereferenced. Trace for (Weight, true): the Weight entry
                // fails the flag test because its flag is false, and only TotalLabelWeight
                // matches.
                var r = Map_.FirstOrDefault(x => x.Value.Item1 == digiSMFTPFieldName && x.Value.Item2 == isTotalLabel);
                // Key holds either the matched program field or, on a miss, the enum's zero value.
                // No separate found-check is made, so a miss is reported only through that
                // default. A caller cannot tell it apart from a real member that happens to have
                // the zero value.
                return r.Key;
            }
            catch {
                // Same value as a miss in the scan above, so the two outcomes cannot be told apart
                // by the caller. Whichever enum member, if any, is numbered zero will come back
                // both for unmatched pairs and for failures, and it will also come back for a
                // genuine match on that member.
                return default(YapFieldNames);
            }
        }

        /// <summary>
        /// Returned item2 is just "IsTotalLabel" field
        /// </summary>
        /// <param name="fieldName">The field name</param>
        /// <returns>First item is device name, second one indicated if that's total label</returns>
        public static Tuple<YapDigiSMFTPFieldNames, bool> Map(YapFieldNames fieldName) {
            // On a hit this receives the tuple stored in Map_. On a miss TryGetValue sets it to
            // null, the default for a reference type. That is why the next line substitutes a new
            // tuple rather than returning this variable unconditionally.
            Tuple<YapDigiSMFTPFieldNames, bool> digiSMFTPFieldName;
            // A hit returns the tuple instance stored in Map_, and that instance is shared by
            // every caller. System.Tuple items are read-only, so callers cannot alter the table
            // through it. A miss builds a fresh tuple on each call, holding the device enum's zero
            // value and false, so the result is never null. An Item2 of false therefore does not
            // by itself show the field was found. Examples: TotalLabelCut gives (Cut, true), Cut
            // gives (Cut, false), and a key absent from the table gives (zero value, false).
            return Map_.TryGetValue(fieldName, out digiSMFTPFieldName) ? digiSMFTPFieldName : new Tuple<YapDigiSMFTPFieldNames, bool>(default(YapDigiSMFTPFieldNames), false);
        }
    }
}
