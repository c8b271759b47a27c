/*
 * Converts keyboard preset group records into preset group name files and sends them to the device
 * under the MenuPresetGroupsFile type in one SendAllFiles call. DeleteExisting is forwarded so
 * that call decides whether existing group files are removed. Afterwards, the context's progress
 * grows by MaxProgress.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendKeyboardPresetGroupsJob : BaseSendJob
    {
        private readonly DataUpdateKeyboardPresetGroups _dataSet;

        public SendKeyboardPresetGroupsJob(DriverContext context, DataUpdateKeyboardPresetGroups dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // For example, DeleteExisting false with an empty Items list gives 0, and any item or
            // a requested delete gives 1.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending Keyboard preset groups");

            var items = _dataSet.Items;
            var yapDigiRmPresetGroupFileConvertor = new DataUpdateKeyboardPresetGroupToDigiPresetGroupNameFileConverter();
            // Each group record is converted, then the results are cast to the base file type and
            // listed for sending.
            var yapDigiRmPresetGroupFiles = ConvertFiles<DataUpdateKeyboardPresetGroup, YapDigiPresetGroupNameFile>(items,
                                                                                                                    yapDigiRmPresetGroupFileConvertor)
                .Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, yapDigiRmPresetGroupFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuPresetGroupsFile);

            // Adds the job's whole share in one step once the send is done.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
