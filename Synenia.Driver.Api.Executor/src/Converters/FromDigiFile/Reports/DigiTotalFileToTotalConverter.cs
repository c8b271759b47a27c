/*
 * Copies one total record from a scale into the Total report model, each property to the
 * same-named property.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.Total;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports
{
    public class DigiTotalFileToTotalConverter : IFileConverter<YapDigiTotalFile, Total>
    {
        public Total Convert(YapDigiTotalFile source)
        {
            // Nothing is derived here. TotalCost, TotalPrice and TotalWeight are taken from the
            // source rather than summed from Cost, Price or per-package values. Weighted and
            // FlagForTypeOfTransaction keep the source's representation, unlike the flags that
            // other converters in this folder route through EnumUtils.Map.
            return new Total
            {
                PluNumber = source.PluNumber,
                MachineNumber = source.MachineNumber,
                GroupNumber = source.GroupNumber,
                Ean = source.Ean,
                Weighted = source.Weighted,
                MarkDownValue = source.MarkDownValue,
                FlagForTypeOfTransaction = source.FlagForTypeOfTransaction,
                TotalPackage = source.TotalPackage,
                TotalWeight = source.TotalWeight,
                TotalPrice = source.TotalPrice,
                TotalNumberOfLabel = source.TotalNumberOfLabel,
                PackedDate = source.PackedDate,
                ShopNumber = source.ShopNumber,
                Cost = source.Cost,
                AdvertisingMessage = source.AdvertisingMessage,
                UnitOfQuantity = source.UnitOfQuantity,
                TotalCost = source.TotalCost,
                Price = source.Price,
            };
        }
    }
}
