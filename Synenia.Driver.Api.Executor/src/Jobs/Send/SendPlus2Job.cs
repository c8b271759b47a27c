/*
 * Sends PLU2 records to a device in chunks, optionally after wiping all PLU2 files. Chunker splits
 * the records, and each chunk is converted to files and sent with SendAllFiles. Progress advances
 * by an equal share for the wipe and for each chunk. A lost connection stops the job at once,
 * while any other chunk failure is logged, the remaining chunks are still sent, and the last such
 * exception is rethrown at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    class SendPlus2Job : BaseSendJob
    {

        private readonly Models.DataUpdate.Plus.DataUpdatePlus2 _dataSet;

        public SendPlus2Job(
            DriverContext context,
            Models.DataUpdate.Plus.DataUpdatePlus2 plus)
            : base(context)
        {
            this._dataSet = plus;
        }

        /// <summary>
        /// One unit when there is a wipe or at least one item; Execute splits that unit among its
        /// steps.
        /// </summary>
        public override double MaxProgress
        {
            get
            {
                return _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0;
            }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending PLU2");
            // The starting value is kept so the end of Execute can set an exact total rather than
            // rely on the sum of fractional steps.
            var progress = Context.CurrentProgress;

            List<DataUpdatePlu2> items = _dataSet.Items;
            var converter = new DataUpdatePlu2ToDigiPlu2FileConverter(Config.DataDirectory);
            if (_dataSet.DeleteExisting)
            {
                DeleteAllFiles(device, YapDeviceSupportedFileTypes.RM72XX_Plu2);
                items = items.Where(m => !m.IsDeleted).ToList();
            }

            // A device that doesn't send chunked gets a chunk size of 0, and a null
            // Config.ChunkSize also becomes 0 through GetValueOrDefault.
            var chunker = new Chunker<DataUpdatePlu2>(items, (device.SendChunked ? Config.ChunkSize : 0).GetValueOrDefault());

            // The wipe counts as one unit alongside the chunks. For example, 3 chunks with
            // DeleteExisting gives 4 units of 0.25 each, and the wipe plus the three chunks add up
            // to 1.0.
            int totalUnitsToDivideInto = chunker.TotalChunks + (_dataSet.DeleteExisting ? 1 : 0);
            double perChunkProportion = 1.0 / totalUnitsToDivideInto;
            if (_dataSet.DeleteExisting)
            {
                Context.CurrentProgress += perChunkProportion;
            }

            // With no chunks and no wipe, the division above yields infinity, but this guard keeps
            // it from ever being added to progress.
            if (totalUnitsToDivideInto > 0)
            {
                Exception toThrow = null;

                Context.Info("{0} records will be sent in {1} chunks", items.Count, chunker.TotalChunks);
                foreach (var chunk in chunker.GetNextChunk())
                {
                    try
                    {
                        var convertedItems = chunk.Items.ToList();
                        Context.Info("Sending chunk {0}", chunk.Ordinal1);
                        var files =
                            ConvertFiles(convertedItems, converter)
                                .Cast<YapDigiAbstractFile>()
                                .ToList();

                        SendAllFiles(device, files, false, convertedItems, YapDeviceSupportedFileTypes.RM72XX_Plu2);
                    }
                    catch (YapDeviceConnectionFailedException)
                    {
                        // A lost connection aborts the job; other failures are logged, the
                        // remaining chunks still go out and the last one is thrown after them.
                        throw;
                    }
                    catch (Exception e)
                    {
                        toThrow = e;
                        Context.Error(e, "Exception while sending chunk");
                    }
                    // Progress advances for a chunk even when it failed, and the sleep spaces out
                    // the sends.
                    Context.CurrentProgress += perChunkProportion;
                    Context.Sleep(Config.ChunkSleep);
                }

                if(toThrow != null)
                    throw toThrow;
            }

            // Reached only when no exception escaped. It sets progress to the start plus
            // MaxProgress, e.g. 2.0 + 1 = 3.0, whatever the fractional steps summed to.
            Context.CurrentProgress = progress + MaxProgress;
        }
    }
}
