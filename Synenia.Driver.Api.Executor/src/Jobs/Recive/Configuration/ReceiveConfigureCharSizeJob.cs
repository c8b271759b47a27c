/*
 * Asks the device for char sizes twice, with the arguments 200 and 300, converts both results with
 * one converter and stores them as a single char size set in output.Configuration. The results
 * come straight from the device, not through GetAllFiles. The unsupported-type exception of
 * BaseReceiveJob therefore does not apply here.
 */
using System;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Executor.Jobs.Receive;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Recive.Configuration
{
    internal class ReceiveConfigureCharSizeJob : Receive.BaseReceiveJob
    {
        public ReceiveConfigureCharSizeJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Char Size...");

            var firstResults = device.GetFontTypes(200);
            var secondResults = device.GetFontTypes(300);

            var converter = new DigiCharSizeFileToDataUpdateCharSizeConverter();
            var firstConvert = ConvertFiles<YapDigiCharSizes, DataUpdateCharSize>(firstResults, converter);
            var secondConvert = ConvertFiles<YapDigiCharSizes, DataUpdateCharSize>(secondResults, converter);


            // Both results go into the output's one char size set, the 200 group first.
            output.Configuration = output.Configuration ?? new DataUpdateConfiguration();
            // Other configuration members survive, but any earlier CharSizes are replaced.
            // firstConvert itself becomes Items, so the next line appends to that same list.
            output.Configuration.CharSizes = new DataUpdateCharSizes { Items = firstConvert };
            output.Configuration.CharSizes.Items.AddRange(secondConvert);

            Context.CurrentProgress += MaxProgress;
        }
    }
}
