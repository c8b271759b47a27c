/*
 * Reads print format files from the device, converts each one to a DataUpdateLabel and replaces
 * output.Labels with the resulting set. If the device has no print format support, the
 * BaseReceiveJob GetAllFiles throws and output.Labels stays as it was.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveLabelsJob : BaseReceiveJob
    {
        public ReceiveLabelsJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Labels");
            var files = GetAllFiles<YapDigiPrintFormatFile>(device, YapDeviceSupportedFileTypes.PrintFormat);
            var filesToLabelsConverter = new DigiPrintFormatFileToDataUpdateLabelConverter();
            // The explicit type arguments fix the output as DataUpdateLabel, the item type that
            // DataUpdateLabels holds.
            var labels = ConvertFiles<YapDigiPrintFormatFile, DataUpdateLabel>(files.ToList(), filesToLabelsConverter);
            var dataObject = new DataUpdateLabels
                {
                    Items = labels
                };

            output.Labels = dataObject;

            // Adds the base MaxProgress of 1 for the job's only step.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
