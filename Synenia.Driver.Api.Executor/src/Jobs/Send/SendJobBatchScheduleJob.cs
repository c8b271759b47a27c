/*
 * Converts job batch schedule records into device files and sends them all to the device in one
 * SendAllFiles call, with no chunking. The data set's DeleteExisting flag is passed through, so
 * any removal of existing files happens inside that call. Progress advances by MaxProgress only
 * once the send returns.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendJobBatchScheduleJob : BaseSendJob
    {
        private readonly DataUpdateJobBatchSchedulesFiles _dataSet;

        public SendJobBatchScheduleJob(DriverContext context, DataUpdateJobBatchSchedulesFiles dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // Yields 1 when the data set asks for deletion or holds items, 0 otherwise.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending job batch schedule data");

            var items = _dataSet.Items;
            var yapDigiRmPresetKeyFileConvertor = new DataUpdateJobBatchScheduleToDigiJobBatchScheduleFileConverter();
            // Cast and ToList turn the typed schedule files into a materialized list of the shared
            // base type that SendAllFiles accepts.
            var presetKeyFiles = ConvertFiles<DataUpdateJobBatchSchedule, YapDigiJobBatchScheduleFile>(items, yapDigiRmPresetKeyFileConvertor)
                                 .Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, presetKeyFiles, _dataSet.DeleteExisting, items,
                         YapDeviceSupportedFileTypes.MenuJobBatchScheduleFile);

            Context.CurrentProgress += MaxProgress;
        }
    }
}
