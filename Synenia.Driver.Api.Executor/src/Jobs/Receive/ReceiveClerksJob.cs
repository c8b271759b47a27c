/*
 * Reads every clerk file from the device, converts each one to a DataUpdateClerk and puts the list
 * into a new clerk set. If the device does not support clerk files, the BaseReceiveJob GetAllFiles
 * throws before the output is touched.
 */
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
    /// Reads clerk files from the device and stores them in the output.
    /// </summary>
    internal class ReceiveClerksJob : BaseReceiveJob
    {
        public ReceiveClerksJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting clerks");
            var files = GetAllFiles<YapDigiClerkFile>(device, YapDeviceSupportedFileTypes.Clerk);
            var filesToClerksConverter = new DigiClerkFileToDataUpdateClerkConverter();
            var clerks = ConvertFiles<YapDigiClerkFile, DataUpdateClerk>(files.ToList(), filesToClerksConverter);
            var dataObject = new DataUpdateClerks
                {
                    Items = clerks
                };

            // Replaces any clerks already in the output.
            output.Clerks = dataObject;

            // MaxProgress is the base value of 1, so the job advances progress by exactly one
            // step.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
