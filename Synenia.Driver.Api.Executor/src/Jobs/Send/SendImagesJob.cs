/*
 * Pushes image records to the device in chunks, optionally wiping the device's existing image
 * files first, and moves the context's shared progress value forward by one unit over the whole
 * run. Execute builds a Chunker over the items and counts the delete as one extra step. It then
 * converts and sends each chunk in turn, pausing for Config.ChunkSleep after each one. Finally it
 * pins progress to its starting value plus MaxProgress.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal class SendImagesJob : BaseSendJob
    {
        private readonly DataUpdateImages _dataSet;

        public SendImagesJob(DriverContext context, DataUpdateImages dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        /// <summary>
        /// One unit of progress when there is a delete or any item to send, otherwise zero, so an
        /// empty data set adds nothing to overall progress.
        /// </summary>
        public override double MaxProgress
        {
            get { return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending images");
            var items = _dataSet.Items;
            var yapDigiImageFileConverter = new DataUpdateImageToDigiImageFileConverter(this);
            var current = Context.CurrentProgress;
            // Chunk size is Config.ChunkSize only when the device reports SendChunked; otherwise,
            // or when the setting is null, GetValueOrDefault yields 0.
            var chunker = new Chunker<DataUpdateImage>(items, (device.SendChunked ? Config.ChunkSize : 0).GetValueOrDefault());
            int totalChunks = chunker.TotalChunks;
            if (_dataSet.DeleteExisting)
            {
                totalChunks = totalChunks + 1;
            }

            if (totalChunks > 0)
            {
                Context.Info("{0} records will be sent in {1} chunks", items.Count, chunker.TotalChunks);
                // Spreads the single progress unit over every step: 3 chunks plus a delete gives 4
                // steps of 0.25 each.
                var progressIncrement = 1.0 / totalChunks;
                if (_dataSet.DeleteExisting)
                {
                    DeleteAllFiles(device, YapDeviceSupportedFileTypes.ImageFile);
                    Context.CurrentProgress += progressIncrement;
                    items = items.Where(m => !m.IsDeleted).ToList();
                }
                foreach (var chunk in chunker.GetNextChunk())
                {
                    var itemsChunk = chunk.Items.ToList();

                    Context.Info("Sending chunk {0}", chunk.Ordinal1);
                    var yapDigiImageFiles = ConvertFiles<DataUpdateImage, YapDigiImageFile>(itemsChunk, yapDigiImageFileConverter);

                    var presetKeyFiles = yapDigiImageFiles.Cast<YapDigiAbstractFile>().ToList();

                    // Passes false for deletion because the existing image files were already
                    // removed once before the loop, so no chunk asks for deletion again.
                    SendAllFiles(device, presetKeyFiles, false, itemsChunk,
                                 YapDeviceSupportedFileTypes.ImageFile);

                    Context.CurrentProgress += progressIncrement;
                    Context.Sleep(Config.ChunkSleep);
                }
            }

            // Assigns rather than adds, so the job ends at exactly its start plus MaxProgress
            // whatever rounding the increments left.
            Context.CurrentProgress = current + MaxProgress;
        }
    }
}
