/*
 * Converts keyboard preset layout records into layout files and sends them to the device as
 * MenuPresetLayouts in a single SendAllFiles call, with no chunking. The data set's DeleteExisting
 * flag is forwarded to that call, and the job then advances progress by MaxProgress.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardPresetLayoutsJob : BaseSendJob
    {
        private readonly DataUpdateKeyboardPresetLayouts _dataSet;

        public SendKeyboardPresetLayoutsJob(DriverContext context, DataUpdateKeyboardPresetLayouts dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // 1 when a delete is requested or items exist, 0 when there is nothing at all to do.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending presetLayoutsFile");

            var items = _dataSet.Items;
            var yapDigiRmPresetLayoutFileConvertor = new DataUpdateKeyboardPresetLayoutToDigiRMPresetLayoutFileConverter();
            // The converted layout files are cast to the base file type and copied into a list for
            // SendAllFiles.
            var yapDigiRmPresetLayoutFiles =
                ConvertFiles<DataUpdateKeyboardPresetLayout, YapDigiRMPresetLayoutFile>(items,
                    yapDigiRmPresetLayoutFileConvertor).
                    Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiRmPresetLayoutFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuPresetLayouts);

            // One step of MaxProgress after the send completes.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
