/*
 * Converts storage temperature items to device files and sends them with SendAllFiles under the
 * StorageItemTemperatures file type, passing DeleteExisting through; two device types are skipped
 * entirely.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.StorageTemperatures;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send.PluRelated
{
    internal class SendStorageTemperatures :
        BaseSendJob
    {
        private readonly DataUpdateStorageTemperatures _dataSet;

        public SendStorageTemperatures(
            DriverContext context,
            DataUpdateStorageTemperatures dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        /// <summary>
        /// 1 if there are items or existing data should be deleted, otherwise 0.
        /// </summary>
        public override double MaxProgress => (_dataSet.DeleteExisting || _dataSet.Items.Any()) ? 1 : 0;

        public override void Execute(IDevice device)
        {
            // For these two device types the job returns before StartStep, so nothing is sent and
            // progress is not advanced even when MaxProgress is 1.
            if (device.DeviceType == "RM5800" || device.DeviceType == "SMFTP")
                return;

            Context.StartStep("Sending storage temperatures");

            var files = _dataSet.Items;

            var converter = new DataUpdateStorageTemperatureToDigiFileConverter();

            var digiFiles = ConvertFiles(files, converter).Cast<YapDigiAbstractFile>().ToList();
            SendAllFiles(device, digiFiles, _dataSet.DeleteExisting, files, YapDeviceSupportedFileTypes.StorageItemTemperatures);

            // Adds the same 0 or 1 that MaxProgress reports.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
