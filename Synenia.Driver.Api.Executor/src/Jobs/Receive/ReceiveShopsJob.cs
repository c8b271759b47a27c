/*
 * Reads shop name files from the device, converts each one to a DataUpdateShop and replaces
 * output.Shops with the new set. If the shop name file type is unsupported, the BaseReceiveJob
 * GetAllFiles throws before output.Shops is assigned.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Shops;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveShopsJob : BaseReceiveJob
    {
        public ReceiveShopsJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Shops");
            var files = GetAllFiles<YapDigiShopNameFile>(device, YapDeviceSupportedFileTypes.ShopName);
            var filesToShopNameConverter = new DigiShopNameFileToDataUpdateShopConverter();
            // Each shop name file yields a DataUpdateShop, which is the item type the set holds.
            var shopNames = ConvertFiles<YapDigiShopNameFile, DataUpdateShop>(files.ToList(), filesToShopNameConverter);
            var dataObject = new DataUpdateShops
                {
                    Items = shopNames
                };

            output.Shops = dataObject;

            // Adds the base MaxProgress of 1, since this job has a single step.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
