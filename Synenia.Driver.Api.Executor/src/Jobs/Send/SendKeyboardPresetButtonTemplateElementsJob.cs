/*
 * Converts keyboard preset button template element records into their device file form and sends
 * them in one SendAllFiles call under the MenuPresetButtonTemplateElements type. No chunking is
 * done here, so the whole set goes out in one transfer. Deletion of existing files is controlled
 * by the data set's DeleteExisting flag, which is forwarded to that call. Progress advances by
 * MaxProgress after the send.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardPresetButtonTemplateElementsJob : BaseSendJob
    {
        private readonly DataUpdateKeyboardPresetButtonTemplateElements _dataSet;

        public SendKeyboardPresetButtonTemplateElementsJob(DriverContext context,
                                                           DataUpdateKeyboardPresetButtonTemplateElements dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // Returns 1 if the job has work to do, meaning a delete or at least one item, and 0
            // otherwise, so idle jobs leave progress untouched.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending PresetButtonTemplateElementFile");

            var items = _dataSet.Items;
            var yapDigiRmPresetButtonTemplateElementFileConvertor =
                new DataUpdateKeyboardPresetButtonTemplateElementToDigiRMPresetButtonTemplateElementFileConverter();
            // Conversion is done for all items up front; the result is cast to the base file type
            // and listed for SendAllFiles.
            var yapDigiRmPresetButtonTemplateElementFiles =
                ConvertFiles<DataUpdateKeyboardPresetButtonTemplateElement, YapDigiRMPresetButtonTemplateElementFile>(items,
                    yapDigiRmPresetButtonTemplateElementFileConvertor).
                    Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiRmPresetButtonTemplateElementFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuPresetButtonTemplateElements);

            // Adds the same value MaxProgress reports, keeping this job's share of overall
            // progress at 0 or 1.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
