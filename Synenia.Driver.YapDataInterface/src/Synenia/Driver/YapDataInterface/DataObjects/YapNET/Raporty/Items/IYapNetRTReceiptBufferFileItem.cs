/*
 * One transaction record from a receipt buffer. It carries store, scale, department, main group,
 * clerk and PLU numbers, the EAN data, an IP address and the transaction time. A series of prices
 * follows: nominal, unit, after discount, after override, after subtotal discount, after discount
 * and tax, and after total rounding, along with profit and group total. Weight and Quantity are
 * integers while the prices are doubles.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    public interface IYapNetRTReceiptBufferFileItem
    {
        double ActualPrice { get; set; }
        int ClerkNumber { get; set; }
        int DepartmentNumber { get; set; }
        string EANData { get; set; }
        double GroupTotalAmount { get; set; }
        string IPAddress { get; set; }
        double ItemPriceAfterTotalRounding { get; set; }
        int ItemStatus { get; set; }
        int MainGroupNumber { get; set; }
        double NominalPrice { get; set; }
        int PluNumber { get; set; }
        double PriceAfterDiscountAndTax { get; set; }
        double PriceAfterSubtotalDiscount { get; set; }
        double PriceAfterUpOverride { get; set; }
        int PrintingClerkNumber { get; set; }
        double Profit { get; set; }
        int Quantity { get; set; }
        int ReceiptOrLabel { get; set; }
        int RecordNumber { get; set; }
        int ScaleNumber { get; set; }
        int StoreNumber { get; set; }
        double UnitPrice { get; set; }
        double UnitPriceAfterDiscount { get; set; }
        double UnitPriceDiscountAmount { get; set; }
        int Weight { get; set; }
        DateTime TransactionDateTime { get; set; }
    }
}
