/*
 * Reads production place files, converts each one to a DataUpdateProductionPlace and replaces
 * output.ProductionPlaces with a set that holds them. If the device does not support this file
 * type, the BaseReceiveJob GetAllFiles throws and the output keeps its earlier value.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveProductionPlacesJob : BaseReceiveJob
    {
        public ReceiveProductionPlacesJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting production places");
            var files = GetAllFiles<YapDigiProductionPlaceFile>(device, YapDeviceSupportedFileTypes.ProductionPlace);
            var filesToProductionPlaceConverter = new DigiProductionPlaceFileToDataUpdateProductionPlaceConverter();
            // The device result is listed before conversion. The converted list is then stored by
            // reference as the set's Items.
            var productionPlace = ConvertFiles<YapDigiProductionPlaceFile, DataUpdateProductionPlace>(files.ToList(), filesToProductionPlaceConverter);
            var dataObject = new DataUpdateProductionPlaces
                {
                    Items = productionPlace
                };

            output.ProductionPlaces = dataObject;

            // The job's one step, worth the base MaxProgress of 1.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
