/*
 * Turns keyboard key records into preset key files and delivers them to the device through a
 * single SendAllFiles call, tagged with the MenuPresetkey2 file type. The DeleteExisting flag of
 * the data set is handed to that call unchanged. Once the call returns, the job adds MaxProgress
 * to the context's progress.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardKeys2Job : BaseSendJob
    {
        private readonly DataUpdateKeyboardKeys2 _dataSet;

        public SendKeyboardKeys2Job(DriverContext context, DataUpdateKeyboardKeys2 dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // An empty data set without a delete contributes 0, anything else contributes 1.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending presetKeys2File");

            var items = _dataSet.Items;
            var yapDigiRmPresetKeyFileConvertor = new DataUpdateKeyboardKey2ToDigiRMPresetKeyFileConverter();
            // Materialises the converted files as a list of the base file type expected by
            // SendAllFiles.
            var yapDigiRmPresetKeyFiles =
                ConvertFiles<DataUpdateKeyboardKey2, YapDigiRMPresetKeyFile>(items,
                    yapDigiRmPresetKeyFileConvertor).
                    Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiRmPresetKeyFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuPresetkey2);

            // Progress is advanced in a single step once the send has returned.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
