/*
 * Turns a scale tax record into a DataUpdateTaxRate that carries its number, value and rate type.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Tax;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    public class DigiTaxFileToDataUpdateTaxConverter : IFileConverter<YapDigiTaxFile, DataUpdateTaxRate>
    {
        public DataUpdateTaxRate Convert(YapDigiTaxFile source)
        {
            // TaxValue is narrowed to int by an explicit cast, and TaxType goes through
            // EnumUtils.Map into the TaxRateType enum.
            DataUpdateTaxRate tax = new DataUpdateTaxRate
                                        {
                                            Number = source.TaxNumber,
                                            Value = (int)source.TaxValue,
                                            Type = EnumUtils.Map<TaxRateType>(source.TaxType)
                                        };
            return tax;
        }
    }
}
