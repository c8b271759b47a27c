/*
 * Converts keyboard records into preset key files with ConvertFilesList rather than ConvertFiles,
 * then sends them as MenuKeyboardFile in one SendAllFiles call. DeleteExisting is passed along to
 * that call, and progress grows by MaxProgress once it returns.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardsJob : BaseSendJob
    {
        private readonly DataUpdateKeyboards _dataSet;

        public SendKeyboardsJob(DriverContext context, DataUpdateKeyboards dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // Gives 0 only when no delete is requested and Items is empty; otherwise 1.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending Keyboards");

            var items = _dataSet.Items;
            var yapDigiPresetKeyFileConvertor = new DataUpdateKeyboardToDigiPresetKeyFileConverter();
            // The converter output is cast to the base file type and listed, as SendAllFiles
            // requires.
            var yapDigiPresetKeyFiles = ConvertFilesList<DataUpdateKeyboard, YapDigiPresetKeyFile>(items,
                yapDigiPresetKeyFileConvertor).
                Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiPresetKeyFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuKeyboardFile);

            // Progress moves once, after the send, by the MaxProgress value.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
