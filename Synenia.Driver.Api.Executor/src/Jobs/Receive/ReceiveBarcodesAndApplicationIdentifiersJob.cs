/*
 * Fills both parts of output.BarcodesAndApplicationIdentifiers from the device in two steps:
 * barcode format files first, then application identifier code files. Each step converts its files
 * and wraps them in its own set, then adds 1 to progress, which matches MaxProgress of 2. An
 * unsupported file type throws from the BaseReceiveJob GetAllFiles, so if the AI code set is
 * missing the job ends after the barcodes are already stored.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Barcodes;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveBarcodesAndApplicationIdentifiersJob : BaseReceiveJob
    {
        public ReceiveBarcodesAndApplicationIdentifiersJob(DriverContext context) : base(context)
        {
        }

        /// <summary>
        /// Two steps worth 1 each, so a full run raises progress by 2.
        /// </summary>
        public override double MaxProgress
        {
            get { return 2; }
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Barcodes");
            var files = GetAllFiles<YapDigiBarcodeFormatFile>(device, YapDeviceSupportedFileTypes.BarcodeFormat);
            var fileToDataUpdate = new DigiFileToDataUpdateBarcodeConverter();
            var fileToDataUpdateConverted = ConvertFiles(files.ToList(), fileToDataUpdate);
            var dataUpdateBarcodes = new DataUpdateBarcodes
            {
                Items = fileToDataUpdateConverted
            };
            // output.BarcodesAndApplicationIdentifiers must already exist, because only its
            // Barcodes member is replaced here.
            output.BarcodesAndApplicationIdentifiers.Barcodes = dataUpdateBarcodes;
            Context.CurrentProgress += 1;

            Context.StartStep("Getting Application Identifiers");
            var filesAICode = GetAllFiles<YapDigiAICodeFile>(device, YapDeviceSupportedFileTypes.AICode);
            var fileToDataUpdateAICode = new DigiFileToDataUpdateApplicationIdentifierConverter();
            var fileToDataUpdateConvertedAICode = ConvertFiles(filesAICode.ToList(), fileToDataUpdateAICode).ToList();

            var dataUpdateAIcodes = new DataUpdateApplicationIdentifiers
            {
                Items = fileToDataUpdateConvertedAICode
            };
            output.BarcodesAndApplicationIdentifiers.ApplicationIdentifiers = dataUpdateAIcodes;
            Context.CurrentProgress += 1;
        }
    }
}
