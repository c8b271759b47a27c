/*
 * Reads image info files and converts them into image entries. Each entry keeps the Image of the
 * entry with the same Number in the set already in output.Images. An entry with no match, or with
 * no earlier set, gets a null Image. If the old set has duplicate numbers, the first match wins.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    internal class ReceiveImagesInfoJob : BaseReceiveJob
    {
        public ReceiveImagesInfoJob(DriverContext context) : base(context)
        {
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Image infos");
            var files = GetAllFiles<YapDigiImageInfoFile>(device, YapDeviceSupportedFileTypes.DigiImageInfo);
            var fileToDataUpdate = new DigiImageInfoFileToDataUpdateImageInfoConverter();
            var fileToDataUpdateConverted = ConvertFiles(files.ToList(), fileToDataUpdate);
            var dataUpdateImages = new DataUpdateImages
            {
                Items = fileToDataUpdateConverted
            };
            // Replaces the Images ReceiveImagesJob read before, keeping the file each was saved to.
            fileToDataUpdateConverted.ForEach(i => i.Image = output.Images?.Items.FirstOrDefault(r => r.Number == i.Number)?.Image);
            // This must come after the carry-over. Assigning first would make each entry look
            // itself up and copy its own null Image.
            output.Images = dataUpdateImages;
            Context.CurrentProgress += MaxProgress;
        }

    }
}
