using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Clerks;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    /// <summary>
    /// Reads clerk files from the device and converts them.
    /// </summary>
    internal class ReceiveClerksJob : BaseReceiveJob
    {
        public ReceiveClerksJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting clerks");
            // ToList below will throw if GetAllFiles returns null, unlike the report jobs, which
            // test for it.
            var files = GetAllFiles<YapDigiClerkFile>(device, YapDeviceSupportedFileTypes.Clerk);
            var filesToClerksConverter = new DigiClerkFileToDataUpdateClerkConverter();
            var clerks = ConvertFiles<YapDigiClerkFile, DataUpdateClerk>(files.ToList(), filesToClerksConverter);
            // The clerks are not assigned to the output, so the data update gains no clerks here.
            var dataObject = new DataUpdateClerks
                {
                    Items = clerks
                };

            Context.CurrentProgress += MaxProgress;
        }
    }
}
