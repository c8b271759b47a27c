/*
 * Builds a scrolling message file by copying only the message number and its data from the
 * data-update record, with no deletion handling.
 */
using Synenia.Driver.Api.Models.DataUpdate.ScrollSequences;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateScrollingMessageToDigiScrollingMesageFileConverter : IFileConverter<DataUpdateScrollingMessage, YapDigiScrollingMessageFile>
    {
        public YapDigiScrollingMessageFile Convert(DataUpdateScrollingMessage source)
        {
            return new YapDigiScrollingMessageFile
            {
                ScrollMessageNumber = source.Number,
                ScrollMessageData = source.ScrollMessageData
            };
        }
    }
}
