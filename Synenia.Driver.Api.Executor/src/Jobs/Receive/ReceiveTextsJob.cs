/*
 * Reads text files from the device, converts each one to a DataUpdateText and replaces
 * output.Texts with a set that holds them. If the file type is unsupported, the BaseReceiveJob
 * GetAllFiles throws and output.Texts stays unchanged.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Texts;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveTextsJob : BaseReceiveJob
    {
        public ReceiveTextsJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting texts");
            var files = GetAllFiles<YapDigiTextFile>(device, YapDeviceSupportedFileTypes.DigiText);
            var filesToTextsConvertor = new DigiTextFileToDataUpdateTextConverter();
            var texts = ConvertFiles<YapDigiTextFile, DataUpdateText>(files.ToList(), filesToTextsConvertor);
            var dataObject = new DataUpdateTexts
                {
                    Items = texts
                };

            output.Texts = dataObject;

            // Single step; MaxProgress is the base value of 1.
            Context.CurrentProgress += MaxProgress;
        }
    }
}
