/*
 * Turns one item-level total record read from a scale data file into the API's TotalItem report
 * model by copying each of its fields into a new object. The class keeps no fields, so a single
 * instance can serve any number of Convert calls. It implements IFileConverter, so callers can
 * hold it through that interface and never need to know the concrete converter type. Values pass
 * through unchanged: no scaling, rounding, unit change or validation happens here.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.TotalItem;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports
{
    /// <summary>
    /// YapDigiTotalItemFileのオブジェクトではなく、
    /// TotalItemのオブジェクトを返す
    /// </summary>
    public class DigiTotalItemFileToTotalItemConverter : IFileConverter<YapDigiTotalItemFile, TotalItem>
    {
        #region IFileConverter<YapDigiTotalItemFile, TotalItem> メンバ

        /// <summary>
        /// 商品別集計ファイルからデータオブジェクトへ変換する
        /// </summary>
        /// <param name="source">商品別集計ファイル</param>
        /// <returns>データオブジェクト</returns>
        public TotalItem Convert(YapDigiTotalItemFile source)
        {
            // Each target property takes the source property of the same name. Identifiers and
            // base totals come first, then repack daily totals, accumulated totals, and per-month,
            // last-month and month-before-last figures for normal and repack packs. A property
            // added to TotalItem but not listed here raises no compile error and keeps whatever
            // value the TotalItem constructor gives it, so new fields must be wired in by hand.
            // The month-before-last repack weight and amount are named without "Pack"
            // (RePackAccumWeightMonthBeforeLast), unlike the other periods, so a search for the
            // other periods' naming pattern will miss them.
            return new TotalItem
            {
                PluNumber                          = source.PluNumber,
                MachineNumber                      = source.MachineNumber,
                GroupNumber                        = source.GroupNumber,
                Ean                                = source.Ean,
                Price                              = source.Price,
                TotalWeight                        = source.TotalWeight,
                TotalPrice                         = source.TotalPrice,
                NumberOfTotalPackage               = source.NumberOfTotalPackage,
                ItemCategoryNumber                 = source.ItemCategoryNumber,
                RePackDailyTotalPackCount          = source.RePackDailyTotalPackCount,
                RePackDailyTotalPackWeight         = source.RePackDailyTotalPackWeight,
                RePackDailyTotalPackAmount         = source.RePackDailyTotalPackAmount,
                AccumPackCount                     = source.AccumPackCount,
                AccumWeight                        = source.AccumWeight,
                AccumAmount                        = source.AccumAmount,
                RePackAccumPackCount               = source.RePackAccumPackCount,
                RePackAccumPackWeight              = source.RePackAccumPackWeight,
                RePackAccumPackAmount              = source.RePackAccumPackAmount,
                AccumPackCountPerMonth             = source.AccumPackCountPerMonth,
                AccumPackWeightPerMonth            = source.AccumPackWeightPerMonth,
                AccumPackAmountPerMonth            = source.AccumPackAmountPerMonth,
                RePackAccumPackCountPerMonth       = source.RePackAccumPackCountPerMonth,
                RePackAccumPackWeightPerMonth      = source.RePackAccumPackWeightPerMonth,
                RePackAccumPackAmountPerMonth      = source.RePackAccumPackAmountPerMonth,
                AccumPackCountLastMonth            = source.AccumPackCountLastMonth,
                AccumWeightLastMonth               = source.AccumWeightLastMonth,
                AccumAmountLastMonth               = source.AccumAmountLastMonth,
                RePackAccumPackCountLastMonth      = source.RePackAccumPackCountLastMonth,
                RePackAccumPackWeightLastMonth     = source.RePackAccumPackWeightLastMonth,
                RePackAccumPackAmountLastMonth     = source.RePackAccumPackAmountLastMonth,
                AccumAmountMonthBeforeLast         = source.AccumAmountMonthBeforeLast,
                AccumWeightMonthBeforeLast         = source.AccumWeightMonthBeforeLast,
                AccumPackCountMonthBeforeLast      = source.AccumPackCountMonthBeforeLast,
                RePackAccumPackCountMonthBeforeLast= source.RePackAccumPackCountMonthBeforeLast,
                RePackAccumWeightMonthBeforeLast   = source.RePackAccumWeightMonthBeforeLast,
                RePackAccumAmountMonthBeforeLast   = source.RePackAccumAmountMonthBeforeLast
            };
        }

        #endregion
    }
}
