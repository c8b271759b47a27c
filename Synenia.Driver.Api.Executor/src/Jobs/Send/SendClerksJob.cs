/*
 * Sends clerk records as one step. Every item is converted, then SendAllFiles clears existing
 * clerks when DeleteExisting is set and reports each item's status.
 */
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Clerks;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;
using System.Linq;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendClerksJob : BaseSendJob
    {
        private readonly DataUpdateClerks _dataSet;

        public SendClerksJob(DriverContext context, DataUpdateClerks dataSet) : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // One progress unit when there is anything to clear or send, otherwise 0, so an empty
            // set with no clear adds nothing.
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending clerks");
            var records = _dataSet.Items;
            var converter = new DataUpdateClerkToDigiClerkFileConverter();
            var files = ConvertFiles(records, converter).Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, files, _dataSet.DeleteExisting, records, YapDevice.Enums.YapDeviceSupportedFileTypes.CLERK);

            Context.CurrentProgress += MaxProgress;
        }
    }
}
