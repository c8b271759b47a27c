/*
 * Flattens a PLU transaction record into a PluTransaction report entry with a one-to-one copy of
 * its identifiers, sale figures, clerk number and scale number. Prices, weight and quantity pass
 * through unchanged. Only two members are renamed or unwrapped: CreationDate becomes Created, and
 * ItemName contributes just its Text.
 */
using Synenia.Driver.Api.Models.Reports.PluTransactions;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiPLUTransactionFile"/> в <see cref="PluTransaction"/>
    /// </summary>
    internal class DigiPLUTransactionFileToPLUTransactionConverter : IFileConverter<YapDigiPLUTransactionFile, PluTransaction>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Конвертированный</returns>
        public PluTransaction Convert(YapDigiPLUTransactionFile source)
        {
            // ItemName is dereferenced for its Text, so a transaction whose ItemName is null
            // throws NullReferenceException instead of producing an entry without a name.
            return new PluTransaction()
            {
                TransactionNumber = source.TransactionNumber,
                FlagForDeleting = source.FlagForDeleting,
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
                Created = source.CreationDate,
                ClerkNumber = source.ClerkNumber
            };
        }
    }
}
