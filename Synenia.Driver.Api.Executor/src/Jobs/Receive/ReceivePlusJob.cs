/*
 * Reads PLU files from the device, converts each one to a DataUpdatePlu and replaces output.Plus
 * with a new set that holds them. If the PLU file type is unsupported, the BaseReceiveJob
 * GetAllFiles throws before output.Plus changes.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceivePlusJob : BaseReceiveJob
    {
        public ReceivePlusJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting plus");
            var files = GetAllFiles<YapDigiPLUFile>(device, YapDeviceSupportedFileTypes.Plu);
            var filesToPlusConverter = new DigiPluFileToDataUpdatePluConverter();
            var plus = ConvertFiles<YapDigiPLUFile, DataUpdatePlu>(files.ToList(), filesToPlusConverter);
            var dataObject = new DataUpdatePlus
                {
                    Items = plus
                };

            output.Plus = dataObject;

            // The job has one step, so progress rises by the base MaxProgress of 1.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
