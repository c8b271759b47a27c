/*
 * Builds a shop name file keyed by shop number. A deleted shop gets only the delete flag.
 * Otherwise the name is converted with ToDigiString into the names field, and the delete flag is
 * not assigned.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateShopToDigiShopNameFileConverter : IFileConverter<DataUpdateShop,YapDigiShopNameFile>
    {
        public YapDigiShopNameFile Convert(DataUpdateShop source)
        {
            var target = new YapDigiShopNameFile {ShopNumber = source.Number};

            if (source.IsDeleted)
                target.FlagForDeleting = true;
            else
                target.Names = source.Name.ToDigiString();
            
            return target;
        }
    }
}
