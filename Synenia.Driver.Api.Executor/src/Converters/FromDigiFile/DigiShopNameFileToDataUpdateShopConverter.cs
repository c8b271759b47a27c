/*
 * Builds a shop update from the shop number and the Names value, which the FromDigiString
 * extension turns into the shop's Name.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiShopNameFileToDataUpdateShopConverter : IFileConverter<YapDigiShopNameFile, DataUpdateShop>
{
    public DataUpdateShop Convert (YapDigiShopNameFile source)
    {
        return new ()
        {
            Number = source.ShopNumber,
            Name = source.Names.FromDigiString()
        };
    }
}
