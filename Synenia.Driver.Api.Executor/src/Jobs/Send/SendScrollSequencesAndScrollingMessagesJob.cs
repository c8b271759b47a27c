/*
 * Sends scrolling messages, then scroll sequences, to a device in two consecutive passes. Each
 * pass converts its items to files and hands them to SendAllFiles with that part's own
 * DeleteExisting flag, so any wipe is left to SendAllFiles. No chunking or IsDeleted filtering is
 * done, and progress advances after each pass.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.ScrollSequences;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    class SendScrollSequencesAndScrollingMessagesJob : BaseSendJob
    {

        private readonly Models.DataUpdate.ScrollSequences.DataUpdateScrollingMessagesAndScrollSequences _dataSet;
        /// <summary>
        /// The scroll-sequence converter is created once with the job, while the message converter
        /// is created inside Execute.
        /// </summary>
        private readonly DataUpdateScrollSequenceToDigiScrollSequenceFileConverter _converter = new DataUpdateScrollSequenceToDigiScrollSequenceFileConverter();

        public SendScrollSequencesAndScrollingMessagesJob(DriverContext context, Models.DataUpdate.ScrollSequences.DataUpdateScrollingMessagesAndScrollSequences dataSet)
            : base(context)
        {
            this._dataSet = dataSet;
        }

        /// <summary>
        /// Counts one unit per part that has work, so the value is 0, 1 or 2. For example, messages
        /// to send with an empty sequence list and no wipe gives 1.
        /// </summary>
        public override double MaxProgress
        {
            get
            {
                return
                    (_dataSet.ScrollingMessages.DeleteExisting || _dataSet.ScrollingMessages.Items.Any() ? 1 : 0)
                    + (_dataSet.ScrollSequences.DeleteExisting || _dataSet.ScrollSequences.Items.Any() ? 1 : 0);
            }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Sending Scrolling Messages");
            List<DataUpdateScrollingMessage> messages = _dataSet.ScrollingMessages.Items;
            DataUpdateScrollingMessageToDigiScrollingMesageFileConverter scrollingConverter = new DataUpdateScrollingMessageToDigiScrollingMesageFileConverter();

            var files =
                ConvertFiles(messages, scrollingConverter)
                    .Cast<YapDigiAbstractFile>()
                    .ToList();

            SendAllFiles(device, files, _dataSet.ScrollingMessages.DeleteExisting, messages, YapDeviceSupportedFileTypes.RM72XX_ScrollingMessage);

            // One unit is added after the messages whether or not that part had any work.
            Context.CurrentProgress++;

            List<DataUpdateScrollSequence> sequences = _dataSet.ScrollSequences.Items;
            files =
                ConvertFiles(sequences, _converter)
                    .Cast<YapDigiAbstractFile>()
                    .ToList();

            SendAllFiles(device, files, _dataSet.ScrollSequences.DeleteExisting, sequences, YapDeviceSupportedFileTypes.RM72XX_ScrollSequence);

            // Adds the whole MaxProgress after the sequences, on top of the unit already added
            // after the messages.
            Context.CurrentProgress += MaxProgress;
        }

    }
}
