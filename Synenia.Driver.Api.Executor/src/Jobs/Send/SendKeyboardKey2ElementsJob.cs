/*
 * Converts keyboard key-to-element records into preset key element files and sends the whole set
 * to the device in a single SendAllFiles call. The converted files and the original items go
 * together into that call, along with the data set's DeleteExisting flag. The job then adds its
 * MaxProgress to the context in one step.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardKey2ElementsJob : BaseSendJob
    {
        private readonly DataUpdateKeyboardKey2Elements _dataSet;

        public SendKeyboardKey2ElementsJob(DriverContext context, DataUpdateKeyboardKey2Elements dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // 1 when there is a delete to perform or any item to send, 0 for an empty data set
            // with no delete.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending presetKey2ElementsFile");

            var items = _dataSet.Items;
            var yapDigiRmPresetKeyElementFileConvertor = new DataUpdateKeyboardKey2ElementToDigiRMPresetKeyElementFileConverter();
            // The typed files are cast to the common base type and copied into a list, because
            // SendAllFiles takes base-type files.
            var yapDigiRmPresetKeyElementFiles =
                ConvertFiles<DataUpdateKeyboardKey2Element, YapDigiRMPresetKeyElementFile>(items,
                    yapDigiRmPresetKeyElementFileConvertor).
                    Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiRmPresetKeyElementFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuPresetkey2Elements);

            // Progress moves only after the send returns, in one step equal to MaxProgress.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
