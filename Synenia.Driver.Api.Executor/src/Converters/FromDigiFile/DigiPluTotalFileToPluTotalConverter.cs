using System;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.Api.Models.DataUpdate.Tax;
using Synenia.Driver.Api.Models.DataUpdate.Tray;
using Synenia.Driver.Api.Models.Reports.Clerks;
using Synenia.Driver.Api.Models.Reports.PluTotals;
using Synenia.Driver.Api.Models.Reports.PluTransactions;
using Synenia.Driver.Api.Models.Reports.Playlists;
using Synenia.Driver.Api.Models.Reports.Total;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    // Converters for Reports
    internal class DigiPluTotalFileToPluTotalConverter : IFileConverter<YapDigiPLUTotalFile, PluTotal>
    {
        /// <summary>
        /// Copies one item-total record field by field into a new PluTotal; nothing is computed,
        /// rounded or checked, so every value keeps the units and scaling the scale file used. A
        /// null source throws before any field is read.
        /// </summary>
        public PluTotal Convert(YapDigiPLUTotalFile source)
        {
            // The block comments inside group the fields into daily, term, prepack, prepack term,
            // discount and discount term totals. Each group carries the same five measures: actual
            // price, planned price, pieces, weight and profit. A field added to one group usually
            // needs its twin in the others, or the report shows gaps.
            return new PluTotal
            {
                PluNumber = source.PLUNumber,//							// PLUNumber
                Ean = source.EANData,//									// 13-cifre EAN
                MainGroupCode = source.MainGroupCode,//					// Default:0 | Main group number that the PLU belongs to
                LastActualizationDate = source.LastActualizationDate,//	// Last time indicated in which this PLU was sold.

                //															// Daily total

                DailyTotalActualPrice = source.DailyTotalActualPrice,//	// Daily accumulated actual price
                DailyTotalPlannedPrice = source.DailyTotalPlannedPrice,//	// Daily accumulated planned price
                DailyTotalPcs = source.DailyTotalPcs,//					// Daily accumulated quantity
                DailyTotalWeight = source.DailyTotalWeight,//				// Daily accumulated weight
                DailyTotalProfit = source.DailyTotalProfit,//				// Daily accumulated profit obtained

                //															// Term total

                TermTotalActualPrice = source.TermTotalActualPrice,//		// Term accumulated actual price
                TermTotalPlannedPrice = source.TermTotalPlannedPrice,//	// Term accumulated planned price
                TermTotalPcs = source.TermTotalPcs,//						// Term accumulated quantity
                TermTotalWeight = source.TermTotalWeight,//				// Term accumulated weight
                TermTotalProfit = source.TermTotalProfit,//				// Term accumulated profit obtained

                //															// Prepack total

                PrepackDailyTotalActualPrice = source.PrepackDailyTotalActualPrice,//	// Prepack daily accumulated actual price
                PrepackDailyTotalPlannedPrice = source.PrepackDailyTotalPlannedPrice,//	// Prepack daily accumulated planned price
                PrepackDailyTotalPcs = source.PrepackDailyTotalPcs,//						// Prepack daily accumulated quantity
                PrepackDailyTotalWeight = source.PrepackDailyTotalWeight,//				// Prepack daily accumulated weight
                PrepackDailyTotalProfit = source.PrepackDailyTotalProfit,//				// Prepack daily accumulated profit obtained

                //															// Prepack term total

                PrepackTermTotalActualPrice = source.PrepackTermTotalActualPrice,//		// Prepack term accumulated actual price
                PrepackTermTotalPlannedPrice = source.PrepackTermTotalPlannedPrice,//	// Prepack term accumulated planned price
                PrepackTermTotalPcs = source.PrepackTermTotalPcs,//						// Prepack term accumulated quantity
                PrepackTermTotalWeight = source.PrepackTermTotalWeight,//				// Prepack term accumulated weight
                PrepackTermTotalProfit = source.PrepackTermTotalProfit,//				// Prepack term accumulated profit obtained

                //															// Discount total

                DiscountTotalActualPrice = source.DiscountTotalActualPrice,//	// Discount accumulated actual price
                DiscountTotalPlannedPrice = source.DiscountTotalPlannedPrice,//	// Discount accumulated planned price
                DiscountTotalPcs = source.DiscountTotalPcs,//					// Discount accumulated quantity
                DiscountTotalWeight = source.DiscountTotalWeight,//				// Discount accumulated weight
                DiscountTotalProfit = source.DiscountTotalProfit,//				// Discount profit obtained

                //															// Discount term total

                TermDiscountTotalActualPrice = source.TermDiscountTotalActualPrice,//	// Term Discount accumulated actual price
                TermDiscountTotalPlannedPrice = source.TermDiscountTotalPlannedPrice,//	// Term Discount accumulated planned price
                TermDiscountTotalPcs = source.TermDiscountTotalPcs,//					// Term Discount accumulated quantity
                TermDiscountTotalWeight = source.TermDiscountTotalWeight,//				// Term Discount accumulated weight
                TermDiscountTotalProfit = source.TermDiscountTotalProfit,//				// Term Discount profit obtained
            };
        }
    }
}
