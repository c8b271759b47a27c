/*
 * Copies a scrolling message record's number and data into the update model, with
 * ScrollMessageNumber becoming Number.
 */
using Synenia.Driver.Api.Models.DataUpdate.ScrollSequences;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiScrollingMessageFileToDataUpdateScrollTextConverter : IFileConverter<YapDigiScrollingMessageFile, DataUpdateScrollingMessage>
{
    public DataUpdateScrollingMessage Convert (YapDigiScrollingMessageFile source)
    {
        return new ()
        {
            Number = source.ScrollMessageNumber,
            ScrollMessageData = source.ScrollMessageData
        };
    }
}
