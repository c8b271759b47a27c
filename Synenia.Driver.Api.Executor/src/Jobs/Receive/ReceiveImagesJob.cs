/*
 * Reads image files from the device, converts each one with a converter built from the saveAll
 * flag, and replaces output.Images with the result. ReceiveImagesInfoJob takes each entry's Image
 * from this set, so running this job after it would discard the info entries.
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
    internal class ReceiveImagesJob : BaseReceiveJob
    {
        /// <summary>
        /// Passed to the converter unchanged; the converter decides its effect.
        /// </summary>
        private bool _saveAll;

        public ReceiveImagesJob(DriverContext context, bool saveAll) : base(context)
        {
            _saveAll = saveAll;
        }

        public override void Execute(IDevice device, DataUpdate output)
        {
            Context.StartStep("Getting Images");
            var files = GetAllFiles<YapDigiImageFile>(device, YapDeviceSupportedFileTypes.DigiImage);
            var fileToDataUpdate = new DigiImageFileToDataUpdateImageConverter(_saveAll);
            var fileToDataUpdateConverted = ConvertFiles(files.ToList(), fileToDataUpdate);
            var dataUpdateImages = new DataUpdateImages
            {
                Items = fileToDataUpdateConverted
            };
            output.Images = dataUpdateImages;
            Context.CurrentProgress += MaxProgress;
        }
    }
}
