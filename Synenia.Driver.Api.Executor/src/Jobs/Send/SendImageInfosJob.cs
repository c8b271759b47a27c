/*
 * Sends image info records as one step. Every item is converted, then SendAllFiles clears existing
 * image info files when DeleteExisting is set and reports each item's status.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendImageInfosJob : BaseSendJob
    {
        private readonly DataUpdateImages _dataSet;

        public SendImageInfosJob(DriverContext context, DataUpdateImages dataSet) : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // One progress unit when there is anything to clear or send, otherwise 0, so an empty
            // set with no clear adds nothing.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending image infos");
            var records = _dataSet.Items;
            var converter = new DataUpdateImageInfoToDigiImageInfoFileConverter();
            var files = ConvertFiles(records, converter).Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, files, _dataSet.DeleteExisting, records, YapDevice.Enums.YapDeviceSupportedFileTypes.SHOP_IMAGE_INFO_FILE);

            Context.CurrentProgress += MaxProgress;
        }
    }
}
