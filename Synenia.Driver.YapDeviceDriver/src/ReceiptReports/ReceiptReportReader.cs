/*
 * Plugs receipt buffer records into the shared report read: the base Read hands each
 * YapDigiRTReceiptBufferFile found in the read lists to AddItem, which turns it into one item of
 * the report.
 */
using System.Collections.Generic;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;

namespace ReceiptReports
{
    /// <summary>
    /// Turns the receipt buffer records read from a device into the YapNET receipt report
    /// (ReportData of the exchange file).
    /// </summary>
    internal class ReceiptReportReader : Reports.ReportReader<YapDigiRTReceiptBufferFile, YapNETRTReceiptBufferFile>
    {
        /// <summary>
        /// Passes log, category, type and the fixed message to the base, which logs that message
        /// once a read completes.
        /// </summary>
        public ReceiptReportReader(YapLogController log, string LogCategory, YapDataFileTypes type, List<string> errList, YapArgs driver_args)
            : base(log, LogCategory, type, "Raport bufora paragonów odczytany.")
        {
        }

        /// <summary>
        /// Each record becomes one appended item, with every field copied as it is and no rounding
        /// or unit change; items follow the order in which Read visits the records.
        /// </summary>
        protected override void AddItem(YapNETRTReceiptBufferFile raport, YapDigiRTReceiptBufferFile rekord)
        {
            YapNETRTReceiptBufferFileItem pozycja = new YapNETRTReceiptBufferFileItem();
            // The price fields are copied as separate values and none is derived from another
            // here, so whatever the record holds is carried over unchanged.
            pozycja.ActualPrice = rekord.ActualPrice;
            pozycja.ClerkNumber = rekord.ClerkNumber;
            pozycja.DepartmentNumber = rekord.DepartmentNumber;
            pozycja.EANData = rekord.EANData;
            pozycja.GroupTotalAmount = rekord.GroupTotalAmount;
            pozycja.IPAddress = rekord.IPAddress;
            pozycja.ItemPriceAfterTotalRounding = rekord.ItemPriceAfterTotalRounding;
            pozycja.ItemStatus = rekord.ItemStatus;
            pozycja.MainGroupNumber = rekord.MainGroupNumber;
            pozycja.NominalPrice = rekord.NominalPrice;
            pozycja.PluNumber = rekord.PluNumber;
            pozycja.PriceAfterDiscountAndTax = rekord.PriceAfterDiscountAndTax;
            pozycja.PriceAfterSubtotalDiscount = rekord.PriceAfterSubtotalDiscount;
            pozycja.PriceAfterUpOverride = rekord.PriceAfterUpOverride;
            pozycja.PrintingClerkNumber = rekord.PrintingClerkNumber;
            pozycja.Profit = rekord.Profit;
            pozycja.Quantity = rekord.Quantity;
            pozycja.ReceiptOrLabel = rekord.ReceiptOrLabel;
            // RecordIndex of the record is stored as RecordNumber of the item; it is the one field
            // whose name differs between record and item.
            pozycja.RecordNumber = rekord.RecordIndex;
            pozycja.ScaleNumber = rekord.ScaleNumber;
            pozycja.StoreNumber = rekord.StoreNumber;
            pozycja.UnitPrice = rekord.UnitPrice;
            pozycja.UnitPriceAfterDiscount = rekord.UnitPriceAfterDiscount;
            pozycja.UnitPriceDiscountAmount = rekord.UnitPriceDiscountAmount;
            pozycja.Weight = rekord.Weight;
            pozycja.TransactionDateTime = rekord.TransactionDateTime;
            raport.Items.Add(pozycja);
        }
    }
}
