/*
 * Copies one PLU sale transaction from a scale into the PluTransaction report model.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.PluTransactions;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports
{
    internal class DigiPluTransactionFileToPluTransactionConverter : IFileConverter<YapDigiPLUTransactionFile, PluTransaction>
    {
        public PluTransaction Convert(YapDigiPLUTransactionFile source)
        {
            // Two members differ from the source. ItemName is read through its Text property, so a
            // null ItemName makes Convert throw a NullReferenceException, and CreationDate lands
            // in Created. Prices, weight and quantity are all copied, so TotalPrice is not
            // recomputed from UnitPrice.
            return new PluTransaction
            {
                TransactionNumber = source.TransactionNumber,
                PluNumber = source.PluNumber,
                UnitPrice = source.UnitPrice,
                Weight = source.Weight,
                Quantity = source.Quantity,
                TotalPrice = source.TotalPrice,
                TraceabilityCode = source.TraceabilityCode,
                ScaleNumber = source.ScaleNumber,
                BeforePrice = source.BeforePrice,
                AfterPrice = source.AfterPrice,
                ItemCode = source.ItemCode,
                ItemName = source.ItemName.Text,
                FlagForDeleting = source.FlagForDeleting,
                Created = source.CreationDate,
                ClerkNumber = source.ClerkNumber
            };
        }
    }
}
