/*
 * Sends shop name records to a device in a single pass. The items are converted to shop name files
 * and passed to SendAllFiles together with the data set's DeleteExisting flag.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Shops;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    class SendShopsJob : BaseSendJob
    {

        private readonly Models.DataUpdate.Shops.DataUpdateShops _dataSet;

        public SendShopsJob(
            DriverContext context,
            Models.DataUpdate.Shops.DataUpdateShops dataSet)
            : base(context)
        {
            this._dataSet = dataSet;
        }

        /// <summary>
        /// One unit when a wipe is requested or there are items to send, zero otherwise.
        /// </summary>
        public override double MaxProgress
        {
            get
            {
                return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0;
            }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending shop data");

            List<DataUpdateShop> items = _dataSet.Items;
            var converter = new Converters.ToDigiFile.DataUpdateShopToDigiShopNameFileConverter();

            var files =
                ConvertFiles(items, converter)
                    .Cast<YapDigiAbstractFile>()
                    .ToList();

            // The wipe flag is handed to SendAllFiles here, and the item list goes in unfiltered,
            // IsDeleted records included.
            SendAllFiles(device, files, _dataSet.DeleteExisting, items, YapDeviceSupportedFileTypes.RM72XX_ShopName);

            // The whole unit is added at once, since the send is one step.
            Context.CurrentProgress += MaxProgress;
        }

    }
}
