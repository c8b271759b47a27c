/*
 * Converts keyboard preset button template records into device template files and sends the full
 * set in one SendAllFiles call. The original items travel with the converted files, and
 * DeleteExisting decides inside that call whether existing files of this type are cleared. The job
 * finishes by moving the context's progress forward by MaxProgress.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardPresetButtonTemplatesJob : BaseSendJob
    {
        private readonly DataUpdateKeyboardPresetButtonTemplates _dataSet;

        public SendKeyboardPresetButtonTemplatesJob(DriverContext context,
                                                    DataUpdateKeyboardPresetButtonTemplates dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // Worth one progress unit whenever DeleteExisting is set or Items is non-empty;
            // otherwise 0.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending PresetButtonTemplateFile");

            var items = _dataSet.Items;
            var yapDigiRmPresetButtonTemplateFileConvertor =
                new DataUpdateKeyboardPresetButtonTemplateToDigiRMPresetButtonTemplateFileConverter();
            // All records are converted in one pass, then cast to the base file type and collected
            // into the list SendAllFiles takes.
            var yapDigiRmPresetButtonTemplateFiles =
                ConvertFiles<DataUpdateKeyboardPresetButtonTemplate, YapDigiRMPresetButtonTemplateFile>(items,
                    yapDigiRmPresetButtonTemplateFileConvertor).
                    Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiRmPresetButtonTemplateFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuPresetButtonTemplatess);

            // Advanced only after SendAllFiles returns, by exactly the MaxProgress value.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
