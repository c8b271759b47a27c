/*
 * Reads preset key files and turns them into keyboards with one Convert call over the whole list,
 * not file by file. It then stores them in a new keyboard set on the output.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveKeyboardsJob : BaseReceiveJob
    {
        /// <summary>
        /// The job creates one converter and reuses it on every Execute call.
        /// </summary>
        private readonly DigiPresetKeyFileToDataUpdateKeyboardConverter _converter = new DigiPresetKeyFileToDataUpdateKeyboardConverter();

        public ReceiveKeyboardsJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Keyboards");
            var files = GetAllFiles<YapDigiPresetKeyFile>(device, YapDeviceSupportedFileTypes.DigiPresetKey);

            var keyboards = _converter.Convert(files.ToList()).ToList();

            var dataObject = new DataUpdateKeyboards();

            // Items is used as the new object creates it, so it must already hold a list.
            dataObject.Items.AddRange(keyboards);

            output.Keyboards = dataObject;

            Context.CurrentProgress += MaxProgress;
        }
    }
}
