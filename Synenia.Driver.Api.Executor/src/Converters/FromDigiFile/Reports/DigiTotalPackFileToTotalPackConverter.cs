/*
 * Turns one pack-level total record from a scale data file into the API's TotalPack report model
 * by copying each field into a new object, with no conversion, scaling or checking. Like the item
 * converter, it implements IFileConverter and holds no state, so one instance can be reused for
 * every record handed to it.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.TotalPack;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports
{
    /// <summary>
    /// YapDigiTotalPackFileのオブジェクトではなく、
    /// TotalPackのオブジェクトを返す
    /// </summary>
    public class DigiTotalPackFileToTotalPackConverter : IFileConverter<YapDigiTotalPackFile, TotalPack>
    {
        #region IFileConverter<YapDigiTotalPackFile,TotalPack> メンバ

        /// <summary>
        /// パック別集計ファイルからデータオブジェクトへ変換する
        /// </summary>
        /// <param name="source">パック別集計ファイル</param>
        /// <returns>データオブジェクト</returns>
        public TotalPack Convert(YapDigiTotalPackFile source)
        {
            // Every assignment pairs properties of identical name, and the three sequence numbers
            // (sub total, grand total, whole grand total), the discount fields and the operator
            // fields are carried over as is. A property added to TotalPack but missing here raises
            // no compile error and keeps the value the TotalPack constructor gives it, so new
            // fields must be wired in by hand.
            return new TotalPack
            {
                PluNumber              = source.PluNumber,
                MachineNumber          = source.MachineNumber,
                Price                  = source.Price,
                TotalWeight            = source.TotalWeight,
                TotalPrice             = source.TotalPrice,
                ShopNumber             = source.ShopNumber,
                Section                = source.Section,
                Barcode                = source.Barcode,
                Discount               = source.Discount,
                DiscountUnitPrice      = source.DiscountUnitPrice,
                TotalPackCount         = source.TotalPackCount,
                PackCounter            = source.PackCounter,
                Ingredient             = source.Ingredient,
                LabelCount             = source.LabelCount,
                PrintingType           = source.PrintingType,
                OperatorId             = source.OperatorId,
                ProductionNumber       = source.ProductionNumber,
                TestNumber             = source.TestNumber,
                VenderNumber           = source.VenderNumber,
                OperatorNumber         = source.OperatorNumber,
                SequenceNumberSubTotal = source.SequenceNumberSubTotal,
                SequenceNumberGrandTotal = source.SequenceNumberGrandTotal,
                SequenceNumberWholeGrandTotal = source.SequenceNumberWholeGrandTotal
            };
        }

        #endregion
    }
}
