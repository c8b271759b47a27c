/*
 * Sends two data sets in turn, barcodes and then application identifiers. Each set is converted to
 * device files and pushed with SendAllFiles under its own file type. Each set's DeleteExisting
 * flag separately decides whether its file type is cleared on the device first.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile.Barcodes;
using Synenia.Driver.Api.Models.DataUpdate.Barcodes;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendBarcodesAndApplicationIdentifiersJob : BaseSendJob
    {
        private DataUpdateBarcodesAndApplicationIdentifiers _dataSet;

        public SendBarcodesAndApplicationIdentifiersJob(DriverContext context, DataUpdateBarcodesAndApplicationIdentifiers dataSet) : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            // Counts the sets with work, from 0 to 2; a set counts if it clears the device or has
            // items. For example, barcodes with items plus an empty, non-clearing identifier set
            // gives 1.
            get { return (_dataSet.Barcodes.DeleteExisting || _dataSet.Barcodes.Items.Any() ? 1 : 0) + (_dataSet.ApplicationIdentifiers.DeleteExisting || _dataSet.ApplicationIdentifiers.Items.Any() ? 1 : 0); }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending Barcodes");

            var records = _dataSet.Barcodes.Items;
            var converter = new DataUpdateBarcodeToDigiBarcodeFileConverter();
            var files = ConvertFiles(records, converter).Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, files, _dataSet.Barcodes.DeleteExisting, records, YapDevice.Enums.YapDeviceSupportedFileTypes.BARCODE_FORMAT);

            Context.CurrentProgress++;

            var records2 = _dataSet.ApplicationIdentifiers.Items;
            var converter2 = new DataUpdateApplicationIdentifierToDigiAICodeFileConverter();
            var files2 = ConvertFiles(records2, converter2).Cast<YapDigiAbstractFile>().ToList();

            SendAllFiles(device, files2, _dataSet.ApplicationIdentifiers.DeleteExisting, records2, YapDevice.Enums.YapDeviceSupportedFileTypes.AICode);

            Context.CurrentProgress += MaxProgress;
        }
    }
}
