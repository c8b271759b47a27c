/*
 * Converts the request's production place items into device files with
 * DataUpdateProductionPlaceToDigiFileConverter and hands them, the original items and the
 * DeleteExisting flag to SendAllFiles for the ProductionPlaces file type.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send.PluRelated
{
    internal class SendProductionPlacesJob :
        BaseSendJob
    {
        private readonly DataUpdateProductionPlaces _dataSet;

        public SendProductionPlacesJob(
            DriverContext context,
            DataUpdateProductionPlaces dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        /// <summary>
        /// Zero when there is nothing to delete and no items, such as DeleteExisting false with an
        /// empty list; otherwise 1.
        /// </summary>
        public override double MaxProgress => (_dataSet.DeleteExisting || _dataSet.Items.Any()) ? 1 : 0;

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending production places");

            var files = _dataSet.Items;

            var converter = new DataUpdateProductionPlaceToDigiFileConverter();

            var digiFiles = ConvertFiles(files, converter).Cast<YapDigiAbstractFile>().ToList();
            SendAllFiles(device, digiFiles, _dataSet.DeleteExisting, files, YapDeviceSupportedFileTypes.ProductionPlaces);

            // Adds MaxProgress rather than 1, so a job whose MaxProgress is 0 leaves the counter
            // unchanged.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
