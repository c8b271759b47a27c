/*
 * Turns one tax rate update into the device tax file, keyed by a byte tax number. A deleted rate
 * sets only the delete flag. Otherwise the tax value is copied and the rate type is mapped to the
 * device's tax type enum.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.Api.Models.DataUpdate.Tax;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateTaxRateToDigiTaxFileConverter : IFileConverter<DataUpdateTaxRate, YapDigiTaxFile>
    {
        public YapDigiTaxFile Convert(DataUpdateTaxRate source)
        {
            var f = new YapDigiTaxFile {TaxNumber = (byte)source.Number};

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }

            f.TaxValue = source.Value;
            // EnumUtils.Map translates the update's type into YapTaxTypes, so any new source type
            // needs a YapTaxTypes counterpart that the mapping can reach.
            f.TaxType = EnumUtils.Map<YapTaxTypes>(source.Type);

            return f;
        }
    }
}
