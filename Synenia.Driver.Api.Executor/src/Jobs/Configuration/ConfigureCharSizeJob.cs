/*
 * Sends char size settings to the device. It converts every item, keeps only records whose Dpi is
 * 200 or 300, and sends each non-empty group in its own ChangeFontTypes call. Progress counts the
 * whole job as one step.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Executor.Jobs.Send;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Configuration
{
    class ConfigureCharSizeJob : BaseSendJob
    {
        private readonly DataUpdateCharSizes _dataSet;

        public ConfigureCharSizeJob(DriverContext context, DataUpdateCharSizes dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress { get { return 1; } }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Mapping char size...");

            var charSize = _dataSet.Items;
            var charSizeConverter = new DataUpdateCharSizeToDigiCharSizeFileConverter();

            // The list is converted twice, once per DPI filter. Items with any other Dpi are
            // dropped: with inputs at 200, 300 and 600, only the first two are sent.
            var dataSetDpi200 = ConvertFiles<DataUpdateCharSize, YapDigiCharSizes>(charSize, charSizeConverter).Where(x => x.Dpi == 200).ToList();
            var dataSetDpi300 = ConvertFiles<DataUpdateCharSize, YapDigiCharSizes>(charSize, charSizeConverter).Where(x => x.Dpi == 300).ToList();

            // A group with no entries is skipped, so the device is never called with an empty
            // list.
            if (dataSetDpi200.Count > 0)
            {
                device.ChangeFontTypes(dataSetDpi200, 200);
            }

            if (dataSetDpi300.Count > 0)
            {
                device.ChangeFontTypes(dataSetDpi300, 300);
            }

            // Increase progress
            Context.CurrentProgress += MaxProgress;
        }
    }
}
